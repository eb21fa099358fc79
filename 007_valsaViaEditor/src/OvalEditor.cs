/*
 * Edits an ellipse through its bounding box alone: it adds and draws no custom control points. Its
 * frame is drawn as a plain outline with DrawFrame rather than RectangleEditor's
 * DrawFrameControlPoints, and only when _supportBoundary is set.
 */
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Ellipse
	/// </summary>
	internal class OvalEditor : RectangleEditor
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public OvalEditor()
			: base()
		{
		}

		#endregion

		#region Overrides

		protected override void DrawFrame(Graphics g)
		{
			if (_supportBoundary)
			{
				RectangleF myBox = GetBodyBox();
                myBox = CoordConverterHelper.Image2View(_imageSpaceConverter, myBox);
                
				_selectedShapeDrawer.DrawFrame(g, myBox);
			}
		}

		protected override void DrawFrameWithTransformation(Graphics g)
		{
			if (_supportBoundary)
			{
                RectangleF myBox = GetBodyBox();
                myBox = CoordConverterHelper.Image2View(_imageSpaceConverter, myBox);

                PointF pt = _shape.Center;
                pt = CoordConverterHelper.Image2View(_imageSpaceConverter, pt);

				// The view-space box is related to the view-space center so the outline follows
				// the shape's transformation.
				UtilGraphic.RelateToPoint(ref myBox, pt);
				_selectedShapeDrawer.DrawFrame(g, myBox);
			}
		}

		public override void DrawControlPoints(Graphics g)
		{
		}

		protected override void SetCustomControlPoints()
		{
		}

		#endregion

    }
}
