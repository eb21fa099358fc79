/*
 * Panel that paints itself as a box with a filled title strip, title text, and optional rounded
 * corners and border. OnPaint clips to a rounded path when Radius is above zero, fills the
 * background and a strip TitleBarHeight pixels tall, and draws the title at TitlePositionX,
 * vertically centred in the strip. The border is drawn, and the window Region is shaped to a
 * rounded rectangle, only when BorderStyle is FixedSingle. The Region is recalculated when the
 * handle is created and on each resize. The property setters do not invalidate, so their changes
 * show at the next repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Utility
{
    public class RibbonGroupBox : Panel
    {
        #region Constructor

        public RibbonGroupBox()
            : base()
        {
            // ResizeRedraw repaints the whole box on every resize, DoubleBuffer reduces flicker,
            // and SupportsTransparentBackColor must be set before BackColor can be
            // Color.Transparent below.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.Opaque, false);

            // With no border by default, OnPaint draws no outline and UpdateControlRegion leaves
            // the Region unchanged until a caller sets FixedSingle.
            this.BorderStyle = BorderStyle.None;
            this.BackColor = Color.Transparent;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Runs after the handle exists, so the Region uses the control's real size.
            this.UpdateControlRegion();
        }
        #endregion

        #region Variables

        private string _strText = string.Empty;

        private Color _crBorder = Color.DarkGray;
        private Color _crTitleBar = Color.FromArgb(70, 207, 84);
        private Color _crTitle = Color.Black;

        private int _radius = 4;

        int _heightTitleBar = 18;

        int _titleXPos = 5;

        #endregion

        #region Properties
        public string Title
        {
            get { return _strText; }
            set { _strText = value; }
        }

        public Color TitleBarColor
        {
            get { return _crTitleBar; }
            set { _crTitleBar = value; }
        }

        public Color BorderColor
        {
            get { return _crBorder; }
            set { _crBorder = value; }
        }

        public Color TitleColor
        {
            get { return _crTitle; }
            set { _crTitle = value; }
        }

        public int Radius
        {
            get
            {
                return _radius;
            }
            set { _radius = value; }
        }

        public int TitleBarHeight
        {
            get { return _heightTitleBar; }
            set { _heightTitleBar = value; }
        }
        #endregion

        #region Position

        public int TitlePositionX
        {
            get { return _titleXPos; }
            set { _titleXPos = value; }
        }

        #endregion

        #region 绘制
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // A Radius of 0 or less gives square corners and no clipping, though
            // UpdateControlRegion still uses the value.
            bool roundCorner = (Radius > 0);

            using (GraphicsPath pathRect = new System.Drawing.Drawing2D.GraphicsPath())
            {
                Rectangle rcClient = new Rectangle(new Point(0, 0), new Size(this.Width, this.Height));
                Rectangle rcTitle = new Rectangle(0, 0, Width, _heightTitleBar);

                if (roundCorner)
                {
                    UtilDrawing.DrawRoundRectOnPath(pathRect, rcClient, _radius);
                    // Clipping keeps the fills inside the rounded corners, and it is reset before
                    // the border so the outline stroke is not cut off.
                    g.SetClip(pathRect);
                }
                else
                {
                    pathRect.AddRectangle(rcClient);
                }

                UtilDrawing.FillRectangle(g, rcClient, this.BackColor);
                UtilDrawing.FillRectangle(g, rcTitle, _crTitleBar);
                // With the default 18-pixel strip, the text is centred at y = 9.
                UtilDrawing.DrawTextCenterAtY(g, _strText, _titleXPos, _heightTitleBar / 2, _crTitle, this.Font);

                if (roundCorner)
                {
                    g.ResetClip();
                }

                if (BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                {
                    UtilDrawing.DrawPath(g, pathRect, _crBorder);
                }
            }
        }
        #endregion

        #region 操作
        /// <summary>
        ///	OnResize
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            UpdateControlRegion();
            base.OnResize(e);
        }

        /// <summary>
        /// Change settings to fit new control size
        /// </summary>
        private void UpdateControlRegion()
        {
            if (BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
            {
                // For a 200x100 box with radius 4, this is a 204x104 rectangle starting at
                // (-1,-1), so its right and bottom edges lie 3 pixels outside the control.
                Rectangle cliRect = new Rectangle(new Point(-1, -1), new Size(this.Width + _radius, this.Height + _radius));
                using (GraphicsPath pathRect = new GraphicsPath())
                {
                    UtilDrawing.DrawRoundRectOnPath(pathRect, cliRect, _radius);
                    Region = new Region(pathRect);
                }
            }
        }
        #endregion

    }
}
