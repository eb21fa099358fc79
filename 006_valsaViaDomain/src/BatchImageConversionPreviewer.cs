namespace valsaVia.Domain
{
    using valsaVia.Interface;
    using System.Drawing;

    /// <summary>
    /// Previewer for image conversion.
    /// </summary>
    internal class BatchImageConversionPreviewer : BatchImageProcessPreviewer
    {
        private BatchImageConversionSettings _settings;

        /// <summary>
        /// Creates a new instance of BatchImageConversionPreviewer.
        /// </summary>
        /// <param name="picBox">
        /// The PictureBox to display the preview.
        /// </param>
        public BatchImageConversionPreviewer(IPicBox picBox)
            : base(picBox)
        {
        }

        /// <summary>
        /// Gets or sets the conversion settings used for the preview.
        /// </summary>
        public BatchImageConversionSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// The conversion result is shown whether or not it succeeded; the error message is
        /// discarded, so a failed conversion reaches the picture box with whatever bitmap the
        /// helper left in bmp.
        /// </summary>
        protected override void LoadImageToPicBox(string file)
        {
            string errorMessage;
            Bitmap bmp = null;

            // Convert the image 
            ImageConversionHelper.ConvertImage(file, _settings, out bmp, out errorMessage);

            UtilPicBox.LoadImage(_picBox, bmp);
        }
    }
}
