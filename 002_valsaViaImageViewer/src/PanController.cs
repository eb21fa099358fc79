/*
 * Turns the inherited drag tracking into image panning: PanStart begins it, PanMove forwards each
 * mouse move, and PanEnd finishes it and returns the offsets through its ref parameters.
 */
using System.Windows.Forms;
using valsaVia.Utility;
using System.Drawing.Drawing2D;
namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Control how to pan the image
    /// </summary>
    public class PanController : DragFeedBack
    {
        public PanController() { }

        public void PanStart(Control ctrl, MouseButtons btn, int x, int y)
        {
            // The control is bound again on every pan start, so each pan uses the control passed
            // in.
            base.Init(ctrl);
            this.StartDrag(btn, x, y);
        }

        public void PanEnd(MouseButtons btn,int x, int y, ref int x_delta, ref int y_delta)
        {
            this.EndDrag(btn, x, y, ref x_delta, ref y_delta);
        }

        public void PanMove(MouseButtons btn, int x, int y)
        {
            DragMove(btn, x, y);
        }

        public bool IsPanning
        {
            get
            {
                // Mirrors the base drag state; no separate panning flag is kept.
                return base.IsDragging;
            }
        }
    }
}
