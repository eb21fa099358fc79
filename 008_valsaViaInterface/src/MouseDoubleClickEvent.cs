using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box for its image control's DoubleClick mouse event.
    /// </summary>
    public delegate void MouseDoubleClickEvent(object sender, MouseEventArgs e);
}
