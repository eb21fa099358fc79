/*
 * Mouse and drag callbacks a host implements with integer x and y positions; CanDragStart and
 * CanHandleMouseRightButton let the host decline a drag or a right-button press.
 */
using System.Windows.Forms;

namespace valsaVia.Interface
{
    public interface IDragHost
    {
        bool CanHandleMouseRightButton();
        bool CanDragStart(int x, int y);
        void OnMouseMove(int x, int y);
        void OnMouseDown(int x, int y);
        /// <summary>
        /// One OnMouseDown overload omits the button, the other passes it.
        /// </summary>
        void OnMouseDown(MouseButtons button, int x, int y);
        void OnMouseUp(MouseButtons button, int x, int y);
        void OnDragMove(int x, int y);

        void BeforeDragStart(int x, int y);
        void AfterDragFinish(int x, int y);        
    }
}
