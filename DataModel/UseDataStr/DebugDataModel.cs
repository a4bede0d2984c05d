/*
 * Holds the debug parameters that SendDebugData turns into a 50-byte frame body, in property
 * order. String values are decimal text and become two bytes each; int values travel as a zero
 * byte followed by their low byte. Defaults are empty strings, -1 for XFData, AtuAgle, QDQSN and
 * DJType, and 0 for P200. An untouched model therefore gives 0xFF 0xFF for string fields and 0x00
 * 0xFF for the -1 ints, and it fails at OutIO.
 */
namespace DataModel.UseDataStr
{
    public class DebugDataModel
    {
        /// <summary>
        /// Sent first, at body bytes 0-1, as decimal text parsed to a 16-bit value; for example
        /// "1000" becomes 0x03 0xE8.
        /// </summary>
        private string _yXDL = "";
        /// <summary>
        /// Body bytes 2-3: a zero byte, then the low 8 bits, so values above 255 lose their upper
        /// bits; for example 300 goes out as 0x00 0x2C.
        /// </summary>
        private int _xFData = -1;
        /// <summary>
        /// Bytes 4-11 carry DLH_KP, DLH_KI, DLH_ZN and Speed_KP, two bytes each in this field
        /// order.
        /// </summary>
        private string _dLH_KP = "";
        private string _dLH_KI = "";
        private string _dLH_ZN = "";
        private string _speed_KP = "";
        /// <summary>
        /// Bytes 12-19 carry Speed_KI, AddH_KP, SpeedQZ_KP and BadAddData.
        /// </summary>
        private string _speed_KI = "";
        private string _addH_KP = "";
        private string _speedQZ_KP = "";
        private string _badAddData = "";
        /// <summary>
        /// Bytes 20-25 carry AtuAgle, QDQSN and DJType, each as a zero byte followed by its low
        /// byte.
        /// </summary>
        private int _atuAgle = -1;
        private int _qDQSN = -1;
        private int _dJType = -1;
        /// <summary>
        /// Bytes 26-33 carry SJDLL, FPFZ, FPFM and SpeedZN.
        /// </summary>
        private string _sJDLL = "";
        private string _fPFZ = "";
        private string _fPFM = "";
        private string _speedZN = "";
        /// <summary>
        /// Bytes 34-35 are produced through hexadecimal text rather than getTwoData, so an empty or
        /// non-numeric value throws instead of sending 0xFF 0xFF.
        /// </summary>
        private string _outIO = "";
        /// <summary>
        /// Bytes 36-39 carry P111 and P112.
        /// </summary>
        private string _p111 = "";
        private string _p112 = "";
        /// <summary>
        /// Bytes 40-41, sent as a zero byte followed by the low byte. Unlike the other int fields
        /// this one defaults to 0, so an unset value sends 0x00 0x00.
        /// </summary>
        private int _p200 = 0;
        /// <summary>
        /// Bytes 42-49 carry P201 to P204 and end the body.
        /// </summary>
        private string _p201 = "";
        private string _p202 = "";
        private string _p203 = "";
        private string _p204 = "";

        /// <summary>
        /// 有效电流
        /// </summary>
        public string YXDL
        {
            get
            {
                return _yXDL;
            }
            set
            {
                _yXDL = value;
            }
        }
        /// <summary>
        /// 下发数据源地址
        /// </summary>
        public int XFData
        {
            get
            {
                return _xFData;
            }
            set
            {
                _xFData = value;
            }
        }
        /// <summary>
        /// 电流环KP
        /// </summary>
        public string DLH_KP
        {
            get
            {
                return _dLH_KP;
            }
            set
            {
                _dLH_KP = value;
            }
        }
        /// <summary>
        /// 电流环KI
        /// </summary>
        public string DLH_KI
        {
            get
            {
                return _dLH_KI;
            }
            set
            {
                _dLH_KI = value;
            }
        }
        /// <summary>
        /// 电流环ZN
        /// </summary>
        public string DLH_ZN
        {
            get
            {
                return _dLH_ZN;
            }
            set
            {
                _dLH_ZN = value;
            }
        }
        /// <summary>
        /// 速度KP
        /// </summary>
        public string Speed_KP
        {
            get
            {
                return _speed_KP;
            }
            set
            {
                _speed_KP = value;
            }
        }
        /// <summary>
        /// 速度KI
        /// </summary>
        public string Speed_KI
        {
            get
            {
                return _speed_KI;
            }
            set
            {
                _speed_KI = value;
            }
        }
        /// <summary>
        /// 加H环KP
        /// </summary>
        public string AddH_KP
        {
            get
            {
                return _addH_KP;
            }
            set
            {
                _addH_KP = value;
            }
        }
        /// <summary>
        /// 速度微分KP
        /// </summary>
        public string SpeedQZ_KP
        {
            get
            {
                return _speedQZ_KP;
            }
            set
            {
                _speedQZ_KP = value;
            }
        }
        /// <summary>
        /// 错误的地址位号
        /// </summary>
        public string BadAddData
        {
            get
            {
                return _badAddData;
            }
            set
            {
                _badAddData = value;
            }
        }
        /// <summary>
        /// 辅助角度
        /// </summary>
        public int AtuAgle
        {
            get
            {
                return _atuAgle;
            }
            set
            {
                _atuAgle = value;
            }
        }
        /// <summary>
        /// AD启动时刻
        /// </summary>
        public int QDQSN
        {
            get
            {
                return _qDQSN;
            }
            set
            {
                _qDQSN = value;
            }
        }
        /// <summary>
        /// 电机类型
        /// </summary>
        public int DJType
        {
            get
            {
                return _dJType;
            }
            set
            {
                _dJType = value;
            }
        }
        /// <summary>
        /// 母线电流
        /// </summary>
        public string SJDLL
        {
            get
            {
                return _sJDLL;
            }
            set
            {
                _sJDLL = value;
            }
        }
        /// <summary>
        /// 分频分子
        /// </summary>
        public string FPFZ
        {
            get
            {
                return _fPFZ;
            }
            set
            {
                _fPFZ = value;
            }
        }
        /// <summary>
        /// 分频分母
        /// </summary>
        public string FPFM
        {
            get
            {
                return _fPFM;
            }
            set
            {
                _fPFM = value;
            }
        }

        public string SpeedZN
        {
            get
            {
                return _speedZN;
            }
            set
            {
                _speedZN = value;
            }
        }
        /// <summary>
        /// IO
        /// </summary>
        public string OutIO
        {
            get
            {
                return _outIO;
            }
            set
            {
                _outIO = value;
            }
        }
        /// <summary>
        /// P111
        /// </summary>
        public string P111
        {
            get
            {
                return _p111;
            }
            set
            {
                _p111 = value;
            }
        }
        /// <summary>
        /// P112
        /// </summary>
        public string P112
        {
            get
            {
                return _p112;
            }
            set
            {
                _p112 = value;
            }
        }
        /// <summary>
        /// TCK_OFFSET
        /// </summary>
        public int P200
        {
            get
            {
                return _p200;
            }
            set
            {
                _p200 = value;
            }
        }

        public string P201
        {
            get
            {
                return _p201;
            }
            set
            {
                _p201 = value;
            }
        }

        public string P202
        {
            get
            {
                return _p202;
            }
            set
            {
                _p202 = value;
            }
        }

        public string P203
        {
            get
            {
                return _p203;
            }
            set
            {
                _p203 = value;
            }
        }

        public string P204
        {
            get
            {
                return _p204;
            }
            set
            {
                _p204 = value;
            }
        }
    }
}
