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
        
        public Rectangle Extent { get; private set; }
    }

    public delegate void ExtentChangedEventHandler(object sender, ExtentChangedEventArgs e);
}
