/*
 * Holds the FTP image data for a document; Clear resets its name and type in place and keeps the
 * same instance.
 */
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    public class DocAssociatedSettings
    {
        private FtpImageData _ftpSettings;

        public DocAssociatedSettings()
        {
            _ftpSettings = new FtpImageData();
        }


        public FtpImageData FtpImageData
        {
            get { return _ftpSettings; }
        }

        public void Clear()
        {
            _ftpSettings.ImageName = "";
            _ftpSettings.ImageType = ImageType.PngJpg;
        }
    }
}
