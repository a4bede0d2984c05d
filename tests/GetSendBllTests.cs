/*
 * Drives GetSendBll end to end through DriverLink's pseudo-terminal: a test calls a send method
 * and compares the exact frame that reached the master side, or writes a driver reply and checks
 * the object GetSendBll raised. Frames run 10 02, a two-byte length, the sender's and receiver's
 * three-byte addresses, business type, command word, data, two CRC bytes, then 10 03. The length
 * counts from the addresses through the CRC, so a query with no data gives 6 + 2 + 2 = 0x0A.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataModel;
using DataModel.UseDataStr;
using DriverStub;
using HelpClass;
using Xunit;
using static AllBll.Tests.DriverLink;

namespace AllBll.Tests
{
    public class GetSendBllTests
    {
        /// <summary>
        /// On the Unix systems that the libc pseudo-terminal needs, this path has no leading slash
        /// and is relative, so the log lands in a folder named C: under the current directory.
        /// </summary>
        const string Log = "C://LogAPS.txt";

        /// <summary>
        /// 50 run parameter bytes in SendDebugData's layout: byte i holds i, the padding bytes 0, DLH_KP FF FF.
        /// </summary>
        static byte[] Parameters()
        {
            // Since byte i holds i, each decoded value points back to its bytes: OutIO 8739 =
            // 0x2223 is bytes 34 and 35.
            byte[] p = Enumerable.Range(0, 50).Select(i => (byte)i).ToArray();
            foreach (int pad in new[] { 2, 20, 22, 24, 40 })
                p[pad] = 0;
            p[4] = p[5] = 0xFF;
            return p;
        }

        [Fact]
        public void OpenGivesFalseWithoutPortNameOrBaudRateAndCloseLetsThePortGo()
        {
            using (PseudoTerminal pt = new PseudoTerminal())
            {
                GetSendBll bll = new GetSendBll();
                Assert.False(bll.Open("", "9600"));
                Assert.False(bll.Open(pt.SlaveName, "abc"));
                Assert.True(bll.Open(pt.SlaveName, "9600"));
                Assert.True(bll.Close());
                Task<int> read = Task.Run(() => pt.Master.ReadByte());//the master side fails once no one holds the port
                // Wait rethrows the read's failure inside an AggregateException; a read still
                // blocked after 5 s would make Wait return false and this assert fail.
                Assert.Throws<AggregateException>(() => read.Wait(5000));
            }
        }

        [Fact]
        public void VersionReplyNamesTheDriverAndItsAddress()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendInquireVersion();
                // The version query has FF FF FF in both address fields, while the other queries
                // send 00 00 00 as their first address.
                Assert.Equal(Hex("10 02 00 0A FF FF FF FF FF FF 03 F0 EE 3A 10 03"), d.Sent());
                // Data 01 23 is 0x0123 = 291, shown as 2.9.1; the sender's last address byte 11
                // gives the model SD54N.
                d.Write(Hex("10 02 00 0C 01 02 11 FF FF FF 03 F1 01 23 E3 63 10 03"));
                VersionStr v = Assert.IsType<VersionStr>(d.Next());
                Assert.Equal("2.9.1", v.DevVersionStr);
                Assert.Equal("SD54N", v.Qdqxh);
                d.Bll.sendKeepData();
                // After the version reply the keep-alive goes to 01 02 11 rather than FF FF FF,
                // the address the reply came from.
                Assert.Equal(Hex("10 02 00 0A 00 00 00 01 02 11 01 02 CF 81 10 03"), d.Sent());
            }
        }

        [Fact]
        public void RunParametersReplyFillsTheModel()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendInquireDebugData();
                Assert.Equal(Hex("10 02 00 0A 00 00 00 FF FF FF 03 08 E5 AC 10 03"), d.Sent());
                d.Reply(0x03, 0x88, Parameters());
                DebugDataModel m = Assert.IsType<DebugDataModel>(d.Next());
                // Traced from Parameters(): bytes 0 and 1 (00 01) give 1, byte 3 gives 3, the FF
                // FF in bytes 4 and 5 read as invalid, byte 21 gives 21, and bytes 48 and 49
                // (0x3031) give 12337.
                Assert.Equal("1", m.YXDL);
                Assert.Equal(3, m.XFData);
                Assert.Equal("无效", m.DLH_KP);
                Assert.Equal(21, m.AtuAgle);
                Assert.Equal("8739", m.OutIO);
                Assert.Equal("12337", m.P204);
            }
        }

        [Fact]
        public void RunParametersWriteSendsEmptyFieldAsFFFFAndLogsIt()
        {
            using (DriverLink d = new DriverLink())
            {
                // No query is sent first: the model is raised for a reply that arrives unasked.
                d.Reply(0x03, 0x88, Parameters());
                DebugDataModel m = (DebugDataModel)d.Next();
                m.YXDL = "";
                // The current directory is process-wide, so the relative log path now points into
                // this new folder.
                Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);//where the log's folder is not there yet
                d.Bll.sendDebugData(m);

                // Byte 16 holds 0x10 and goes out as 10 10; sub10 is applied first so that DataUse
                // comes back as exactly 50 bytes.
                AllDataBase sent = new AllDataBase(new ChangeStr().sub10(d.Sent()));
                byte[] expected = Parameters();
                // The empty YXDL goes out as FF FF in bytes 0 and 1, and every other byte comes
                // back unchanged from the reply.
                expected[0] = expected[1] = 0xFF;
                Assert.Equal(0x04, sent.CommandWord);
                Assert.Equal(expected, sent.DataUse.ToArray());
                Assert.Contains("计算数据出错", File.ReadAllText(Log));
                d.Reply(0x03, 0x84);
                Assert.Equal(0, d.Next());
            }
        }

        [Fact]
        public void RunInformationReplyIsDecoded()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendInquireOperation();
                Assert.Equal(Hex("10 02 00 0A FF FF FF FF FF FF 03 09 90 0C 10 03"), d.Sent());
                d.Reply(0x03, 0x89, Hex("00 41 FF 38 00 F0 00 23 00 00 09 08 00 01 86 A0"));
                OpertationDataModel m = Assert.IsType<OpertationDataModel>(d.Next());
                Assert.Equal("编码器连接故障|电机电流过大|", m.WrongData);
                // FF 38 read as a signed 16-bit value is -200, and 00 F0 = 240 gives 24.0.
                Assert.Equal("-200", m.AtuSpeed);
                Assert.Equal("24.0", m.QDQMDY);
                Assert.Equal("23年12月", m.MackDate);
                // The last four bytes, 00 01 86 A0, give 100000.
                Assert.Equal("100000", m.MaiChong);
            }
        }

        [Fact]
        public void LockAndUnlockSendTheirStateAndReadItBack()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendCloseOrOpenActu(0);
                // The state is the only data byte, which raises the length to 0x0B.
                Assert.Equal(Hex("10 02 00 0B 00 00 00 FF FF FF 01 01 00 BA 36 10 03"), d.Sent());
                d.Bll.sendCloseOrOpenActu(1);
                Assert.Equal(Hex("10 02 00 0B 00 00 00 FF FF FF 01 01 01 AA 17 10 03"), d.Sent());
                d.Reply(0x01, 0xFF, 0x01);
                Assert.Equal(1, d.Next());
            }
        }

        [Fact]
        public void KeepAliveUndoAndSelfTestFrames()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendKeepData();
                Assert.Equal(Hex("10 02 00 0A 00 00 00 FF FF FF 01 02 22 84 10 03"), d.Sent());
                d.Bll.sendBackOldset();
                Assert.Equal(Hex("10 02 00 0A 00 00 00 FF FF FF 01 03 32 A5 10 03"), d.Sent());
                d.Bll.sendAtuTestData(1, 300);
                // Mode 1 sends its value as two bytes after the mode, 300 = 01 2C; with mode 2
                // only the mode byte goes out, and the -1 is not sent.
                Assert.Equal(Hex("10 02 00 0D 00 00 00 FF FF FF 01 04 01 01 2C F1 C7 10 03"), d.Sent());
                d.Bll.sendAtuTestData(2, -1);
                Assert.Equal(Hex("10 02 00 0B 00 00 00 FF FF FF 01 04 02 65 81 10 03"), d.Sent());
            }
        }

        [Fact]
        public void TrafficIsShownBothWays()
        {
            using (DriverLink d = new DriverLink())
            {
                d.Bll.sendBackOldset();
                d.Sent();
                d.Write(Hex("10 02 00 0B 01 02 11 FF FF FF 01 FF 00 61 67 10 03"));
                Assert.Equal(0, d.Next());
                // Each entry is the direction tag, then every byte as two hex digits with H and a
                // space, then CR LF.
                Assert.Equal(new[]
                {
                    "发送数据-->10H 02H 00H 0AH 00H 00H 00H FFH FFH FFH 01H 03H 32H A5H 10H 03H \r\n",
                    "接收数据<--10H 02H 00H 0BH 01H 02H 11H FFH FFH FFH 01H FFH 00H 61H 67H 10H 03H \r\n"
                }, d.Shown);
            }
        }

        [Fact]
        public void SplitEscapedFrameIsReadOnceAndBadCrcRaisesNothing()
        {
            using (DriverLink d = new DriverLink())
            {
                byte[] frame = Hex("10 02 00 1A 01 02 11 FF FF FF 03 89 00 00 00 00 00 00 00 00 00 00 00 00 00 00 10 10 00 4A 9C 10 03");
                // These 27 bytes are 4 of head and length, 6 of addresses, 03 89, 14 zero bytes
                // and the first 10 of the pair.
                d.Write(frame.Take(27).ToArray());
                Thread.Sleep(100);//the first part arrives alone, cut inside the escaped 10 10
                d.Write(frame.Skip(27).ToArray());
                // Unescaped, the data ends 00 00 10 00, so MaiChong is 0x1000 = 4096.
                Assert.Equal("4096", Assert.IsType<OpertationDataModel>(d.Next()).MaiChong);

                d.Write(Hex("10 02 00 0B 01 02 11 FF FF FF 01 FF 01 71 47 10 03"));//CRC 71 46
                d.Reply(0x03, 0x84);
                // Had the bad frame raised its 1, Next would return that instead of the 0 from the
                // 03 84 reply.
                Assert.Equal(0, d.Next());
            }
        }
    }
}
