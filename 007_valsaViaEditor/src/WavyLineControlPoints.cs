/*
 * Computes and draws the editing handles for a line's wavy decoration and turns handle drags into
 * new wave settings. The line ends arrive in image coordinates through UpdateControlPoints. From
 * them and _originalSettings it places a wave start and end point on each side, on a parallel line
 * half the wave height away and pulled in by the start and end offsets, plus a height handle at
 * the middle of the visible side. Drawing converts these to view coordinates with the converter
 * given to Init, so Init must come before any drawing. The Move methods write only into
 * _currentSettings, which callers read back through WavyLineSettings, while handle positions keep
 * following _originalSettings.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class WavyLineControlPoints
    {
        /// <summary>
        /// Line ends in image coordinates. They start equal, which keeps HasWavyLine false until a
        /// real line is set.
        /// </summary>
        private PointF _ptLineFrom;
        private PointF _ptLineTo;

        /// <summary>
        /// Wave end points on the left and right parallel lines, kept for both sides even when the
        /// pattern uses only one.
        /// </summary>
        private PointF _ptWaveFromLeft;
        private PointF _ptWaveToLeft;
        private PointF _ptWaveFromRight;
        private PointF _ptWaveToRight;
        private PointF _ptWaveHeightControlPoint;

        private IImageSpaceConverter _imageSpaceConverter;
        /// <summary>
        /// _originalSettings is the snapshot taken at Init and drives geometry and visibility;
        /// _currentSettings starts as a copy and collects the edits.
        /// </summary>
        private WavyLineSettings _currentSettings;
        private WavyLineSettings _originalSettings;

        private SelectedShapeDrawHelper _selectedShapeDrawer;

        public WavyLineControlPoints(SelectedShapeDrawHelper selectedShapeDrawer)
        {
            // Both settings objects must exist before Reset, because Reset reads _originalSettings
            // through HasLeftSideWave.
            _currentSettings = new WavyLineSettings();
            _originalSettings = new WavyLineSettings();

            _selectedShapeDrawer = selectedShapeDrawer;
            Reset();
        }

        public void Init(IImageSpaceConverter imageSpaceConverter, WavyLineSettings settings)
        {
            // Reset clears the previous line, so no handles are drawn for the new settings until
            // UpdateControlPoints supplies one.
            Reset();

            _imageSpaceConverter = imageSpaceConverter;

            _currentSettings.CopyFrom(settings);
            _originalSettings.CopyFrom(settings);
        }

        public void UpdateControlPoints(List<PointF> pts)
        {
            // Needs at least two points and uses only the first two; a null or shorter list leaves
            // the handles unchanged.
            if (pts == null || pts.Count <= 1)
            {
                return;
            }

            UpdateControlPoints(pts[0], pts[1]);
        }

        public void UpdateControlPoints(PointF ptFrom, PointF ptTo)
        {
            SetLine(ptFrom, ptTo);
        }

        public void Draw(Graphics g)
        {
            if (HasWavyLine)
            {
                // The assisting line has its own length check, while the control points are drawn
                // whenever a wavy line exists.
                DrawAssistingLine(g);
                DrawControlPoints(g);
            }
        }

        public void DrawAssitingLineAndHeightPoint(Graphics g)
        {
            if (HasWavyLine)
            {
                DrawAssistingLine(g);

                // Only the height handle is drawn here, without the start and end handles.
                PointF ptInViewCoord = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveHeightPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptInViewCoord);
            }
        }

        public void DrawWithTransformation(Graphics g, PointF ptCenter)
        {
            if (HasWavyLine)
            {
                // The center is converted to view coordinates once and then passed to
                // UtilGraphic.RelateToPoint with every view point drawn.
                ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

                DrawAssistingLineWithTransformation(g, ptCenter);
                DrawControlPointsWithTransformation(g, ptCenter);
            }
        }

        public void DrawAssitingLineAndHeightPointWithTransformation(Graphics g, PointF ptCenter)
        {
            if (HasWavyLine)
            {
                ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

                DrawAssistingLineWithTransformation(g, ptCenter);

                PointF ptInViewCoord = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveHeightPoint);
                UtilGraphic.RelateToPoint(ref ptInViewCoord, ptCenter);

                _selectedShapeDrawer.DrawDiamondPoint(g, ptInViewCoord);
            }
        }

        public void MoveOffsetStartControlPointTo(float x, float y)
        {
            _currentSettings.OffsetAtStartPoint = CalcOffsetStart(x, y);
        }

        public void MoveOffsetEndControlPointTo(float x, float y)
        {
            _currentSettings.OffsetAtEndPoint = CalcOffsetEnd(x, y);
        }

        public void MoveWaveHeightControlPointTo(float x, float y)
        {
            PointF pt = new PointF(x, y);
            // The wave points sit half the height from the line on each side, so a handle 15 units
            // from the line gives a Height of 30.
            double dist = UtilGraphic.CalcDistanceToLine(_ptLineFrom, _ptLineTo, pt);

            _currentSettings.Height = dist * 2;

            PointLinePosition pointPosition = UtilGraphic.DeterminePointOnLineSide(_ptLineFrom, _ptLineTo, pt);

            // For a one-sided pattern, the side of the line sets the flip directly: left means no
            // flip and right means flip. For other patterns, the right side inverts the flip
            // stored at Init and the left side restores it. A point on neither side leaves
            // VerticalFlip unchanged.
            if (WavyLineHelper.IsSingleSideWavyLine(_currentSettings.WavePattern))
            {
                if (pointPosition == PointLinePosition.OnLineLeft)
                {
                    _currentSettings.VerticalFlip = false;
                }
                else if (pointPosition == PointLinePosition.OnLineRight)
                {
                    _currentSettings.VerticalFlip = true;
                }
            }
            else
            {
                if (pointPosition == PointLinePosition.OnLineRight)
                {
                    _currentSettings.VerticalFlip = !_originalSettings.VerticalFlip;
                }
                else if (pointPosition == PointLinePosition.OnLineLeft)
                {
                    _currentSettings.VerticalFlip = _originalSettings.VerticalFlip;
                }
            }
        }

        public void Reset()
        {
            // Both ends go to the origin and every wave point sits on them, so the height handle
            // is the origin too.
            _ptLineFrom = new PointF(0, 0);
            _ptLineTo = new PointF(0, 0);
            _ptWaveFromLeft = _ptLineFrom;
            _ptWaveToLeft = _ptLineTo;
            _ptWaveFromRight = _ptLineFrom;
            _ptWaveToRight = _ptLineTo;
            _ptWaveHeightControlPoint = CalcWaveHeightControlPoint();
        }

        public bool HasWavyLine
        {
            // Uses the setting from Init, so turning UseWavyLine off in _currentSettings does not
            // hide the handles.
            get { return _originalSettings.UseWavyLine && (_ptLineFrom != _ptLineTo); }
        }

        public bool NeedDrawAssistingLine
        {
            get
            {
                bool bNeed = false;
                if (HasWavyLine)
                {
                    double dist = UtilGraphic.CalcDistForPoints(_ptLineFrom, _ptLineTo);
                    double offStart = _originalSettings.OffsetAtStartPoint;
                    double offEnd = _originalSettings.OffsetAtEndPoint;
                    // Assisting lines are shown only when the line is longer than both offsets
                    // together: a length of 100 with offsets 30 and 40 draws them, while offsets
                    // 30 and 70 do not.
                    bNeed = dist > offStart + offEnd;
                }

                return bNeed;
            }
        }

        public PointF WaveStartPoint
        {
            // Falls back to the right side when the pattern has no left side wave; WaveEndPoint
            // follows the same rule.
            get { return HasLeftSideWave ? _ptWaveFromLeft : _ptWaveFromRight; }
        }

        public PointF WaveEndPoint
        {
            get { return HasLeftSideWave ? _ptWaveToLeft : _ptWaveToRight; }
        }

        public PointF WaveHeightPoint
        {
            get { return _ptWaveHeightControlPoint; }
        }

        public WavyLineSettings WavyLineSettings
        {
            get { return _currentSettings; }
        }

        public bool HasLeftSideWave
        {
            get { return WavyLineHelper.HasLeftSideWave(_originalSettings); }
        }

        public bool HasRightSideWave
        {
            get { return WavyLineHelper.HasRightSideWave(_originalSettings); }
        }

        private void SetLine(PointF ptFrom, PointF ptTo)
        {
            _ptLineFrom = ptFrom;
            _ptLineTo = ptTo;

            // Every change of the line recomputes all wave points and the height handle.
            UpdateWaveControlPoints();
        }

        private void UpdateWaveControlPoints()
        {
            // Each parallel line lies half the wave height from the line. The offsets are measured
            // along each parallel line from its own ends, with the end offset counted back from
            // the far end.
            double dist = _originalSettings.Height / 2;
            double offStart = _originalSettings.OffsetAtStartPoint;
            double offEnd = _originalSettings.OffsetAtEndPoint;

            PointF pt1 = new PointF(), pt2 = new PointF();

            // The boolean chooses the side: true gives the points stored as left, false the ones
            // stored as right.
            UtilGraphic.TransferLineInParallel(_ptLineFrom, _ptLineTo, dist, true, out pt1, out pt2);
            _ptWaveFromLeft = UtilGraphic.CalcPointOnLine(pt1, pt2, offStart);
            _ptWaveToLeft = UtilGraphic.CalcPointOnLine(pt2, pt1, offEnd);

            UtilGraphic.TransferLineInParallel(_ptLineFrom, _ptLineTo, dist, false, out pt1, out pt2);
            _ptWaveFromRight = UtilGraphic.CalcPointOnLine(pt1, pt2, offStart);
            _ptWaveToRight = UtilGraphic.CalcPointOnLine(pt2, pt1, offEnd);

            // The height handle is computed last because it uses the wave points just set.
            _ptWaveHeightControlPoint = CalcWaveHeightControlPoint();
        }

        private void DrawAssistingLine(Graphics g)
        {
            if (NeedDrawAssistingLine)
            {
                PointF ptFromLeft = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveFromLeft);
                PointF ptToLeft = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveToLeft);
                PointF ptFromRight = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveFromRight);
                PointF ptToRight = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveToRight);

                // A pattern with waves on both sides gets both assisting lines.
                if (HasLeftSideWave)
                {
                    _selectedShapeDrawer.DrawAssistingLine(g, ptFromLeft, ptToLeft);
                }

                if (HasRightSideWave)
                {
                    _selectedShapeDrawer.DrawAssistingLine(g, ptFromRight, ptToRight);
                }
            }

        }

        private void DrawAssistingLineWithTransformation(Graphics g, PointF ptCenterInViewCoord)
        {
            if (NeedDrawAssistingLine)
            {
                PointF ptFromLeft = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveFromLeft);
                PointF ptToLeft = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveToLeft);
                PointF ptFromRight = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveFromRight);
                PointF ptToRight = CoordConverterHelper.Image2View(_imageSpaceConverter, _ptWaveToRight);

                if (HasLeftSideWave)
                {
                    // Each point goes through RelateToPoint with the view center before drawing,
                    // the same step used for the control points.
                    UtilGraphic.RelateToPoint(ref ptFromLeft, ptCenterInViewCoord);
                    UtilGraphic.RelateToPoint(ref ptToLeft, ptCenterInViewCoord);
                    _selectedShapeDrawer.DrawAssistingLine(g, ptFromLeft, ptToLeft);
                }

                if (HasRightSideWave)
                {
                    UtilGraphic.RelateToPoint(ref ptFromRight, ptCenterInViewCoord);
                    UtilGraphic.RelateToPoint(ref ptToRight, ptCenterInViewCoord);
                    _selectedShapeDrawer.DrawAssistingLine(g, ptFromRight, ptToRight);
                }
            }
        }

        private void DrawControlPoints(Graphics g)
        {
            if (HasWavyLine)
            {
                PointF ptStart = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveStartPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptStart);

                PointF ptEnd = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveEndPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptEnd);

                PointF ptHeight = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveHeightPoint);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptHeight);
            }
        }
        
        private void DrawControlPointsWithTransformation(Graphics g, PointF ptCenterInViewCoord)
        {
            if (HasWavyLine)
            {
                PointF ptStart = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveStartPoint);
                UtilGraphic.RelateToPoint(ref ptStart, ptCenterInViewCoord);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptStart);

                PointF ptEnd = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveEndPoint);
                UtilGraphic.RelateToPoint(ref ptEnd, ptCenterInViewCoord);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptEnd);

                PointF ptHeight = CoordConverterHelper.Image2View(_imageSpaceConverter, WaveHeightPoint);
                UtilGraphic.RelateToPoint(ref ptHeight, ptCenterInViewCoord);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptHeight);
            }
        }

        private double CalcOffsetStart(float x, float y)
        {
            double offset = 0;
            double dist = UtilGraphic.CalcDistForPoints(_ptLineFrom, _ptLineTo);
            // A zero-length line gives offset 0 without projecting onto a single point.
            if (dist <= 0)
            {
                return 0;
            }

            // The projection result is scaled by the line length to give a distance from the
            // start. Values at or below zero give offset 0, and larger ones are clamped so both
            // offsets add up to at most the length: length 100, end offset 30 and proportion 0.8
            // give 80, which is cut to 70.
            double proportion = UtilGraphic.ProjectPointOnLine(_ptLineFrom, _ptLineTo, new PointF(x, y));
            if (proportion > 0)
            {
                offset = proportion * dist;

                if (offset + _originalSettings.OffsetAtEndPoint >= dist)
                {
                    offset = dist - _originalSettings.OffsetAtEndPoint;
                }
            }

            return offset;
        }

        private double CalcOffsetEnd(float x, float y)
        {
            double offset = 0;
            double dist = UtilGraphic.CalcDistForPoints(_ptLineFrom, _ptLineTo);
            if (dist <= 0)
            {
                return 0;
            }

            // Mirrors CalcOffsetStart, projecting from the end toward the start and leaving room
            // for the start offset stored at Init: length 100, start offset 20 and proportion 0.9
            // give 90, which is cut to 80.
            double proportion = UtilGraphic.ProjectPointOnLine(_ptLineTo, _ptLineFrom, new PointF(x, y));
            if (proportion > 0)
            {
                offset = proportion * dist;

                if (offset + _originalSettings.OffsetAtStartPoint >= dist)
                {
                    offset = dist - _originalSettings.OffsetAtStartPoint;
                }
            }

            return offset;
        }

        private PointF CalcWaveHeightControlPoint()
        {
            PointF pt;

            // The handle sits at the middle of the left wave segment, or of the right one when
            // there is no left side wave, matching WaveStartPoint and WaveEndPoint.
            if (HasLeftSideWave)
            {
                pt = UtilGraphic.CalcLineCenter(_ptWaveFromLeft, _ptWaveToLeft);
            }
            else
            {
                pt = UtilGraphic.CalcLineCenter(_ptWaveFromRight, _ptWaveToRight);
            }

            return pt;
        }
    }
}
