/*
 * Shows a hue and saturation wheel and lets the user pick a color by clicking or dragging on it.
 * The current color is kept as HSV bytes in _hsv, and the marker position is kept in _ptSelection.
 * Each one is converted into the other: setting a color moves the marker, and moving the marker
 * rewrites hue and saturation. The wheel image is rendered into a bitmap only when its size
 * changes, then painted centered. Mouse input arrives from a MouseDragger through the IDragHost
 * methods, and each click or drag step repaints and raises DataChanged. The wheel rectangle must
 * be laid out before the marker point or the bitmap is computed.
 */
using valsaVia.Interface;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class UCColorWheel : UserControl, IDragHost
    {
        /// <summary>
        /// Number of rim points in GetPoints and surround colors in GetColors. PathGradientBrush
        /// pairs SurroundColors with path points by index, so both arrays are built from this one
        /// count.
        /// </summary>
        private const int COLOR_COUNT = 1536;
        public event EventHandler DataChanged;
        /// <summary>
        /// Diameter of the marker in pixels; the same box is used as the hit area in CanDragStart.
        /// </summary>
        private int _szSelectionCircle = 12;

        private Bitmap _img;
        private Rectangle _rColorWheel;
        private HSVColor _hsv;
        private MouseDragger _dragger;
        /// <summary>
        /// In control client coordinates, which include the _rColorWheel offset, unlike
        /// GetCentroid.
        /// </summary>
        private PointF _ptSelection;
        private bool _drawSelectionCircle = true;
        private System.ComponentModel.IContainer components;

        public UCColorWheel()
        {
            InitializeComponent();
            InitMembers();
        }
        private void InitMembers()
        {
            _rColorWheel = new Rectangle();
            _hsv = new HSVColor();
            _dragger = new MouseDragger();
            // Hands this control to the dragger, which reports clicks and drags back through the
            // IDragHost methods below.
            _dragger.Init(this, this);
            _dragger.Enabled = true;
        }

        /// <summary>
        /// Only moves the marker: it neither repaints nor raises DataChanged, so the caller must
        /// refresh the control.
        /// </summary>
        public void SetCurrentColor(byte hue, byte saturation, byte value)
        {
            _hsv.Hue = hue;
            _hsv.Saturation = saturation;
            _hsv.Value = value;
            SynchronizeSelectionWithColor();
        }

        public void SetCurrentColor(HSVColor hsv)
        {
            _hsv.Hue = hsv.Hue;
            _hsv.Saturation = hsv.Saturation;
            _hsv.Value = hsv.Value;
            SynchronizeSelectionWithColor();
        }

        public void GetCurrentColor(out byte hue, out byte saturation, out byte value)
        {
            hue = _hsv.Hue;
            saturation = _hsv.Saturation;
            value = _hsv.Value;
        }

        public void GetCurrentColor(ref HSVColor hsv)
        {
            hsv.Hue = _hsv.Hue;
            hsv.Saturation = _hsv.Saturation;
            hsv.Value = _hsv.Value;
        }

        public bool NeedDrawSelectionCircle
        {
            get
            {
                return _drawSelectionCircle;
            }
            set
            {
                _drawSelectionCircle = value;
            }
        }

        /// <summary>
        /// Draws a black ring and then a white ring on top of it, with 5 and then 3 passed to
        /// DrawCircle, so the marker stands out on both light and dark hues.
        /// </summary>
        private void DrawSelectionCircle(Graphics g)
        {
            var box = UtilGraphic.CreateRectangleFAtCenter(_ptSelection, _szSelectionCircle, _szSelectionCircle);
            UtilDrawing.DrawCircle(g, Color.Black, 5, box);
            UtilDrawing.DrawCircle(g, Color.White, 3, box);
        }

        /// <summary>
        /// Picks the largest square that fits inside the padding and centers it. For example, at
        /// 187x178 with no padding, size is 178 and the center is (93, 89).
        /// </summary>
        private void UpdateColorWheelRectangle()
        {
            int w = this.Width - Padding.Left - Padding.Right;
            int h = this.Height - Padding.Top - Padding.Bottom;
            int size = (w < h) ? w : h;
            int x = Padding.Left + w / 2;
            int y = Padding.Top + h / 2;
            _rColorWheel = UtilGraphic.CreateRectangleAtCenter(x, y, size, size);
        }

        /// <summary>
        /// Spreads hue evenly over 0 to 255 at full saturation and value. For example, i = 768
        /// gives 768 * 255 / 1536 + 0.5 = 128.
        /// </summary>
        private Color[] GetColors()
        {
            Color[] colors = new Color[COLOR_COUNT];
            for (int i = 0; i < COLOR_COUNT; ++i)
            {
                HSVColor hsv = new HSVColor();
                hsv.Hue = (byte)((double)i * 255 / COLOR_COUNT + 0.5);
                hsv.Saturation = 255;
                hsv.Value = 255;
                colors[i] = ColorConverter.FromHSV2RGB(hsv);
            }
            return colors;
        }

        /// <summary>
        /// Places the rim points 360 / 1536 = 0.234375 degrees apart, starting at 0 degrees. Their
        /// order matches GetColors index for index.
        /// </summary>
        private PointF[] GetPoints(double radius, PointF centerPoint)
        {
            PointF[] pts = new PointF[COLOR_COUNT];
            for (int i = 0; i < COLOR_COUNT; ++i)
            {
                pts[i] = GetPoint((double)i * 360 / COLOR_COUNT, radius, centerPoint);
            }
            return pts;
        }

        private PointF GetPoint(double degrees, double radius, PointF centerPoint)
        {
            double radian = UnitConverter.Degree2Radian(degrees);
            // Math.Floor snaps each offset down to a whole pixel.
            double dx = centerPoint.X + Math.Floor(radius * Math.Cos(radian));
            double dy = centerPoint.Y + Math.Floor(radius * Math.Sin(radian));
            return new PointF((float)dx, (float)dy);
        }

        /// <summary>
        /// Only hue and saturation come from the point. Value is kept, except that 0 is raised to
        /// 255 so that a picked color is not always black.
        /// </summary>
        private void SynchronizeColorWithSelection()
        {
            byte hue = CalcHueForPoint((int)_ptSelection.X, (int)_ptSelection.Y);
            byte saturation = CalcSaturationForPoint((int)_ptSelection.X, (int)_ptSelection.Y);
            _hsv.Hue = hue;
            _hsv.Saturation = saturation;
            if (_hsv.Value == 0) _hsv.Value = 255;
        }

        /// <summary>
        /// Maps hue 0 to 255 onto 0 to 360 degrees and saturation onto distance from the center.
        /// For example, on a 178-wide wheel, hue 64 and saturation 255 give about 90.4 degrees at
        /// distance 89. The result is shifted by the wheel's X and Y because GetCentroid is
        /// relative to the wheel.
        /// </summary>
        private void SynchronizeSelectionWithColor()
        {
            double radius = _rColorWheel.Width / 2;
            double degrees = ((double)_hsv.Hue / 255) * 360;
            double d = ((double)_hsv.Saturation / 255) * radius;
            PointF centerPoint = GetCentroid();
            PointF pt = GetPoint(degrees, d, centerPoint);
            pt.X += _rColorWheel.X;
            pt.Y += _rColorWheel.Y;
            _ptSelection = pt;
        }

        /// <summary>
        /// Divides the distance from the center by the radius and scales it to 255, with rounding
        /// and a clamp. For example, with radius 89, a point 44.5 away gives 128. A zero-width
        /// wheel yields 0.
        /// </summary>
        private byte CalcSaturationForPoint(int x, int y)
        {
            PointF pt = new PointF(x, y);
            PointF centroid = GetCentroid();
            centroid.X += _rColorWheel.X;
            centroid.Y += _rColorWheel.Y;
            double d0 = UtilGraphic.CalcDistForPoints(pt, centroid);
            double radius = _rColorWheel.Width / 2;
            int d = 0;
            if (radius > 0) d = (int)((d0 / radius) * 255 + 0.5);
            if (d > 255) d = 255;
            return (byte)d;
        }

        /// <summary>
        /// The center point returns 0 because its angle is undefined. Negative angles are wrapped
        /// by adding 360, and 0 to 360 degrees is then scaled to 0 to 255.
        /// </summary>
        private byte CalcHueForPoint(int x, int y)
        {
            PointF pt = new PointF(x, y);
            PointF centroid = GetCentroid();
            centroid.X += _rColorWheel.X;
            centroid.Y += _rColorWheel.Y;
            if (x == centroid.X && y == centroid.Y) return 0;
            double angle = UnitConverter.Radian2Degree(UtilGraphic.CalcLineAngle(centroid, pt));
            if (angle < 0) angle += 360.0;
            int d = (int)((angle / 360) * 255 + 0.5);
            if (d < 0) d = 0;
            if (d > 255) d = 255;
            return (byte)d;
        }

        private RectangleF GetCurrentSelectionBox()
        {
            return UtilGraphic.CreateRectangleFAtCenter(_ptSelection, _szSelectionCircle, _szSelectionCircle);
        }

        /// <summary>
        /// Relative to the wheel's top-left corner, not the control's; callers add _rColorWheel.X
        /// and Y themselves.
        /// </summary>
        private PointF GetCentroid()
        {
            float x = _rColorWheel.Width / 2;
            float y = _rColorWheel.Height / 2;
            return new PointF(x, y);
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// A point outside the ellipse is replaced by the output of IntersectEllipseLine before hue
        /// and saturation are derived. Saturation is also clamped to 255 in CalcSaturationForPoint.
        /// </summary>
        private void UpdateCurrentSelectionPoint(int x, int y)
        {
            _ptSelection.X = x;
            _ptSelection.Y = y;
            if (!UtilGraphic.IsPointInEllipse(_rColorWheel, _ptSelection))
            {
                UtilGraphic.IntersectEllipseLine(_rColorWheel, _ptSelection, out _ptSelection);
            }
            SynchronizeColorWithSelection();
        }

        /// <summary>
        /// Renders only when CheckImage has just created a bitmap, drawing the wheel at 0,0 with
        /// the wheel width as its size.
        /// </summary>
        private void CheckColorWheelBitmap()
        {
            bool bNewCreated;
            CheckImage(out bNewCreated);
            if (bNewCreated)
            {
                using (Graphics g = Graphics.FromImage(_img))
                {
                    DrawColorWheel(g, 0, 0, _rColorWheel.Width);
                }
            }
        }

        /// <summary>
        /// The gradient runs from white at the center to the full-saturation rim colors. This
        /// matches CalcSaturationForPoint, where distance from the center is saturation.
        /// </summary>
        private void DrawColorWheel(Graphics g, int x, int y, int size)
        {
            int r = size / 2;
            Point centerPoint = new Point(x + size / 2, y + size / 2);

            UtilDrawing.SetHighQualityForGraphics(g);
            using (PathGradientBrush pgb = new PathGradientBrush(GetPoints(r, centerPoint)))
            {
                pgb.CenterColor = Color.White;
                pgb.CenterPoint = centerPoint;
                pgb.SurroundColors = GetColors();
                g.FillEllipse(pgb, x, y, size, size);
            }
        }

        /// <summary>
        /// Reuses the bitmap when its size still matches the wheel. Otherwise it disposes the old
        /// bitmap before replacing it and sets bNewCreated so the caller renders the new one.
        /// </summary>
        private void CheckImage(out bool bNewCreated)
        {
            bNewCreated = false;
            if (_img == null)
            {
                _img = new Bitmap(_rColorWheel.Width, _rColorWheel.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bNewCreated = true;
                return;
            }

            if (_img.Width != _rColorWheel.Width || _img.Height != _rColorWheel.Height)
            {
                this.ReleaseImage();
                _img = new Bitmap(_rColorWheel.Width, _rColorWheel.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bNewCreated = true;
            }
        }

        private void ReleaseImage()
        {
            if (_img != null)
            {
                _img.Dispose();
                _img = null;
            }
        }

        /// <summary>
        /// Skipped until the handle exists; Load does the first layout. The order matters: the
        /// rectangle is needed by the marker and the bitmap steps that follow.
        /// </summary>
        private void UCColorWheel_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsHandleCreated) return;

                UpdateColorWheelRectangle();
                SynchronizeSelectionWithColor();
                CheckColorWheelBitmap();
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCColorWheel_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateColorWheelRectangle();
                SynchronizeSelectionWithColor();
                CheckColorWheelBitmap();
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Failures here go to LogError, whereas Load and SizeChanged call ShowError.
        /// </summary>
        private void UCColorWheel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                using (AutoRestoreGraphics agf = new AutoRestoreGraphics(g, GraphicsQuality.High))
                {
                    UtilDrawing.DrawImageAtCenter(g, _img, _rColorWheel);
                    if (_drawSelectionCircle)
                    {
                        DrawSelectionCircle(g);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        /// <summary>
        /// A press on the marker starts a drag without moving it. A press elsewhere inside the
        /// wheel first jumps the marker there, repaints and raises DataChanged, then allows the
        /// drag. Presses outside the wheel are refused.
        /// </summary>
        public bool CanDragStart(int x, int y)
        {
            PointF pt = new PointF(x, y);
            RectangleF rect = GetCurrentSelectionBox();
            if (rect.Contains(pt)) return true;

            if (UtilGraphic.IsPointInEllipse(_rColorWheel, pt))
            {
                UpdateCurrentSelectionPoint(x, y);
                this.Refresh();
                FireEvent_DataChanged();
                return true;
            }
            return false;
        }

        public void OnMouseMove(int x, int y)
        {
        }

        public void OnMouseDown(int x, int y)
        {
        }

        public void OnMouseDown(MouseButtons button, int x, int y)
        {
        }

        public void OnMouseUp(MouseButtons button, int x, int y)
        {
        }

        /// <summary>
        /// Each drag step moves the marker, repaints and notifies listeners at once.
        /// </summary>
        public void OnDragMove(int x, int y)
        {
            UpdateCurrentSelectionPoint(x, y);
            this.Refresh();
            FireEvent_DataChanged();
        }

        public void BeforeDragStart(int x, int y)
        {
        }

        /// <summary>
        /// Applies the release position once more, so the final color matches where the mouse was
        /// let go.
        /// </summary>
        public void AfterDragFinish(int x, int y)
        {
            UpdateCurrentSelectionPoint(x, y);
            this.Refresh();
            FireEvent_DataChanged();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The wheel bitmap is disposed only on an explicit dispose, not from the finalizer
            // path.
            if (disposing)
            {
                ReleaseImage();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCColorWheel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "UCColorWheel";
            this.Size = new System.Drawing.Size(187, 178);
            this.Load += new System.EventHandler(this.UCColorWheel_Load);
            this.SizeChanged += new System.EventHandler(this.UCColorWheel_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCColorWheel_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
