/*
 * Fills the part of a canvas rectangle that lies inside the view. A transparent colour gets the
 * shared checkerboard texture, and any other colour a solid fill.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    public class CanvasDrawer
    {
        /// <summary>
        /// 如果Alpha不为0，则考虑用纯色来填充，否则要采用棋盘格方式
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cr"></param>
        public static void FillCanvas(Graphics g, Color cr, RectangleF rCanvas, 
            Size szView)
        {
            // 限制canvas的绘制范围在view的内部
            RectangleF rView = new RectangleF(
                0.0f,
                0.0f,
                szView.Width,
                szView.Height);

            // 测试相交性
            if(!rCanvas.IntersectsWith(rView))
            {
                return;
            }
            // Clips the canvas to the view, whose origin is (0,0): a canvas at (-10,-10) of size
            // 100×100 in a 50×40 view becomes (0,0,50,40).
            rCanvas.Intersect(rView);

            // 具体绘制，考虑棋盘格还是单色
            if(cr.A == 0)
            {
                // An alpha of 0 means transparent, so the checkerboard from the shared provider is
                // tiled over the area instead.
                Bitmap bmp = CheckerboardProvider.GetInstance().Bitmap;
                UtilDrawing.FillRectangleWithTexture(g, rCanvas, bmp);
            }
            else
            {
                // The brush is created for each call and freed as soon as the fill is done.
                using(Brush br = new SolidBrush(cr))
                {
                    g.FillRectangle(br, rCanvas);
                }
            }
        }
    }
}
