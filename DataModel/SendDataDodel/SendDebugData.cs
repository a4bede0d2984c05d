/*
 * Fills a debug frame body from a DebugDataModel in a fixed order, and that order defines the byte
 * layout. String fields become two big-endian bytes through getTwoData, while int fields go out as
 * a zero byte followed by the value cast to a byte. OutIO goes through hexadecimal text instead.
 */
using System;
using System.Collections.Generic;
using DataModel.UseDataStr;
using HelpClass;
namespace DataModel.SendDataDodel
{
    public class SendDebugData : SendDataBase
    {
        public SendDebugData(DebugDataModel ddm)
        {
            SendData.AddRange(getTwoData(ddm.YXDL));

            SendData.Add(0);
            // In the default unchecked context the cast keeps only the low 8 bits, so the model's
            // default -1 goes out as 0xFF.
            SendData.Add((byte)ddm.XFData);

            SendData.AddRange(getTwoData(ddm.DLH_KP));
            SendData.AddRange(getTwoData(ddm.DLH_KI));
            SendData.AddRange(getTwoData(ddm.DLH_ZN));
            SendData.AddRange(getTwoData(ddm.Speed_KP));
            SendData.AddRange(getTwoData(ddm.Speed_KI));
            SendData.AddRange(getTwoData(ddm.AddH_KP));
            SendData.AddRange(getTwoData(ddm.SpeedQZ_KP));
            SendData.AddRange(getTwoData(ddm.BadAddData));
            
            SendData.Add(0);
            SendData.Add((byte)ddm.AtuAgle);
            SendData.Add(0);
            SendData.Add((byte)ddm.QDQSN);
            SendData.Add(0);
            SendData.Add((byte)ddm.DJType);
            SendData.AddRange(getTwoData(ddm.SJDLL));
            SendData.AddRange(getTwoData(ddm.FPFZ));
            SendData.AddRange(getTwoData(ddm.FPFM));
            SendData.AddRange(getTwoData(ddm.SpeedZN));
            // This conversion has no catch, so an empty or non-numeric OutIO throws out of the
            // constructor. Example: 1234 becomes hex 4d2, is padded to 04d2, and gives 0x04 and
            // 0xD2; only the first four hex digits are used.
            int n = int.Parse(ddm.OutIO);
            string temp = Convert.ToString(n, 16).PadLeft(4, '0');
            SendData.Add(Convert.ToByte(temp.Substring(0, 2), 16));
            SendData.Add(Convert.ToByte(temp.Substring(2, 2), 16));

            SendData.AddRange(getTwoData(ddm.P111));
            SendData.AddRange(getTwoData(ddm.P112));
            SendData.Add(0);
            SendData.Add((byte)ddm.P200);
            SendData.AddRange(getTwoData(ddm.P201));
            SendData.AddRange(getTwoData(ddm.P202));
            SendData.AddRange(getTwoData(ddm.P203));
            SendData.AddRange(getTwoData(ddm.P204));
        }

        /// <summary>
        /// Example: 300 becomes binary 100101100, is padded to 16 digits, and gives 0x01 and 0x2C.
        /// Any parse or conversion failure, including on the model's default empty string, is
        /// logged and yields 0xFF 0xFF.
        /// </summary>
        private byte[] getTwoData(string str)
        {
            try
            {
                byte[] t = new byte[2];
                int n = int.Parse(str);
                string temp = Convert.ToString(n, 2);
                temp = temp.PadLeft(16, '0');
                t[0] = Convert.ToByte(temp.Substring(0, 8), 2);
                t[1] = Convert.ToByte(temp.Substring(8, 8), 2);
                return t;
            }
            catch
            {
                WriteLog.WriteLogs("计算数据出错");
                byte[] t = new byte[2];
                t[0] = 255;
                t[1] = 255;
                return t;
            }
        }
    }
}
