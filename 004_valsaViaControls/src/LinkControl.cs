/*
 * Small link toggle: a centered image button flips a linked flag, and the control paints a
 * bracket-shaped line around it. Clicking the button inverts _linked, swaps the image and tooltip,
 * then raises DataChanged; setting IsLinked updates the image and tooltip but raises no event. The
 * line color, margins and direction setters only store the value and repaint once a window handle
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class LinkControl : UserControl
    {
        private bool    _linked;

        private bool    _linkLineVisible = true;
        private int     _horizontalMargin;
        /// <summary>
        /// Gap in pixels between the control's top or bottom edge and the horizontal arms of the
        /// bracket.
        /// </summary>
        private int     _verticalMargin = 3;
        /// <summary>
        /// Default line color, given as RGB 51, 122, 183.
        /// </summary>
        private Color   _linkLineColor = Color.FromArgb(51, 122, 183);
        private LinkLineDirection _lineDirection;


        public event EventHandler DataChanged;

        public LinkControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
        }

        public bool IsLinked
        {
            get { return _linked; }
            set 
            {
                _linked = value;
                UpdateUI();
                // No DataChanged here, so setting the property from code does not notify
                // listeners; only a button click does.
                SetControlStatus();
            }
        }

        public bool LinkLineVisible
        {
            get { return _linkLineVisible; }
            set 
            {
                _linkLineVisible = value;
                // Before the handle exists there is nothing to repaint; the first paint uses the
                // stored value.
                if (this.IsHandleCreated)
                {
                    this.Invalidate();
                }
            }
        }

        public Color LineColor
        {
            get { return _linkLineColor; }
            set 
            {
                _linkLineColor = value;
                if (this.IsHandleCreated)
                {
                    this.Invalidate();
                }
            }
        }

        public int LineHorizontalMargin
        {
            get { return _horizontalMargin; }
            set 
            {
                _horizontalMargin = value;
                // Negative margins are clamped to 0.
                if (_horizontalMargin < 0)
                {
                    _horizontalMargin = 0;
                }

                if (this.IsHandleCreated)
                {
                    this.Invalidate();
                }
            }
        }

        public int LineVerticalMargin
        {
            get { return _verticalMargin; }
            set
            {
                _verticalMargin = value;
                if (_verticalMargin < 0)
                {
                    _verticalMargin = 0;
                }

                if (this.IsHandleCreated)
                {
                    this.Invalidate();
                }
            }
        }

        public LinkLineDirection LinkLineDirection
        {
            get { return _lineDirection; }
            set 
            {
                _lineDirection = value;
                if (this.IsHandleCreated)
                {
                    this.Invalidate();
                }
            }
        }

        private void UpdateUI()
        {
            // Skipped before the handle exists; LinkControl_Load calls this again, so an IsLinked
            // set during construction still shows the right image.
            if (this.IsHandleCreated)
            {
                _btnLink.Image = _linked ? Properties.Resources.link: Properties.Resources.unlink;
            }
        }

        private void SetControlStatus()
        {
            // The tooltip resource chosen is the opposite of the current state: linked picks the
            // Unlink text, unlinked picks the Link text.
            string info = _linked ? Properties.Resources.LinkControl_Unlink : Properties.Resources.LinkControl_Link;
            _toolTip.SetToolTip(_btnLink, info);
        }

        private void AdjustLayout()
        {
            // Keeps the button centered; called on Load and on every Resize.
            UtilUI.CenterControlIn(this, _btnLink);
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void LinkControl_Load(object sender, EventArgs e)
        {
            try
            {                
                UpdateUI();
                AdjustLayout();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Flip the state first so the image, tooltip and event receivers all see the new
                // value.
                _linked = !_linked;
                UpdateUI();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void LinkControl_Resize(object sender, EventArgs e)
        {
            try
            {
                AdjustLayout();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void LinkControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the bracket side-top to middle-top, down the vertical center line, then
                // back to side-bottom. Example: Width 20, Height 40, margins 3 vertical and 0
                // horizontal, LeftToRight gives midX 10, midY 20, top 3, bottom 37, side 0, so the
                // points are (0,3), (10,3), (10,37), (0,37).
                int midX = this.Width / 2;
                int midY = this.Height / 2;
                
                // A margin at or above half the height collapses top and bottom onto midY, so the
                // bracket flattens to one horizontal line.
                int linkLineVMargin = _verticalMargin < midY ? _verticalMargin: midY;
                int top  = linkLineVMargin;
                int bottom = _verticalMargin < midY ? this.Height - _verticalMargin : midY;
                
                int linkLineHMargin = _horizontalMargin < midX ? _horizontalMargin : midX;
                int left = linkLineHMargin;
                int right = _horizontalMargin < midX ? this.Width - _horizontalMargin : midX;             
                // LeftToRight puts the arms on the left edge; every other direction value puts
                // them on the right.
                int side = _lineDirection == LinkLineDirection.LeftToRight ? left : right;

                List<PointF> arr = new List<PointF>();
                arr.Add(new PointF(side, top));
                arr.Add(new PointF(midX, top));
                arr.Add(new PointF(midX, bottom));
                arr.Add(new PointF(side, bottom));

                UtilDrawing.DrawLines(e.Graphics, arr.ToArray(), _linkLineColor, 1);
                
            }
            catch (Exception ex)
            {
                // Paint errors are only logged, not shown, so a bad value cannot raise a dialog on
                // each repaint.
                LogHelper.LogError(ex);
            }
        }
    }
}
