namespace valsaVia.Interface
{
    /// <summary>
    /// Localized descriptions of the image file types, as file type lists show them.
    /// </summary>
    public static class FileTypeDesc
    {
        public static string BMP
        {
            get { return Properties.Resources.FileTypeDesc_BitmapFiles; }
        }

        public static string PNG
        {
            get { return Properties.Resources.FileTypeDesc_PNG; }
        }

        public static string JPEG
        {
            get { return Properties.Resources.FileTypeDesc_JPEG; }
        }
    }
}
