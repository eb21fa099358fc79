namespace valsaVia.Interface
{
    /// <summary>
    /// How the size of a new image was chosen: the page size's name, its size in the page unit,
    /// and the DPI that turned it into pixels. Empty name and pixel unit mean a plain pixel size.
    /// </summary>
    public class AdvancedImageSizeSettings
    {
        public const int DefaultDPI = 96;

        private int _dpi;
        private string _pageSizeName;
        private DisplayUnit _pageUnit;
        private double _widthInPageUnit;
        private double _heightInPageUnit;

        public AdvancedImageSizeSettings()
        {
            Reset();
        }

        public int DPI
        {
            get { return _dpi; }
            set { _dpi = value; }
        }

        public string PageSizeName
        {
            get { return _pageSizeName; }
            set { _pageSizeName = value; }
        }

        public DisplayUnit PageUnit
        {
            get { return _pageUnit; }
            set { _pageUnit = value; }
        }

        public double WidthInPageUnit
        {
            get { return _widthInPageUnit; }
            set { _widthInPageUnit = value; }
        }

        public double HeightInPageUnit
        {
            get { return _heightInPageUnit; }
            set { _heightInPageUnit = value; }
        }

        public void CopyFrom(AdvancedImageSizeSettings data)
        {
            if (data != null)
            {
                _dpi = data.DPI;
                _pageSizeName = data.PageSizeName;
                _pageUnit = data.PageUnit;
                _widthInPageUnit = data.WidthInPageUnit;
                _heightInPageUnit = data.HeightInPageUnit;
            }
        }

        public void Reset()
        {
            _dpi = DefaultDPI;
            _pageSizeName = string.Empty;
            _pageUnit = DisplayUnit.Pixel;
            _widthInPageUnit = 0;
            _heightInPageUnit = 0;
        }
    }
}
