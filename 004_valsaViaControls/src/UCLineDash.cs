/*
 * Draws a dash pattern as a strip of fixed-size boxes under a tick ruler, and lets the user resize
 * each interval by dragging its last box. Even-indexed intervals are filled with the solid color
 * and odd-indexed ones with the void color. _startBox scrolls the strip and _boxNumInView sets how
 * many box columns are drawn. The pattern data sits in one DashPattern object that the properties,
 * painting and mouse handlers all share. A drag starts with MouseDown on an interval's last box;
 * MouseMove then changes that interval's length and raises TransientDataChanged, and MouseUp ends
 * the drag and raises DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	/// <summary>
	/// 直线虚线控件。
	/// </summary>
	public class UCLineDash : UserControl
	{
        /// <summary>
        /// Pixel width and height of one pattern unit; every x position and hit test multiplies or
        /// divides by it.
        /// </summary>
        const int BOX_SIZE = 10;
        /// <summary>
        /// Height of the ruler band above the boxes, also used as the height of the grid lines
        /// inside intervals.
        /// </summary>
        const int RULER_HEIGHT = 10;
        /// <summary>
        /// Left inset in pixels of the first tick and the first box.
        /// </summary>
        const int MARGIN = 2;

        //==========================================================

        #region members

        DashPattern _data;
        /// <summary>
        /// Absolute index of the pattern box drawn in the first column.
        /// </summary>
        int _startBox;
        /// <summary>
        /// Gates all mouse handling and IsDragging; painting does not check it.
        /// </summary>
        bool _enabled;

        // drag operation
        int _intervalBeingDragged = -1;

        // view settings
        int _boxNumInView = 40;

        // colors

        System.Drawing.Color _crLine = Color.DarkGray;
        System.Drawing.Color _crSolid = Color.Black;
        System.Drawing.Color _crVoid = Color.White;

        #endregion

        //==========================================================

        #region events

        public EventHandler DataChanged;
        /// <summary>
        /// Raised on each drag step that changes a length, while DataChanged follows on mouse up.
        /// </summary>
        public EventHandler TransientDataChanged;

        #endregion

        //==========================================================

        #region designer needed

        private System.ComponentModel.IContainer components = null;

        #endregion

        //==========================================================

        public UCLineDash()
        {
            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            // Every property reads _data, so it is created here before any caller can use them.
            _data = new DashPattern();
            _data.Pattern = ""; // update other members
        }

        public void UpdateBoxNumInView()
        {
            // Integer division drops partial boxes: the default 300-pixel width gives (300 - 4) /
            // 10 = 29 columns. Until this is called, the count stays at 40.
            _boxNumInView = (this.Width - MARGIN * 2) / BOX_SIZE;
            // Control.Refresh invalidates the control and repaints it at once.
            Refresh();
        }

        //==========================================================

        private void DrawRuler(System.Drawing.Graphics g, Rectangle r)
        {
            int x = r.Left + MARGIN;

            int y, y0, y2, y10, i;
            // Centers the ruler-plus-box band vertically. For the default height 42, (42 - 10 -
            // 10) / 2 = 11, so long ticks start at 11 and short ticks at 16, and both end at 21,
            // where CalcDashBox starts the boxes.
            y2 = r.Top + (r.Height - RULER_HEIGHT - BOX_SIZE) / 2;
            y0 = y2 + BOX_SIZE / 2;
            y10 = y2 + BOX_SIZE;

            Pen pen = new Pen(_crLine, 1.0f);
            try
            {
                // Draws _boxNumInView + 1 ticks so both edges of the strip get one, advancing one
                // box width per tick.
                for (i = 0; i <= _boxNumInView; i++)
                {
                    // The long-tick test uses the absolute box index, so the marks stay on every
                    // fifth pattern box while scrolling. With _startBox 3, the long tick falls on
                    // column 2.
                    if ((i + _startBox) % 5 == 0)
                    {
                        y = y2;
                    }
                    else
                    {
                        y = y0;
                    }
                    g.DrawLine(pen, x, y, x, y10);
                    x += BOX_SIZE;
                }
            }
            finally
            {
                pen?.Dispose();
            }
        }

        private void DrawBoxes(System.Drawing.Graphics g, Rectangle r)
        {
            Pen pen = new Pen(_crLine, 1.0f);
            try
            {
                SolidBrush brush = new SolidBrush(Color.White);
                try
                {
                    // The background frame spans the full view width even when the pattern is
                    // shorter, so unused columns show BackColor.
                    Rectangle rBox = CalcDashBox(r);

                    brush.Color = this.BackColor;
                    g.FillRectangle(brush, rBox);
                    g.DrawRectangle(pen, rBox);

                    int intervalNum = _data.IntervalNum;

                    // Interval fills start one pixel lower and are one pixel shorter, so the
                    // frame's top line stays visible.
                    rBox.Y += 1; // leave top border
                    rBox.Height = BOX_SIZE - 1;

                    int currentInterval = -1;
                    int currentPos = -1;
                    int currentViewBox = 0;

                    // Finds the interval that contains the first visible box and the offset into
                    // it. A negative result leaves only the frame drawn.
                    _data.FromPosToIntervalIndex(_startBox, ref currentInterval, ref currentPos);
                    if (currentInterval < 0 || currentPos < 0)
                        return;

                    while (currentInterval < intervalNum && currentViewBox < _boxNumInView)
                    {

                        // Only the first interval drawn is shortened by the scrolled-off offset;
                        // resetting currentPos gives later intervals their full length. For an
                        // interval of 3 boxes with offset 1, two boxes are drawn.
                        int intervalLen = _data[currentInterval] - currentPos; // in box unit(~10 pixel)
                        currentPos = 0;

                        // check overflow
                        if (intervalLen + currentViewBox >= _boxNumInView)
                        {
                            // Clips the last interval to the remaining columns. For example, with
                            // 27 of 29 columns used, an interval of 5 draws 2, which also ends the
                            // loop.
                            intervalLen = _boxNumInView - currentViewBox;
                        }

                        int width = intervalLen * BOX_SIZE;
                        rBox.Width = width;

                        // Solid intervals get light grid lines and void ones get dark lines, so
                        // the lines contrast with the fill.
                        if (currentInterval % 2 == 0)
                        {
                            brush.Color = _crSolid;
                            pen.Color = Color.LightGray;
                        }
                        else
                        {
                            brush.Color = _crVoid;
                            pen.Color = Color.DarkGray;
                        }
                        g.FillRectangle(brush, rBox);

                        int x;

                        // draw interval grid
                        for (x = rBox.Left + BOX_SIZE; x < rBox.Right; x += BOX_SIZE)
                        {
                            // Separators are drawn only between boxes inside the interval,
                            // starting one box in, so no line falls on the interval's left edge.
                            // Each line is RULER_HEIGHT - MARGIN = 8 pixels tall.
                            g.DrawLine(pen, x, rBox.Y, x, rBox.Y + RULER_HEIGHT - MARGIN);
                        }

                        // The next interval starts where this one ends, and currentViewBox counts
                        // the columns already filled.
                        rBox.X = rBox.Right;
                        currentInterval++;
                        currentViewBox += intervalLen;

                    } // while
                }
                finally
                {
                    brush?.Dispose();
                }
            }
            finally
            {
                pen?.Dispose();
            }
        }

        private void DrawBorder(System.Drawing.Graphics g, Rectangle r)
        {
            using (var pen = new Pen(_crLine))
            {
                g.DrawRectangle(pen, r.Left, r.Top, r.Width, r.Height);
            }
        }

        //==========================================================

        private Rectangle CalcDashBox(Rectangle rDrawArea)
        {
            int left, top;
            left = rDrawArea.Left + MARGIN;
            // Same vertical centering as DrawRuler, shifted down by RULER_HEIGHT so the boxes sit
            // directly under the ruler.
            top = rDrawArea.Top + (rDrawArea.Height - RULER_HEIGHT - BOX_SIZE) / 2 + RULER_HEIGHT;

            Rectangle r = new Rectangle(0, 0, 0, 0);
            r.X = left;
            r.Y = top;
            r.Width = _boxNumInView * BOX_SIZE;
            r.Height = BOX_SIZE;

            return r;
        }

        /// <summary>
        /// Maps a client x coordinate to an absolute box index, where -1 means outside the drawn
        /// columns. For example, x 25 with _startBox 10 gives (25 - 2) / 10 = 2, then 12.
        /// </summary>
        private int GetBoxIndex(int xPos)
        {
            int index = -1;

            index = (xPos - MARGIN) / BOX_SIZE;

            // Columns past the view count return -1, even when the control is wider than the
            // strip.
            if (index < 0 || index >= _boxNumInView)
            {
                return -1;
            }

            index += _startBox;
            return index;
        }

        private bool IsMouseOnLastBox(int x)
        {
            int boxNum;
            int interval = -1;
            int pos = -1;
            boxNum = GetBoxIndex(x);
            _data.FromPosToIntervalIndex(boxNum, ref interval, ref pos);
            if (interval < 0 && pos < 0)
                return false;

            // True when the box is the final one of its interval, for example position 2 in an
            // interval of length 3, which is the only kind of box where MouseDown starts a drag.
            return pos == _data[interval] - 1;
        }

        //==========================================================

        #region event firing

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new System.EventArgs());
            }
        }

        private void FireEvent_TransientDataChanged()
        {
            if (this.TransientDataChanged != null)
            {
                TransientDataChanged(this, new System.EventArgs());
            }
        }

        #endregion

        //==========================================================

        #region properties

        public bool IsDragging
        {
            get
            {
                // A drag in progress stops counting once the control is disabled.
                return (_intervalBeingDragged >= 0) && _enabled;
            }
        }

        /// <summary>总间隔数</summary>
        public int IntervalNum
        {
            get { return _data.IntervalNum; }
            set
            {
                // Compares after the assignment, so the control repaints only when the pattern
                // object actually changed its count.
                int oldValue = _data.IntervalNum;
                _data.IntervalNum = value;
                if (oldValue != _data.IntervalNum)
                {
                    Refresh();
                }
            }
        }

        public string Pattern
        {
            get { return _data.Pattern; }
            set
            {
                // As with IntervalNum, repaints only when the stored string differs after the
                // assignment.
                string oldValue = _data.Pattern;
                _data.Pattern = value;
                if (oldValue != _data.Pattern)
                {
                    Refresh();
                }
            }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public int StartBoxIndex
        {
            get { return _startBox; }
            set
            {
                // No range check here, and every assignment repaints, even with the same value.
                _startBox = value;
                Refresh();
            }
        }

        public int BoxNumbersInView
        {
            get {
                return _boxNumInView;
            }
        }

        /// <summary>
        /// Total pattern length in boxes; DashPtnCtrl compares it with BoxNumbersInView to decide
        /// whether scrolling is needed.
        /// </summary>
        public int DashTotalLength
        {
            get
            {
                return _data.TotalLen;
            }
        }

        /// <summary>
        /// Setting a color does not repaint; the new color shows at the next paint.
        /// </summary>
        public Color SolidColor
        {
            get { return _crSolid; }
            set { _crSolid = value; }
        }

        public Color VoidColor
        {
            get { return _crVoid; }
            set { _crVoid = value; }
        }

        #endregion

        //==========================================================

        #region event handlers

        private void UCLineDash_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                System.Drawing.Graphics g = e.Graphics;
                Rectangle rDraw = new Rectangle(0, 0, 0, 0);

                // 绘制控件
                rDraw.Width = this.Width;
                rDraw.Height = this.Height;
                // The ruler and boxes use the full client size, while the border below follows the
                // clip rectangle.
                DrawRuler(g, rDraw);
                DrawBoxes(g, rDraw);

                // 绘制边界线
                rDraw.X = e.ClipRectangle.Left;
                rDraw.Y = e.ClipRectangle.Top;
                // Width and height are reduced by one because DrawRectangle outlines Width + 1 by
                // Height + 1 pixels; this keeps the right and bottom edges inside the clip.
                rDraw.Width = e.ClipRectangle.Width - 1;
                rDraw.Height = e.ClipRectangle.Height - 1;
                DrawBorder(g, rDraw);
            }
            catch (Exception ex)
            {
                // Paint failures go to LogHelper.LogError, while the mouse handlers use
                // LogHelper.ShowError.
                LogHelper.LogError(ex);
            }
        }

        private void UCLineDash_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (!_enabled)
                    return;

                // Runs on any enabled mouse up, whether or not a drag was active, so DataChanged
                // is raised on each enabled release.
                _intervalBeingDragged = -1;
                // Releases the capture taken in MouseDown.
                this.Capture = false;
                Refresh();
                FireEvent_DataChanged();

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCLineDash_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (!_enabled)
                    return;

                int index;
                int interval = -1, pos = -1;
                index = GetBoxIndex(e.X);
                _data.FromPosToIntervalIndex(index, ref interval, ref pos);
                if (interval < 0 && pos < 0)
                    return;

                // 检查是否在某间隔的结束处
                if (pos != _data[interval] - 1)
                    return;

                // Stores the interval's index, not the box; MouseMove recomputes the length from
                // the pointer.
                _intervalBeingDragged = interval;
                // Capture keeps MouseMove and MouseUp arriving after the pointer leaves the
                // control, so releasing outside it still ends the drag.
                this.Capture = true;

            }
            catch (Exception  ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCLineDash_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (!_enabled)
                    return;

                if (IsDragging)
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    // Without a drag only the cursor changes, showing a hand over boxes where
                    // MouseDown would start one.
                    if (IsMouseOnLastBox(e.X))
                    {
                        Cursor = Cursors.Hand;
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                    return;
                }

                // calc interval length
                int dashStart;
                int boxIndex;
                dashStart = _data.GetDashStartPos(_intervalBeingDragged);
                boxIndex = GetBoxIndex(e.X);
                // The new length runs from the interval's first box to the box under the pointer:
                // start box 4 with the pointer over box 9 gives 9 - 4 + 1 = 6.
                int vboxLen = boxIndex - dashStart + 1; // view box len

                // Keeps the interval at least one box long. A pointer outside the columns gives
                // index -1, so the length is -dashStart, at most 0, and is ignored too.
                if (vboxLen <= 0)
                    return;

                // An unchanged length skips the repaint and the event, so moves within one box
                // raise nothing.
                if (vboxLen == _data[_intervalBeingDragged])
                    return;

                _data[_intervalBeingDragged] = vboxLen;

                // DashPtnCtrl responds to the event below by recomputing the scrolling for the new
                // total length.
                Refresh();
                FireEvent_TransientDataChanged();

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        //==========================================================

        #region designer needed

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCLineDash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "UCLineDash";
            this.Size = new System.Drawing.Size(300, 42);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCLineDash_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UCLineDash_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCLineDash_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UCLineDash_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

	}
}
