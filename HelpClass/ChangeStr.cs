/*
 * Converts between text, hex strings and byte arrays for a framed byte protocol whose hex text is
 * written as "XXH " tokens: two hex digits, then H and a space. ByteToHexString and
 * hexStringToByte move between token text and bytes. DeleH splits token text into bare hex pairs,
 * which the field decoders Time and GongliBiao read. CdCrc and MackSendData build outgoing frames
 * from a two-byte length, the payload and a two-byte checksum from GetKey via CRCLH; they double
 * every 0x10 byte and wrap the result in 10 02 ... 10 03, and sub10 undoes the doubling. The
 * static constructor registers code-page encodings before any instance method runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace HelpClass
{
    public class ChangeStr
    {
        static ChangeStr()
        {
            // Without this provider, Encoding.GetEncoding throws on .NET Core for names such as
            // "gb2312" or "GBK", which GetChsFromHex, ToHex and UnHex pass to it.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);//gb2312等代码页编码
        }


        #region 16进度转换子程序
        /// <summary>
        /// 将16进制数据流转换为中文
        /// </summary>
        /// <param name="hex">要转换的数据流</param>
        /// <returns>返回转换后的中文字符串</returns>
        public string GetChsFromHex(string hex)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");
            if (hex.Length % 2 == 1)
            {
                hex += "20";//空格
            }
            byte[] bytes = new byte[hex.Length / 4];
            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    bytes[i] = byte.Parse(hex.Substring(i * 4, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    //rethrow as ArgumentException
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            // The collected bytes are decoded as GB2312, so a double-byte Chinese character needs
            // both of its bytes in order.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding("gb2312");
            return chs.GetString(bytes);
        }

        /// <summary>
        /// 将字符串转换为Hex字符
        /// </summary>
        /// <param name="s">要转换的字符串</param>
        /// <param name="charset">编码（GB2312/GBK/UTF-8……）</param>
        /// <param name="fenge">是否分割</param>
        /// <returns>返回hex字符串</returns>
        public string ToHex(string s, string charset, bool fenge)
        {
            // The padding depends on the character count, not the encoded byte count: "abc"
            // becomes "abc " before encoding.
            if ((s.Length % 2) != 0)
            {
                s += " ";//空格
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            string str = "";

            for (int i = 0; i < bytes.Length; i++)
            {
                string hex = "";

                // The {0:X} format gives a single uppercase digit for values below 16, so 0x0A
                // becomes "A" and is padded to "0A" below.
                hex = string.Format("{0:X}", bytes[i]);
                if (hex.Length == 1)//两位显示，前面加0
                {
                    hex = "0" + hex;
                }
                str += hex;

                // The "H " separator goes between bytes but not after the last one, so "ab" in
                // UTF-8 with fenge set gives "61H 62".
                if (fenge == true && i != (bytes.Length - 1))
                {
                    str += string.Format("{0}", "H ");
                }
            }

            return str;
        }

        /// <summary>
        /// 将Hex字符串转换为字符串
        /// </summary>
        /// <param name="hex">要转换的hex字符串</param>
        /// <param name="charset">要转换的编码</param>
        /// <returns>返回转换后的编码字符串</returns>
        public string UnHex(string hex, string charset)
        {
            string strHex = "";
            // Splitting on 'H' and joining the pieces removes every H, so "61H 62H" becomes "61 62
            // " before the other separators are stripped.
            for (int flg = 0; flg < hex.Split('H').Length; flg++)
            {
                strHex = strHex + hex.Split('H')[flg];
            }
            if (hex == null)
                throw new ArgumentNullException("hex");
            hex = strHex.ToString();
            // Commas, newlines, backslashes and spaces are removed as well, so input such as
            // "61,62" or "61 62" reduces to "6162".
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            if (hex.Length % 2 == 1)
            {
                hex += "20";
            }
            // Each pair of hex digits becomes one byte, and any pair that is not valid hex is
            // reported as an ArgumentException for "hex".
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    //rethrow as ArgumentException
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }

            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
        #endregion

        #region 字符转换为字节数组
        /// <summary>
        /// 一个字节的字符形式转换成十六进制byte数组
        /// </summary>
        /// <param name="hex">一个字节的字符形式</param>
        /// <returns>返回byte</returns>
        public byte[] hexStringToByte(string hex)
        {
            // Removing spaces and H turns token text such as "1AH 2BH " into "1A2B"; because the
            // length is divided by 2, an odd trailing digit is dropped.
            hex = hex.Replace(" ", "");
            hex = hex.Replace("H", "");
            int len = (hex.Length / 2);
            byte[] result = new byte[len];
            char[] achar = hex.ToCharArray();
            for (int i = 0; i < len; i++)
            {
                int pos = i * 2;
                // The first digit gives the high nibble and the second the low one: '1','A' gives
                // 1 << 4 | 10 = 0x1A. toByte only knows uppercase digits, so callers such as CdCrc
                // uppercase their input first.
                result[i] = (byte)(toByte(achar[pos]) << 4 | toByte(achar[pos + 1]));
            }

            return result;
        }

        /// <summary>
        /// 16进制的机器码转换为字符串
        /// </summary>
        /// <param name="tmpByte">机器码数组</param>
        /// <returns>转换后的string类型数字</returns>
        public string ByteToHexString(byte[] tmpByte)
        {
            string hexString = "";
            string decimalText = "";
            string hexByte = "";
            for (int i = 0; i < tmpByte.Length; i++)
            {
                decimalText = tmpByte[i].ToString();

                // Each byte is written in base 16; Convert.ToString gives lowercase digits with no
                // padding, so 0x0A comes out as "a".
                hexByte = Convert.ToString(int.Parse(decimalText), 16);
                // Only single-digit results are padded; a byte never gives more than two digits,
                // so the default case does nothing.
                switch (hexByte.Length)
                {
                    case 1:
                        hexByte = "0" + hexByte;

                        break;
                    case 2:
                        break;
                    default:

                        break;
                }
                //机器码转换为字符串
                hexString = hexString + hexByte + "H ";
            }

            // Converts the lowercase digits from Convert.ToString to uppercase, which
            // hexStringToByte needs when the text is parsed again.
            hexString = hexString.ToUpper();
            return hexString;
        }


        private static byte toByte(char c)
        {
            // The digit's position in the uppercase table is its value, so 'C' maps to 12.
            byte b = (byte)"0123456789ABCDEF".IndexOf(c);
            return b;
        }
        #endregion

        #region 转换为16进制字符
        /// <summary>
        /// IP转换成字符
        /// </summary>
        /// <param name="strIp">要转换的IP</param>
        /// <returns>转换后的字节</returns>
        public string ipToLong(string strIp)
        {
            string result = "";

            // Reads the input as hexadecimal and returns its decimal text: "C0A8" gives "49320".
            result = Convert.ToString(int.Parse(strIp, System.Globalization.NumberStyles.HexNumber));

            return result;
        }

        /// <summary>
        /// 16进制字符转换成10进制
        /// </summary>
        /// <param name="tmpByte">要转换的字节</param>
        /// <returns>转字符</returns>
        public string ByteToString(byte tmpByte)
        {
            string result = "";

            // Formatting as hex and parsing back gives the byte's decimal value as text: 0x1F
            // gives "31".
            result = tmpByte.ToString("X");
            result = Convert.ToString(int.Parse(result, System.Globalization.NumberStyles.HexNumber));

            return result;
        }

        /// <summary>
        /// 将空格和H去掉，将数据存为一个字符数组
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <returns>返回字符串数组</returns>
        public string[] DeleH(string str)
        {
            string strHex = "";
            // Removes every H, then splits on spaces; for "0AH FFH " this gives ["0A", "FF", ""],
            // with a trailing empty entry from the final space.
            for (int flg = 0; flg < str.Split('H').Length; flg++)
            {
                strHex = strHex + str.Split('H')[flg];
            }
            string[] str1 = strHex.Split(' ');
            return str1;
        }
        #endregion

        #region 16进制字符串转换为10进制
        /// <summary>
        /// 16进制字符串转换为10进制
        /// </summary>
        /// <param name="hexStr">要转换的字符串</param>
        /// <returns>返回10进制</returns>
        public long HexStr2Dec(string hexStr)
        {
            char[] charArray = hexStr.ToCharArray();
            long temp = 0;
            for (int i = 0; i < charArray.Length; i++)
            {
                // Walks the digits from the right, weighting each by 16 to the power of its
                // position: "1F" gives 15 * 1 + 1 * 16 = 31. Only uppercase hex digits are
                // accepted, since HexChar2Dec throws for anything else.
                temp += HexChar2Dec(charArray[charArray.Length - 1 - i]) * Power(16, i);
            }
            return temp;
        }

        /// <summary>
        /// 16进制字符转换为10进制
        /// </summary>
        /// <param name="hexChar">要转换的16进制字符</param>
        /// <returns>返回10进制</returns>
        public static long HexChar2Dec(char hexChar)
        {
            switch (hexChar)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    // Subtracting '0' gives the digit's value from its character code, so '7'
                    // gives 7.
                    return hexChar - '0';
                case 'A':
                    return 10;
                case 'B':
                    return 11;
                case 'C':
                    return 12;
                case 'D':
                    return 13;
                case 'E':
                    return 14;
                case 'F':
                    return 15;
                // Lowercase letters fall through to here as well, so "1f" throws while "1F" does
                // not.
                default:
                    throw new Exception("该字符不是十六进制字符"); ;
            }
        }

        /// <summary>
        /// X的Y次方
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <returns>返回X的Y次方</returns>
        private static long Power(int x, int y)
        {
            long temp = 1;
            // Multiplies x by itself y times; y of zero or less returns 1.
            for (int i = 0; i < y; i++)
            {
                temp *= x;
            }
            return temp;
        }
        #endregion
        
        /// <summary>
        /// 得到单字符的ansc码
        /// </summary>
        /// <param name="character">要转换的字符</param>
        /// <returns>Ansc码</returns>
        public int Asc(String character)
        {
            // Only one-character strings are accepted. ASCIIEncoding replaces a character outside
            // ASCII with '?', so such input returns 63.
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                int intAsciiCode = asciiEncoding.GetBytes(character)[0];
                return (intAsciiCode);
            }
            else
            {
                throw new Exception("Character is not valid.");
            }

        }

        /// <summary>
        ///IP
        /// </summary>
        /// <param name="str">IP地址格式  xxx.xxx.xxx.xxx</param>
        /// <returns>返回当前IP的16进制</returns>
        public string IpDispo(string str)
        {
            string result = "";
            // Only the first four dot-separated parts are read. Fewer than four parts or a
            // non-numeric part fails inside the try block and is reported as "IP地址输入错误!".
            string[] tmp = str.Split('.');
            string first, second, third, fourth;
            try
            {
                first = Convert.ToString(int.Parse(tmp[0]), 16);
                second = Convert.ToString(int.Parse(tmp[1]), 16);
                third = Convert.ToString(int.Parse(tmp[2]), 16);
                fourth = Convert.ToString(int.Parse(tmp[3]), 16);
                if (first.Length < 2) first = "0" + first + "H ";
                else first = first + "H ";
                if (second.Length < 2) second = "0" + second + "H ";
                else second = second + "H ";
                if (third.Length < 2) third = "0" + third + "H ";
                else third = third + "H ";
                if (fourth.Length < 2) fourth = "0" + fourth + "H ";
                else fourth = fourth + "H ";
            }
            catch
            {
                throw new Exception("IP地址输入错误!");
            }
            result = first + second + third + fourth;
            return (result).ToUpper();
        }
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="str">要转换的时间</param>
        /// <param name="begin">起始位置</param>
        /// <param name="len">转换的时间长度</param>
        /// <returns>转换后的时间</returns>
        public string time(string str, int begin, int len)
        {
            string result = "";
            try
            {
                // Reads the text as a hex number, writes it in binary and left-pads it to 32 bits.
                // Bits begin to begin + len - 1 are then taken, counting from the most significant
                // bit, and returned as decimal text. Any failure becomes an ApplicationException.
                result = Convert.ToString(int.Parse(str, System.Globalization.NumberStyles.HexNumber), 2);
                if (result.Length < 32)
                {
                    do
                    {
                        result = "0" + result;
                    } while (result.Length != 32);
                }
                result = result.Substring(begin, len);
                result = Convert.ToInt32(result, 2).ToString();
            }
            catch
            {
                throw new ApplicationException();
            }
            return result;
        }
        /// <summary>
        /// 指定长度时间转换
        /// </summary>
        /// <param name="index">长度</param>
        /// <param name="tmp1">原始数据</param>
        /// <returns>转换后的时间</returns>
        public string Time(int index, byte[] tmp1)
        {
            string[] tmp;
            // Bytes are turned into token text and then into bare hex pairs, so tmp[index] is the
            // hex text of tmp1[index].
            tmp = DeleH(ByteToHexString(tmp1));
            string Time = "";
            string year = "";
            string month = "";
            string day = "";
            string hour = "";
            string miniute = "";
            string second = "";

            // The four bytes at index are joined in reverse order, read as little-endian: bytes 01
            // 02 03 04 give "04030201".
            string timeHex = tmp[index + 3] + tmp[index + 2] + tmp[index + 1] + tmp[index];
            // The 32 bits are packed from the top as year 6, month 4, day 5, hour 5, minute 6 and
            // second 6 bits. Values are returned unpadded and the year is the raw 6-bit field, so
            // a result looks like "3-1-5 8:7:9".
            year = time(timeHex, 0, 6);
            month = time(timeHex, 6, 4);
            day = time(timeHex, 10, 5);
            hour = time(timeHex, 15, 5);
            miniute = time(timeHex, 20, 6);
            second = time(timeHex, 26, 6);
            Time = year + "-" + month + "-" + day + " " + hour + ":" + miniute + ":" + second;
            return Time;
        }
        /// <summary>
        /// CRC校验
        /// </summary>
        public int GetKey(byte[] data)
        {
            int len = data.Length;
            // The working copy has two zero bytes appended, so the loop below shifts the whole
            // message plus 16 zero bits through the register.
            byte[] a = new byte[data.Length + 2];
            data.CopyTo(a, 0);
            int code = 0;
            int k = 0;
            // The first two data bytes seed the 16-bit register directly, as crcHigh and crcLow,
            // so the loop reads from the third byte onward. An empty array leaves both at zero and
            // returns 0.
            byte crcHigh = a[code++];
            byte crcLow = a[code++];
            a[len] = 0;
            a[len + 1] = 0;
            // Runs once for each input byte. Since the first two bytes went into the register,
            // these passes read the remaining data bytes and then the two appended zeros.
            while ((len = len - 1) >= 0)
            {
                byte i = a[code++];
                for (k = 0; k < 8; k++)
                {
                    // Each step shifts the 16-bit register left by one and moves the next message
                    // bit in at the bottom. When the bit shifted out of the top was 1, the
                    // register is XORed with 0x1021, split as 0x10 into the high byte and 0x21
                    // into the low byte.
                    if (((crcHigh & 0X80) >> 7) == 1)
                    {
                        crcHigh = (byte)(crcHigh << 1);
                        if (((crcLow & 0X80) >> 7) == 1)
                        {
                            crcHigh = (byte)(crcHigh | 0x1);
                        }

                        crcLow = (byte)(crcLow << 1);
                        if (((i & 0X80) >> 7) == 1)
                        {
                            crcLow = (byte)(crcLow | 0x1);
                        }
                        i = (byte)(i << 1);
                        crcHigh = (byte)(crcHigh ^ 0x10);
                        crcLow = (byte)(crcLow ^ 0x21);

                    }
                    else
                    {
                        crcHigh = (byte)(crcHigh << 1);
                        if (((crcLow & 0X80) >> 7) == 1)
                        {
                            crcHigh = (byte)(crcHigh | 0x1);
                        }
                        crcLow = (byte)(crcLow << 1);
                        if (((i & 0X80) >> 7) == 1)
                        {
                            crcLow = (byte)(crcLow | 0x1);
                        }
                        i = (byte)(i << 1);
                    }
                }
            }
            // Joins the register into one value from 0 to 65535, high byte first.
            return (crcHigh << 8) + crcLow;
        }

        public byte[] CRCLH(byte[] crcbyte)
        {
            byte[] lh = new byte[2];

            byte l, h;
            int tmp = GetKey(crcbyte);
            // l takes the upper byte of the checksum and h the lower, so lh holds the checksum
            // big-endian, in the order CdCrc and MackSendData append it.
            l = (byte)(tmp >> 8);
            h = (byte)(tmp & 255);

            lh[0] = l;
            lh[1] = h;

            return lh;
        }

        /// <summary>
        /// 转换1个字节长度的命令数据
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        public string OneByteChange(string str)
        {
            string myreturn = "";
            try
            {
                // Converts decimal text to hex padded to two digits with "H " added.
                // Convert.ToString gives lowercase here, so "10" becomes "0aH "; CdCrc uppercases
                // such text before parsing.
                string dispostr = Convert.ToString(int.Parse(str), 16);
                if (dispostr.Length < 2)
                {
                    do
                    {
                        dispostr = "0" + dispostr;
                    } while (dispostr.Length != 2);
                }

                myreturn = dispostr + "H ";
            }
            catch
            {
            }
            // Non-numeric input is swallowed and returns an empty string instead of throwing.
            return myreturn;
        }


        /// <summary>
        /// 转换2个字节长度的命令数据
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        public string TowByteChange(string str)
        {
            string myreturn = "";
            try
            {
                string dispostr = Convert.ToString(int.Parse(str), 16);
                if (dispostr.Length < 4)
                {
                    do
                    {
                        dispostr = "0" + dispostr;
                    } while (dispostr.Length != 4);

                }
                // The value is padded to four hex digits and written low byte first: "300" becomes
                // "012c" and then "2cH 01H ". Failure returns an empty string.
                myreturn = dispostr.Substring(2, 2) + "H ";
                myreturn = myreturn + dispostr.Substring(0, 2) + "H ";
            }
            catch
            {
            }
            return myreturn;
        }

        /// <summary>
        /// CrC校验
        /// </summary>
        /// <param name="srt">要转换的字符串</param>
        /// <param name="leng">长度</param>
        /// <returns>转换后的字符串</returns>
        public string CdCrc(string srt, bool leng)
        {
            // Uppercasing lets lowercase tokens, for example from OneByteChange or TowByteChange,
            // pass hexStringToByte's uppercase-only lookup.
            srt = srt.ToUpper();
            if (leng == true)
            {
                // The length field counts the payload bytes plus the two checksum bytes and is
                // written big-endian as four hex digits: 5 payload bytes give 7 and then "00H 07H
                // ".
                int dispolength = hexStringToByte(srt).Length + 2;
                string dispostr = "";
                dispostr = Convert.ToString(dispolength, 16);
                int tt = dispostr.Length;
                for (int ss = 0; ss < 4 - tt; ss++)
                {
                    dispostr = "0" + dispostr;
                }
                srt = dispostr.Substring(0, 2) + "H " + dispostr.Substring(2, 2) + "H " + srt;
            }
            srt = srt.ToUpper();
            // The checksum covers the length prefix, when present, and the payload. Its two tokens
            // are then appended to the text.
            byte[] bytes = hexStringToByte(srt);
            byte[] crc = CRCLH(bytes);
            string crcHex = ByteToHexString(crc);
            srt = srt + crcHex;
            bytes = hexStringToByte(srt);
            // Every 0x10 in length, payload and checksum is doubled before the frame markers are
            // added, so only the outer 10 02 and 10 03 appear as single 0x10 bytes.
            bytes = add10(bytes);
            srt = ByteToHexString(bytes);
            srt = "10H 02H " + srt + "10H 03H";
            srt = srt.ToUpper();
            return srt;
        }

        /// <summary>
        /// 转换要发送的数据
        /// </summary>
        /// <param name="data">要转换的数据</param>
        /// <returns>转换后的数据</returns>
        public byte[] MackSendData(byte[] data)
        {
            List<byte> myByte = new List<byte>();
            int len = data.Length + 2;
            string str = "";
            // The length field is data length plus 2 for the checksum, padded to four hex digits:
            // 3 data bytes give "0005". The first two digits, the high-order byte, are added first
            // despite the name lowByte.
            str = Convert.ToString(len, 16);
            str = str.PadLeft(4, '0');
            byte lowByte = Convert.ToByte(str.Substring(0, 2), 16);
            byte highByte = Convert.ToByte(str.Substring(2, 2), 16);
            myByte.Add(lowByte);
            myByte.Add(highByte);
            myByte.AddRange(data);
            // The checksum is computed over the length field and the data, before any 0x10
            // doubling.
            byte[] crc = CRCLH(myByte.ToArray());
            myByte.AddRange(crc);
            List<byte> b = new List<byte>();
            // Doubles every 0x10 in length, data and checksum, the same step add10 performs.
            foreach (byte bb in myByte)
            {
                b.Add(bb);
                if (bb == 0x10)
                {
                    b.Add(0x10);
                }
            }

            // Inserting 0x02 and then 0x10 at position 0 leaves the frame starting 10 02. The
            // trailer 10 03 is added after escaping, so it stays single.
            b.Insert(0, 0x02);
            b.Insert(0, 0x10);

            b.Add(0x10);
            b.Add(0x03);
            return b.ToArray();
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="b">字节数据</param>
        /// <returns>转换后的数据</returns>
        public byte[] add10(byte[] b)
        {
            List<byte> myb = new List<byte>();
            for (int i = 0; i < b.Length; i++)
            {

                // Each 0x10 is written twice and other bytes once: {0x10, 0x41} becomes {0x10,
                // 0x10, 0x41}.
                if (b[i] == 0x10)
                {
                    myb.Add(b[i]);
                    myb.Add(b[i]);
                }
                else
                {
                    myb.Add(b[i]);
                }
            }
            return myb.ToArray();
        }


        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="b">字节数据</param>
        /// <returns>转换后的数据</returns>
        public byte[] sub10(byte[] b)
        {
            List<byte> myb = new List<byte>();
            for (int i = 0; i < b.Length - 1; i++)
            {

                // A 0x10 pair is written once and the index skips the second byte: {0x10, 0x10,
                // 0x41} gives {0x10, 0x41}.
                if (b[i] == 0x10 && b[i + 1] == 0x10)
                {
                    myb.Add(b[i]);
                    i = i + 1;
                }
                else
                {
                    myb.Add(b[i]);
                }
            }

            // The loop stops before the last byte, so it is handled here; a trailing lone 0x10 is
            // dropped, so {0x41, 0x10} gives {0x41}. At least one byte is expected, since the last
            // element is read directly.
            if (b[b.Length - 1] != 0x10)
            {
                myb.Add(b[b.Length - 1]);
            }
            return myb.ToArray();
        }

        /// <summary>
        /// 从指定位置转换3个字节的带符号数值
        /// </summary>
        /// <param name="index">起始位置</param>
        /// <param name="tmp">数据</param>
        /// <returns>转换后的数值</returns>
        public string GongliBiao(int index, string[] tmp)
        {
            // Three tokens are joined in reverse order to read a little-endian 24-bit value:
            // tokens "05", "00", "80" give "800005".
            string value = tmp[index + 2] + tmp[index + 1] + tmp[index];
            string result = "";
            value = Convert.ToString(int.Parse(value, System.Globalization.NumberStyles.HexNumber), 2).PadLeft(24, '0');
            // The top bit is a sign flag and the remaining 23 bits are the magnitude, not a two's
            // complement value: "800005" gives "-5" and "000005" gives "5".
            if (value.Substring(0, 1) == "1")
            {
                result = "-";
                value = value.Substring(1, 23);
                result += Convert.ToInt32(value, 2).ToString();
            }
            else
            {
                value = value.Substring(1, 23);
                result += Convert.ToInt32(value, 2).ToString();
            }
            return result;
        }

    }
}
