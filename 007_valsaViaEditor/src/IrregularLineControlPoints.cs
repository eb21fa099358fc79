/*
 * Computes and draws the single height handle of an irregular jagged line, and turns drags of that
 * handle into new height and vertical-flip settings. Init stores the image-to-view converter, the
 * pattern and two copies of the settings. UpdateControlPoints then passes the line end points to
 * an IrregularLineManager and derives three lines from its output: a trimmed base line, plus
 * parallel top and bottom guide lines. The handle sits at the midpoint of whichever guide has the
 * larger height. MovePointTo reads the base line and heights from the last update and writes only
 * into the current settings copy, which callers read back through the IrregularLineSettings
 * property. Stored geometry is in image space, and drawing converts it to view space.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class IrregularLineControlPoints
    {
        #region private fields
        /// <summary>
        /// End points as passed to SetLine; Reset makes them equal, which makes HasIrregularLine
        /// false and suppresses all drawing.
        /// </summary>
        private PointF _ptOriginalFrom;
        private PointF _ptOriginalTo;

        /// <summary>
        /// Original line translated so it starts at the first generated point, and shifted in
        /// parallel again when the original settings are horizontally flipped.
        /// </summary>
        private PointF _ptLineFrom;
        private PointF _ptLineTo;

        /// <summary>
        /// The line above trimmed by the start and end offsets; MovePointTo measures the handle's
        /// distance and side against it.
        /// </summary>
        private PointF _ptBaseLineFrom;
        private PointF _ptBaseLineTo;

        /// <summary>
        /// Guide lines offset from the base line by the manager's top and bottom heights; their
        /// midpoints become _topPoint and _bottomPoint.
        /// </summary>
        private PointF _ptTopLineFrom;
        private PointF _ptTopLineTo;

        private PointF _ptBottomLineFrom;
        private PointF _ptBottomLineTo;

        private PointF _topPoint;
        private PointF _bottomPoint;

        private IImageSpaceConverter _imageSpaceConverter;

        /// <summary>
        /// _currentSettings takes the edits from MovePointTo and is the copy handed to the manager;
        /// _originalSettings keeps the Init values and supplies the end offsets, the horizontal
        /// flip and the baseline for vertical flip.
        /// </summary>
        private IrregularLineSettings _currentSettings;
        private IrregularLineSettings _originalSettings;


        private JaggedEdgeType _jaggedEdgeType;

        private IrregularLineManager _irregularLineManager;
        /// <summary>
        /// True when the top height exceeds the bottom height; it selects which guide midpoint is
        /// the handle and is recomputed on every geometry update.
        /// </summary>
        private bool _useTopPoint;

        private SelectedShapeDrawHelper _selectedShapeDrawer;

        #endregion
        /// <summary>
        /// Both settings objects are created once and refilled by CopyFrom in Init, so the object
        /// returned by IrregularLineSettings stays the same instance across Init calls.
        /// </summary>
        public IrregularLineControlPoints(SelectedShapeDrawHelper selectedShapeDrawer)
        {
            _currentSettings = new IrregularLineSettings();
            _originalSettings = new IrregularLineSettings();

            _irregularLineManager = new IrregularLineManager();
            _selectedShapeDrawer = selectedShapeDrawer;
            Reset();
        }

        /// <summary>
        /// Reset runs first so no geometry from a previous line survives; control points exist only
        /// after a following UpdateControlPoints call.
        /// </summary>
        public void Init(IImageSpaceConverter imageSpaceConverter, JaggedEdgeType jaggedType, IrregularLineSettings settings)
        {
            Reset();
            _imageSpaceConverter = imageSpaceConverter;
            _jaggedEdgeType = jaggedType;
            _currentSettings.CopyFrom(settings);
            _originalSettings.CopyFrom(settings);
        }

        /// <summary>
        /// Only the first two points are used; a null list or one with fewer than two points leaves
        /// the current geometry unchanged.
        /// </summary>
        public void UpdateControlPoints(List<PointF> pts)
        {
            if (pts == null || pts.Count <= 1)
            {
                return;
            }

            UpdateControlPoints(pts[0], pts[1]);

        }

        public void UpdateControlPoints(PointF ptFrom, PointF ptTo)
        {
            this.SetLine(ptFrom, ptTo);
        }

        public void Draw(Graphics g)
        {
            if (HasIrregularLine)
            {
                this.DrawAssistingLine(g);
                this.DrawControlPoints(g);
            }
        }

        /// <summary>
        /// Produces the same drawing as Draw: both guide lines plus the diamond at HeightPoint.
        /// </summary>
        public void DrawAssitingLineAndHeightPoint(Graphics g)
        {
            if (HasIrregularLine)
            {
                this.DrawAssistingLine(g);
                PointF heightPoint_view = CoordConverterHelper.Image2View(_imageSpaceConverter, this.HeightPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, heightPoint_view);
            }
        }

        /// <summary>
        /// ptCenter arrives in image space and is converted to view space once here, because the
        /// helpers apply RelateToPoint to view-space points.
        /// </summary>
        public void DrawWithTransformation(Graphics g, PointF ptCenter)
        {
            if (HasIrregularLine)
            {
                ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);
                this.DrawAssistingLineWithTransformation(g, ptCenter);
                this.DrawControlPointsWithTransformation(g, ptCenter);
            }
        }

        /// <summary>
        /// Zeroes the original, shifted, guide and handle points, but leaves the trimmed base line,
        /// _useTopPoint, the settings, converter and pattern as they were.
        /// </summary>
        public void Reset()
        {
            _ptOriginalFrom = new PointF();
            _ptOriginalTo = new PointF();

            _ptLineFrom = _ptOriginalFrom;
            _ptLineTo = _ptOriginalTo;

            _ptTopLineFrom = _ptOriginalFrom;
            _ptTopLineTo = _ptOriginalTo;

            _ptBottomLineFrom = _ptOriginalFrom;
            _ptBottomLineTo = _ptOriginalTo;

            _topPoint = _ptOriginalFrom;
            _bottomPoint = _ptOriginalFrom;
        }

        /// <summary>
        /// Turns a drag to (x, y) in image space into a new Height: the perpendicular distance to
        /// the base line is scaled by total height over the handle side's height. Example: top 3,
        /// bottom 1, dist 10, handle on top gives 10 * 4 / 3 ≈ 13.33. Geometry is not recomputed
        /// here, so handle positions refresh only on the next UpdateControlPoints.
        /// </summary>
        public bool MovePointTo(float x, float y)
        {
            bool res = false;

            // A zero-length base line gives no distance or side to work with, so nothing changes.
            if (_ptBaseLineFrom == _ptBaseLineTo)
            {
                return false;
            }

            PointF ptTest = new PointF(x, y);
            double dist = UtilGraphic.CalcDistanceToLine(_ptBaseLineFrom, _ptBaseLineTo, ptTest);

            var side = UtilGraphic.DeterminePointOnLineSide(_ptBaseLineFrom, _ptBaseLineTo, ptTest);

            var bottom = _irregularLineManager.BottomHeight;
            var top = _irregularLineManager.TopHeight;

            var totalHeight = bottom + top;

            // Restored before the switch so each drag decides the flip relative to the Init value,
            // and flips never accumulate over repeated moves.
            _currentSettings.VerticalFlip = _originalSettings.VerticalFlip;

            switch (side)
            {
                case PointLinePosition.Left:
                    if (_useTopPoint)
                    {
                        // When the handle's side has no height the ratio cannot be used, so the
                        // raw distance becomes the height.
                        if (top <= 0)
                        {
                            _currentSettings.Height = dist;
                        }
                        else
                        {
                            _currentSettings.Height = dist * totalHeight / top;
                        }
                    }
                    else
                    {
                        if (bottom <= 0)
                        {
                            _currentSettings.Height = dist;
                        }
                        else
                        {
                            _currentSettings.Height = dist * totalHeight / bottom;
                        }

                        // On the left, the bottom handle flips the shape; on the right, the top
                        // handle does. Which side the handle ends up on decides the orientation.
                        _currentSettings.VerticalFlip = !_originalSettings.VerticalFlip;
                    }
                    res = true;

                    break;
                case PointLinePosition.Right:

                    if (_useTopPoint)
                    {
                        if (top <= 0)
                        {
                            _currentSettings.Height = dist;
                        }
                        else
                        {
                            _currentSettings.Height = dist * totalHeight / top;
                        }


                        _currentSettings.VerticalFlip = !_originalSettings.VerticalFlip;

                    }
                    else
                    {
                        if (bottom <= 0)
                        {
                            _currentSettings.Height = dist;
                        }
                        else
                        {
                            _currentSettings.Height = dist * totalHeight / bottom;
                        }
                    }

                    res = true;
                    break;

                // A point exactly on the base line collapses the height to zero and keeps the
                // original flip.
                case PointLinePosition.OnLine:
                    _currentSettings.Height = 0;
                    res = true;
                    break;

            }

            if (res)
            {
                //set auto height to false
                _currentSettings.AutoHeight = false;
            }

            return res;
        }

        /// <summary>
        /// False after Reset or whenever both end points coincide.
        /// </summary>
        public bool HasIrregularLine { get { return _ptOriginalFrom != _ptOriginalTo; } }

        public bool NeedDrawAssistingLine
        {
            get
            {
                bool res = false;

                if (this.HasIrregularLine)
                {
                    // Guides are shown only when the line is longer than the combined end offsets:
                    // length 100 with offsets 20 and 30 shows them, while offsets 60 and 50 hide
                    // them.
                    double distLength = UtilGraphic.CalcDistForPoints(_ptOriginalFrom, _ptOriginalTo);
                    double offsetSpace = _originalSettings.OffsetAtStartPoint + _originalSettings.OffsetAtEndPoint;

                    res = distLength > offsetSpace;
                }

                return res;

            }
        }

        public IrregularLineSettings IrregularLineSettings
        {
            get
            {
                return _currentSettings;
            }
        }

        /// <summary>
        /// Returns whichever midpoint DetermineActualControlPoint chose at the last update.
        /// </summary>
        public PointF HeightPoint
        {
            get
            {
                if (_useTopPoint)
                {
                    return _topPoint;
                }
                else
                {
                    return _bottomPoint;
                }
            }
        }

        public PointF TopPoint
        {
            get { return _topPoint; }
        }

        public PointF BottomPoint
        {
            get { return _bottomPoint; }
        }

        #region private functions

        private IrregularLinePoints BaseLinePoints
        {
            get { return IrregularLineCollection.GetIrregularLine(_jaggedEdgeType); }
        }

        /// <summary>
        /// The end points must be stored before the recomputation, which reads them.
        /// </summary>
        private void SetLine(PointF ptFrom, PointF ptTo)
        {
            _ptOriginalFrom = ptFrom;
            _ptOriginalTo = ptTo;

            this.UpdateControlPoints();

        }

        /// <summary>
        /// Update the control points 
        /// </summary>
        private void UpdateControlPoints()
        {
            //Update the irregular line parameters including _settings
            _irregularLineManager.UpdateLine(_ptOriginalFrom, _ptOriginalTo, _jaggedEdgeType, _currentSettings);

            // These reads depend on the UpdateLine call above, which produces the heights and
            // generated points.
            var bottomHeight = _irregularLineManager.BottomHeight;
            var topHeight = _irregularLineManager.TopHeight;

            // End offsets come from the Init values, not from the edited copy.
            var offsetAtStart = _originalSettings.OffsetAtStartPoint;
            var offsetAtEnd = _originalSettings.OffsetAtEndPoint;

            // With no generated points, _ptLineFrom and _ptLineTo keep their previous values,
            // which are zero after Reset.
            if (_irregularLineManager.Points.Count > 0)
            {
                _ptLineFrom = _irregularLineManager.Points[0];
                // The whole original line is translated by the gap between its start and the first
                // generated point; e.g. start (10,10) and first point (10,14) move both ends 4
                // units in Y.
                var xOffset = _ptLineFrom.X - _ptOriginalFrom.X;
                var yOffset = _ptLineFrom.Y - _ptOriginalFrom.Y;
                _ptLineTo = UtilGraphic.TranslatePoint(_ptOriginalTo, xOffset, yOffset);

                // Shifts the line in parallel by the size of BasePointOffset, passing inside =
                // true when that offset is negative.
                if (_originalSettings.HorizontalFlip)
                {
                    var offs = Math.Abs(_irregularLineManager.BasePointOffset);
                    var inside = (_irregularLineManager.BasePointOffset < 0);

                    UtilGraphic.TransferLineInParallel(_ptLineFrom, _ptLineTo, offs, inside, out _ptLineFrom, out _ptLineTo);

                }

            }

            var offset1 = (double)offsetAtStart;
            var offset2 = (double)offsetAtEnd;
            // Each end is moved toward the other by its own offset, so the base line is trimmed at
            // both ends; the far end swaps the argument order.
            _ptBaseLineFrom = UtilGraphic.CalcPointOnLine(_ptLineFrom, _ptLineTo, offset1);
            _ptBaseLineTo = UtilGraphic.CalcPointOnLine(_ptLineTo, _ptLineFrom, offset2);


            var topOffset = (double)topHeight;
            // Top guide uses the true side flag and bottom guide the false one, each at its own
            // height from the trimmed base line.
            UtilGraphic.TransferLineInParallel(_ptBaseLineFrom, _ptBaseLineTo, topOffset, true, out _ptTopLineFrom, out _ptTopLineTo);

            var bottomoffset = (double)bottomHeight;
            UtilGraphic.TransferLineInParallel(_ptBaseLineFrom, _ptBaseLineTo, bottomoffset, false, out _ptBottomLineFrom, out _ptBottomLineTo);

            // Handle positions and the choice between them are computed last, once both guides
            // exist.
            this.CalcTopAndBottomPoints(out _topPoint, out _bottomPoint);

            this.DetermineActualControlPoint();

        }

        /// <summary>
        /// Calc point for adjustment of height and heightAngle
        /// </summary>
        /// <param name="topPoint"></param>
        /// <param name="bottomPoint"></param>
        private void CalcTopAndBottomPoints(out PointF topPoint, out PointF bottomPoint)
        {
            topPoint = UtilGraphic.CalcLineCenter(this._ptTopLineFrom, this._ptTopLineTo);
            bottomPoint = UtilGraphic.CalcLineCenter(this._ptBottomLineFrom, this._ptBottomLineTo);
        }

        /// <summary>
        /// Guides are drawn in view space, converted point by point from the stored image
        /// coordinates.
        /// </summary>
        private void DrawAssistingLine(Graphics g)
        {
            if (NeedDrawAssistingLine)
            {
                PointF top1_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptTopLineFrom);
                PointF top2_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptTopLineTo);
                PointF bottom1_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptBottomLineFrom);
                PointF bottom2_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptBottomLineTo);

                _selectedShapeDrawer.DrawAssistingLine(g, top1_view, top2_view);
                _selectedShapeDrawer.DrawAssistingLine(g, bottom1_view, bottom2_view);
            }
        }

        private void DrawAssistingLineWithTransformation(Graphics g, System.Drawing.PointF ptCenterInViewCoord)
        {
            if (NeedDrawAssistingLine)
            {
                PointF top1_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptTopLineFrom);
                PointF top2_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptTopLineTo);
                PointF bottom1_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptBottomLineFrom);
                PointF bottom2_view = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptBottomLineTo);

                // Each end point is made relative to the view-space center before drawing.
                UtilGraphic.RelateToPoint(ref top1_view, ptCenterInViewCoord);
                UtilGraphic.RelateToPoint(ref top2_view, ptCenterInViewCoord);
                _selectedShapeDrawer.DrawAssistingLine(g, top1_view, top2_view);

                UtilGraphic.RelateToPoint(ref bottom1_view, ptCenterInViewCoord);
                UtilGraphic.RelateToPoint(ref bottom2_view, ptCenterInViewCoord);
                _selectedShapeDrawer.DrawAssistingLine(g, bottom1_view, bottom2_view);
            }
        }

        private void DrawControlPoints(Graphics g)
        {
            if (HasIrregularLine)
            {
                PointF heightPoint_view = CoordConverterHelper.Image2View(_imageSpaceConverter, this.HeightPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, heightPoint_view);
            }
        }

        private void DrawControlPointsWithTransformation(Graphics g, System.Drawing.PointF ptCenterInViewCoord)
        {
            if (HasIrregularLine)
            {
                PointF heightPoint_view = CoordConverterHelper.Image2View(_imageSpaceConverter, this.HeightPoint);
                UtilGraphic.RelateToPoint(ref heightPoint_view, ptCenterInViewCoord);

                _selectedShapeDrawer.DrawDiamondPoint(g, heightPoint_view);
            }
        }

        /// <summary>
        /// Equal heights choose the bottom point as the handle.
        /// </summary>
        private void DetermineActualControlPoint()
        {
            _useTopPoint = _irregularLineManager.TopHeight > _irregularLineManager.BottomHeight;
        }

        #endregion private functions
    }
}
