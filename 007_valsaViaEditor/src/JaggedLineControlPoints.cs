using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// the control point(s) of a jagged line
    /// </summary>
    class JaggedLineControlPoints
    {
        /// <summary>
        /// Each base-line side owns one wavy and one irregular helper; only the one matching the
        /// current pattern type is used for points, drawing and moves.
        /// </summary>
        public JaggedLineControlPoints(BoxSide side, SelectedShapeDrawHelper selectedShapeDraw)
        {
            _side = side;
            _wavyLineControlPoints = new WavyLineControlPoints(selectedShapeDraw);
            _irregularLineControlPoints = new IrregularLineControlPoints(selectedShapeDraw);

        }

        /// <summary>
        /// Update the control points
        /// </summary>
        /// <param name="imageSpaceConverter">convert the image space to the view space</param>
        /// <param name="data">parameters of jagger line</param>
        /// <param name="ptFrom">the starting point of the base line</param>
        /// <param name="ptTo">the ending point of the base line</param>
        public void UpdateControlPoints(IImageSpaceConverter imageSpaceConverter, JaggedLineData data, System.Drawing.PointF ptFrom, System.Drawing.PointF ptTo)
        {
            // The pattern must be stored before IsWavyLine and IsIrregularLine are read below,
            // since both derive from it.
            _linePattern = data.PatternType;

            // Both helpers are re-initialised on every update, even the one not in use, so GetData
            // always copies settings that came from the latest data.
            _wavyLineControlPoints.Init(imageSpaceConverter, data.WavyLineData);
            _irregularLineControlPoints.Init(imageSpaceConverter, data.PatternType, data.IrregularLineData);
           
            // A pattern that is neither wavy nor irregular leaves both helpers without fresh
            // points, and no control point is produced for this side.
            if (this.IsWavyLine)
            {
                _wavyLineControlPoints.UpdateControlPoints(ptFrom, ptTo);
            }
            else if (this.IsIrregularLine)
            {
                _irregularLineControlPoints.UpdateControlPoints(ptFrom, ptTo);
            }
        }

        /// <summary>
        /// get the control points
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<ControlPoint> GetControlPoints()
        {
            System.Collections.Generic.List<ControlPoint> list = new System.Collections.Generic.List<ControlPoint>();

            ControlPoint cp;
            // The side enum value is the control point key, so a hit point can be traced back to
            // the side it belongs to.
            int cpKey = (int)_side;

            if (this.IsWavyLine)
            {
                cp = new ControlPoint(ControlPointType.WaveHeightAdjustment, cpKey, _wavyLineControlPoints.WaveHeightPoint.X, _wavyLineControlPoints.WaveHeightPoint.Y);
                list.Add(cp);
            }
            else if (this.IsIrregularLine)
            {
                cp = new ControlPoint(ControlPointType.JaggedWave, cpKey, _irregularLineControlPoints.HeightPoint.X, _irregularLineControlPoints.HeightPoint.Y);
                list.Add(cp);
            }

            // Empty when the pattern is neither wavy nor irregular.
            return list;
        }

        /// <summary>
        /// Draw the control points
        /// </summary>
        /// <param name="g"></param>
        public void DrawControlPoints(System.Drawing.Graphics g)
        {
            if (this.IsWavyLine)
            {
                _wavyLineControlPoints.DrawAssitingLineAndHeightPoint(g);
            }
            else if (this.IsIrregularLine)
            {
                _irregularLineControlPoints.Draw(g);
            }
        }

        /// <summary>
        /// Draw the control points
        /// </summary>
        public void DrawControlPointsWithTransformation(System.Drawing.Graphics g, PointF ptCenter)
        {
            if (this.IsWavyLine)
            {
                _wavyLineControlPoints.DrawAssitingLineAndHeightPointWithTransformation(g, ptCenter);
            }
            else if (this.IsIrregularLine)
            {
                _irregularLineControlPoints.DrawWithTransformation(g, ptCenter);
            }
        }

        /// <summary>
        /// if it's a wavy line, try to move its adjusting point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool MoveWavyLineHeightPointTo(float x, float y)
        {
            // Returns true for any wavy pattern, even if the move changed nothing; callers cannot
            // tell a no-op from a real move.
            bool res = false;

            if (this.IsWavyLine)
            {
                _wavyLineControlPoints.MoveWaveHeightControlPointTo(x, y);
                res = true;
            }

            return res;
        }

        /// <summary>
        /// if it's an irregular line, try to move its adjusting point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool MoveIrregularLinePointTo(float x, float y)
        {
            bool res = false;

            if (this.IsIrregularLine)
            {
                // Unlike the wavy case, the irregular helper reports whether the point could be
                // placed, for example false on a zero-length base line.
                res = _irregularLineControlPoints.MovePointTo(x, y);
            }

            return res;
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="data"></param>
        public void GetData(JaggedLineData data)
        {
            // A null target is ignored silently; otherwise the pattern and both sets of settings
            // are overwritten, including the one not in use.
            if (data != null)
            {
                data.PatternType = _linePattern;
                data.IrregularLineData.CopyFrom(_irregularLineControlPoints.IrregularLineSettings);
                data.WavyLineData.CopyFrom(_wavyLineControlPoints.WavyLineSettings);
            }
        }


        #region properties
        /// <summary>
        /// Return the base-line's side
        /// </summary>
        public BoxSide Side
        {
            get
            {
                return _side;
            }
            set
            {
                _side = value;
            }
        }

        public WavyLineControlPoints WavyLineControlPoints { get { return _wavyLineControlPoints; } }

        public bool IsWavyLine { get { return JaggedLineHelper.IsWavyLine(_linePattern); } }
        public bool IsIrregularLine { get { return JaggedLineHelper.IsIrregularLine(_linePattern); } }


        #endregion

        #region fields
        private JaggedEdgeType _linePattern = JaggedEdgeType.None;
        private BoxSide _side;
        private WavyLineControlPoints _wavyLineControlPoints;
        private IrregularLineControlPoints _irregularLineControlPoints;
        #endregion

    }


}
