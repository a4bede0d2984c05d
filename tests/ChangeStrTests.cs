/*
 * Checks ChangeStr conversions on fixed inputs: GB2312 hex text both ways, a byte as decimal text,
 * a sign taken from a top bit, a packed time, and CdCrc against MackSendData.
 */
using HelpClass;
using Xunit;

namespace AllBll.Tests
{
    public class ChangeStrTests
    {
        readonly ChangeStr cs = new ChangeStr();

        [Fact]
        public void Gb2312HexConversions()
        {
            Assert.Equal("中", cs.GetChsFromHex("D6H D0H "));
            Assert.Equal("D6H D0H CEH C4", cs.ToHex("中文", "GB2312", true));
            Assert.Equal("中文", cs.UnHex("D6H D0H CEH C4", "GB2312"));
        }

        [Fact]
        public void ByteToStringGivesTheByteInDecimal()
        {
            Assert.Equal("10", cs.ByteToString(0x0A));
            Assert.Equal("255", cs.ByteToString(0xFF));
        }

        [Fact]
        public void GongliBiaoTakesTheSignFromTheTopBit()
        {
            Assert.Equal("5", cs.GongliBiao(0, new[] { "05", "00", "00" }));
            // Only the top bit of the last byte becomes the sign; the magnitude stays 5.
            Assert.Equal("-5", cs.GongliBiao(0, new[] { "05", "00", "80" }));
        }

        [Fact]
        public void TimeUnpacksFourLittleEndianBytesFromTheIndex()
        {
            // Index 1 skips the 0xAA, so only the four bytes after it are read.
            Assert.Equal("23-12-11 4:5:6", cs.Time(1, new byte[] { 0xAA, 0x46, 0x41, 0x16, 0x5F }));
        }

        [Fact]
        public void CdCrcFrameEqualsMackSendData()
        {
            byte[] body = cs.hexStringToByte("FF FF FF 01 02 10 03 F0");
            // The body holds a 10 03 pair, so both must treat a 0x10 inside the frame alike.
            Assert.Equal(cs.MackSendData(body), cs.hexStringToByte(cs.CdCrc("FFH FFH FFH 01H 02H 10H 03H F0H ", true)));
        }
    }
}
