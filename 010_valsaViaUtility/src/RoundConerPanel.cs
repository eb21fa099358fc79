/*
 * A panel that paints itself as a rounded rectangle, with a fill color and a border color, on a
 * transparent background. The control Region is also rebuilt from a rounded path when the control
 * is created and on every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace valsaVia.Utility
{
    public class RoundConerPanel : Panel
    {
        public RoundConerPanel( )
        {
            // The UserPaint and SupportsTransparentBackColor styles let the corners outside the
            // rounded path show the parent, with double buffering to avoid flicker.
            this.SetStyle( ControlStyles.UserPaint |
                           ControlStyles.ResizeRedraw |
                           ControlStyles.DoubleBuffer |
                           ControlStyles.SupportsTransparentBackColor, true );
            this.SetStyle( ControlStyles.Opaque, false );

            this.BorderStyle = BorderStyle.None;
            this.BackColor = Color.Transparent;
        }

        protected override void OnCreateControl( )
        {
            base.OnCreateControl( );
            this.UpdateControlRegion( );
        }

        public Color PanelColor
        {
            get
            {
                return _crPanel;
            }
            set
            {
                _crPanel = value;
            }
        }


        public Color BorderColor
        {
            get
            {
                return _crBorder;
            }
            set
            {
                _crBorder = value;
            }
        }


        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }



        protected override void OnPaint( PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            try
            {
			    // The panel is painted at its own origin; DrawOn also takes an offset so the same
			    // shape can be drawn onto another Graphics.
			    DrawOn( g, 0, 0 );
            }
            catch ( System.Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }

    #region 不常用方法

        public void DrawOn( Graphics g, Int32 x, Int32 y )
            {
            UtilDrawing.SetHighQualityForGraphics( g );
            using ( GraphicsPath path = new GraphicsPath( ) )
			{
                // The size is reduced by one pixel so that the right and bottom border strokes
                // fall inside the client area.
                Rectangle rect = new Rectangle( new Point( x, y ),
                                                    new Size( Width - 1, Height - 1 ) );
                UtilDrawing.DrawRoundRectOnPath( path, rect, _radius );

                // The fill is clipped to the rounded path so the square corners stay unpainted;
                // the clip is reset before the border is stroked.
                g.SetClip( path );
                UtilDrawing.FillRectangle( g, rect, _crPanel );
                g.ResetClip( );

                UtilDrawing.DrawPath( g, path, _crBorder );
			}
            }


        protected override void OnResize( EventArgs e )
        {
            UpdateControlRegion( );

            base.OnResize( e );
        }


        private void UpdateControlRegion( )
        {
            // The rectangle starts at (-1,-1) and is enlarged by the radius. For a 100x50 panel
            // with radius 4 this gives (-1,-1,104,54), which then becomes the control Region.
            Rectangle Rect = new Rectangle( new Point( -1, -1 ),
                                            new Size( this.Width + _radius, this.Height + _radius ) );

            using ( GraphicsPath FormPath = new GraphicsPath( ) )
            {
                UtilDrawing.DrawRoundRectOnPath( FormPath, Rect, _radius );
                this.Region = new System.Drawing.Region( FormPath );
            }
		}

    #endregion

    #region 私有成员变量
        private Color _crBorder = Color.DarkGray;
        private Color _crPanel = Color.FromArgb( 70, 207, 84 );

        private Int32 _radius = 4;
    #endregion
    }
}
