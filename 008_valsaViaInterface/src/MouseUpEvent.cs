using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box for its image control's Up mouse event.
    /// </summary>
    public delegate void MouseUpEvent(object sender, MouseEventArgs e);
}
