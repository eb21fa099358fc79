/*
 * Draws a thick two-segment polyline in a PictureBox, using the current LineJoin so that the
 * corner shows the join style. Init hooks the box's Paint event, and ShowLineJoin stores a new
 * style and forces a repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class LineJoinPreviewer
	{
		//
		// Fields.
		//
		private PictureBox _picBox;
		private LineJoin _lineJoin = LineJoin.Round;
		private Color _joinPreviewDrawColor = Color.Black;
		private float _joinPreviewDrawWidth = 9;

		//
		// Constructor
		//
		public LineJoinPreviewer()
		{
		}

		//
		// Methods
		//
		public void Init(PictureBox picBox)
		{
			_picBox = picBox;
			if (_picBox != null)
			{			
				// A null box is accepted here, but ShowLineJoin then throws a
				// NullReferenceException when it calls Refresh.
				_picBox.Paint += new PaintEventHandler(OnPaint);
			}
		}

		public void ShowLineJoin(LineJoin lineJoin)
		{
			_lineJoin = lineJoin;
			_picBox.Refresh();
		}

		private void ShowLineJoin(Graphics g, Rectangle r)
		{
			using (Pen pen = new Pen(_joinPreviewDrawColor, _joinPreviewDrawWidth))
			{
				pen.LineJoin = _lineJoin;

				Point [] pts = new Point[3];
				// The points are inset 8 pixels at the sides and top and 6 at the bottom. For a
				// 100×60 rectangle at the origin, they are (8,54), (50,8) and (92,54), an inverted
				// V whose apex shows the join.
				pts[0] = new Point(r.Left + 8, r.Bottom - 6);
				pts[1] = new Point(r.Left + r.Width / 2, r.Top + 8);
				pts[2] = new Point(r.Right - 8, r.Bottom - 6);

				g.DrawLines(pen, pts);
			}
		}

		//
		// Event handlers
		//
		private void OnPaint(object sender, PaintEventArgs e)
		{
			try
			{
				UtilDrawing.SetHighQualityForGraphics(e.Graphics);
				// The shape is sized to the clip rectangle, which covers the whole box after the
				// Refresh in ShowLineJoin.
				ShowLineJoin(e.Graphics, e.ClipRectangle);
			}
			catch (Exception exp)
			{
                LogHelper.ShowError(exp);
			}
		}
	}
}
