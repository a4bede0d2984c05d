using HelpClass;
using Xunit;

namespace AllBll.Tests
{
    public class ChangeStrTests
    {
        readonly ChangeStr cs = new ChangeStr();

        [Fact]
        public void TimeUnpacksFourLittleEndianBytesFromTheIndex()
        {
            Assert.Equal("23-12-11 4:5:6", cs.Time(1, new byte[] { 0xAA, 0x46, 0x41, 0x16, 0x5F }));
        }

        [Fact]
        public void CdCrcFrameEqualsMackSendData()
        {
            byte[] body = cs.hexStringToByte("FF FF FF 01 02 10 03 F0");
            Assert.Equal(cs.MackSendData(body), cs.hexStringToByte(cs.CdCrc("FFH FFH FFH 01H 02H 10H 03H F0H ", true)));
        }
    }
}
