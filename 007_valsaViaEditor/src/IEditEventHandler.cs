using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Receives the picture box's mouse and key input for the current action; EditController picks
    /// the handler (shape creation or shape modification) by action type.
    /// </summary>
    public interface IEditEventHandler
    {
        void OnMouseDown(object sender, MouseEventArgs e);

        void OnMouseMove(object sender, MouseEventArgs e);

        void OnMouseUp(object sender, MouseEventArgs e);

        void OnMouseDoubleClick(object sender, MouseEventArgs e);

        void OnMouseWheel(object sender, ExtendedMouseEventArgs e);

        void OnKeyDown(object sender, KeyEventArgs e);

        void OnKeyUp(object sender, KeyEventArgs e);
    }
}
