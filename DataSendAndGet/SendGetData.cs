/*
 * Opens a serial port, sends raw byte commands, and rebuilds incoming bytes into frames that start
 * with 0x10 0x02 and end with 0x10 0x03. Each DataReceived event adds bytes to _buffer, and
 * FindIndex finds the two-byte markers. Complete frames go to dealPortData1, which passes them
 * through CS.sub10 and checks a two-byte CRC from CS.GetKey. Frames that pass are raised through
 * GetDataD, and partial data stays buffered between events. Open must succeed before sendData
 * writes anything or any data arrives.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataSendAndGet
{
    /// <summary>
    /// 该类主要用来数据的发送与接收
    /// </summary>
    public class SendGetData
    {
        SerialPort Sp = new SerialPort();  //串口对象
        /// <summary>
        /// Kept across DataReceived events so that a frame split over several reads can be joined;
        /// only Sp_DataReceived reads and trims it.
        /// </summary>
        List<Byte> _buffer = new List<byte>();     // 缓存接受的数据
        HelpClass.ChangeStr CS = new HelpClass.ChangeStr();
        /// <summary>
        /// Raised by dealPortData1 with the whole processed frame, header and trailer included,
        /// once its CRC matches; it fires on the serial port's event thread.
        /// </summary>
        public event Action<byte[]> GetDataD;

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="comStr"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Open(string comStr, string port)
        {
            if (!Sp.IsOpen)
            {
                if (comStr.Trim() != "" && port != "")
                {
                    try
                    {
                        Sp.PortName = comStr.Trim();
                        // The second argument is the baud rate; a non-numeric value throws inside
                        // the try, so Open returns false.
                        Sp.BaudRate = Convert.ToInt32(port.Trim());
                        Sp.Open();

                        Sp.Parity = System.IO.Ports.Parity.None;
                        Sp.StopBits = System.IO.Ports.StopBits.One;
                        Sp.DataReceived += this.Sp_DataReceived;
                        Sp.Encoding = Encoding.UTF8;
                        // Clears bytes already queued so that framing starts from fresh data.
                        Sp.DiscardInBuffer();
                        Sp.DiscardOutBuffer();
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // An already open port counts as success; the arguments are ignored and its
                // settings stay unchanged.
                return true;
            }

        }

        public bool Close()
        {
            // Detaching before closing keeps a later Open from adding the handler a second time.
            Sp.DataReceived -= this.Sp_DataReceived;
            Sp.Close();
            return true;
        }

        /// <summary>
        /// 向串口发送数据
        /// </summary>
        /// <param name="sendData">发送的数据指令内容</param>
        public void sendData(byte[] sendData)
        {
            if (Sp.IsOpen)
            {
                // When the port is closed the bytes are dropped without an error.
                Sp.Write(sendData, 0, sendData.Length);
            }
        }

        /// <summary>
        /// 在list集合中找到目标数据的起始位置
        /// </summary>
        /// <param name="list"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int FindIndex(List<byte> list, List<byte> value)
        {
            // Returns the index of the first byte of the first pair that matches value[0],
            // value[1], or -1 if there is none; value needs at least two bytes.
            for (int n = 0; n < list.Count; n++)
            {
                if (n + 1 >= list.Count && n + 1 != list.Count) continue;

                if (list[n] == value[0])
                {
                    if (n + 1 == list.Count) continue;
                    if (n > 0)
                    {
                        // A pair whose first byte is itself preceded by value[0] is skipped unless
                        // the pair ends the list. For list 10 10 03 and value 10 03, index 1 fails
                        // here but matches through the check below, so 1 is returned.
                        if (list[n + 1] == value[1] && list[n - 1] != value[0])
                        {
                            return n;
                        }
                        if (list[n + 1] == value[1] && n + 1 == list.Count - 1)
                        {
                            return n;
                        }
                        continue;
                    }
                    else
                    {
                        if (list[n + 1] == value[1])
                        {
                            return n;
                        }
                        continue;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 用数据接收事件获取串口数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] data = new byte[Sp.BytesToRead];
            Sp.Read(data, 0, data.Length);
            _buffer.AddRange(data);

            // Parsing starts only when more than 15 bytes are buffered, so a complete but shorter
            // frame waits until more bytes arrive.
            while (_buffer.Count > 15)
            {
                List<byte> startInfo = new List<byte>();
                startInfo.Add(0x10);
                startInfo.Add(0x02);
                int findStart = FindIndex(_buffer, startInfo);
                int findEnd = -1;
                if (findStart > -1)
                {
                    List<byte> endInfo = new List<byte>();
                    endInfo.Add(0x10);
                    endInfo.Add(0x03);
                    findEnd = FindIndex(_buffer, endInfo);
                }


                // 未找到时返回值为 -1
                if (findStart > -1)
                {
                    if (findEnd > -1)
                    {
                        if (findEnd > findStart)
                        {
                            // 将包头、包尾复制到byte数组中
                            byte[] Getdatas = _buffer.GetRange(findStart, findEnd - findStart + 2).ToArray();

                            // Getdatas runs from the header through both trailer bytes: with the
                            // header at 3 and the trailer at 17 it holds 16 bytes. Getdata leaves
                            // out the header so that a second header inside the frame can be
                            // found.
                            List<byte> Getdata = new List<byte>();  //获取截取的缓冲集合
                            for (int i = 2; i < Getdatas.Count(); i++)
                            {
                                Getdata.Add(Getdatas[i]);
                            }
                            List<byte> startInfo1 = new List<byte>();
                            startInfo1.Add(0x10);
                            startInfo1.Add(0x02);
                            int findStart1 = FindIndex(Getdata, startInfo1);
                            if (findStart1 == -1)
                            {
                                // 移除已检出的数据
                                _buffer.RemoveRange(0, findEnd + 2);
                                // In the example above, indexes 0 through 18 are removed before
                                // the frame is handed on.
                                dealPortData1(Getdatas);
                            }
                            else
                            {
                                // A second header means the first frame was cut short. Getdata
                                // index i is buffer index findStart + 2 + i, so this removes
                                // everything before that header, and the loop tries again from
                                // there.
                                _buffer.RemoveRange(0, findStart + 2 + findStart1);
                            }

                        }
                        else
                        {
                            // 移除已检出的数据
                            _buffer.RemoveRange(0, findStart);
                            // The trailer lies before the header, so the bytes before the header
                            // are dropped and parsing waits for the next event.
                            break;
                        }
                    }
                    else
                    {
                        // 移除已检出的数据
                        _buffer.RemoveRange(0, findStart);
                        break;
                    }
                }
                else // 没有找到起始字符则将获取的数据清空
                {
                    // With no header, nothing in the buffer can begin a frame.
                    _buffer.Clear();
                    break;
                }
            }
        }
        public void dealPortData1(byte[] a)
        {
            int crc = 0;
            a = CS.sub10(a);
            // After sub10, arrays of six bytes or fewer are dropped.
            if (a.Length > 6)
            {
                // getData holds a without its first two and last four bytes. For a 10-byte a it is
                // a[2] to a[5], and the CRC is compared against a[6] and then a[7].
                byte[] getData = new byte[a.Length - 6];  //包含包类型的数据帧（不包含包头、包序号、校验码、包尾）
                for (int i = 2; i < a.Length-4; i++)
                {
                    getData[i - 2] = a[i];
                }
                crc = CS.GetKey(getData);
                byte crcHigh = (byte)(crc >> 8);
                byte crcLow = (byte)(crc & 0xff);

                // The high byte of the CRC must come first; a mismatch returns without raising
                // GetDataD.
                if (crcHigh == a[a.Length - 4] && crcLow == a[a.Length - 3])
                {
                }
                else
                {
                    return;
                }

                if (GetDataD != null)
                {
                    GetDataD(a);
                }
            }
        }
    }
}
