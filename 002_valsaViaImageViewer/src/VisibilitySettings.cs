namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Whether the image and the shapes of the current project are shown. The picture box hides the
    /// image while ImageVisible is false.
    /// </summary>
    public class VisibilitySettings
    {
        private bool _imageVisible = true;
        private bool _shapesVisible = true;

        public bool ImageVisible
        {
            get { return _imageVisible; }
            set { _imageVisible = value; }
        }

        public bool ShapesVisible
        {
            get { return _shapesVisible; }
            set { _shapesVisible = value; }
        }
    }
}
