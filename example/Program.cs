// Example: dotnet run --project example -- PORT BAUD
// Asks the driver on PORT for its version, run parameters and run information and prints the replies.
using System;
using System.Reflection;
using System.Threading;
using AllBll;

namespace Example
{
    class Program
    {
        static int Main(string[] args)
        {
            GetSendBll bll = new GetSendBll();
            // Because of short-circuiting, Open is never called with fewer than two arguments;
            // either case exits with code 1.
            if (args.Length < 2 || !bll.Open(args[0], args[1]))
            {
                Console.WriteLine("串口打开失败: " + string.Join(" ", args));
                return 1;
            }

            // An auto-reset event clears itself after releasing one wait, so each reply releases
            // only the question currently waiting.
            AutoResetEvent answered = new AutoResetEvent(false);
            bll.GetDataShow += line => Console.Write(line);
            bll.GetBackData += value => Console.WriteLine("GetBackData: " + value);
            // Each reply model's public properties are printed through reflection before the event
            // is set to release the waiting loop.
            bll.getAnData += model =>
            {
                Console.WriteLine(model.GetType().Name + ":");
                foreach (PropertyInfo p in model.GetType().GetProperties())
                    Console.WriteLine("  " + p.Name + " = " + p.GetValue(model));
                answered.Set();
            };

            // Questions go out one at a time, each waiting up to 3000 ms for a reply before the
            // next is sent.
            foreach (Action ask in new Action[] { bll.sendInquireVersion, bll.sendInquireDebugData, bll.sendInquireOperation })
            {
                ask();
                if (!answered.WaitOne(3000))
                    Console.WriteLine("no answer");
            }
            bll.Close();
            return 0;
        }
    }
}
