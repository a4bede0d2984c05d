/*
 * Holds the parts of an outgoing frame: three-byte source and destination addresses, a business
 * type, a command word and a body list, which subclasses fill before Parse is called. Parse joins
 * them in that order, the same order AllDataBase reads from offset 4 onward. It returns whatever
 * ChangeStr.MackSendData builds from the joined bytes.
 */
using System.Collections.Generic;
using System.Linq;
using HelpClass;
namespace DataModel.SendDataDodel
{
    /// <summary>
    /// 发送数据配置帧
    /// </summary>
    public class SendDataBase
    {
        #region 属性
        //数据源地址
        private byte[] _sourseAdd = new byte[3];
        //目的地址
        private byte[] _purposeAdd = new byte[3];
        //业务类型
        private byte _businessType;
        //命令字
        private byte _commandWord;
        //发送数据体
        private List<byte> _sendData = new List<byte>();

        public byte[] SourseAdd
        {
            get
            {
                return _sourseAdd;
            }
            set
            {
                // Stores the caller's array itself, and Parse appends it at whatever length it
                // has, so an array other than three bytes shifts every later field.
                _sourseAdd = value;
            }
        }

        public byte[] PurposeAdd
        {
            get
            {
                return _purposeAdd;
            }
            set
            {
                _purposeAdd = value;
            }
        }

        public byte BusinessType
        {
            get
            {
                return _businessType;
            }
            set
            {
                _businessType = value;
            }
        }

        public byte CommandWord
        {
            get
            {
                return _commandWord;
            }
            set
            {
                _commandWord = value;
            }
        }

        public List<byte> SendData
        {
            get
            {
                return _sendData;
            }
            set
            {
                // Replacing the list drops any bytes a subclass already added.
                _sendData = value;
            }
        }


        #endregion

        #region 处理并回数据byte[]
        /// <summary>
        /// 处理并回数据byte[]
        /// </summary>
        /// <returns></returns>
        public byte[] Parse()
        {
            // A fresh list is built on each call, so Parse can run repeatedly without altering the
            // stored fields.
            List<byte> temp = new List<byte>();
            ChangeStr change = new ChangeStr();
            temp.AddRange(_sourseAdd);
            temp.AddRange(_purposeAdd);
            temp.Add(_businessType);
            temp.Add(_commandWord);
            temp.AddRange(SendData);
            return change.MackSendData(temp.ToArray());
        }
        #endregion


    }
}
