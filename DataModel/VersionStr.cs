/*
 * Pairs two strings given at construction; both stay writable through their properties.
 */
namespace DataModel
{
    public class VersionStr
    {
        private string _devVersionStr = "";
        private string _qdqxh = "";
        /// <summary>
        /// Arguments are stored as given, so a null is kept rather than replaced by the
        /// empty-string defaults.
        /// </summary>
        public VersionStr(string devVersionStr,string qdqxh)
        {
            _devVersionStr = devVersionStr;
            _qdqxh = qdqxh;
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
