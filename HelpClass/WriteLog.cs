/*
 * Appends timestamped lines to a fixed log file: WriteLogs creates the directory if needed, opens
 * the file for append, writes the entry and a blank line, then closes the writer.
 */
using System;
using System.IO;

namespace HelpClass
{
    public class WriteLog
    {
        static string FilePath = "C://LogAPS.txt";
        public static void WriteLogs(string log)
        {

            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            StreamWriter sw = File.AppendText(FilePath);
            try
            {
                // The timestamp uses a two-digit year and 24-hour time.
                sw.WriteLine(DateTime.Now.ToString("yy-MM-dd HH:mm:ss") + "--- " + log + "/r/n");
                sw.WriteLine();
                sw.Close();
            }
            catch
            {
            }
            finally
            {
                sw.Close();
            }
        }
    }
}
