namespace valsaVia.Interface
{
    /// <summary>
    /// Saved size of the main window. A zero size means none was saved, and the form keeps its
    /// designer size.
    /// </summary>
    public class WindowSize
    {
        private int _width;
        private int _height;
        private bool _isMaximized;

        public WindowSize()
        {
            Reset();
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public bool IsMaximized
        {
            get { return _isMaximized; }
            set { _isMaximized = value; }
        }

        public void CopyFrom(WindowSize data)
        {
            if (data != null)
            {
                _width = data.Width;
                _height = data.Height;
                _isMaximized = data.IsMaximized;
            }
        }

        public void Reset()
        {
            _width = 0;
            _height = 0;
            _isMaximized = false;
        }
    }
}
