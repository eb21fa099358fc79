/*
 * Builds the trail of three ellipses that leads from a cloud-shaped callout box toward its tip.
 * UpdateCloudTip sizes the big, mid and small ovals from the box's width and height. It places the
 * big oval 20% of the way from the base point toward the tip and the small oval on the tip, then
 * centers the mid oval in the gap between their edges. _vOval holds the same three EllipseDef
 * objects as the fields, in big, mid, small order, and _vExtents keeps each one's bounding
 * rectangle at the same index. Each method that changes an oval ends with UpdateExtents, so the
 * two lists stay in step.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class CloudTip
    {
        /// <summary>
        /// Semi-axes of each oval, as a fraction of the box's width (AxisA) and height (AxisB). For
        /// a 200 x 100 box, the big oval gets 16.8 x 8.4, the mid 10.92 x 5.46 and the small 5.544
        /// x 2.772.
        /// </summary>
        private const double RatioOvalBig = 0.084;
        private const double RatioOvalMid = 0.0546;
        private const double RatioOvalSmall = 0.02772;
        /// <summary>
        /// Fraction of the base-to-tip distance, measured from the base, at which the big oval's
        /// center sits.
        /// </summary>
        private const double CenterPositionRatio = 0.2;
        EllipseDef _ovalSmall, _ovalMid, _ovalBig;
        List<EllipseDef> _vOval;
        List<RectangleF> _vExtents;

        /// <summary>
        /// The ovals are added in big, mid, small order, and the fixed indexes used by the property
        /// setters and UpdateExtents rely on that order.
        /// </summary>
        public CloudTip()
        {
            _ovalBig = new EllipseDef();
            _ovalMid = new EllipseDef();
            _ovalSmall = new EllipseDef();
            _vOval = new List<EllipseDef>();
            _vOval.Add(_ovalBig);
            _vOval.Add(_ovalMid);
            _vOval.Add(_ovalSmall);
            _vExtents = new List<RectangleF>();
            _vExtents.Add(new RectangleF());
            _vExtents.Add(new RectangleF());
            _vExtents.Add(new RectangleF());
        }

        /// <summary>
        /// Order matters here: the sizes come first because CalcMidPoint reads the axes, and both
        /// end ovals must be placed before the mid one is derived. For example, base (100,0) and
        /// tip (200,0) put the big center at (120,0).
        /// </summary>
        public void UpdateCloudTip(RectangleF rBox, PointF ptTip)
        {
            UpdateOvelSize(rBox);
            PointF ptBase = CalcBasePoint(rBox, ptTip);
            _ovalBig.XCenter = (ptTip.X - ptBase.X) * CenterPositionRatio + ptBase.X;
            _ovalBig.YCenter = (ptTip.Y - ptBase.Y) * CenterPositionRatio + ptBase.Y;
            _ovalSmall.XCenter = ptTip.X;
            _ovalSmall.YCenter = ptTip.Y;
            CalcMidPoint(_ovalSmall, _ovalBig, _ovalMid);
            UpdateExtents();
        }

        /// <summary>
        /// Returns a new list filled by UtilCollections.CopyArray, so adding or replacing entries
        /// in the result leaves _vExtents as it is.
        /// </summary>
        public List<RectangleF> GetOvalsExtent()
        {
            List<RectangleF> vExtents = new List<RectangleF>();
            UtilCollections.CopyArray(_vExtents, vExtents);
            return vExtents;
        }

        /// <summary>
        /// Copies data into the existing oval object. The BigOval setter differs: it makes this tip
        /// share the caller's instance.
        /// </summary>
        public void SetBigOval(EllipseDef data)
        {
            _ovalBig.CopyFrom(data);
            UpdateExtents();
        }

        public void SetMidOval(EllipseDef data)
        {
            _ovalMid.CopyFrom(data);
            UpdateExtents();
        }

        public void SetSmallOval(EllipseDef data)
        {
            _ovalSmall.CopyFrom(data);
            UpdateExtents();
        }
        /// <param name="deltaX">from left to right</param>
        /// <param name="deltaY">from top to bottom</param>
        public void Translate(double deltaX, double deltaY)
        {
            {
                // Only the centers move; the axes stay as they are.
                foreach (EllipseDef oval in _vOval)
                {
                    oval.XCenter += deltaX;
                    oval.YCenter += deltaY;
                }
            }
            UpdateExtents();
        }

        public void CopyFrom(CloudTip data)
        {
            // A null source leaves every oval and extent unchanged.
            if (data != null)
            {
                _ovalBig.CopyFrom(data.BigOval);
                _ovalMid.CopyFrom(data.MidOval);
                _ovalSmall.CopyFrom(data.SmallOval);
                UpdateExtents();
            }
        }

        public EllipseDef BigOval
        {
            get
            {
                return _ovalBig;
            }
            set
            {
                // Stores the given object itself in both the field and _vOval slot 0. Later
                // changes made through the caller's reference therefore change this tip without
                // refreshing _vExtents.
                _ovalBig = value;
                _vOval[0] = value;
                UpdateExtents();
            }
        }

        public EllipseDef MidOval
        {
            get
            {
                return _ovalMid;
            }
            set
            {
                _ovalMid = value;
                _vOval[1] = value;
                UpdateExtents();
            }
        }

        public EllipseDef SmallOval
        {
            get
            {
                return _ovalSmall;
            }
            set
            {
                _ovalSmall = value;
                _vOval[2] = value;
                UpdateExtents();
            }
        }

        #region Internal

        private void UpdateExtents()
        {
            {
                int nOval = _vOval.Count;
                for (int i = 0; i < nOval; i++)
                {
                    _vExtents[i] = ConstructRectangleForEllipse(_vOval[i]);
                }
            }
        }

        private void UpdateOvelSize(RectangleF r)
        {
            double height = r.Height;
            double width = r.Width;

            _ovalBig.AxisA = width * RatioOvalBig;
            _ovalBig.AxisB = height * RatioOvalBig;

            _ovalMid.AxisA = width * RatioOvalMid;
            _ovalMid.AxisB = height * RatioOvalMid;

            _ovalSmall.AxisA = width * RatioOvalSmall;
            _ovalSmall.AxisB = height * RatioOvalSmall;
        }

        /// <summary>
        /// The base point is what UtilGraphic.IntersectEllipseLine reports for rBox and the tip. If
        /// it reports failure, the box center is used instead.
        /// </summary>
        private PointF CalcBasePoint(RectangleF rBox, PointF ptTip)
        {
            PointF ptBase;
            if (!UtilGraphic.IntersectEllipseLine(rBox, ptTip, out ptBase))
            {
                ptBase = UtilGraphic.GetRectangleCenter(rBox);
            }
            return ptBase;
        }

        /// <summary>
        /// Centers the mid oval in the gap between the big oval's edge and the small oval's edge,
        /// along the line joining their centers. When the centers share x (or y) exactly, the edges
        /// are taken at the semi-axis along that line. For example, a small oval below the big one
        /// uses the big bottom (Y + AxisB) and the small top (Y - AxisB).
        /// </summary>
        private void CalcMidPoint(EllipseDef ovalSmall, EllipseDef ovalBig, EllipseDef ovalMid)
        {
            if (UtilValue.DoubleValueIdentical(ovalSmall.XCenter, ovalBig.XCenter))
            {
                ovalMid.XCenter = (ovalSmall.XCenter + ovalBig.XCenter) / 2;
                if (ovalSmall.YCenter > ovalBig.YCenter)
                {
                    ovalMid.YCenter = (ovalBig.YCenter + ovalSmall.YCenter + ovalBig.AxisB - ovalSmall.AxisB) / 2;
                }
                else
                {
                    ovalMid.YCenter = (ovalBig.YCenter + ovalSmall.YCenter - ovalBig.AxisB + ovalSmall.AxisB) / 2;
                }

                return;
            }

            if (UtilValue.DoubleValueIdentical(ovalSmall.YCenter, ovalBig.YCenter))
            {
                ovalMid.YCenter = (ovalSmall.YCenter + ovalBig.YCenter) / 2;
                if (ovalSmall.XCenter > ovalBig.XCenter)
                {
                    ovalMid.XCenter = (ovalBig.XCenter + ovalSmall.XCenter + ovalBig.AxisA - ovalSmall.AxisA) / 2;
                }
                else
                {
                    ovalMid.XCenter = (ovalBig.XCenter + ovalSmall.XCenter - ovalBig.AxisA + ovalSmall.AxisA) / 2;
                }
                return;
            }

            // A small oval with a zero axis falls back to the plain midpoint of the two centers.
            if (UtilValue.IsZero(ovalSmall.AxisA) || UtilValue.IsZero(ovalSmall.AxisB))
            {
                ovalMid.XCenter = (ovalBig.XCenter + ovalSmall.XCenter) / 2;
                ovalMid.YCenter = (ovalBig.YCenter + ovalSmall.YCenter) / 2;
                return;
            }
            double distCenters = UtilGraphic.CalcDistance(ovalBig.XCenter, ovalBig.YCenter,
                ovalSmall.XCenter, ovalSmall.YCenter);
            double lenBigOvalCenterToSmall = CalcIntersectSegmentSemiLength(ovalBig,
                ovalSmall.Center);
            double lenSmallOvalCenterToBig = CalcIntersectSegmentSemiLength(ovalSmall,
                ovalBig.Center);
            // Ratio measured from the big center toward the small one. The gap runs from lenBig to
            // distCenters - lenSmall, so its middle lies (distCenters + lenBig - lenSmall)/2 from
            // the big center. For example, distance 20 with lengths 8 and 2 gives (20+8-2)/40 =
            // 0.65, which is 13 from the big center, midway between 8 and 18.
            double paramMipPoint = (distCenters + lenBigOvalCenterToSmall - lenSmallOvalCenterToBig) /
                (2 * distCenters);

            ovalMid.XCenter = CalcMipPoint(ovalSmall.XCenter, ovalBig.XCenter, paramMipPoint);
            ovalMid.YCenter = CalcMipPoint(ovalSmall.YCenter, ovalBig.YCenter, paramMipPoint);
        }

        /// <summary>
        /// Moves from pos1 (big) toward pos0 (small): ratio 0 gives pos1 and ratio 1 gives pos0.
        /// </summary>
        private double CalcMipPoint(double pos0, double pos1, double ratio)
        {
            return pos1 - (pos1 - pos0) * ratio;
        }

        /// <summary>calc intersected two ptns' line from center to edge
        /// </summary>
        private double CalcIntersectSegmentSemiLength(EllipseDef oval, PointF ptEnd)
        {
            PointF ptIntersection;
            RectangleF rOval = ConstructRectangleForEllipse(oval);
            // Defaults to semi-axis A. When UtilGraphic.IntersectEllipseLine reports a point for
            // ptEnd, the length becomes that point's distance from the oval's center instead.
            double length = rOval.Width / 2;
            if (UtilGraphic.IntersectEllipseLine(rOval, ptEnd, out ptIntersection))
            {
                length = UtilGraphic.CalcDistForPoints(UtilGraphic.GetRectangleCenter(rOval), ptIntersection);
            }
            return length;
        }

        private RectangleF ConstructRectangleForEllipse(EllipseDef oval)
        {
        	 // AxisA and AxisB are semi-axes, so the rectangle is twice as wide and high, centered
        	 // on the oval's center.
        	 float axisA = (float)(oval.AxisA * 2);
             float axisB = (float)(oval.AxisB * 2);
             return UtilGraphic.CreateRectangleFAtCenter(oval.Center, axisA, axisB);
        }

        #endregion
    }
}
