/*
 * Reads the fields of a received frame straight from its byte array on each property access. The
 * head is at bytes 0-1, the length at 2-3, the source address at 4-6, the destination address at
 * 7-9, the business type at 10, the command word at 11, the payload from 12 on, and the tail in
 * the last two bytes. Nothing is parsed or checked up front.
 */
using System.Collections.Generic;

namespace DataModel
{
    /// <summary>
    /// 通用接收数据处理类
    /// </summary>
    public class AllDataBase
    {
        //整个数据块
        private byte[] _dataSourse;
        private byte _businessType;
        private byte _commandWord;


        /// <summary>
        /// Each buffer is allocated once and refilled by its getter, so repeated reads return the
        /// same array object. A caller that kept that array sees it change if DataSourse is
        /// replaced and the property is read again.
        /// </summary>
        private byte[] _dataHead = new byte[2];
        private byte[] _dataTail = new byte[2];
        private byte[] _dataLength = new byte[2];
        private byte[] _sourseAdd = new byte[3];
        private byte[] _purposeAdd = new byte[3];
        private List<byte> _dataUse = new List<byte>();

        public AllDataBase(byte[] GetData)
        {
            // The array is kept by reference, not copied, and its length is never checked. A
            // getter throws IndexOutOfRangeException when the frame is too short for its offset,
            // for example CommandWord on a frame under 12 bytes.
            _dataSourse = GetData;
        }

        public byte[] DataSourse
        {
            get
            {
                return _dataSourse;
            }
            set
            {
                _dataSourse = value;
            }
        }
        /// <summary>
        /// 数据起始符2字节
        /// </summary>
        public byte[] DataHead
        {
            get
            {
                _dataHead[0] = _dataSourse[0];
                _dataHead[1] = _dataSourse[1];
                return _dataHead;
            }
        }
        /// <summary>
        /// 数据结束符2字节
        /// </summary>
        public byte[] DataTail
        {
            get
            {
                // Indexed from the end, so the tail follows the array's real length, not the value
                // held in DataLength.
                _dataTail[0] = _dataSourse[_dataSourse.Length - 2];
                _dataTail[1] = _dataSourse[_dataSourse.Length - 1];
                return _dataTail;
            }
        }
        /// <summary>
        /// 整个数据流长度
        /// </summary>
        public byte[] DataLength
        {
            get
            {
                _dataLength[0] = _dataSourse[2];
                _dataLength[1] = _dataSourse[3];
                return _dataLength;
            }
        }
        /// <summary>
        /// 数据源地址
        /// </summary>
        public byte[] SourseAdd
        {
            get
            {
                _sourseAdd[0] = _dataSourse[4];
                _sourseAdd[1] = _dataSourse[5];
                _sourseAdd[2] = _dataSourse[6];

                return _sourseAdd;
            }
        }
        /// <summary>
        /// 数据目标地址
        /// </summary>
        public byte[] PurposeAdd
        {
            get
            {
                _purposeAdd[0] = _dataSourse[7];
                _purposeAdd[1] = _dataSourse[8];
                _purposeAdd[2] = _dataSourse[9];
                return _purposeAdd;
            }
        }
        /// <summary>
        /// 业务类型
        /// </summary>
        public byte BusinessType
        {
            get
            {
                _businessType = _dataSourse[10];
                return _businessType;
            }
        }

        /// <summary>
        /// 命令字
        /// </summary>
        public byte CommandWord
        {
            get
            {
                _commandWord = _dataSourse[11];
                return _commandWord;
            }
        }

        /// <summary>
        /// 有用数据
        /// </summary>
        public List<byte> DataUse
        {
            get
            {
                List<byte> t = new List<byte>();
                // Copies Length - 16 bytes starting at offset 12 and leaves out the last four
                // bytes: a 20-byte frame yields bytes 12-15, and a frame of 16 bytes or fewer
                // yields an empty list. A new list is built on each read.
                for (int i = 0; i < _dataSourse.Length - 16; i++)
                {
                    t.Add(_dataSourse[12 + i]);
                }
                _dataUse = t;
                return _dataUse;
            }
        }
    }
}
