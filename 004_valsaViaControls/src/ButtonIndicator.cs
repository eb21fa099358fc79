/*
 * Draws a small filled right triangle in the lower-right corner of a toolbar button. It is black
 * when the button is enabled and gray when it is not. The corners are computed from the stored
 * button size, so SetButtonSize must be called with the button's real size before drawing.
 * Indicator size and margin are fixed and can only be read.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace valsaVia.Controls
{
    /// <summary>
    /// 按钮指示器
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    internal class ButtonIndicator
    {
        #region 变量

        private int _widthIndicator = 6;
        private int _heightIndicator = 6;
        private int _widthButton = 23;
        private int _heightButton = 22;
        private int _margin = 2;
        private Color _crEnabled = Color.Black;
        private Color _crDisabled = Color.Gray;

        #endregion 变量

        /// <summary>
        /// 设置按钮尺寸
        /// </summary>
        public void SetButtonSize(int width, int height)
        {
            _widthButton = width;
            _heightButton = height;
        }
        
        /// <summary>
        /// 绘制指示器
        /// </summary>
        /// <param name="g"></param>
        public void DrawIndicator(Graphics g ,ToolStripButton btn )
        {
            // The colour follows the button's Enabled state at paint time, so the indicator greys
            // out together with the button.
            Color cr = btn.Enabled ? _crEnabled : _crDisabled;
            using (Brush brush = new SolidBrush(cr))
            {
                Point[] pts = new Point[3];
                // With the defaults (button 23x22, indicator 6, margin 2) the points are (15,19),
                // (21,19) and (21,13). That gives a right angle at the bottom-right, kept 2 pixels
                // plus 1 extra row away from the edges.
                pts[0] = new Point(_widthButton - _widthIndicator - _margin, _heightButton - _margin - 1);
                pts[1] = new Point(_widthButton - _margin, _heightButton - _margin - 1);
                pts[2] = new Point(_widthButton - _margin, _heightButton - _heightIndicator - _margin - 1);
                g.FillPolygon(brush, pts);
            }
        }
        
        #region 属性

        /// <summary>
        /// 指示器宽度
        /// </summary>
        public int Width
        {
            get { return _widthIndicator; }
        }

        /// <summary>
        /// 指示器高度
        /// </summary>
        public int Height
        {
            get { return _heightIndicator; }
        }

        /// <summary>
        /// 边距
        /// </summary>
        public int Margin
        {
            get { return _margin; }
        }

        #endregion
    }
}
