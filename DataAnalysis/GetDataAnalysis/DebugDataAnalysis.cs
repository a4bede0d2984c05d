/*
 * Decodes a debug-parameter frame held in an AllDataBase into a DebugDataModel of display strings.
 * The constructor does all the work in one pass over fixed positions 0 to 49 of DataUse. Most
 * fields are two-byte big-endian values passed through AnalysisTwoData, a few are single bytes
 * copied as they are, and OutIO is built inline. Callers read the result through GetModel
 * afterwards.
 */
using System;
using HelpClass;
using DataModel;
using DataModel.UseDataStr;


namespace DataAnalysis.GetDataAnalysis
{
    public class DebugDataAnalysis
    {
        /// <summary>
        /// Created at construction, so GetModel returns a model even if decoding stops early,
        /// unless the setter replaces it.
        /// </summary>
        DebugDataModel _GetModel = new DebugDataModel();

        /// <summary>
        /// 获取参数解析结果Model
        /// </summary>
        public DebugDataModel GetModel
        {
            get { return _GetModel; }
            set { _GetModel = value; }
        }

        #region 构造函数
        public DebugDataAnalysis(AllDataBase model)
        {
            // Any exception, such as a DataUse shorter than 50 entries, is swallowed here: fields
            // assigned before it keep their decoded strings and the rest keep the model's
            // defaults.
            try
            {
                _GetModel.YXDL = AnalysisTwoData(new byte[] { model.DataUse[0], model.DataUse[1] });
                // Single-byte fields read only the odd index of their pair, so bytes 2, 20, 22, 24
                // and 40 are never read.
                _GetModel.XFData = model.DataUse[3];
                _GetModel.DLH_KP = AnalysisTwoData(new byte[] { model.DataUse[4], model.DataUse[5] });
                _GetModel.DLH_KI = AnalysisTwoData(new byte[] { model.DataUse[6], model.DataUse[7] });
                _GetModel.DLH_ZN = AnalysisTwoData(new byte[] { model.DataUse[8], model.DataUse[9] });
                _GetModel.Speed_KP = AnalysisTwoData(new byte[] { model.DataUse[10], model.DataUse[11] });
                _GetModel.Speed_KI = AnalysisTwoData(new byte[] { model.DataUse[12], model.DataUse[13] });
                _GetModel.AddH_KP = AnalysisTwoData(new byte[] { model.DataUse[14], model.DataUse[15] });
                _GetModel.SpeedQZ_KP = AnalysisTwoData(new byte[] { model.DataUse[16], model.DataUse[17] });
                _GetModel.BadAddData = AnalysisTwoData(new byte[] { model.DataUse[18], model.DataUse[19] });
                _GetModel.AtuAgle =model.DataUse[21];
                _GetModel.QDQSN = model.DataUse[23];
                _GetModel.DJType = model.DataUse[25];
                _GetModel.SJDLL = AnalysisTwoData(new byte[] { model.DataUse[26], model.DataUse[27] });

                _GetModel.FPFZ = AnalysisTwoData(new byte[] { model.DataUse[28], model.DataUse[29] });
                _GetModel.FPFM = AnalysisTwoData(new byte[] { model.DataUse[30], model.DataUse[31] });
                _GetModel.SpeedZN = AnalysisTwoData(new byte[] { model.DataUse[32], model.DataUse[33] });
                
                // Each byte becomes two hex digits, so the pair parses as one unsigned 16-bit
                // value, which is then written in decimal padded to at least four digits: bytes
                // 0x00,0x0A give "000a", then 10, then "0010". Unlike AnalysisTwoData there is no
                // 0xFF check, so 0xFF,0xFF gives "65535".
                string strOutIo = Convert.ToString(model.DataUse[34], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[35], 16).PadLeft(2, '0');
                int outIo=Convert.ToInt32(strOutIo, 16);
                strOutIo=Convert.ToString(outIo, 10);
                _GetModel.OutIO = strOutIo.PadLeft(4, '0');

                _GetModel.P111 = AnalysisTwoData(new byte[] { model.DataUse[36], model.DataUse[37] });
                _GetModel.P112 = AnalysisTwoData(new byte[] { model.DataUse[38], model.DataUse[39] });
                _GetModel.P200 = model.DataUse[41];
                _GetModel.P201 = AnalysisTwoData(new byte[] { model.DataUse[42], model.DataUse[43] });
                _GetModel.P202 = AnalysisTwoData(new byte[] { model.DataUse[44], model.DataUse[45] });
                _GetModel.P203 = AnalysisTwoData(new byte[] { model.DataUse[46], model.DataUse[47] });
                _GetModel.P204 = AnalysisTwoData(new byte[] { model.DataUse[48], model.DataUse[49] });
            }
            catch
            {
            }            
        }
        #endregion

        #region 解析方法

        /// <summary>
        /// 解析双字节方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string AnalysisTwoData(byte[] data)
        {
            try
            {
                string ret = "";
                // Either byte equal to 0xFF marks the field invalid, so 0x00,0xFF also yields
                // "无效".
                if (data[0] == 0xFF || data[1] == 0xFF)
                    ret = "无效";
                else
                {
                    // High byte first: 0x01,0x2C gives 256 + 44 = 300, returned as "300".
                    ret = ((data[0]<<8)+data[1]).ToString();
                }
                return ret;
            }
            catch
            {
                // Reached only if data has fewer than two bytes; every caller in this class passes
                // exactly two.
                WriteLog.WriteLogs("解析数据出错");
                return "";
            }
        }  
        #endregion
    }

}
