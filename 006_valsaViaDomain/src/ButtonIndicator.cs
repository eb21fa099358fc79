/*
 * Draws a small filled triangle into the bottom-right corner of a ToolStripButton, black when the
 * button is enabled and gray when it is disabled. The corner position comes from the button size
 * stored by SetButtonSize, so that call should come before DrawIndicator whenever the button is
 * not the default 23 by 22.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Domain
{
    /// <summary>
    /// 按钮指示器
    /// </summary>
    class ButtonIndicator
    {
        /// <summary>
        /// 设置按钮大小
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public void SetButtonSize(int width, int height)
        {
            // The stored size is only read later by DrawIndicator to place the triangle.
            _widthButton = width;
            _heightButton = height;
        }

        /// <summary>
        /// 绘制指示
        /// </summary>
        /// <param name="g">绘图环境</param>
        /// <param name="btn">按钮</param>
        public void DrawIndicator(Graphics g, ToolStripButton btn)
        {
            // The using block disposes the brush after each draw, so no brush outlives the call.
            using (Brush b = new SolidBrush(btn.Enabled ? _crEnabled : _crDisabled))
            {
                // With the defaults the points are (15,19), (21,19) and (21,13), giving a right
                // triangle with its right angle at bottom-right. It sits inset by the margin plus
                // one extra pixel at the bottom.
                Point[] points ={ new Point(_widthButton - _widthIndicator - _margin, _heightButton - _margin -1),
                                  new Point(_widthButton - _margin , _heightButton - _margin -1 ),
                                  new Point(_widthButton - _margin, _heightButton - _heightIndicator - _margin-1)};
                g.FillPolygon(b, points);
            }
        }

        /// <summary>
        /// 指示符宽度
        /// </summary>
        public int Width
        {
            get { return _widthIndicator; }
        }

        /// <summary>
        /// 指示符高度
        /// </summary>
        public int Height
        {
            get { return _heightIndicator; }
        }

        /// <summary>
        /// 边界
        /// </summary>
        public int Margin
        {
            get { return _margin; }
        }

        private int _widthIndicator = 6;      //宽度
        private int _heightIndicator = 6;     //高度
        /// <summary>
        /// These are the defaults used until SetButtonSize is called.
        /// </summary>
        private int _widthButton = 23;        //按钮宽度
        private int _heightButton = 22;       //按钮高度

        /// <summary>
        /// This offset is subtracted from both the right and bottom edges when placing the
        /// triangle.
        /// </summary>
        private int _margin = 2;              //边框
        private Color _crEnabled = Color.Black;  //有效颜色
        private Color _crDisabled = Color.Gray;  //失效颜色
    }
}
