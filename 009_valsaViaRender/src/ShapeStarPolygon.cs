/*
 * Base for star outlines whose points alternate, at equal angle steps, between the ellipse of the
 * extent and the ellipse of a rectangle scaled by _minorRadius. Subclasses set _nSides and their
 * default inner scale in their constructors.
 */
namespace valsaVia.Render
{

	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;
	using valsaVia.Utility;

	/// <summary>
	/// The base class of star shape.
	/// </summary>
	public abstract class ShapeStarPolygon : ShapeRegularPolygon
	{
		#region member variable
		protected double _minorRadius; // inner radius

		/// <summary>
		/// Counts outline vertices, outer and inner together, so 8 gives four tips.
		/// </summary>
		protected int _nSides = 8; //n-sides star polygon
		#endregion

		#region Constructor
		public ShapeStarPolygon()
			: base()
		{
			_minorRadius = 0.4;
		}
		#endregion

        #region property

        public double MinorRadius
        {
            get
            {
                return _minorRadius;
            }
            set
            {
                _minorRadius = value; 
                ConstrainMinorRadius();
                UpdateOutlinePoints();
            }
        }

        public virtual PointF StarCenter
        {
            get
            {
                return new PointF(_rect.X + _rect.Width / 2, _rect.Y + _rect.Height / 2);
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Angles step by 360/_nSides degrees; even indices use the outer ellipse and odd indices
        /// the inner one. With _nSides 8, outer points fall at 0, 90, 180 and 270, and inner points
        /// at 45, 135, 225 and 315. An empty or zero-sized rect leaves pts untouched.
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            RectangleF rInner = UtilGraphic.ZoomRectangleF(r, _minorRadius);
            if (pts == null || this._nSides <= 0 || r.Width <= 0 || r.Height <= 0)
                return;
            pts.Clear();
            for (int i = 0; i < this._nSides; i++)
            {
                double ang;
                ang = 360.0 / this._nSides * i;
                {
                    PointF pt;
                    if (i % 2 == 0) //even
                    {
                        pt = UtilGraphic.CalcPointOnEllipse(r, ang);
                    }
                    else//odd
                    {
                        pt = UtilGraphic.CalcPointOnEllipse(rInner, ang);
                    }

                    pts.Add(pt);
                }
            }
        }

		/// <summary>
		/// constrain minor radius of start shape properly
		/// </summary>
		protected virtual void ConstrainMinorRadius()
		{
			// Keeps the inner scale within the range 0 to 1.
			if (_minorRadius < 0)
				_minorRadius = 0;

			if (_minorRadius > 1)
				_minorRadius = 1;
		}

		#endregion
	}
}
