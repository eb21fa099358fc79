/*
 * Implements a WinForms dial that shows an angle in degrees as a pointer on an ellipse fitted
 * inside the padded client area, and lets the user drag that pointer to change the angle. A
 * MouseDragger created with this control as its host calls back through the IDragHost methods:
 * CanDragStart hit-tests the pointer, then OnDragMove and AfterDragFinish turn the mouse position
 * into an angle. Paint and hit testing share CalcBodyRectangle and CalcEndPoint, so the drawn
 * pointer and the grab area stay in the same place. ValueChanged is raised from the Angle setter
 * and from the drag callbacks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    public class AngleControl : System.Windows.Forms.UserControl, valsaVia.Interface.IDragHost
    {
        /// <summary>
        /// Pointer radius in pixels; the PointerRadius setter keeps it at 1 or more.
        /// </summary>
        private float _widthPointer = 4; 
        /// <summary>
        /// Extra pixels added to the pointer radius so the pointer can be grabbed slightly outside
        /// its drawn edge.
        /// </summary>
        private float _hitTestBuffer = 3;

        private double _angle ;
        /// <summary>
        /// indicate the current angle value, in degrees
        /// </summary>
        public double Angle
        { 
            get
            {
                return _angle;
            }
            set
            {
                // The setter always repaints and raises ValueChanged, even when the new value
                // equals the old one.
                _angle = value; 
                this.Invalidate();
                FireEvent_ValueChanged();
            } 
        }
        private Color _crLine;
        public Color LineColor
        {
            get { return _crLine; }
            set
            {
                _crLine = value; 
                this.Invalidate();
            }
        }
        private Color _crPointer;
        public Color PointerColor
        {
            get { return _crPointer; }
            set
            {
                _crPointer = value;
                this.Invalidate();
            }
        }
        public float PointerRadius
        {
            get { return _widthPointer; }
            // Values below 1, including 0 and negatives, become 1. The control does not repaint
            // here, so the new size shows on the next paint.
            set
            {
                _widthPointer = value;
                if (_widthPointer < 1)
                {
                    _widthPointer = 1;
                }
            }
        }

        private void InitMembers()
        {
            this._angle = 0;
            this._crLine = Color.DarkGray;
            this._crPointer = Color.Red;
            this._useIntegerAngleOnly = true;
            // The control is both arguments to Init, so it supplies the mouse events and also
            // receives the drag callbacks.
            _dragger = new MouseDragger();
            _dragger.Init(this, this);
        }

        private bool _useIntegerAngleOnly;
        public bool UseIntegerAngleOnly
        {
            get { return this._useIntegerAngleOnly; }
            set
            {
                this._useIntegerAngleOnly = value;
            }
        }

        /// <summary>
        /// Draws, in order, the ellipse outline of r, a line from the centre to the pointer, and
        /// the pointer as a filled circle with an outline. Painting the pointer last keeps it on
        /// top of the line.
        /// </summary>
        private void Draw(Graphics g, Rectangle r)
        {
            PointF pointCenter = new PointF((float)(r.X + r.Width / 2d), (float)(r.Y + r.Height / 2d));

            UtilDrawing.SetHighQualityForGraphics(g);

            UtilDrawing.DrawCircle(g, _crLine, 1, r);

            PointF pointEndPoint = CalcEndPoint(r);
            UtilDrawing.DrawLine(g, pointCenter, pointEndPoint,  _crLine, 1  );


            UtilDrawing.FillCircle(g, _crPointer, pointEndPoint, _widthPointer);
            UtilDrawing.DrawCircle(g, _crLine, 1, pointEndPoint, _widthPointer);
        }

        /// <summary>
        /// Client area minus Padding. With the default size of 118 by 104 and no padding, this is
        /// the whole control.
        /// </summary>
        private Rectangle CalcBodyRectangle() {
            return new Rectangle()
            {
                X = this.Padding.Left, Y = this.Padding.Top, 
                Width = this.Width - this.Padding.Left - this.Padding.Right,
                Height =    this.Height-this.Padding.Top-this.Padding.Bottom
            };
         
        }

        /// <summary>
        /// Finds a point on the ellipse inscribed in r, with angle in radians. Screen y grows
        /// downward, so 0 gives the right edge midpoint, and pi/2 gives the bottom centre rather
        /// than the top.
        /// </summary>
        private PointF CalcEndPoint(double angle, Rectangle r)
        {
            // calculate point
            double x = r.Left + r.Width / 2d; //arbitrary x
            double y = r.Top + r.Height / 2d; //arbitrary y

  
            // Separate radii let a non-square control draw an ellipse instead of a circle.
            double xRadius = r.Width / 2d;
            double yRadius = r.Height / 2d;
            double x1 = Math.Cos(angle) * xRadius + x;
            double y1 = Math.Sin(angle) * yRadius + y;
            return new PointF((float)x1, (float)y1);
        }

        private PointF CalcEndPoint(Rectangle r)
        {
            double angle = UnitConverter.Degree2Radian(_angle);

            return CalcEndPoint(angle, r);
        }
        private void FireEvent_ValueChanged()
        {
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, new System.EventArgs());
                }
            
        }
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// The grab area is sized from buffer plus pointer radius, truncated to an int: 3 + 4 gives
        /// 7 with the defaults.
        /// </summary>
        private bool HitTestOnEndPoint(int x, int y)
        {
            Rectangle rectBody = CalcBodyRectangle();
            PointF pointEnd = CalcEndPoint(rectBody);

            int n = (int)(this._hitTestBuffer + this._widthPointer);
            return UtilGraphic.IsPointInEllipse(
                UtilGraphic.CreateRectangleFAtCenter(
                pointEnd,
                n, n),
                new PointF(x, y));
        }

        /// <summary>
        /// The angle is measured from the centre of the padded body, the same centre Draw uses, so
        /// dragging follows the drawn pointer.
        /// </summary>
        private double CalcAngleForPoint(int x, int y)
        {
            Rectangle rectBody = CalcBodyRectangle();
            PointF pointCenter = new PointF((float)(rectBody.X + rectBody.Width / 2d), (float)(rectBody.Y + rectBody.Height / 2d));
            PointF pt = new PointF(x, y);
            
            
            return UtilGraphic.CalcLineAngleDegree(pointCenter, pt);
        }

        private void AngleControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Background fill covers the whole control, padding included, before the body is
                // drawn.
                Rectangle rectWhole = new Rectangle(0, 0, this.Width, this.Height);
                UtilDrawing.FillRectangle(e.Graphics, rectWhole, this.BackColor);
                
                Rectangle rectBody = CalcBodyRectangle();
                Draw(e.Graphics, rectBody);

                // Drag handling is switched on each time the control paints.
                this._dragger.Enabled = true;
            }
            catch (Exception err)
            {
                // Painting errors are logged and not rethrown, so a failed draw does not stop the
                // form.
                LogHelper.LogError(err);
            }
        }

   
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AngleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "AngleControl";
            this.Size = new System.Drawing.Size(118, 104);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AngleControl_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitMembers runs after InitializeComponent, so the default colours, angle and dragger
        /// are set after the designer settings.
        /// </summary>
        public AngleControl()
        { 
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            InitMembers() ;         
        }

        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        public bool CanDragStart(int x, int y)
        {
            return HitTestOnEndPoint(x, y);
        }
        public void OnMouseMove(int x, int y)
        {
            // Keeps the hand cursor for the whole drag, even when the mouse leaves the pointer's
            // grab area.
            if (this._dragger.IsDragging || HitTestOnEndPoint(x, y))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            } 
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
        /// Assigns the _angle field directly instead of using the Angle setter, so repainting and
        /// ValueChanged happen only when the value actually changes.
        /// </summary>
        public void OnDragMove(int x, int y)
        {
            double angle = CalcAngleForPoint(x, y);

            if (_useIntegerAngleOnly)
            {
                // do "rounding"
                angle = (int)(angle + 0.5) ;
            }

            if (!UtilValue.DoubleValueIdentical(angle, _angle))
            {
              // update angle value only if the angle value changes
                _angle = angle;
                this.Invalidate();
                FireEvent_ValueChanged();
            }
        }

        public void BeforeDragStart(int x, int y) 
        {
 
        }
        /// <summary>
        /// Repeats the OnDragMove calculation at the release point, so the final mouse position is
        /// stored even if the last move event missed it.
        /// </summary>
        public void AfterDragFinish(int x, int y) 
        {
            double angle = CalcAngleForPoint(x, y);

            if (_useIntegerAngleOnly)
            {
                // do "rounding"
                angle = (int)(angle + 0.5);
            }

            if (!UtilValue.DoubleValueIdentical(angle, _angle))
            {
                // update angle value only if the angle value changes
                _angle = angle;
                this.Invalidate();
                FireEvent_ValueChanged();
            }
        }

        private MouseDragger _dragger;
    }
}
