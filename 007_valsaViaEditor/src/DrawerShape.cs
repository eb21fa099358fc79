/*
 * Draws the selection overlay for shapes: frames, ellipses, guide lines and small handle markers
 * shaped as squares, circles and diamonds. Both classes copy the marker size and colors from the
 * Settings singleton when they are constructed. Later changes to those settings reach them only
 * through the members that read Settings at draw time, such as the frame color and the diamond
 * fill. SelectedShapeDrawer takes ControlPoint objects, maps them through an IImageSpaceConverter
 * and picks the marker shape from the point type, while SelectedShapeDrawHelper draws at the
 * coordinates it is given. Batch methods create one pen and one brush, reuse them for every point
 * and dispose them at the end.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using System.Drawing.Drawing2D;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	public class SelectedShapeDrawer
	{
		#region field
		private int _controlPointSize;
		private int _controlPointHalfSize;

		private Color _controlPointFillColor;
		private Color _controlPointOutlineColor;
		private Color _controlPointHighLightColor;
		private Color _controlPointRotationColor;
		#endregion
		#region class constructor
		public SelectedShapeDrawer()
		{
			Settings tSetting = Settings.GetInstance();
			_controlPointSize = tSetting.ControlPointSize;
			// Rounds up for odd sizes: size 7 gives 4 and size 6 gives 3. Markers are placed at
			// the point minus this value, so they sit roughly centered on it.
			_controlPointHalfSize = (_controlPointSize + 1) / 2;

			_controlPointFillColor = tSetting.ControlPointFillColor;
			_controlPointOutlineColor = tSetting.ControlPointOutlineColor;
			_controlPointHighLightColor = tSetting.ControlPointHighLightColor;
			_controlPointRotationColor = tSetting.ControlPointRotationColor;
		}
		#endregion

		/// <summary>
		/// Maps the image-space rectangle into view coordinates before drawing it.
		/// </summary>
		private void DrawFrame(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			Color cr = Settings.GetInstance().SelectedShapeColor;
			RectangleF rNew = CoordConverterHelper.Image2View(imageSpaceConverter, r);
			using (Pen pen = new Pen(cr))
			{
				g.DrawRectangle(pen, rNew.X, rNew.Y, rNew.Width, rNew.Height);
			}
		}
		/// <summary>
		/// Draws r as given, with no coordinate conversion.
		/// </summary>
		private void DrawFrame(Graphics g, RectangleF r)
		{
			using (Pen pen = new Pen(Settings.GetInstance().SelectedShapeColor))
			{
				g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}

		}
		/// <summary>
		/// A null list draws nothing; otherwise one outline pen and one fill brush are shared by
		/// all the markers.
		/// </summary>
		private void DrawControlPoints(Graphics g, IImageSpaceConverter imageSpaceConverter, List<ControlPoint> pts)
		{
			if (pts == null)
			{
				return;
			}
			using (Pen penCP = new Pen(_controlPointOutlineColor))
			{
				using (Brush brCP = new SolidBrush(_controlPointFillColor))
				{
					foreach (ControlPoint pt in pts)
					{
						DrawControlPoint(g, imageSpaceConverter, brCP, penCP, pt);
					}
				}
			}
		}
		private void DrawControlPoint(Graphics g, IImageSpaceConverter imageSpaceConverter, Brush br, Pen pen, ControlPoint pt)
		{
			float x = 0;
			float y = 0;
			int halfSize = _controlPointHalfSize;
			// Conversion happens first and the size is added afterwards, so the marker size is
			// measured in view units whatever scale the converter applies.
			imageSpaceConverter.ImageToView(pt.X, pt.Y, out x, out y);
			// Edge midpoints get square markers, and every other type, corners included, gets an
			// oval.
			switch (pt.Type)
			{
				case ControlPointType.Top:
				case ControlPointType.Right:
				case ControlPointType.Bottom:
				case ControlPointType.Left:
					UtilDrawing.DrawRectangle(g, br, pen, x - halfSize, y - halfSize, _controlPointSize, _controlPointSize);
					break;
				default:
					UtilDrawing.DrawOval(g, br, pen, x - halfSize, y - halfSize, _controlPointSize, _controlPointSize);
					break;
			}
		}
	}

	public class SelectedShapeDrawHelper
	{
		#region field
		private int _controlPointSize;
		private int _controlPointHalfSize;

		private Color _controlPointFillColor;
		private Color _controlPointOutlineColor;
		private Color _controlPointHighLightColor;
		private Color _controlPointRotationColor;

		/// <summary>
		/// Dashed outline used for the frame and the ellipse, unlike the default solid pen used for
		/// the rotation line.
		/// </summary>
		private DashStyle _dashStyleFrame = DashStyle.Dash;
		#endregion

		#region class constructor
		public SelectedShapeDrawHelper()
		{
			Settings tSetting = Settings.GetInstance();
			_controlPointSize = tSetting.ControlPointSize;
			_controlPointHalfSize = (_controlPointSize + 1) / 2;

			_controlPointFillColor = tSetting.ControlPointFillColor;
			_controlPointOutlineColor = tSetting.ControlPointOutlineColor;
			_controlPointHighLightColor = tSetting.ControlPointHighLightColor;
			_controlPointRotationColor = tSetting.ControlPointRotationColor;
		}
		#endregion

		#region DrawFrame
		/// <summary>
		/// Draws the dashed outline first and the eight handles after it, so the markers are
		/// painted over the outline.
		/// </summary>
		public void DrawFrame(Graphics g, RectangleF r)
		{
			using (Pen pen = new Pen(Settings.GetInstance().SelectedShapeColor))
			{
				pen.DashStyle = _dashStyleFrame;
				g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}
			this.DrawFrameControlPoints(g, r);
		}
		#endregion
		#region DrawFrameControlPoints
		/// <summary>
		/// Puts circles on the corners and squares on the edge midpoints, with the right and bottom
		/// markers placed at Right - 1 and Bottom - 1. Example: r = (0, 0, 10, 10) gives circles at
		/// (0,0), (9,0), (9,9), (0,9) and squares at (5,0), (9,5), (5,9), (0,5).
		/// </summary>
		public void DrawFrameControlPoints(Graphics g, RectangleF r)
		{
			List<PointF> vPointsCircle = new List<PointF>();
			vPointsCircle.Add(new PointF(r.X, r.Y));
			vPointsCircle.Add(new PointF(r.Right - 1, r.Y));
			vPointsCircle.Add(new PointF(r.Right - 1, r.Bottom - 1));
			vPointsCircle.Add(new PointF(r.X, r.Bottom - 1));
			this.DrawCirclePoints(g, vPointsCircle);
			List<PointF> vPointsSquare = new List<PointF>();
			vPointsSquare.Add(new PointF((r.X + r.Right) / 2, r.Y));
			vPointsSquare.Add(new PointF(r.Right - 1, (r.Y + r.Bottom) / 2));
			vPointsSquare.Add(new PointF((r.X + r.Right) / 2, r.Bottom - 1));
			vPointsSquare.Add(new PointF(r.X, (r.Y + r.Bottom) / 2));
			this.DrawSquarePoints(g, vPointsSquare);
		}
		#endregion
		#region DrawRotationPoint
		/// <summary>
		/// Joins pt to the top-center of rBody, then draws the handle at pt in the rotation color.
		/// Drawing the line first lets the marker cover the line's end.
		/// </summary>
		public void DrawRotationPoint(Graphics g, PointF pt, RectangleF rBody)
		{
			PointF ptFrom = pt;
			PointF ptTo = new PointF(rBody.X + rBody.Width / 2, rBody.Y);
			using (Pen penRotation = new Pen(Settings.GetInstance().SelectedShapeColor))
			{
				g.DrawLine(penRotation, ptFrom, ptTo);
			}
			using (Pen penCP = new Pen(_controlPointOutlineColor))
			{
				using (Brush brCP = new SolidBrush(_controlPointRotationColor))
				{
					int halfSize = _controlPointHalfSize;
					UtilDrawing.DrawOval(g, brCP, penCP, ptFrom.X - halfSize, ptFrom.Y - halfSize, _controlPointSize, _controlPointSize);
				}
			}
		}
		#endregion
		#region DrawOval
		public void DrawOval(Graphics g, RectangleF r)
		{
			using (Pen pen = new Pen(Settings.GetInstance().SelectedShapeColor))
			{
				pen.DashStyle = _dashStyleFrame;
				g.DrawEllipse(pen, r.X, r.Y, r.Width, r.Height);
			}
		}
		#endregion
		#region DrawAssistingLine
		public void DrawAssistingLine(Graphics g, PointF ptFrom, PointF ptTo)
		{
			// Reads the selection color from Settings on each call rather than caching it.
			Color cr = Settings.GetInstance().SelectedShapeColor;
			UtilDrawing.DrawLine(g, ptFrom, ptTo, cr, 1);
		}
		#endregion
		#region DrawSquarePoint(s)

		public void DrawSquarePoints(Graphics g, List<PointF> vPoints)
		{
			DrawSquarePoints(g, vPoints, _controlPointOutlineColor, _controlPointFillColor);
		}
		public void DrawSquarePoints(Graphics g, List<PointF> vPoints, Color crBorder, Color crFill)
		{
			if (vPoints== null)
			{
				return;
			}
			using (Pen pen =  new Pen(crBorder))
			{
				using (Brush br = new SolidBrush(crFill))
				{
					foreach (PointF pt in vPoints)
					{
						DrawSquarePoint(g, pt, br, pen);
					}
				}
			}
		}
		/// <summary>
		/// The caller owns br and pen. This method only offsets pt by the half size, so the square
		/// sits roughly centered on it.
		/// </summary>
		public void DrawSquarePoint(Graphics g, PointF pt, Brush br, Pen pen)
		{
			int halfSize = _controlPointHalfSize;
			UtilDrawing.DrawRectangle(g, br, pen, pt.X - halfSize, pt.Y - halfSize, _controlPointSize, _controlPointSize);
		}
		#endregion
		#region DrawCirclePoint(s)
		/// <summary>
		/// Checks for null before ToArray, which would otherwise throw, then hands over to the
		/// array overload.
		/// </summary>
		public void DrawCirclePoints(Graphics g, List<PointF> vPoints)
		{
			if (vPoints == null)
			{
				return;
			}
			this.DrawCirclePoints(g, vPoints.ToArray());
		}
		public void DrawCirclePoints(Graphics g, PointF[] vPoints)
		{
			DrawCirclePoints(g, vPoints, _controlPointOutlineColor, _controlPointFillColor);
		}
		public void DrawCirclePoints(Graphics g, PointF[] vPoints, Color crBorder, Color crFill)
		{
			if (vPoints == null)
			{
				return;
			}
			using (Pen penCP = new Pen(crBorder))
			{
				using (Brush brCP = new SolidBrush(crFill))
				{
					foreach (PointF pt in vPoints)
					{
						DrawCirclePoint2(g, pt, brCP, penCP);
					}
				}
			}
		}
		public void DrawCirclePoint(Graphics g, PointF pt)
		{
			using (Pen penCP = new Pen(_controlPointOutlineColor))
			{
				using (Brush brCP = new SolidBrush(_controlPointFillColor))
				{
					DrawCirclePoint2(g, pt, brCP, penCP);
				}
			}
		}
		/// <summary>
		/// Uses the same centering as DrawSquarePoint but draws an oval, and the pen and brush
		/// still belong to the caller.
		/// </summary>
		public void DrawCirclePoint2(Graphics g, PointF pt, Brush br, Pen pen)
		{
			int halfSize = _controlPointHalfSize;
			UtilDrawing.DrawOval(g, br, pen, pt.X - halfSize, pt.Y - halfSize, _controlPointSize, _controlPointSize);
		}
		#endregion
		#region DrawDiamondPoint(s)
		/// <summary>
		/// The fill comes from ControlPointCustomColor, read from Settings on each call, while the
		/// outline uses the cached field.
		/// </summary>
		public void DrawDiamondPoints(Graphics g, PointF[] vPoints)
		{
			DrawDiamondPoints(g, vPoints, _controlPointOutlineColor, Settings.GetInstance().ControlPointCustomColor);
		}
		public void DrawDiamondPoints(Graphics g, List<PointF> vPoints)
		{
			DrawDiamondPoints(g, vPoints, _controlPointOutlineColor, Settings.GetInstance().ControlPointCustomColor);
		}
		public void DrawDiamondPoints(Graphics g, List<PointF> vPoints, Color crBorder, Color crFill)
		{
			if (vPoints == null)
			{
				return;
			}
			using (Pen penCP = new Pen(crBorder))
			{
				using (Brush brCP = new SolidBrush(crFill))
				{
					foreach (PointF pt in vPoints)
					{
						DrawDiamondPoint(g, pt, brCP, penCP);
					}
				}
			}
		}
		public void DrawDiamondPoints(Graphics g, PointF[] vPoints, Color crBorder, Color crFill)
		{
			if (vPoints == null)
			{
				return;
			}
			using (Pen penCP = new Pen(crBorder))
			{
				using (Brush brCP = new SolidBrush(crFill))
				{
					foreach (PointF pt in vPoints)
					{
						DrawDiamondPoint(g, pt, brCP, penCP);
					}
				}
			}
		}
		/// <summary>
		/// Unlike the batch overloads with default colors, this reads the outline color from
		/// Settings at call time instead of using the cached field.
		/// </summary>
		public void DrawDiamondPoint(Graphics g, PointF pt)
		{
			Color crBorder = Settings.GetInstance().ControlPointOutlineColor;
			Color crFill = Settings.GetInstance().ControlPointCustomColor;
			using (Pen pen = new Pen(crBorder))
			{
				using (Brush br = new SolidBrush(crFill))
				{
					DrawDiamondPoint(g, pt, br, pen);
				}
			}
		}
		/// <summary>
		/// Behaves like the List overload of DrawDiamondPoints with default colors, but reads the
		/// outline color from Settings at call time.
		/// </summary>
		public void DrawDiamondPoint(Graphics g, List<PointF> pts)
		{
			Color crBorder = Settings.GetInstance().ControlPointOutlineColor;
			Color crFill = Settings.GetInstance().ControlPointCustomColor;
			if (pts == null)
			{
				return;
			}
			using (Pen penCP = new Pen(crBorder))
			{
				using (Brush brCP = new SolidBrush(crFill))
				{
					foreach (PointF pt in pts)
					{
						DrawDiamondPoint(g, pt, brCP, penCP);
					}
				}
			}
		}
		public void DrawDiamondPoint(Graphics g, PointF pt, Color crBorder, Color crFill)
		{
			using (Pen pen = new Pen(crBorder))
			{
				using (Brush br = new SolidBrush(crFill))
				{
					DrawDiamondPoint(g, pt, br, pen);
				}
			}
		}
		/// <summary>
		/// Passes pt itself and the full marker size, not a top-left corner offset by the half size
		/// as the square and circle methods do.
		/// </summary>
		public void DrawDiamondPoint(Graphics g, PointF pt, Brush br, Pen pen)
		{
			UtilDrawing.DrawDimond(g, br, pen, pt.X, pt.Y, _controlPointSize);
		}
		#endregion

	}
}
