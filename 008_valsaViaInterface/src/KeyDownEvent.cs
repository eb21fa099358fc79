using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box for key down and key up on its image control.
    /// </summary>
    public delegate void KeyDownEvent(object sender, KeyEventArgs e);
}
