using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using DriverStub;
using HelpClass;
using Xunit;

namespace AllBll.Tests
{
    /// <summary>
    /// GetSendBll opened on a pseudo-terminal whose master side the test plays as the driver 01 02 11.
    /// </summary>
    sealed class DriverLink : IDisposable
    {
        public readonly PseudoTerminal Pt = new PseudoTerminal();
        public readonly GetSendBll Bll = new GetSendBll();
        public readonly BlockingCollection<object> Events = new BlockingCollection<object>();
        public readonly ConcurrentQueue<string> Shown = new ConcurrentQueue<string>();

        public DriverLink()
        {
            // Both events feed one queue, so Next returns model objects and integers in the order
            // they were raised.
            Bll.getAnData += o => Events.Add(o);
            Bll.GetBackData += i => Events.Add(i);
            Bll.GetDataShow += s => Shown.Enqueue(s);
            Assert.True(Bll.Open(Pt.SlaveName, "9600"));
        }

        public static byte[] Hex(string hex)
        {
            return new ChangeStr().hexStringToByte(hex);
        }

        /// <summary>
        /// The next event that GetSendBll raised, waited for up to 5 s.
        /// </summary>
        public object Next()
        {
            Assert.True(Events.TryTake(out object o, 5000), "no event");
            return o;
        }

        /// <summary>
        /// The next frame that GetSendBll wrote, as it went on the line.
        /// </summary>
        public byte[] Sent()
        {
            // ReadFrame blocks with no timeout, so it runs on a task; a read still waiting after 5
            // s stays blocked until the master is disposed.
            Task<byte[]> read = Task.Run(Pt.ReadFrame);
            Assert.True(read.Wait(5000), "nothing sent");
            return read.Result;
        }

        public void Write(byte[] data)
        {
            Pt.Master.Write(data, 0, data.Length);
        }

        /// <summary>
        /// A reply frame from 01 02 11 to FF FF FF.
        /// </summary>
        public void Reply(byte businessType, byte commandWord, params byte[] data)
        {
            // Source 01 02 11, destination FF FF FF, then business type and command. MackSendData
            // wraps it so that the length counts body plus CRC: 8 bytes and no data give 00 0A.
            List<byte> body = new List<byte> { 0x01, 0x02, 0x11, 0xFF, 0xFF, 0xFF, businessType, commandWord };
            body.AddRange(data);
            Write(new ChangeStr().MackSendData(body.ToArray()));
        }

        public void Dispose()
        {
            // The port is closed before the master side, so the bll's reader does not fail on a
            // closed terminal while it is still open.
            Bll.Close();
            Pt.Dispose();
        }
    }
}
