namespace DataModel
{
    public class VersionStr
    {
        private string _devVersionStr = "";
        private string _qdqxh = "";
        public VersionStr(string str,string str1)
        {
            _devVersionStr = str;
            _qdqxh = str1;
        }

        public string DevVersionStr
        {
            get
            {
                return _devVersionStr;
            }
            set
            {
                _devVersionStr = value;
            }
        }

        public string Qdqxh
        {
            get
            {
                return _qdqxh;
            }
            set
            {
                _qdqxh = value;
            }
        }
    }
}
