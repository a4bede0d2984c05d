/*
 * Builds command frames for a remote device, sends them through a SendGetData link, and decodes
 * the frames it receives into events for the caller. Each send method fills a frame object with a
 * target address, business type and command word, calls Parse to get bytes, and hands them to
 * ISendData, which sends them and echoes them as hex. Received bytes come back through
 * sgd_GetDataD, are parsed as AllDataBase and dispatched by business type and command word to
 * getAnData or GetBackData. The target address _sourseAdd starts as three 0xff bytes and is
 * replaced by the source address from a version reply, so later commands go to the device that
 * answered sendInquireVersion.
 */
using System;
using System.Collections.Generic;
using DataModel.UseDataStr;
using DataModel.SendDataDodel;
using DataSendAndGet;
using HelpClass;
using DataModel;
using DataAnalysis;
using DataAnalysis.GetDataAnalysis;

namespace AllBll
{
    public class GetSendBll
    {
        /// <summary>
        /// 获得的数据
        /// </summary>
        public event Action<object> getAnData;

        /// <summary>
        /// show the datas
        /// </summary>
        public event Action<string> GetDataShow;

        /// <summary>
        /// 读取到的通用数据
        /// </summary>
        public event Action<int> GetBackData;

        /// <summary>
        /// The single link object; every send and every received frame goes through it.
        /// </summary>
        SendGetData sgd = new SendGetData();

        /// <summary>
        /// 上位机地址
        /// </summary>
        private byte[] _sourseAdd = new byte[] { 0xff, 0xff, 0xff };//默认上位机地址--用于发送遥控命令

        public GetSendBll()
        {
            // Subscribing here means replies are handled as soon as Open succeeds, with no extra
            // setup call.
            sgd.GetDataD += sgd_GetDataD;
        }

        /// <summary>
        /// 连接串口
        /// </summary>
        /// <param name="comStr"></param>
        /// <param name="port"></param>
        public bool Open(string comStr, string port)
        {
            return sgd.Open(comStr, port);
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            return sgd.Close();
        }

        /// <summary>
        /// 发送闭锁或者解锁操作数据
        /// </summary>
        public void sendCloseOrOpenActu(int i)
        {
            SendOpenOrCloseAtu sdb = new SendOpenOrCloseAtu();

            // Only 0 selects OpenAtu; any other value, including negatives, selects CloseAtu.
            if (i == 0)
            {
                sdb.OpenAtu();
            }
            else
            {
                sdb.CloseAtu();
            }


            // Uses whatever address the last version reply set, or the 0xff default if none has
            // arrived yet.
            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x01;
            sdb.CommandWord = 0x01;

            byte[] data = sdb.Parse();

            ISendData(data);
        }

