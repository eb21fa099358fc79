/*
 * Holds a rectangle in view coordinates that can be dragged inside a bounding domain. BoxRectangle
 * sets both the current and the original rectangle. TransferBoxWithinDomain moves the current one
 * from the original by a delta and clamps it. HitTest and later transfers keep measuring from the
 * original until BoxRectangle is set again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Controls {
    /// <summary>
    /// NavigationBox
    /// </summary>
    class NavigationBox {
        //方框及位置（视图坐标）
        private RectangleF _rectBoxCur;
        //(Original Position)Box coords (View Space)
        private RectangleF _rectBoxOrg;
        //是否存在限制框
        private bool _bHasBox;
        //hittest缓冲区
        private int _testBuffer = 3;
        //限制方框的颜色
        private Color _crBox = Color.Orange;

        /// <summary>
        /// new instance of NavigationBox
        /// </summary>
        public NavigationBox() {
            _rectBoxCur = new RectangleF();
            _bHasBox = false;
        }

        /// <summary>
        /// 方框坐标
        /// </summary>
        public RectangleF BoxRectangle {
            get { return _rectBoxCur; }
            set {
                _rectBoxCur = value;
                _rectBoxOrg = value;
            }
        }

        /// <summary>
        /// 是否显示限制框
        /// </summary>
        public bool HasBox {
            get { return _bHasBox; }
            set { _bHasBox = value; }
        }

        /// <summary>
        /// 限制框的颜色
        /// </summary>
        public Color Color {
            get { return _crBox; }
            set { _crBox = value; }
        }

        /// <summary>
        /// hit test with buffer
        /// </summary>
        public bool HitTest(int x, int y) {
            if (!_bHasBox) {
                return false;
            }
            RectangleF r = _rectBoxOrg;
            // Adds 3 pixels of slack on every side; the test uses the original rectangle, not the
            // dragged one.
            r.Inflate(_testBuffer, _testBuffer);

            return r.Contains(x, y);
        }

        /// <summary>
        /// draw box
        /// </summary>
        public void Draw(Graphics g) {
            if (_bHasBox) {
                using (Pen pen = new Pen(_crBox)) {
                    g.DrawRectangle(pen, _rectBoxCur.X, _rectBoxCur.Y, _rectBoxCur.Width, _rectBoxCur.Height);
                }
            }
        }

        /// <summary>
        /// transfer the box within a given domain.
        /// </summary>
        public void TransferBoxWithinDomain(ref int xDelta, ref int yDelta, RectangleF rDomain) {
            // Deltas are applied to the original position, so repeated calls with growing total
            // deltas do not accumulate.
            _rectBoxCur.X = _rectBoxOrg.X + xDelta;
            _rectBoxCur.Y = _rectBoxOrg.Y + yDelta;

            //将其约束在父框中
            if (_rectBoxCur.X <= rDomain.X) {
                _rectBoxCur.X = rDomain.X;
            }
            if (_rectBoxCur.Y <= rDomain.Y) {
                _rectBoxCur.Y = rDomain.Y;
            }

            // Right and bottom edges are compared after rounding to the nearest integer. Example:
            // original X 10, width 20, domain 0..100 and xDelta 80 give X 90 and right 110, so X
            // becomes 80.
            if ((int)(_rectBoxCur.Right + 0.5) >= (int)(rDomain.Right + 0.5)) {
                _rectBoxCur.X = rDomain.Right - _rectBoxCur.Width;
            }

            if ((int)(_rectBoxCur.Bottom + 0.5) >= (int)(rDomain.Bottom + 0.5)) {
                _rectBoxCur.Y = rDomain.Bottom - _rectBoxCur.Height;
            }

            //transfer the delta
            xDelta = (int)(_rectBoxCur.X - _rectBoxOrg.X);
            // Like xDelta above, yDelta is rewritten as the clamped movement, truncated to int; in
            // the example xDelta ends at 70, so the caller gets the distance actually moved.
            yDelta = (int)(_rectBoxCur.Y - _rectBoxOrg.Y);
        }
    }
}
