/*
 * Models an elbow connector as two stored endpoints in an ElbowLineData. From those it derives a
 * four-point outline: endpoint, two bend points, endpoint. The bend position is set by
 * MidPointPosition and its direction by ElbowType. ConstructOutlinePoints is the single source of
 * geometry: the inherited _pts list, the extent, the length and the point accessors are all
 * rebuilt from it rather than stored independently. Every mutation (UpdateShapeData,
 * TranslateShape, FlipShape, UpdateMidPointPos) writes into _data first and then calls
 * UpdatePointsWithData, so _pts always follows _data.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Summary description for ElbowLine.
    /// </summary>
    public class ShapeElbowLine : ShapeLine
    {
        #region initialization

        /// <summary>
        /// Holds the endpoints, elbow type and mid-point fraction from which every other point of
        /// this shape is computed.
        /// </summary>
        private ElbowLineData _data;
        public ShapeElbowLine()
            : base()
        {
            _type = ShapeType.ElbowLine;
            // Starts with a fresh data object so _data is non-null before any accessor or
            // ConstructOutlinePoints call reads it.
            _data = new ElbowLineData();
        }

        #endregion

        #region New public method
        /// <summary>
        /// Get the data of this line.
        /// </summary>
        public ElbowLineData ElbowLineData
        {
            get
            {
                return _data;
            }
            // Replaces the reference as given, without rebuilding _pts. UpdateShapeData is the
            // path that also refreshes the outline and effect resource.
            set
            {
                _data = value;
            }
        }
        /// <summary>
        /// Get end points
        /// </summary>
        public List<PointF> GetEndPoints()
        {
            // Returns only the two stored endpoints, not the derived bend points that GetData and
            // Points include.
            return (new List<PointF> { _data.Point1, _data.Point2 });
        }
        public void UpdateShapeData(ElbowLineData data)
        {
            // Copies the values in through CopyFrom instead of keeping the caller's object. Then
            // it rebuilds the outline and regenerates the effect resource from the new data.
            _data.CopyFrom(data);
            UpdatePointsWithData();
            UpdateShapeEffectResource(ShapeSettingsType.NULL);
        }
        /// <summary>
        /// Get data
        /// </summary>
        public void GetShapeData(ElbowLineData data)
        {
            // A null argument is ignored rather than raising, so callers receive data only into an
            // object they supply.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }
        public void UpdateMidPointPos(double pos)
        {
            // Changes only the bend fraction and rebuilds the outline. Unlike UpdateShapeData, it
            // does not regenerate the effect resource.
            _data.MidPointPosition = pos;
            UpdatePointsWithData();
        }
        #endregion
        #region Override from Common

        public override object Clone()
        {
            // Shape data is applied before common data, and the outline is rebuilt once more after
            // CopyCommonDataFrom, so the clone ends with points derived from its own copied data.
            ShapeElbowLine lineNew = new ShapeElbowLine();

            //shape data
            lineNew.UpdateShapeData(this.ElbowLineData);

            //common
            lineNew.CopyCommonDataFrom(this);

            //update
            lineNew.UpdatePointsWithData();

            return (lineNew);
        }
        public override IShape CloneWithoutEffectResources()
        {
            // Same as Clone, except common data is copied without effect resources and no extra
            // outline rebuild follows.
            ShapeElbowLine lineNew = new ShapeElbowLine();

            //shape data
            lineNew.UpdateShapeData(this.ElbowLineData);

            //common data
            lineNew.CopyCommonDataWithoutEffectFrom(this);

            return (lineNew);
        }
        public override RectangleF Extent
        {
            get
            {
                // Computed from the outline on each read, so it always includes the bend points,
                // even when they lie outside the box spanned by the endpoints.
                return (UtilGraphic.CalcExtents(ConstructOutlinePoints(_data)));
            }
        }
        public override RectangleF BodyBox
        {
            get
            {
                //no effect here.
                return (UtilGraphic.CalcExtents(ConstructOutlinePoints(_data)));
            }
            set
            {
                //none.
            }
        }
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Only the two endpoints are moved. The bend points follow automatically because they
            // are recomputed from the endpoints and the unchanged mid-point fraction.
            PointF p0 = _data.Point1;
            PointF p1 = _data.Point2;
            UtilGraphic.TranslatePoint(ref p0, xDelta, yDelta);
            UtilGraphic.TranslatePoint(ref p1, xDelta, yDelta);
            _data.Point1 = p0;
            _data.Point2 = p1;
            UpdatePointsWithData();
            
            //there is no need to re-generate resource because what not affect it
        }
        public override void FlipShape(FlipResult flip)
        {
            // Flips a copy and then applies it through UpdateShapeData, so _data is changed only
            // via the normal update path that also rebuilds points and resources.
            ElbowLineData data = new ElbowLineData();
            data.CopyFrom(_data);
            ShapeElbowLine.FlipData(data, flip);
            this.UpdateShapeData(data);
        }
        public override LengthMeasurement CalcLength()
        {
            //no effect here.
            return LengthMeasurementHelper.CalcLengthForLines(ConstructOutlinePoints(_data),false,true);
        }
        #endregion
        #region rewrite from Shape

        /// <summary>
        /// the generic points' accessor for shape
        /// </summary>
        public override List<PointF> Points
        {
            // Each read builds a new list from the outline, so edits to the returned list do not
            // reach the shape.
            get { return this.GetData(); }
            set { }
        }
        public override void SetData(List<PointF> pts)
        {
            //error can't impelement.
        }
        public override List<PointF> GetData()
        {
            // Always yields the four points from ConstructOutlinePoints, in the order endpoint,
            // bend, bend, endpoint.
            PointF[] pts = ConstructOutlinePoints(_data);
            List<PointF> ptsList = new List<PointF>();
            foreach (PointF pt in pts)
            {
                ptsList.Add(pt);
            }
            return (ptsList);
        }
        public override PointF GetPoint(int index)
        {
            List<PointF> list = GetData();
            int ct = list.Count;
            // Valid indexes are 0 to 3. The whole outline is recomputed on every call.
            if (index < 0 || index >= ct)
            {
                throw new IndexOutOfRangeException();
            }
            return list[index];
        }
        public override void AddPoint(PointF pt)
        {
            //none implemented
        }
        public override int PointCount
        {
            // Fixed at four because ConstructOutlinePoints always returns exactly four points.
            get { return (4); }
        }
        #endregion
        #region Private Help method

        private void UpdatePointsWithData()
        {
            // Clears and refills the inherited list in place rather than replacing it, then lets
            // the round-corner points be recomputed from the new outline.
            PointF[] pts = ConstructOutlinePoints(_data);
            _pts.Clear();
            _pts.AddRange(pts);
            UpdateRoundCornerPoints();
        }
        public static PointF[] ConstructOutlinePoints(ElbowLineData data)
        {
            PointF p1, p2;
            double mid=0;
            ElbowLineType elbowType = data.ElbowType;
            if (elbowType == ElbowLineType.Vertical)
            {
                // For Vertical, the middle segment is vertical at an X interpolated between the
                // endpoints. Example: Point1 (0,0), Point2 (100,50), fraction 0.5 gives X 50, so
                // the outline is (0,0),(50,0),(50,50),(100,50).
                mid = data.Point1.X + (data.Point2.X - data.Point1.X) * data.MidPointPosition;
                p1 = new PointF((float)mid, data.Point1.Y);
                p2 = new PointF((float)mid, data.Point2.Y);
            }
            else
            {
                // Otherwise the middle segment is horizontal at an interpolated Y. With the same
                // endpoints and fraction, Y is 25, giving (0,0),(0,25),(100,25),(100,50). A
                // fraction of 0 or 1 puts the bend at an endpoint's coordinate.
                mid = data.Point1.Y + (data.Point2.Y - data.Point1.Y) * data.MidPointPosition;
                p1 = new PointF(data.Point1.X, (float)mid);
                p2 = new PointF(data.Point2.X, (float)mid);
            }
            return (new PointF[] { data.Point1, p1, p2, data.Point2 });
        }
        public static bool FlipData(ElbowLineData data, FlipResult flip)
        {
            // Returns false and leaves the data untouched for null data or FlipResult.None.
            // Otherwise it rewrites the endpoints in place and returns true.
            if (data == null || flip == FlipResult.None)
            {
                return (false);
            }

            // Works on a copy so every new endpoint is built from the original pt0 and pt1 values
            // before anything is written back.
            ElbowLineData d = new ElbowLineData();
            d.CopyFrom(data);
            PointF pt0 = data.Point1;
            PointF pt1 = data.Point2;
            switch (data.ElbowType)
            {
                case ElbowLineType.Vertical:
                    switch (flip)
                    {
                        case FlipResult.FlipX:
                            // FlipX swaps the X values of the endpoints and keeps each Y,
                            // mirroring within the endpoints' box. Example: (0,0),(100,50) becomes
                            // (100,0),(0,50). With fraction 0.25, the bend X moves from 25 to 75.
                            d.Point1 = new PointF(pt1.X, pt0.Y);
                            d.Point2 = new PointF(pt0.X, pt1.Y);
                            break;
                        case FlipResult.FlipY:
                            d.Point1 = new PointF(pt0.X, pt1.Y);
                            d.Point2 = new PointF(pt1.X, pt0.Y);
                            break;
                        case FlipResult.FlipXY:
                            // FlipXY swaps the two endpoints entirely. The unchanged fraction is
                            // then measured from the other end.
                            d.Point1 = new PointF(pt1.X, pt1.Y);
                            d.Point2 = new PointF(pt0.X, pt0.Y);
                            break;
                    }
                    break;
                case ElbowLineType.Horizontal:
                    switch (flip)
                    {
                        case FlipResult.FlipX:
                            d.Point1 = new PointF(pt1.X, pt0.Y);
                            d.Point2 = new PointF(pt0.X, pt1.Y);
                            break;
                        case FlipResult.FlipY:
                            d.Point1 = new PointF(pt0.X, pt1.Y);
                            d.Point2 = new PointF(pt1.X, pt0.Y);
                            break;
                        case FlipResult.FlipXY:
                            d.Point1 = new PointF(pt1.X, pt1.Y);
                            d.Point2 = new PointF(pt0.X, pt0.Y);
                            break;
                    }
                    break;
            }
            // Writes the flipped result back into the caller's object, which is why FlipShape
            // passes a copy of _data.
            data.CopyFrom(d);
            return (true);
        }
        #endregion
    }
}
