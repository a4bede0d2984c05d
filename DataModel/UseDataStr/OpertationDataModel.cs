/*
 * Holds seven text values, each defaulting to an empty string. The properties only store and
 * return them, with no parsing, trimming or validation, so any numeric conversion is left to the
 * code that reads them.
 */
namespace DataModel.UseDataStr
{
    public class OpertationDataModel
    {
        /// <summary>
        /// A null assigned through a setter is stored as is and replaces the empty default.
        /// </summary>
        private string _wrongData = "";
        private string _atuSpeed = "";
        private string _qDQMDY = "";
        private string _qDQTem = "";
        private string _addWrong = "";

        private string _mackDate = "";
        private string _maiChong = "";

        public string MackDate
        {
            get
            {
                return _mackDate;
            }
            set
            {
                _mackDate = value;
            }
        }
        /// <summary>
        /// 编码器计数值
        /// </summary>
        public string MaiChong
        {
            get
            {
                return _maiChong;
            }
            set
            {
                _maiChong = value;
            }
        }
        /// <summary>
        /// 错误数据地址
        /// </summary>
        public string WrongData
        {
            get
            {
                return _wrongData;
            }
            set
            {
                _wrongData = value;
            }
        }

        public string AtuSpeed
        {
            get
            {
                return _atuSpeed;
            }
            set
            {
                _atuSpeed = value;
            }
        }

        public string QDQMDY
        {
            get
            {
                return _qDQMDY;
            }
            set
            {
                _qDQMDY = value;
            }
        }

        public string QDQTem
        {
            get
            {
                return _qDQTem;
            }
            set
            {
                _qDQTem = value;
            }
        }

        public string AddWrong
        {
            get
            {
                return _addWrong;
            }
            set
            {
                _addWrong = value;
            }
        }
    }
}
