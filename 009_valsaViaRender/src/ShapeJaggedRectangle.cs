/*
 * Draws a rectangle whose four sides may be jagged, using outline polygons cached at high, medium
 * and low resolution. A JaggedRectDataManager built over the JaggedRectData object supplies each
 * side's points for the current rectangle. UpdateOutlinePoints joins the four sides into one point
 * list per resolution, dropping shared corner points, and stores the lists in _outlinePoints.
 * Setting data or the body box, translating and UpdateResource each rebuild all three lists.
 * Drawing picks the list for the converter's zoom factor, converts it to view coordinates, and
 * draws shadow, glow, then either a filled polygon with text and outline or a clipped body with
 * outline.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeJaggedRectangle : ShapeRectangle
    {
        /// <summary>
        /// Holds the outline per resolution in image coordinates. Readers see the old points until
        /// UpdateOutlinePoints runs again.
        /// </summary>
        private PointsInDifferentResolutions _outlinePoints;
        /// <summary>
        /// _data and _dataManager must refer to the same object, and the JaggedRectData setter
        /// replaces both together.
        /// </summary>
        private JaggedRectData _data;
        private JaggedRectDataManager _dataManager;

        public ShapeJaggedRectangle()
        {
            _type = ShapeType.JaggedRectangle;

            _outlinePoints = new PointsInDifferentResolutions();
            _data = new JaggedRectData();
            // The manager gets the data object created here; a later assignment to the property
            // hands the new object to a new manager.
            _dataManager = new JaggedRectDataManager(_data);
        }

        #region properties
        /// <summary>
        /// Copies into the existing data object, so the manager keeps working on it, and then
        /// rebuilds every resolution.
        /// </summary>
        public void SetData(JaggedRectData data)
        {
            this.JaggedRectData.CopyFrom(data);
            UpdateOutlinePoints();
        }

        public JaggedRectData JaggedRectData
        {
            get { return _data; }
            // The caller's object itself is stored, and the outline is rebuilt now. Later edits to
            // that object show up only at the next rebuild.
            set
            {
                _data = value;
                _dataManager = new JaggedRectDataManager(_data);
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// The cached points are converted into a separate list and returned as a new array, so
        /// callers may modify the array.
        /// </summary>
        public PointF[] GetOutlinePointsInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            List<PointF> outlinePointsTemp = GetOutlinePoints(imageSpaceConverter);
            List<PointF> outlinePoints;
            
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, outlinePointsTemp,  out outlinePoints);
            return outlinePoints.ToArray();
        }

        public List<PointF> GetOutlinePoints(IImageSpaceConverter imageSpaceConverter)
        {
            // A null converter gives zoom 0. PointsInDifferentResolutions decides which list that
            // zoom selects.
            double zoomFactor = imageSpaceConverter == null ? 0 : imageSpaceConverter.ZoomFactor;

            return _outlinePoints.GetPoints(zoomFactor);
        }
        #endregion
        #region graphics methods
        /// <summary>
        /// The points are fetched once and shared by shadow and content. The styled DrawContent
        /// ignores arrays with fewer than two points.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            DrawContentShadow(g, imageSpaceConverter, pts);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Only g is checked first, and an empty outline returns before anything is drawn.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts == null || pts.Length ==0)
            {
                return;
            }

            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            // The array came from ToArray, so shifting it relative to the view-space center does
            // not touch the cached outline.
            UtilGraphic.RelateToPoint(pts, center); 

            DrawContentShadow(g, imageSpaceConverter, pts);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            if (g == null || pts == null || pts.Length ==0)
            {
                return;
            }

            // The mask uses the same polygon drawing as the content, with style settings derived
            // for the mask type.
            StyleSettings styleSettingsToUse = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, pts, styleSettingsToUse);
        }
        #endregion

        /// <summary>
        /// The outline is derived from _rect, so any size change needs a full rebuild of all three
        /// resolutions.
        /// </summary>
        protected override void UpdateDataWithNewSize()
        {
            UpdateOutlinePoints();
        }

        public override object Clone()
        {
            ShapeJaggedRectangle shapeRectangle = new ShapeJaggedRectangle();
            
            // The jagged settings are copied before the rectangle is set, so an outline rebuilt
            // when the rectangle changes uses the copied settings.
            shapeRectangle.JaggedRectData.CopyFrom(this.JaggedRectData);

            //it will update the graphiccs path automatically.
            shapeRectangle.SetData(_rect);

            shapeRectangle.CopyCommonDataFrom ( this );

            return shapeRectangle;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeJaggedRectangle shapeJaggedRect = new ShapeJaggedRectangle();

            shapeJaggedRect.JaggedRectData.CopyFrom(this.JaggedRectData);

            shapeJaggedRect.SetData(_rect);

            shapeJaggedRect.CopyCommonDataWithoutEffectFrom ( this );

            return shapeJaggedRect;
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // The cached outline is in image coordinates, so after the base class moves the
            // rectangle the points must be rebuilt.
            base.TranslateShape(xDelta, yDelta);
            UpdateDataWithNewSize();
        }

        public override void UpdateResource()
        {
            base.UpdateResource();

            UpdateDataWithNewSize();
        }

        #region length
        public override RectangleF BodyBox
        {
            get
            {
                return _rect;
            }
            // The setter writes _rect directly, rebuilds the outline, and then refreshes effect
            // resources, so both reflect the new box.
            set
            {
                _rect = value;
                UpdateDataWithNewSize();
                UpdateShapeEffectResource();
            }
        }

        public override LengthMeasurement CalcLength()
        {
            // Always measured on the high-resolution points, whatever the current zoom.
            return LengthMeasurementHelper.CalcLengthForLines(_outlinePoints.HighResolutionPoints, true, true);
        }
        #endregion

        #region Extent
        public override RectangleF Extent
        {
            get
            {
                // Computed from the high-resolution outline points rather than from _rect.
                return UtilGraphic.CalcExtents(_outlinePoints.HighResolutionPoints);
            }
        }
        #endregion

        #region private methods
        //add jagged line
        private void AddJaggedLine(List<PointF> ptsDest, List<PointF> ptsSrc, bool isPreviousLineStraight = true, bool isNextLineStraight = true)
        {
            // Appends one side to the outline. A two-point side is straight: its start is added
            // only when the preceding neighbour is straight and the point does not repeat the last
            // one, and its end only when the following neighbour is straight. When a neighbour is
            // jagged, the corner is left to that side's own point list. A longer side is copied
            // whole, dropping only a first point equal to the last one added. For example, after a
            // straight top (0,0)-(10,0), a straight right side starting at (10,0) adds only its
            // end.
            if (ptsDest == null || ptsSrc == null)
            {
                return;
            }

            //straight line
            if (ptsSrc.Count == 2)
            {
                if (isPreviousLineStraight && !IsDuplicatedWithLastPoint ( ptsDest, ptsSrc[0]))
                {
                    ptsDest.Add(ptsSrc[0]);
                }

                if (isNextLineStraight)
                {
                    ptsDest.Add(ptsSrc[1]);
                }

                return;
            }

            //jaggged line
            ptsDest.Capacity = ptsDest.Count + ptsSrc.Count;
            bool isPtOfSegStart = true;
            foreach (PointF pt in ptsSrc)
            {
                if (isPtOfSegStart)
                {
                    isPtOfSegStart = false;
                    if (!IsDuplicatedWithLastPoint(ptsDest, pt))
                    {
                        ptsDest.Add(pt);
                    }
                }
                else
                {
                    ptsDest.Add(pt);
                }
            }
        }

        //check if it is the same as the last point in ptsDest
        private bool IsDuplicatedWithLastPoint(List<PointF> ptsDest,PointF ptsTest)
        {
            // Compares with exact float equality, so only identical corner coordinates are treated
            // as duplicates.
            return ptsDest.Count > 0 && ptsTest == ptsDest[ptsDest.Count - 1];
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            DrawContent(g, imageSpaceConverter, pts, _styleSettings);
        
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, StyleSettings styleSettings)
        {
            // A polygon needs at least two points, so shorter or null arrays draw nothing.
            if (pts == null || pts.Length <= 1)
            {
                return;
            }

            FillType fillType = styleSettings.FillSettings.FillType;

            //fill
            switch (fillType)
            {
                case FillType.None:
                case FillType.Color:
                case FillType.Gradient:
                    // FillType.None also goes through brush creation. The brush covers the
                    // polygon's bounding box so that gradients span the whole shape, and a null
                    // brush skips the fill.
                    RectangleF rExtent = UtilGraphic.CalcExtents(pts);
                    using (Brush br = DrawHelper.CreateBrush(styleSettings.FillSettings, rExtent))
                    {
                        if (br != null)
                        {
                            g.FillPolygon(br, pts);
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, pts);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false, "this should not happen!");
                    break;
            }

            // Text and outline are drawn after the fill so that they stay on top.
            DrawTextBlock(g, imageSpaceConverter, pts);

            //outline
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, IShapeBodyDrawer bodyDrawer)
        {
            // The body is clipped to the polygon, and then the outline is drawn unclipped with the
            // body drawer's line settings.
            using (new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(pts)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            ShapeHelper.DrawPolygon(g, imageSpaceConverter, bodyDrawer.LineSettings, pts);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            // A blur shadow uses the base routine. A solid shadow redraws the polygon at an
            // offset.
            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, pts);
            }
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (pts == null)
            {
                return;
            }

            double offsetX, offsetY;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);

            // The caller's array is reused afterwards for the content itself, so the shadow works
            // on a copy. For example, an offset of (4, 4) moves (0,0) to (4,4) in the copy only.
            PointF[] ptsToUse = (PointF[])pts.Clone();
            UtilGraphic.TranslatePoints(ptsToUse, (float) offsetX, (float) offsetY);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow ( _styleSettings );
            DrawContent(g, imageSpaceConverter, ptsToUse, styleSettings);
        }

        private void UpdateOutlinePoints()
        {
            // The manager must know the current rectangle before any side is requested, because
            // every side list is derived from it. All three resolutions are then rebuilt from it.
            _dataManager.UpdateRectangle(_rect);
            UpdateOutlinePoints(ResolutionLevel.High);
            UpdateOutlinePoints(ResolutionLevel.Medium);
            UpdateOutlinePoints(ResolutionLevel.Low);
        }

        private void UpdateOutlinePoints(ResolutionLevel resolution)
        {
            List<PointF> lines = new List<PointF>();

            List<PointF> ptsTop = _dataManager.GetTopLine(resolution, false);
            List<PointF> ptsRight = _dataManager.GetRightLine(resolution, true);
            List<PointF> ptsBottom = _dataManager.GetBottomLine(resolution, true);
            List<PointF> ptsLeft = _dataManager.GetLeftLine(resolution, false);

            // Each flag is true when the named side is straight. The flags tell AddJaggedLine
            // whether a side's corner points must come from its straight neighbour.
            bool isPreviousHorzJaggedLine = !IsHorizontalJaggedLine(ptsTop);
            bool isPreviousVertJaggedLine = !IsVerticalJaggedLine(ptsRight);
            bool isNextHorzJaggedLine = !IsHorizontalJaggedLine(ptsBottom);
            bool isNextVertJaggedLine = !IsVerticalJaggedLine(ptsLeft);

            // Sides are appended in the order top, right, bottom, left. Each side receives the
            // straightness of the sides before and after it.
            AddJaggedLine(lines, ptsTop, isNextVertJaggedLine, isPreviousVertJaggedLine);
            AddJaggedLine(lines, ptsRight, isPreviousHorzJaggedLine, isNextHorzJaggedLine);
            AddJaggedLine(lines, ptsBottom, isPreviousVertJaggedLine, isNextVertJaggedLine);
            AddJaggedLine(lines, ptsLeft, isNextHorzJaggedLine, isPreviousHorzJaggedLine);

            int index = lines.Count - 1;
            // If the last side ends where the top began, the repeated closing point is dropped,
            // because the polygon closes itself. Four straight sides that meet end to start leave
            // just their four corners.
            if (lines[0] == lines[index])
            {
                lines.RemoveAt(index);
            }

            _outlinePoints.SetPoints(resolution, lines);
        }

        private bool IsHorizontalJaggedLine(List<PointF> pts)
        {
            // A side counts as jagged when it has more than two points or when its two points
            // differ in Y. A null, empty or one-point list counts as straight.
            int count = pts == null ? 0 : pts.Count;
            if (count > 2)
            {
                return true;
            }
            else if (count == 2)
            {
                if (pts[0].Y != pts[1].Y)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsVerticalJaggedLine(List<PointF> pts)
        {
            // Same test as IsHorizontalJaggedLine, but two points count as jagged when they differ
            // in X.
            int count = pts == null ? 0 : pts.Count;
            if (count > 2)
            {
                return true;

            }
            else if (count == 2)
            {
                if (pts[0].X != pts[1].X)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
