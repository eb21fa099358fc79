using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box for its image control's Move mouse event.
    /// </summary>
    public delegate void MouseMoveEvent(object sender, MouseEventArgs e);
}
