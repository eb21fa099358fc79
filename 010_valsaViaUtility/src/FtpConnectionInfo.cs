namespace valsaVia.Utility
{
    /// <summary>
    /// Where and as whom FtpUploader logs in: the folder URL (ftp:// may be left out), the user
    /// name and the password.
    /// </summary>
    public class FtpConnectionInfo
    {
        private string _url = "";
        private string _userName = "";
        private string _password = "";

        public FtpConnectionInfo()
        {
        }

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public void CopyFrom(FtpConnectionInfo data)
        {
            if (data != null)
            {
                _url = data.URL;
                _userName = data.UserName;
                _password = data.Password;
            }
        }
    }
}
