/*
 * Models and paints a leader line: a two-segment polyline that runs from a start point to a mid
 * point and then to a free target point. The mid point lies a set distance from the start along
 * one of four directions. An optional outlined shape is anchored at the start, and an optional
 * text label sits near the start. Geometry is stored in image coordinates, and UpdateTransientData
 * recomputes the cached mid point, label box, shape box, polygon outline and rounded-corner
 * points; every geometry setter calls it. Drawing converts these values to view coordinates
 * through the image space converter and paints shadow, glow, then content, and the content pass
 * paints the shape, the line and the label in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /******************************************************************************
     *    
     *                                Line Length
     *                     |<--------------------------->|
     *                     |                             | 
     *           ---|      .....................Text###########  ---
     *              |     .
     *   Distance   |    .
     *           ---|   .
     *              | .
     *              |.
     *              .
     *             ***  ---
     *            **   **---
     *            *     *     
     *             **  *      
     *               **  ---  
     *               |Mid|
     *               |Pnt|
     * 
     ******************************************************************************/
    public class ShapeLeaderLine : Shape
    {
        #region Fields

        /// <summary>
        /// Anchor of the line in image coordinates; the mid point, the label box and the associated
        /// shape box are all derived from it, so moving it moves all three.
        /// </summary>
        private PointF _ptStart;
        /// <summary>
        /// Free end of the line in image coordinates; nothing else is derived from it, so it can
        /// move without disturbing the label or the shape.
        /// </summary>
        private PointF _ptPointTo;
        /// <summary>
        /// Left, Up, Right and Down offset the mid point from the start; any other value leaves the
        /// mid point on the start point.
        /// </summary>
        private PointingDirection _direction;
        /// <summary>
        /// Length of the first segment, kept at zero or above by the MidPointDistance setter; the
        /// direction alone decides which way the offset goes.
        /// </summary>
        private double _midPointDistance;
        private TextPosition _textPositionInfo;
        private LineLabel _lineLabel;
        private AssociatedShapeInfo _associatedShape;
        /// <summary>
        /// Cached results of UpdateTransientData; they go stale if the fields they depend on change
        /// without that method being called afterwards.
        /// </summary>
        private PointF _ptMid;
        private RectangleF _labelTextExtents;
        private RectangleF _associatedShapeExtents;
        /// <summary>
        /// Image-space corner points of the associated shape for Diamond, Hexagon and Octagon, and
        /// empty for other types; drawing rebuilds its own points from the view-space box instead
        /// of reading this list.
        /// </summary>
        protected List<PointF> _ptsOutline;

        #endregion

        #region Constructor

        /// <summary>
        /// With the default TheEnd direction the mid point coincides with the start point, so a new
        /// line is a single straight segment to PointTo until a direction and distance are set.
        /// </summary>
        public ShapeLeaderLine()
            : base()
        {
            _type = ShapeType.LeaderLine;
            _direction = PointingDirection.TheEnd;
            _textPositionInfo = new TextPosition();
            _lineLabel = new LineLabel();

            _associatedShape = new AssociatedShapeInfo();

            _ptMid = new PointF();
            _labelTextExtents = new RectangleF();
            _associatedShapeExtents = new RectangleF();
            _ptsOutline = new List<PointF>();
        }

        #endregion

        #region Overrided Method (Shape)

        public override void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null) return;

            // The line points and the mid point are converted to view coordinates once and shared
            // by the shadow and content passes, so both passes use the same geometry.
            List<PointF> ptsPointing = GetPointingLineInViewCoord(imageSpaceConverter);
            PointF ptMid = _ptMid;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptMid);

            // The shadow is drawn first and the content last, so the real line and label are
            // painted over their shadow and glow.
            DrawContentShadow(g, imageSpaceConverter, ptMid, ptsPointing, _styleSettings);//绘制阴影
            DrawContentGlow(g, imageSpaceConverter);//渲染发光效果
            DrawContent(g, imageSpaceConverter, ptMid, ptsPointing, _styleSettings);
        }

        public override object Clone()
        {
            // CopyDataTo fills in the geometry and label data, and the common data is copied after
            // it. The cached label box and corner points read _styleSettings, so
            // UpdateTransientData runs once more at the end to recompute them from the finished
            // copy.
            ShapeLeaderLine newObj = new ShapeLeaderLine();
            CopyDataTo(newObj);
            newObj.CopyCommonDataFrom(this);

            newObj.UpdateTransientData();

            return newObj;
        }

        public override IShape CloneWithoutEffectResources()
        {
            // Same sequence as Clone; only the base copy differs, leaving out effect resources.
            ShapeLeaderLine newObj = new ShapeLeaderLine();
            CopyDataTo(newObj);
            newObj.CopyCommonDataWithoutEffectFrom(this);

            newObj.UpdateTransientData();

            return newObj;
        }

        public override RectangleF Extent
        {
            get
            {
                // Box around the start, mid and target points; for example, (0,0), (30,0) and
                // (50,40) give a 50 by 40 box before the label and shape boxes are merged in.
                RectangleF rc = UtilGraphic.CalcExtents(new List<PointF> { _ptStart, _ptMid, _ptPointTo });
                return UtilGraphic.UnionRectangles(new RectangleF[] { rc, _labelTextExtents, _associatedShapeExtents });
            }
        }

        public override bool HasBodyBox
        {
            // A body box exists only when an associated shape of a type other than None is set.
            get { return HasAssociatedShape; }
        }

        public override RectangleF BodyBox
        {
            get
            {
                return _associatedShapeExtents;
            }

            set
            {
                // Writes the cached box directly and recomputes nothing; the next
                // UpdateTransientData replaces it with the box derived from the start point,
                // direction and size.
                _associatedShapeExtents = value;
            }
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Both stored points move, and the mid point, label and shape boxes are then rebuilt
            // from the moved start, so the whole line shifts rigidly; for example, start (10,10)
            // and target (50,60) moved by (5,-5) become (15,5) and (55,55).
            _ptStart.X += xDelta;
            _ptStart.Y += yDelta;
            _ptPointTo.X += xDelta;
            _ptPointTo.Y += yDelta;

            UpdateTransientData();
        }

        public override void TranslateMainBody(double xDelta, double yDelta)
        {
            // Only the start point moves, so the mid point, label and associated shape follow it
            // while the target stays put and the second segment stretches.
            _ptStart.X = (float)(_ptStart.X + xDelta);
            _ptStart.Y = (float)(_ptStart.Y + yDelta);

            UpdateTransientData();
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            List<PointF> ptsPointing = GetPointingLineInViewCoord(imageSpaceConverter);

            PointF ptMid = _ptMid;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptMid);

            // A mask gets only the content, drawn with style settings derived for the mask type;
            // no shadow or glow is added.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, ptMid, ptsPointing, styleSettings);
        }

        /// <summary>
        /// 更新圆角点
        /// </summary>
        public override void UpdateRoundCornerPoints()
        {
            // The corner manager is fed the image-space start, mid and target points;
            // GetPointingLineInViewCoord later reads its output for the current zoom factor.
            List<PointF> pointingLinePoints = new List<PointF>();
            pointingLinePoints.Add(_ptStart);
            pointingLinePoints.Add(_ptMid);
            pointingLinePoints.Add(_ptPointTo);

            _roundConersManager.UpdatePoints(pointingLinePoints, _styleSettings.EffectSettings.RoundCorners, false);
        }
        #endregion

        #region Other Public Method

        /// <summary>
        /// 更新需要频繁访问的数据
        /// </summary>
        public void UpdateTransientData()
        {
            // Order matters here: the label box is placed from _ptMid and UpdateOutlinePoints
            // builds from _associatedShapeExtents, so both must be refreshed before the steps that
            // read them.
            _ptMid = CalcMidPointPosition();
            _labelTextExtents = CalcTextBox();
            _associatedShapeExtents = CalcAssociatedShapeBox();

            UpdateOutlinePoints();

            UpdateRoundCornerPoints();
        }

        public void SetAssociatedShapeSize(double width, double height)
        {
            // A negative width or height is clamped to zero, so the box can collapse but never
            // invert; for example, (-5, 20) stores a 0 by 20 size.
            if (width < 0)
            {
                width = 0;
            }

            if (height < 0)
            {
                height = 0;
            }

            _associatedShape.Size = new SizeF((float)width, (float)height);

            UpdateTransientData();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every geometry setter recomputes all transient data immediately, so setting several
        /// properties in a row recomputes once per property.
        /// </summary>
        public PointF StartPoint
        {
            get { return _ptStart; }

            set
            {
                _ptStart = value;
                UpdateTransientData();
            }
        }

        public PointingDirection Direction
        {
            get { return _direction; }

            set
            {
                _direction = value;

                UpdateTransientData();
            }
        }

        public PointF PointTo
        {
            get { return _ptPointTo; }

            set
            {
                _ptPointTo = value;

                UpdateTransientData();
            }
        }

        public double MidPointDistance
        {
            get { return _midPointDistance; }

            set
            {
                _midPointDistance = value;
                // The value is clamped after assignment, so -10 becomes 0 and the mid point falls
                // on the start point.
                if (_midPointDistance < 0)
                {
                    _midPointDistance = 0;
                }

                UpdateTransientData();
            }
        }

        /// <summary>
        /// Replacing the object triggers a recompute, but editing the returned object in place does
        /// not; call UpdateTransientData afterwards in that case, as CopyDataTo does.
        /// </summary>
        public TextPosition TextPositionInfo
        {
            get { return _textPositionInfo; }
            set
            {
                _textPositionInfo = value;
                UpdateTransientData();
            }
        }

        /// <summary>
        /// As with TextPositionInfo, only assigning a new label recomputes the label box; edits to
        /// the existing label's text need a separate UpdateTransientData.
        /// </summary>
        public LineLabel LineLabel
        {
            get { return _lineLabel; }
            set
            {
                _lineLabel = value;
                UpdateTransientData();
            }
        }

        /// <summary>
        /// Cached value as of the last UpdateTransientData, in image coordinates.
        /// </summary>
        public PointF MidPoint
        {
            get { return _ptMid; }
        }

        public RectangleF LabelExtents
        {
            get { return _labelTextExtents; }
        }

        /// <summary>
        /// Replacing the shape info recomputes the shape box and outline; changing its size in
        /// place should go through SetAssociatedShapeSize instead.
        /// </summary>
        public AssociatedShapeInfo AssociatedShape
        {
            get { return _associatedShape; }
            set
            {
                _associatedShape = value;
                UpdateTransientData();
            }
        }

        public RectangleF AssociatedShapeExtents
        {
            get { return _associatedShapeExtents; }
        }

        public bool HasAssociatedShape
        {
            get
            {
                // A null shape info counts as no associated shape here.
                return _associatedShape != null && _associatedShape.AssociatedShapeType != AssociatedShapeType.None;
            }
        }
        #endregion

        #region Private Member

        #region Private Method (CopyDataTo)

        private void CopyDataTo(ShapeLeaderLine obj)
        {
            if (obj != null)
            {
                // Each setter recomputes transient data on the target, so the copy is recomputed
                // several times. The CopyFrom calls edit the label, position and shape objects in
                // place and bypass the setters, which is why one last UpdateTransientData follows
                // them. A null target is ignored.
                obj.StartPoint = _ptStart;
                obj.PointTo = _ptPointTo;
                obj.Direction = _direction;
                obj.MidPointDistance = _midPointDistance;
                obj.TextPositionInfo.CopyFrom(_textPositionInfo);
                obj.LineLabel.CopyFrom(_lineLabel);

                obj.AssociatedShape.CopyFrom(_associatedShape);

                obj.UpdateTransientData();
            }
        }
        #endregion

        #region Private Methods (related to Pointing Line)

        private PointF CalcMidPointPosition()
        {
            return CalcMidPointPosition(_ptStart, _direction, _midPointDistance);
        }

        public static PointF CalcMidPointPosition(PointF ptStart, PointingDirection direction, double midPointDistance)
        {
            // The start is offset along one axis only; for example, start (100,50) with Up and
            // distance 30 gives (100,20), and with Right it gives (130,50). Directions outside the
            // four cases, such as TheEnd, return the start unchanged.
            double x = ptStart.X;
            double y = ptStart.Y;

            switch (direction)
            {
                case PointingDirection.Left:
                    {
                        x = ptStart.X - midPointDistance;
                    }
                    break;
                case PointingDirection.Up:
                    {
                        y = ptStart.Y - midPointDistance;
                    }
                    break;
                case PointingDirection.Right:
                    {
                        x = ptStart.X + midPointDistance;
                    }
                    break;
                case PointingDirection.Down:
                    {
                        y = ptStart.Y + midPointDistance;
                    }
                    break;
            }

            return new PointF((float)x, (float)y);
        }

        private List<PointF> GetPointingLineInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            // A null converter is treated as zoom 1 for the rounded-corner lookup.
            double zoomValue = imageSpaceConverter == null ? 1 : imageSpaceConverter.ZoomFactor;
            List<PointF> ptsPointing = null;
            if (_styleSettings.EffectSettings.RoundCorners.Radius > 0)
            {
                ptsPointing = _roundConersManager.GetPoints(zoomValue);
            }

            // Rounded points are kept only when the radius is positive and the manager returns
            // more than three points; a null or shorter result falls back to the plain start, mid
            // and target polyline.
            if (ptsPointing == null || ptsPointing.Count <= 3)
            {
                ptsPointing = new List<PointF>();
                ptsPointing.Add(_ptStart);
                ptsPointing.Add(_ptMid);
                ptsPointing.Add(_ptPointTo);
            }

            List<PointF> ptsResult;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, ptsPointing, out ptsResult);

            return ptsResult;
        }
        #endregion

        #region Private Methods (related to Style)

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter,
            PointF ptMid, List<PointF> ptsLine, StyleSettings styleSettings)
        {
            // The first point of ptsLine serves as the view-space start for both the shape and the
            // label, so a shadow pass that offsets the line also offsets them.
            PointF ptStart = ptsLine[0];
            // One view-scaled font serves the whole pass and is disposed afterwards. The shape is
            // drawn before the line so the line sits over its fill, and the label comes last so it
            // sits on top of both.
            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            {
                DrawAssociatedShape(g, imageSpaceConverter, ptStart, styleSettings);
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, ptsLine.ToArray(), styleSettings.LineSettings);
                DrawLabelText(g, imageSpaceConverter, fnt, ptStart, ptMid, _direction, styleSettings.TextEffect, styleSettings.FontSettings);
            }
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter,
             PointF ptMid, List<PointF> ptsLine, StyleSettings styleSettings)
        {
            // Nothing is drawn unless the base class reports that a shadow is needed; blurred
            // shadows go through the base blur renderer, and otherwise the content is repainted
            // offset in shadow style.
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, ptMid, ptsLine);
            }
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter,
            PointF ptMid, List<PointF> ptsLine)
        {
            double xOffsetInView, yOffsetInView;
            // Offsets are in view units; for example, an offset of (3,4) moves a line point at
            // (10,10) to (13,14).
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffsetInView, out yOffsetInView);

            PointF ptShadowMid = ptMid;
            UtilGraphic.TranslatePoint(ref ptShadowMid, (float)xOffsetInView, (float)yOffsetInView);

            // The points are copied into a new list before translating, which leaves ptsLine
            // itself unchanged for the content pass that follows.
            List<PointF> ptsShadowLine = new List<PointF>();
            ptsShadowLine.AddRange(ptsLine);
            UtilGraphic.TranslatePoints(ptsShadowLine, (float)xOffsetInView, (float)yOffsetInView);

            // The shadow style is derived from _styleSettings rather than from a passed-in style,
            // so a solid shadow keeps the same look regardless of which caller reaches it.
            StyleSettings styleSettingsShadow = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, ptShadowMid, ptsShadowLine, styleSettingsShadow);
        }

        private void DrawLabelText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font fnt, PointF ptStart, PointF ptMid, PointingDirection direction,
            TextEffectSettings textEffect, FontSettings fontSettings)
        {
            // Blank or whitespace-only text draws nothing, though CalcTextBox still measures it
            // when caching the label box.
            if (string.IsNullOrWhiteSpace(_lineLabel.Text)) return;

            float xViewCenter, yViewCenter;
            Offset textOffset = new Offset();
            // The stored offset is in image units and is scaled to view distance so it matches the
            // view-space font and points used to place the box.
            textOffset.X = imageSpaceConverter.DistanceImageToView(_textPositionInfo.Offset.X);
            textOffset.Y = imageSpaceConverter.DistanceImageToView(_textPositionInfo.Offset.Y);
            CalcLabelTextCenterInViewCoord(ptStart, ptMid, fnt, textOffset, out xViewCenter, out yViewCenter);
            // The text is drawn centered on the box center; it is rotated only when RotateWithLine
            // is set.
            if (_lineLabel.RotateWithLine)
            {
                double rotationRadian = CalcTextRotation(direction);

                DrawText(g, imageSpaceConverter, fnt, xViewCenter, yViewCenter, rotationRadian, textEffect, fontSettings);
            }
            else
            {
                DrawText(g, imageSpaceConverter, fnt, xViewCenter, yViewCenter, textEffect, fontSettings);
            }
        }

        private void DrawAssociatedShape(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptStart, StyleSettings styleSettings)
        {
            // The stored size is scaled to view distance and anchored at the view start point;
            // None and any unlisted type fall to the default branch and draw nothing.
            RectangleF rcAssociatedShape = CalcAssociatedShapeBoxInViewCoord(imageSpaceConverter, ptStart, _direction, _associatedShape.Size);
            AssociatedShapeType associatedShapeType = _associatedShape.AssociatedShapeType;
            switch (associatedShapeType)
            {
                case AssociatedShapeType.Oval:
                    DrawOval(g, imageSpaceConverter, rcAssociatedShape, styleSettings);
                    break;
                case AssociatedShapeType.Rectangle:
                    DrawRectangle(g, imageSpaceConverter, rcAssociatedShape, styleSettings);
                    break;
                case AssociatedShapeType.RoundedRectangle:
                    DrawRoundedRectangle(g, imageSpaceConverter, rcAssociatedShape, styleSettings);
                    break;
                case AssociatedShapeType.Diamond:
                case AssociatedShapeType.Hexagon:
                case AssociatedShapeType.Octagon:
                    // Diamond, hexagon and octagon share one path: outline points are built from
                    // the view-space box and drawn as a polygon.
                    PointF[] pts = GetOutlinePointsInBoundary(rcAssociatedShape);
                    DrawRegularPolygon(g, imageSpaceConverter, pts, styleSettings);
                    break;
                default:
                    //Do Nothing
                    break;
            }
        }

        private void UpdateOutlinePoints()
        {
            // Rebuilds the image-space outline from the cached shape box, so it must run after
            // _associatedShapeExtents is refreshed; types without a case leave the list empty.
            _ptsOutline.Clear();

            switch (_associatedShape.AssociatedShapeType)
            {
                case AssociatedShapeType.Diamond:
                    ConstructDiamondOutlinePoints(_associatedShapeExtents, _ptsOutline);
                    break;
                case AssociatedShapeType.Hexagon:
                    ConstructHexagonOutlinePoints(_associatedShapeExtents, 0.25, _ptsOutline);
                    break;
                case AssociatedShapeType.Octagon:
                    ConstructOctagonOutlinePoints(_associatedShapeExtents, 0.2928932188134525, _ptsOutline);
                    break;
                default:
                    break;
            }
        }

        private List<PointF> CalcOutlinePoints(RectangleF associatedShapeExtents, AssociatedShapeType associatedShapeType)
        {
            // Same dispatch as UpdateOutlinePoints, but it returns a fresh list for any given box,
            // which lets drawing build view-space outlines without touching the cached one.
            List<PointF> pts = new List<PointF>();
            switch (associatedShapeType)
            {
                case AssociatedShapeType.Diamond:
                    ConstructDiamondOutlinePoints(associatedShapeExtents, pts);
                    break;
                case AssociatedShapeType.Hexagon:
                    ConstructHexagonOutlinePoints(associatedShapeExtents, 0.25, pts);
                    break;
                case AssociatedShapeType.Octagon:
                    ConstructOctagonOutlinePoints(associatedShapeExtents, 0.2928932188134525, pts);
                    break;
                default:
                    break;
            }

            return pts;
        }

        private void ConstructDiamondOutlinePoints(RectangleF r, List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }

            pts.Clear();
            // Four points at the middle of each edge, clockwise from the top; for example, box
            // (0,0,100,40) gives (50,0), (100,20), (50,40), (0,20).
            pts.Add(new PointF(r.X + r.Width / 2, r.Y));
            pts.Add(new PointF(r.Right, r.Y + r.Height / 2));
            pts.Add(new PointF(r.X + r.Width / 2, r.Bottom));
            pts.Add(new PointF(r.Left, r.Y + r.Height / 2));
        }

        private void ConstructHexagonOutlinePoints(RectangleF r, double xStartPosition, List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }

            // xStartPosition is the fraction of the width cut in from each side along the top and
            // bottom edges; with 0.25 and box (0,0,100,40) the points are (25,0), (75,0),
            // (100,20), (75,40), (25,40), (0,20).
            float xNew0 = (float)(r.X + xStartPosition * r.Width);
            float xNew1 = (float)(r.Right - xStartPosition * r.Width);
            pts.Clear();
            pts.Add(new PointF(xNew0, r.Y));
            pts.Add(new PointF(xNew1, r.Y));
            pts.Add(new PointF(r.Right, r.Y + r.Height / 2));
            pts.Add(new PointF(xNew1, r.Bottom));
            pts.Add(new PointF(xNew0, r.Bottom));
            pts.Add(new PointF(r.X, r.Y + r.Height / 2));
        }

        private void ConstructOctagonOutlinePoints(RectangleF r, double xStartPosition, List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }

            // The horizontal inset is the width times xStartPosition. The vertical cut reuses that
            // length but is capped at half the height so the side edges never cross. For example,
            // with a 100 by 20 box the top edge runs from about 29.3 to 70.7 while the corners
            // drop only 10, so the two points on each side coincide.
            float xNewPosition = (float)(r.Width * xStartPosition);
            float xNew = xNewPosition < r.Height / 2 ? xNewPosition : r.Height / 2;

            pts.Clear();
            pts.Add(new PointF(r.X + xNewPosition, r.Y));
            pts.Add(new PointF(r.Right - xNewPosition, r.Y));
            pts.Add(new PointF(r.Right, r.Y + xNew));
            pts.Add(new PointF(r.Right, r.Bottom - xNew));
            pts.Add(new PointF(r.Right - xNewPosition, r.Bottom));
            pts.Add(new PointF(r.X + xNewPosition, r.Bottom));
            pts.Add(new PointF(r.X, r.Bottom - xNew));
            pts.Add(new PointF(r.X, r.Y + xNew));
        }

        private PointF[] GetOutlinePointsInBoundary(RectangleF r)
        {
            return CalcOutlinePoints(r, _associatedShape.AssociatedShapeType).ToArray();
        }

        private void DrawOval(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            //填充
            FillType fillType = styleSettings.FillSettings.FillType;
            // The fill is chosen by fill type, and a fill type with no case leaves the interior
            // empty; the border below is drawn in every case and last, so it sits over the fill.
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    // The brush is built for the box itself, so a gradient spans the whole oval.
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        if (brush != null)
                        {
                            g.FillEllipse(brush, r);
                        }
                    }
                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillOvalWithImageContent(g, imageSpaceConverter, r, _resManager,
                        styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    ShapeRenderHelper.FillOvalWithCurrentImageContent(g, imageSpaceConverter, r, _picBox,
                        styleSettings.FillSettings.FillWithCurrentImageSettings);
                    break;
            }

            //边框
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        private void DrawRectangle(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            //填充
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                // Same fill scheme as DrawOval; the corner radius of 0 passed to both the image
                // fill and the border keeps the corners square.
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        if (brush != null)
                        {
                            g.FillRectangle(brush, r);
                        }
                    }
                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillRectangleWithImageContent(g, imageSpaceConverter, r, 0, _resManager,
                        styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    ShapeRenderHelper.FillRectangleWithCurrentImageContent(g, imageSpaceConverter, r, 0, _picBox,
                        styleSettings.FillSettings.FillWithCurrentImageSettings);
                    break;
            }
            //边框
            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, styleSettings.LineSettings, r, 0);
        }

        /// <summary>
        /// Passed together with the box to CalcPhysicalRectangleCornerRadius; the returned radius
        /// is shared by the fill and the border so their corners line up.
        /// </summary>
        public const double DefaultRoundedRectRadius = 0.4;
        private void DrawRoundedRectangle(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            double radius = DefaultRoundedRectRadius;
            radius = ShapeHelper.CalcPhysicalRectangleCornerRadius(r, radius);

            //填充
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        DrawHelper.FillRectangleWithBrush(g, brush, r, (float)radius);
                    }
                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillRectangleWithImageContent(g, imageSpaceConverter, r, (float)radius, _resManager,
                        styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    ShapeRenderHelper.FillRectangleWithCurrentImageContent(g, imageSpaceConverter, r, (float)radius, _picBox,
                        styleSettings.FillSettings.FillWithCurrentImageSettings);
                    break;
            }
            //边框
            ShapeHelper.DrawRoundRectangle(g, imageSpaceConverter, styleSettings.LineSettings, r, (float)radius);
        }

        private void DrawRegularPolygon(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, StyleSettings styleSettings)
        {
            // Fewer than two points draws nothing at all, neither fill nor border.
            if (pts == null || pts.Length <= 1)
            {
                return;
            }

            //填充
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    // No box is passed in, so the brush bounds come from the extents of the
                    // points, letting a gradient span the polygon.
                    RectangleF rcBound = UtilGraphic.CalcExtents(pts);
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, rcBound))
                    {
                        if (brush != null)
                        {
                            g.FillPolygon(brush, pts);
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, pts);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
            }

            //边框
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }

        private void DrawText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font font, float xView, float yView,
            TextEffectSettings textEffect, FontSettings fontSettings)
        {
            // High-quality settings are applied to g and stay in effect after return; then either
            // the effect path (shadow, outline, filled body) or a plain centered string is drawn.
            UtilDrawing.SetHighQualityForGraphics(g);

            if (textEffect.UseTextEffect)
            {
                DrawTextWithTextEffect(g, imageSpaceConverter, font, xView, yView, textEffect, fontSettings);
            }
            else
            {
                DrawTextWithSimpleFont(g, font, xView, yView, fontSettings);
            }
        }

        private void DrawTextWithSimpleFont(Graphics g, Font font, float xView, float yView, FontSettings fontSettings)
        {
            Color colorText = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);
            ShapeHelper.DrawStringAtCenter(g, _lineLabel.Text, _lineLabel.RightToLeft, colorText, font, xView, yView);
        }

        private void DrawTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter,
            Font font, float xView, float yView, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            PointF ptCenter = new PointF(xView, yView);
            // The shadow is drawn first, then the outline and the body fill, all around the same
            // text path centered on the view point; the path is disposed after use.
            DrawTextShadow(g, imageSpaceConverter, ptCenter, font, textEffect);

            using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(_lineLabel.Text, font, _lineLabel.RightToLeft, ptCenter))
            {
                ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter, textEffect.TextOutline);
                FillTextBody(g, imageSpaceConverter, path, textEffect);
            }
        }

        private void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter,
            PointF ptCenter, Font fnt, TextEffectSettings textEffect)
        {
            // A shadow is drawn only when enabled. A blur level above zero uses the shadow
            // controller when one is set; a blur level of zero or a missing controller falls back
            // to a solid shadow from ShadowDrawer.
            bool useShadow = textEffect.ShadowSettings.UseShadow;
            bool blurShadow = textEffect.ShadowSettings.BlurLevel > 0;
            if (!useShadow)
            {
                return;
            }

            if (blurShadow && _shadowController != null)
            {
                _shadowController.DrawLineLabelTextShadow(g, this, textEffect, imageSpaceConverter, ptCenter);
            }
            else
            {
                ShadowDrawer.DrawTextShadow(g, imageSpaceConverter, fnt, _lineLabel.Text,
                    textEffect.TextOutline, textEffect.ShadowSettings, _lineLabel.RightToLeft, ptCenter);
            }
        }

        private void DrawText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font font, float xView, float yView,
            double rotationRadian, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            UtilDrawing.SetHighQualityForGraphics(g);

            if (textEffect.UseTextEffect)
            {
                DrawTextWithTextEffect(g, imageSpaceConverter, font, xView, yView, rotationRadian, textEffect, fontSettings);
            }
            else
            {
                DrawTextWithSimpleFont(g, font, xView, yView, rotationRadian, fontSettings);
            }
        }

        private void DrawTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter,
            Font font, float xView, float yView, double rotationRadian, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            PointF ptView = new PointF(xView, yView);
            // The view center is converted back to image coordinates before the transformation is
            // set up.
            ptView = CoordHelper.ConvertPointFromViewToImage(imageSpaceConverter, ptView);

            // The graphics state is saved and restored in finally, so the rotation set here does
            // not leak into later drawing even if text drawing throws.
            GraphicsState originalState = g.Save();
            try
            {
                // For example, -π/2 becomes -90 degrees.
                double rotationDegree = UnitConverter.Radian2Degree(rotationRadian);
                PerformGraphicsTranformation(g, imageSpaceConverter, ptView, rotationDegree);

                // The text and its shadow are laid out around (0,0), so their placement comes
                // entirely from the transformation applied just before.
                PointF pt0 = new PointF(0, 0);
                DrawTextShadow(g, imageSpaceConverter, pt0, font, textEffect);

                using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(_lineLabel.Text, font, _lineLabel.RightToLeft, pt0))
                {
                    ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter, textEffect.TextOutline);
                    FillTextBody(g, imageSpaceConverter, path, textEffect);
                }
            }
            finally
            {
                g.Restore(originalState);
            }
        }

        private void DrawTextWithSimpleFont(Graphics g, Font font, float xView, float yView, double rotationRadian,
            FontSettings fontSettings)
        {
            Color colorText = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);
            // The rotation is passed to the helper in radians; no graphics state is saved here.
            ShapeHelper.DrawStringAtCenter(g, _lineLabel.Text, _lineLabel.RightToLeft, colorText, font, xView, yView, rotationRadian);
        }
        #endregion

        #region Private Methods (related to TextData)

        private RectangleF CalcTextBox()
        {
            // The text is measured with a Graphics for the screen and a font built without a
            // converter, so the box is in image units; it relies on _ptMid already being current.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                using (Font f = ShapeHelper.ConstructFont(null, _styleSettings.FontSettings))
                {
                    SizeF szText = g.MeasureString(_lineLabel.Text, f);

                    if (_lineLabel.RotateWithLine)
                    {
                        switch (_direction)
                        {
                            case PointingDirection.Down:
                            case PointingDirection.Up:
                                // When the label rotates with a vertical line, width and height
                                // are swapped; for example, a measured 80 by 12 becomes 12 by 80.
                                szText = new SizeF(szText.Height, szText.Width);
                                break;
                        }
                    }

                    return CalcTextBox(_ptStart, _ptMid, szText, _textPositionInfo.Offset);
                }
            }
        }

        /// <summary>
        /// View-space counterpart of CalcTextBox: it takes the view font, view points and a view
        /// offset, and its result is used only to find the label center.
        /// </summary>
        private RectangleF CalcTextBox(PointF ptStart, PointF ptMid, Font fnt, Offset textOffset)
        {
            RectangleF rcResult;
            using (Graphics g0 = Graphics.FromHwnd(IntPtr.Zero))
            {
                SizeF szText = g0.MeasureString(_lineLabel.Text, fnt);

                if (_lineLabel.RotateWithLine)
                {
                    PointingDirection direction = _direction;
                    switch (direction)
                    {
                        case PointingDirection.Down:
                        case PointingDirection.Up:
                            szText = new SizeF(szText.Height, szText.Width);
                            break;
                    }
                }

                rcResult = CalcTextBox(ptStart, ptMid, szText, textOffset);
            }
            return rcResult;
        }

        private RectangleF CalcTextBox(PointF ptStart, PointF ptMid, SizeF szText, Offset textOffset)
        {
            double x;
            double y;

            // Right and any unlisted direction, including TheEnd, share the right-hand placement;
            // the returned box has the computed top-left corner and the measured size.
            switch (_direction)
            {
                case PointingDirection.Left:
                    CalcTextPosition_DirectionLeft(szText, ptStart, ptMid, textOffset, out x, out y);
                    break;
                case PointingDirection.Up:
                    CalcTextPosition_DirectionUp(szText, ptStart, ptMid, textOffset, out x, out y);
                    break;
                case PointingDirection.Down:
                    CalcTextPosition_DirectionDown(szText, ptStart, ptMid, textOffset, out x, out y);
                    break;
                case PointingDirection.Right:
                default:
                    CalcTextPosition_DirectionRight(szText, ptStart, ptMid, textOffset, out x, out y);
                    break;
            }

            RectangleF r = new RectangleF((float)x, (float)y, szText.Width, szText.Height);
            return r;
        }

        private void CalcTextPosition_DirectionLeft(SizeF szText, PointF ptStart, PointF ptMid, Offset textOffset, out double x, out double y)
        {
            double dHeigt = szText.Height / 2;
            double dWidth = szText.Width / 2;
            // With the line heading left, AtStart puts the left edge of the text on the start
            // point, away from the line, and AtMiddle puts its right edge on the mid point.
            // UpCenter and AtEnd center it over the segment, above or below. For example, start
            // (100,50), mid (70,50) and a 40 by 10 text with UpCenter give x = 85 - 20 = 65 and y
            // = 40.
            switch (_textPositionInfo.PositionType)
            {
                case TextPositionType.AtMiddle:
                    x = ptMid.X - szText.Width;
                    y = ptMid.Y - dHeigt;
                    break;
                case TextPositionType.UpCenter:
                    x = (ptStart.X + ptMid.X) / 2 - dWidth;
                    y = ptStart.Y - szText.Height;
                    break;
                case TextPositionType.AtEnd:
                    x = (ptStart.X + ptMid.X) / 2 - dWidth;
                    y = ptStart.Y;
                    break;
                case TextPositionType.AtStart:
                default:
                    x = ptStart.X;
                    y = ptStart.Y - dHeigt;
                    break;
            }

            // The offset is added last, so it shifts whichever base placement was chosen.
            x += textOffset.X;
            y += textOffset.Y;
        }

        private void CalcTextPosition_DirectionRight(SizeF szText, PointF ptStart, PointF ptMid, Offset textOffset, out double x, out double y)
        {
            double dHeigt = szText.Height / 2;
            double dWidth = szText.Width / 2;
            // AtStart and the default put the right edge on the start point, away from the line,
            // and DownCenter puts the left edge on the mid point. A type with no case here, such
            // as AtMiddle, gets the AtStart placement. For example, start (100,50), mid (130,50)
            // and a 40 by 10 text with AtEnd give x = 95 and y = 50, so the text hangs below the
            // segment.
            switch (_textPositionInfo.PositionType)
            {
                case TextPositionType.DownCenter:
                    x = ptMid.X;
                    y = ptMid.Y - dHeigt;
                    break;
                case TextPositionType.UpCenter:
                    x = (ptStart.X + ptMid.X) / 2 - dWidth;
                    y = ptStart.Y - szText.Height;
                    break;
                case TextPositionType.AtEnd:
                    x = (ptStart.X + ptMid.X) / 2 - dWidth;
                    y = ptStart.Y;
                    break;
                case TextPositionType.AtStart:
                default:
                    x = ptStart.X - szText.Width;
                    y = ptStart.Y - dHeigt;
                    break;
            }

            x += textOffset.X;
            y += textOffset.Y;
        }

        private void CalcTextPosition_DirectionUp(SizeF szText, PointF ptStart, PointF ptMid, Offset textOffset, out double x, out double y)
        {
            double dHeigt = szText.Height / 2;
            double dWidth = szText.Width / 2;
            // AtStart, AtEnd and the default center the text just below the start point, and
            // UpCenter centers it above the mid point. AtMiddle and DownCenter put the right or
            // the left edge on start.X, halfway between the two points vertically. For example,
            // start (100,100), mid (100,60) and a swapped 12 by 80 text with AtMiddle give x = 88
            // and y = 40.
            switch (_textPositionInfo.PositionType)
            {
                case TextPositionType.AtMiddle:
                    x = ptStart.X - szText.Width;
                    y = (ptStart.Y + ptMid.Y) / 2 - dHeigt;
                    break;
                case TextPositionType.UpCenter:
                    x = ptMid.X - dWidth;
                    y = ptMid.Y - szText.Height;
                    break;
                case TextPositionType.DownCenter:
                    x = ptStart.X;
                    y = (ptStart.Y + ptMid.Y) / 2 - dHeigt;
                    break;
                case TextPositionType.AtStart:
                case TextPositionType.AtEnd:
                default:
                    x = ptStart.X - dWidth;
                    y = ptStart.Y;
                    break;
            }

            x += textOffset.X;
            y += textOffset.Y;
        }

        private void CalcTextPosition_DirectionDown(SizeF szText, PointF ptStart, PointF ptMid, Offset textOffset, out double x, out double y)
        {
            double dHeigt = szText.Height / 2;
            double dWidth = szText.Width / 2;
            // The default AtStart centers the text just above the start point and AtEnd centers it
            // below the mid point, while AtMiddle and DownCenter match the Up case; for example,
            // start (100,50), mid (100,90) and a 40 by 10 text with AtEnd give x = 80 and y = 90.
            switch (_textPositionInfo.PositionType)
            {
                case TextPositionType.AtMiddle:
                    x = ptStart.X - szText.Width;
                    y = (ptStart.Y + ptMid.Y) / 2 - dHeigt;
                    break;
                case TextPositionType.AtEnd:
                    x = ptMid.X - dWidth;
                    y = ptMid.Y;
                    break;
                case TextPositionType.DownCenter:
                    x = ptStart.X;
                    y = (ptStart.Y + ptMid.Y) / 2 - dHeigt;
                    break;
                case TextPositionType.AtStart:
                default:
                    x = ptStart.X - dWidth;
                    y = ptStart.Y - szText.Height;
                    break;
            }

            x += textOffset.X;
            y += textOffset.Y;
        }

        private void CalcLabelTextCenterInViewCoord(PointF ptStart, PointF ptMid, Font fnt, Offset textOffset,
            out float x, out float y)
        {
            // Drawing centers the string on this point, so a rotated label stays centered in its
            // swapped-size box.
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(CalcTextBox(ptStart, ptMid, fnt, textOffset));
            x = ptCenter.X;
            y = ptCenter.Y;
        }
        #endregion

        #region Private Methods (related to Associated Shape)

        private RectangleF CalcAssociatedShapeBox()
        {
            return CalcAssociatedShapeBox(_ptStart, _direction, _associatedShape.Size);
        }

        private RectangleF CalcAssociatedShapeBox(PointF ptStart, PointingDirection direction, SizeF sz)
        {
            double x;
            double y;
            // The box lies on the far side of the start from the line: Right and unlisted
            // directions end the box at start.X, Left starts it there, Up starts it at start.Y and
            // Down ends it there, each centered on the other axis. For example, start (100,50),
            // Right and a 40 by 20 size give (60,40,40,20).
            switch (direction)
            {
                case PointingDirection.Left:
                    x = ptStart.X;
                    y = ptStart.Y - sz.Height / 2;
                    break;
                case PointingDirection.Up:
                    x = ptStart.X - sz.Width / 2;
                    y = ptStart.Y;
                    break;
                case PointingDirection.Down:
                    x = ptStart.X - sz.Width / 2;
                    y = ptStart.Y - sz.Height;
                    break;
                case PointingDirection.Right:
                default:
                    x = ptStart.X - sz.Width;
                    y = ptStart.Y - sz.Height / 2;
                    break;
            }

            return new RectangleF((float)x, (float)y, sz.Width, sz.Height);
        }

        private RectangleF CalcAssociatedShapeBoxInViewCoord(IImageSpaceConverter imageSpaceConverter,
            PointF ptStartInView, PointingDirection direction, SizeF sz)
        {
            // Only the size is scaled; the start point must already be in view coordinates, as
            // DrawContent supplies it.
            double newWidth = imageSpaceConverter.DistanceImageToView(sz.Width);
            double newHeight = imageSpaceConverter.DistanceImageToView(sz.Height);
            sz = new SizeF((float)newWidth, (float)newHeight);

            return CalcAssociatedShapeBox(ptStartInView, direction, sz);
        }

        #endregion

        private double CalcTextRotation(PointingDirection direction)
        {
            double rotationRadian = 0d;
            // Up turns the text -90 degrees, Down +90, and other directions not at all.
            switch (direction)
            {
                case PointingDirection.Up:
                    rotationRadian = -Math.PI / 2;
                    break;
                case PointingDirection.Down:
                    rotationRadian = Math.PI / 2;
                    break;
            }

            // IsFlipped adds a half turn, so Up flipped gives π/2 and Down flipped gives 3π/2; a
            // full turn is subtracted only when the sum exceeds 2π.
            if (_lineLabel.IsFlipped)
            {
                rotationRadian += Math.PI;
                if (rotationRadian > Math.PI * 2)
                {
                    rotationRadian -= Math.PI * 2;
                }
            }

            return rotationRadian;
        }
        #endregion
    }
}
