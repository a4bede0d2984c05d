/*
 * Send frame with an empty body, so Parse emits only the header fields.
 */
using System.Collections.Generic;

namespace DataModel.SendDataDodel
{
    public class SendBackOldset : SendDataBase
    {
        public SendBackOldset()
        {
            this.SendData = new List<byte>();
        }
    }
}
