// A pseudo-terminal made through libc, shared by the stand-in driver and the tests:
// the slave's name is opened as a serial port, the master side plays the driver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DriverStub
{
    public sealed class PseudoTerminal : IDisposable
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int grantpt(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        /// <summary>
        /// 从端名称，如 /dev/pts/3
        /// </summary>
        public string SlaveName { get; private set; }

        /// <summary>
        /// 主端读写流
        /// </summary>
        public FileStream Master { get; private set; }

        public PseudoTerminal()
        {
            int fd = posix_openpt(0x102);//O_RDWR|O_NOCTTY
            if (fd < 0 || grantpt(fd) != 0 || unlockpt(fd) != 0)
                throw new IOException("pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            SlaveName = Marshal.PtrToStringAnsi(ptsname(fd));
            Master = new FileStream(new SafeFileHandle((IntPtr)fd, true), FileAccess.ReadWrite, 0);
        }

        /// <summary>
        /// 从主端读出下一帧 10 02 ... 10 03（其中的 10 10 不去转义）
        /// </summary>
        public byte[] ReadFrame()
        {
            List<byte> frame = new List<byte>();
            bool dle = false;
            while (true)
            {
                int b = Master.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                frame.Add((byte)b);
                if (dle && b == 0x02)//包头
                    frame = new List<byte> { 0x10, 0x02 };
                else if (dle && b == 0x03 && frame[0] == 0x10 && frame[1] == 0x02)//包尾
                    return frame.ToArray();
                dle = !dle && b == 0x10;
            }
        }

        public void Dispose()
        {
            Master.Dispose();
        }
    }
}