        /// <summary>
        /// 发送联络数据
        /// </summary>
        public void sendKeepData()
        {
            SendDataBase sdb = new SendDataBase();
            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x01;
            sdb.CommandWord = 0x02;
            sdb.SendData = new List<byte>();
            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 发送撤销指令
        /// </summary>
        public void sendBackOldset()
        {
            SendBackOldset sdb = new SendBackOldset();

            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x01;
            sdb.CommandWord = 0x03;
            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 驱动械自测指令
        /// </summary>
        public void sendAtuTestData(int i, int Times)
        {
            SendBackOldset sdb = new SendBackOldset();

            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x01;
            sdb.CommandWord = 0x04;

            // Values of i other than 0, 1 or 2 add no power byte, so the frame carries only the
            // optional count.
            if (i == 0)
            {
                sdb.SendData.Add(0x00);//内电源
            }
            else if (i == 1)
            {
                sdb.SendData.Add(0x01);//外电源
            }
            else if (i == 2)
            {
                sdb.SendData.Add(0x02);//双电源
            }

            // -1 means no count is sent, leaving the payload with just the power byte.
            if (Times != -1)
            {
                // The count becomes two bytes, high byte first, via a four-digit hex string; for
                // example Times = 300 gives "12c", padded to "012c", then bytes 0x01 and 0x2C.
                string t = Convert.ToString(Times, 16);
                t = t.PadLeft(4, '0');
                sdb.SendData.Add(Convert.ToByte(t.Substring(0, 2), 16));
                sdb.SendData.Add(Convert.ToByte(t.Substring(2, 2), 16));
            }

            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 发送调试数据
        /// </summary>
        public void sendDebugData(DebugDataModel ddm)
        {
            SendDebugData sdb = new SendDebugData(ddm);

            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x03;
            sdb.CommandWord = 0x04;
            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 发送查询运行参数指令
        /// </summary>
        public void sendInquireDebugData()
        {
            SendDataBase sdb = new SendDataBase();
            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x03;
            sdb.CommandWord = 0x08;
            sdb.SendData = new List<byte>();
            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 发送查询运行信息指令
        /// </summary>
        public void sendInquireOperation()
        {
            SendDataBase sdb = new SendDataBase();
            sdb.SourseAdd = new byte[] { 0xff, 0xff, 0xff };
            sdb.PurposeAdd = _sourseAdd;//目标地址对应源地址
            sdb.BusinessType = 0x03;
            sdb.CommandWord = 0x09;
            sdb.SendData = new List<byte>();
            byte[] data = sdb.Parse();
            ISendData(data);
        }

        /// <summary>
        /// 发送查询版本指令
        /// </summary>
        public void sendInquireVersion()
        {
            InquireVersion sdb = new InquireVersion();
            // Both addresses are fixed to 0xff rather than _sourseAdd, so this query can be sent
            // before any device address is known.
            sdb.PurposeAdd = new byte[] { 0xff, 0xff, 0xff };//目标地址无效
            sdb.SourseAdd = new byte[] { 0xff, 0xff, 0xff };//源地址无效
            sdb.BusinessType = 0x03;
            sdb.CommandWord = 0xF0;
            byte[] data = sdb.Parse();
            ISendData(data);
        }


        /// <summary>
        /// 发送数据准备方法
        /// </summary>
        /// <param name="data"></param>
        private void ISendData(byte[] data)
        {
            // Any exception from sending or from a GetDataShow handler is logged and swallowed;
            // callers get no signal that the send failed.
            try
            {
                sgd.sendData(data);
                // The echo is raised only after sgd.sendData returns without throwing.
                if (GetDataShow != null)
                {
                    ChangeStr cs = new ChangeStr();
                    GetDataShow("发送数据-->" + cs.ByteToHexString(data)+"\r\n");
                }
            }
            catch (Exception e)
            {
                WriteLog.WriteLogs(e.ToString());
            }
        }

        private void sgd_GetDataD(byte[] obj)
        {
            try
            {
                if (GetDataShow != null)
                {
                    ChangeStr cs = new ChangeStr();
                    GetDataShow("接收数据<--" + cs.ByteToHexString(obj)+"\r\n");
                }

                // Type, command word, source address and payload are read from this parsed frame;
                // frames matching no branch below are ignored silently.
                AllDataBase adb = new AllDataBase(obj);

                if (adb.BusinessType == 0x03 && adb.CommandWord == 0xF1)//版本反馈
                {
                    // Storing the reply's source address redirects every later command built from
                    // _sourseAdd to this device.
                    _sourseAdd = adb.SourseAdd;
                    if (getAnData != null)
                    {
                        VersionData vd = new VersionData(adb);
                        // The version reply is wrapped as a VersionStr holding the device version
                        // and the Qdqxh field, so getAnData receives different object types
                        // depending on the command word.
                        getAnData(new VersionStr(vd.DevVersion, vd.Qdqxh));
                    }
                }
                else if (adb.BusinessType == 0x03 && adb.CommandWord == 0x88)//运行参数反馈
                {
                    if (getAnData != null)
                    {
                        getAnData(new DebugDataAnalysis(adb).GetModel);
                    }

                }
                else if (adb.BusinessType == 0x03 && adb.CommandWord == 0x89)//运行信息反馈
                {
                    if (getAnData != null)
                    {
                        getAnData(new OpertatonDataAnalysis(adb).GetModel);
                    }
                }
                else if (adb.BusinessType == 0x03 && adb.CommandWord == 0x84)//设置或者查询驱动器状态
                {
                    if (GetBackData != null)
                    {
                        // Raises 0 as a fixed value; the payload of this reply is not read.
                        GetBackData(0);
                    }
                }
                else if (adb.BusinessType == 0x01 && adb.CommandWord == 0xff)//操作解闭锁
                {
                    if (GetBackData != null)
                    {
                        // An empty payload raises nothing, so GetBackData fires here only when at
                        // least one data byte is present, passing the first.
                        if (adb.DataUse.Count > 0)
                            GetBackData(adb.DataUse[0]);
                    }
                }
            }
            catch (Exception e)
            {
                // Parse or handler exceptions are logged and dropped, so one bad frame does not
                // stop later frames from being handled.
                WriteLog.WriteLogs(e.ToString());
            }

        }
    }
}
