using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Mouse event args that a subscriber can mark as handled, so the sender skips its own default
    /// handling (the picture box's wheel zoom).
    /// </summary>
    public class ExtendedMouseEventArgs : MouseEventArgs
    {
        private bool _handled;

        public ExtendedMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            _handled = false;
        }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
    }
}
