/*
 * Each call appends one body byte, 0x00 to open or 0x01 to close, so repeated calls add more
 * bytes.
 */
namespace DataModel.SendDataDodel
{
    public class SendOpenOrCloseAtu : SendDataBase
    {
        public void OpenAtu()
        {
            this.SendData.Add(0x00);
        }

        public void CloseAtu()
        {
            this.SendData.Add(0x01);
        }
    }
}
