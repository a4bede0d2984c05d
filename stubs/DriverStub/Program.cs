// Stand-in for the motor driver, not a driver: it answers the driver's side of the serial
// protocol on a pseudo-terminal, so that GetSendBll runs end to end on a machine without the device.
// dotnet run --project stubs/DriverStub [-- ADDRESS VERSION INFORMATION]
//   ADDRESS: 6 hex digits, the last byte is the driver model (11 = SD54N); VERSION: decimal (291 = 2.9.1);
//   INFORMATION: the 16 run information bytes as 32 hex digits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataModel;
using DataModel.SendDataDodel;
using DataSendAndGet;
using HelpClass;

namespace DriverStub
{
    class Program
    {
        static void Main(string[] args)
        {
            ChangeStr cs = new ChangeStr();
            byte[] address = cs.hexStringToByte((args.Length > 0 ? args[0] : "010211").ToUpper());
            int version = args.Length > 1 ? int.Parse(args[1]) : 291;
            byte[] information = cs.hexStringToByte((args.Length > 2 ? args[2] : "000005DC00F0002300000908000186A0").ToUpper());
            List<byte> debugData = new List<byte>(new byte[50]);//运行参数
            byte locked = 0;//闭锁状态

            using (PseudoTerminal pt = new PseudoTerminal())
            {
                Console.WriteLine(pt.SlaveName);
                SendGetData frames = new SendGetData();
                frames.GetDataD += delegate (byte[] frame)
                {
                    AllDataBase adb = new AllDataBase(frame);
                    if (!adb.PurposeAdd.SequenceEqual(address) && !adb.PurposeAdd.All(b => b == 0xFF))
                        return;
                    Console.WriteLine("<-- " + cs.ByteToHexString(frame));
                    List<byte> use = adb.DataUse;
                    SendDataBase reply = new SendDataBase();
                    reply.SourseAdd = address;
                    reply.PurposeAdd = adb.SourseAdd;
                    reply.BusinessType = adb.BusinessType;
                    switch (adb.BusinessType << 8 | adb.CommandWord)
                    {
                        case 0x03F0://版本查询
                            reply.CommandWord = 0xF1;
                            reply.SendData.Add((byte)(version >> 8));
                            reply.SendData.Add((byte)version);
                            break;
                        case 0x0304://写运行参数
                            debugData = use;
                            reply.CommandWord = 0x84;
                            break;
                        case 0x0308://查询运行参数
                            reply.CommandWord = 0x88;
                            reply.SendData = debugData;
                            break;
                        case 0x0309://查询运行信息
                            reply.CommandWord = 0x89;
                            reply.SendData.AddRange(information);
                            break;
                        case 0x0101://闭锁或者解锁
                            if (use.Count == 0 || use[0] > 1)
                                return;
                            locked = use[0];
                            reply.CommandWord = 0xFF;
                            reply.SendData.Add(locked);
                            break;
                        case 0x0102://联络
                        case 0x0103://撤销
                        case 0x0104://自测
                            reply.CommandWord = 0xFF;
                            reply.SendData.Add(0x00);
                            break;
                        default:
                            return;
                    }
                    byte[] data = reply.Parse();
                    pt.Master.Write(data, 0, data.Length);
                    Console.WriteLine("--> " + cs.ByteToHexString(data));
                };

                while (true)
                {
                    try
                    {
                        frames.dealPortData1(pt.ReadFrame());
                    }
                    catch (IOException)//串口未打开
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }
    }
}
