/*
 * Send frame whose body starts empty, so Parse emits only the header fields.
 */
using System.Collections.Generic;

namespace DataModel.SendDataDodel
{
    public class InquireVersion : SendDataBase
    {
        public InquireVersion()
        {
            this.SendData = new List<byte>();
        }
    }
}
