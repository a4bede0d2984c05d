/*
 * Decodes a running-status frame from AllDataBase.DataUse into an OpertationDataModel of strings,
 * all inside the constructor. Byte 1 is expanded into fault messages by GetWrongData, and bytes 10
 * and 11 become year/month text through GetMackTime. The remaining pairs and the four-byte group
 * 12 to 15 are joined as hex and parsed as signed big-endian integers. Byte 0 is not read.
 */
using System;
using System.Linq;
using System.Text;
using DataModel;
using HelpClass;
using DataModel.UseDataStr;

namespace DataAnalysis.GetDataAnalysis
{
    /// <summary>
    /// 运行参数
    /// </summary>
    public class OpertatonDataAnalysis
    {
        OpertationDataModel _GetModel = new OpertationDataModel();

        /// <summary>
        /// 获取解析Model
        /// </summary>
        public OpertationDataModel GetModel
        {
            get { return _GetModel; }
            set { _GetModel = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="model"></param>
        public OpertatonDataAnalysis(AllDataBase model)
        {
            // Any exception, such as DataUse being shorter than 16 entries, is caught and ignored,
            // leaving the fields after it at their defaults.
            try
            {
                _GetModel.WrongData=GetWrongData(model.DataUse[1]);
                string strAtuSpeed=Convert.ToString( model.DataUse[2], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[3], 16).PadLeft(2, '0');
                // Convert.ToInt16 with base 16 reads the four hex digits as two's complement, so
                // 0xFF,0xFE gives "-2" rather than 65534; the same holds for QDQTem and AddWrong.
                _GetModel.AtuSpeed=Convert.ToInt16(strAtuSpeed, 16).ToString();
                string strQDQMDY = Convert.ToString(model.DataUse[4], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[5], 16).PadLeft(2, '0');
                // The value is scaled by one tenth and shown with one decimal: 0x01,0xF4 is 500,
                // shown as "50.0".
                _GetModel.QDQMDY = (Convert.ToInt16(strQDQMDY, 16) / 10d).ToString("0.0");
                string strQDQTem = Convert.ToString(model.DataUse[6], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[7], 16).PadLeft(2, '0');
                _GetModel.QDQTem = Convert.ToInt16(strQDQTem, 16).ToString();
                string strAddWrong = Convert.ToString(model.DataUse[8], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[9], 16).PadLeft(2, '0');
                _GetModel.AddWrong = Convert.ToInt16(strAddWrong, 16).ToString();
                _GetModel.MackDate = GetMackTime(new byte[] { model.DataUse[10], model.DataUse[11] });
                string strMaiChong = Convert.ToString(model.DataUse[12], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[13], 16).PadLeft(2, '0')+
                          Convert.ToString(model.DataUse[14], 16).PadLeft(2, '0') +
                          Convert.ToString(model.DataUse[15], 16).PadLeft(2, '0');
                // The four bytes are read in big-endian order as a signed 32-bit value, so four
                // 0xFF bytes give "-1".
                _GetModel.MaiChong = Convert.ToInt32(strMaiChong, 16).ToString();               
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 解析故障信息
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private string GetWrongData(byte b)
        {
            StringBuilder resultsget = new StringBuilder();
            string bits = "";
            // Padding to eight characters makes bits[0] the most significant bit (0x80) and
            // bits[7] the least (0x01).
            bits = (Convert.ToString(b, 2));
            bits = bits.PadLeft(8, '0');
            if (bits[0] == '1')
            {
                resultsget.Append("电机接线错误或电机有断线|");
            }
            if (bits[1] == '1')
            {
                resultsget.Append("编码器连接故障|");
            }
            if (bits[2] == '1')
            {
                resultsget.Append("EPROM读写时错误|");
            }
            if (bits[3] == '1')
            {
                resultsget.Append("主电路输入电压超过设定值|");
            }
            if (bits[4] == '1')
            {
                resultsget.Append("驱动器温度超过设定值(最高80℃)|");
            }
            if (bits[5] == '1')
            {
                resultsget.Append("位置偏差计数器的数值超过设定值|");
            }
            if (bits[6] == '1')
            {
                resultsget.Append("电机速度超过最大的限定值(最大3000转/分钟)|");
            }
            if (bits[7] == '1')
            {
                resultsget.Append("电机电流过大|");
            }
            // Each set bit appends its message with a trailing '|', from high bit to low: 0x81
            // gives the wiring message followed by the over-current message, and 0 gives an empty
            // string.
            return resultsget.ToString();
        }

        private string GetMackTime(byte[] dt)
        {
            string ret = "";
            try
            {
                // The big-endian value is padded to four digits; the first two digits become the
                // year and the next two the month. For example, 0x09,0x01 is 2305, giving
                // "23年05月". Five-digit values use only their first four characters.
                int intTime = (dt[0] << 8) + dt[1];
                string strTime = intTime.ToString().PadLeft(4, '0');
                ret = strTime.Substring(0, 2) + "年" + strTime.Substring(2, 2) + "月";
            }
            catch
            {
            }
            return ret;
        }

    }
}
