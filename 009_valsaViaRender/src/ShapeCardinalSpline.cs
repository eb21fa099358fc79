/*
 * Draws a cardinal spline as a curve shape: the control points are run through a CardinalSpline to
 * produce the interpolation points that ShapeCurve draws. ConstructInterpolationPoints first
 * converts the points to view coordinates and discards the point mappings. CalcInterpolationPoints
 * instead works on the stored points directly and hands the mappings back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Curve;

using valsaVia.Interface;
using valsaVia.Utility;
namespace valsaVia.Render
{
	public class ShapeCardinalSpline : ShapeCurve
	{
		private CardinalSpline _spline;

		public ShapeCardinalSpline()
		{
			_type = ShapeType.CardinalSpline;
			_spline = new CardinalSpline();
		}

		public override object Clone()
		{
			ShapeCardinalSpline clonedShape = new ShapeCardinalSpline
			{
				Points = UtilData.ClonePoints(_pts),
				InterpolationPoints = UtilData.ClonePoints( _interpolationPoints)
			};
			
			clonedShape.CopyCommonDataFrom(this);

			return clonedShape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeCardinalSpline clonedShape = new ShapeCardinalSpline
			{
				Points = UtilData.ClonePoints(_pts),
				InterpolationPoints = UtilData.ClonePoints(_interpolationPoints)
			};

			clonedShape.CopyCommonDataWithoutEffectFrom(this);

			return clonedShape;
		}

		/// <summary>
		/// This overwrites the cached interpolation points on every call; ShapeCurve's draw methods
		/// call it before each draw.
		/// </summary>
		public override void UpdateInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
		{
			_interpolationPoints = ConstructInterpolationPoints(imageSpaceConverter);
		}

		public override List<PointF> ConstructInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
		{
			List<PointF> vPoints;

			CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, _pts, out vPoints);

			Dictionary<int, int> ptMappings;
			return _spline.CalcLineInterPoints(vPoints, out ptMappings);
		}

		/// <summary>
		/// Unlike ConstructInterpolationPoints, no view conversion happens here, so the results are
		/// in the coordinates of the stored points.
		/// </summary>
		public override void CalcInterpolationPoints(out List<PointF> vInterpolationPoints, out Dictionary<int, int> vPointMappings)
		{
			vInterpolationPoints = _spline.CalcLineInterPoints(_pts, out vPointMappings);
		}
	}
}
