/*
 * Disposable drawer rendering an IGalleryItem into a rectangle, optionally highlighted, with a
 * settable foreground colour.
 */
using System;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Drawer for the gallery item
    /// </summary>
    public interface IGalleryItemDrawer : IDisposable
    {
        void DrawItem(Graphics g, IGalleryItem item, Rectangle r);
        void DrawItem(Graphics g, IGalleryItem item, Rectangle r, bool highLighted);
               
        Color ForeGroundColor { get; set; }
    }
}
