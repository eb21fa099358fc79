using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box for its image control's Down mouse event.
    /// </summary>
    public delegate void MouseDownEvent(object sender, MouseEventArgs e);
}
