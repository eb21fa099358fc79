using System;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Extent is set once at construction and only read by handlers.
    /// </summary>
    public class ExtentChangedEventArgs : EventArgs
    {
        public ExtentChangedEventArgs(Rectangle extent)
        {
            Extent = extent;
        }

        /// <summary>
        /// The view's new extent in image coordinates (rounded for Extent), and whether the whole
        /// image is in view.
        /// </summary>
        public ExtentChangedEventArgs(bool isFullExtent, RectangleF extent)
        {
            IsFullExtent = isFullExtent;
            Extent = Rectangle.Round(extent);
        }
        
        public Rectangle Extent { get; private set; }

        public bool IsFullExtent { get; private set; }
    }

    public delegate void ExtentChangedEventHandler(object sender, ExtentChangedEventArgs e);
}
