/*
 * Holds one JaggedLineControlPoints per rectangle side and passes each call on to them.
 * UpdateControlPoints pairs each side with its JaggedLineData from a JaggedRectData and with end
 * points taken from the base rectangle. GetControlPoints and both draw methods walk the sides in
 * list order, and the move methods send a drag to the controller for the named side. GetData
 * writes each side's edited settings back into a JaggedRectData.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Four sides of a jagged rectangle with jagged lines
    /// </summary>
    class JaggedRectControlPointsManager
    {
        /// <summary>
        /// Four entries in the order Top, Right, Bottom, Left; GetControlPoints returns points in
        /// this order, each keyed by its side.
        /// </summary>
        private System.Collections.Generic.List<JaggedLineControlPoints> _ptControllers;

        public JaggedRectControlPointsManager(SelectedShapeDrawHelper selectedShapeDraw)
        {
            _ptControllers = new System.Collections.Generic.List<JaggedLineControlPoints>();

            _ptControllers.Add(new JaggedLineControlPoints(BoxSide.Top, selectedShapeDraw));
            _ptControllers.Add(new JaggedLineControlPoints(BoxSide.Right, selectedShapeDraw));
            _ptControllers.Add(new JaggedLineControlPoints(BoxSide.Bottom, selectedShapeDraw));
            _ptControllers.Add(new JaggedLineControlPoints(BoxSide.Left, selectedShapeDraw));
        }

        /// <param name="imageSpaceConverter"></param>
        /// <param name="r">base rectangle</param>
        /// <param name="data"></param>
        public void UpdateControlPoints(IImageSpaceConverter imageSpaceConverter, System.Drawing.RectangleF r, JaggedRectData data)
        {
            // Sides whose data is null are skipped and keep whatever control points they had from
            // an earlier update.
            PointF ptFrom, ptTo;
            foreach (JaggedLineControlPoints cp in _ptControllers)
            {
                JaggedLineData lineData = GetJaggedLineData(data, cp.Side);
                if (lineData == null)
                {
                    continue;
                }

                // Example for r = (0,0,100,50): Left runs (0,50) to (0,0), Top (0,0) to (100,0),
                // Right (100,50) to (100,0), Bottom (0,50) to (100,50).
                this.GetEndPoints(r, cp.Side, out ptFrom, out ptTo);

                cp.UpdateControlPoints(imageSpaceConverter, lineData, ptFrom, ptTo);
            }


        }

        /// <summary>
        /// Each side adds one point when its pattern is wavy or irregular, and none otherwise.
        /// </summary>
        public System.Collections.Generic.List<ControlPoint> GetControlPoints()
        {
            System.Collections.Generic.List<ControlPoint> list = new System.Collections.Generic.List<ControlPoint>();

            foreach (JaggedLineControlPoints cp in _ptControllers)
            {
                System.Collections.Generic.List<ControlPoint> pointInOneSide = cp.GetControlPoints();
                list.AddRange(pointInOneSide);
            }

            return list;
        }

        public void DrawControlPoints(Graphics g)
        {
            foreach (JaggedLineControlPoints cp in _ptControllers)
            {
                cp.DrawControlPoints(g);
            }
        }

        public void DrawControlPointsWithTransformation(Graphics g, PointF ptCenter)
        {
            foreach (JaggedLineControlPoints cp in _ptControllers)
            {
                cp.DrawControlPointsWithTransformation(g, ptCenter);
            }
        }


        /// <param name="side">which side of the jagged rectangle</param>
        /// <param name="x">x new</param>
        /// <param name="y">y new</param>
        /// <returns>result of the movement</returns>
        public bool MoveWaveHeightPointTo(BoxSide side, float x, float y)
        {
            // False when no controller has that side or the side's line is not wavy.
            bool res = false;
            JaggedLineControlPoints cp = GetController(side);
            if (cp != null)
            {
                res = cp.MoveWavyLineHeightPointTo(x, y);
            }
            
            return res;
        }

        public bool MoveIrregularPointTo(BoxSide side, float x, float y)
        {
            // False for an unknown side, a line that is not irregular, or a move the controller
            // rejects, such as one on a zero-length base line.
            bool res = false;
            JaggedLineControlPoints cp = GetController(side);
            if (cp != null)
            {
                res = cp.MoveIrregularLinePointTo(x, y);
            }

            return res;
        }

        public void GetData(JaggedRectData data)
        {
            if (data != null)
            {
                foreach (JaggedLineControlPoints cp in _ptControllers)
                {
                    // A side whose JaggedLineData is null is passed on and ignored by the
                    // controller's own null check.
                    JaggedLineData line = GetJaggedLineData(data, cp.Side);
                    cp.GetData(line);
                }
            }
        }

        #region local
        /// <summary>
        /// Returns null for null data or a side outside the four cases, and callers treat that as
        /// "skip this side".
        /// </summary>
        private JaggedLineData GetJaggedLineData(JaggedRectData data, BoxSide side)
        {
            JaggedLineData line = null;

            if(data == null)
            {
                return null;
            }

            switch (side)
            {
                case BoxSide.Left:
                    line = data.LeftSide;
                    break;
                case BoxSide.Top:
                    line = data.TopSide;
                    break;
                case BoxSide.Right:
                    line = data.RightSide;
                    break;
                case BoxSide.Bottom:
                    line = data.BottomSide;
                    break;
            }

            return line;
        }

        private void GetEndPoints(RectangleF r, BoxSide side, out PointF ptFrom, out PointF ptTo)
        {
            // Both points stay at (0,0) for a side outside the four cases.
            ptFrom = new PointF();
            ptTo = new PointF();

            switch (side)
            {
                case BoxSide.Left:
                    ptFrom = new PointF(r.Left, r.Bottom);
                    ptTo = new PointF(r.Left, r.Top);
                    break;
                case BoxSide.Top:
                    ptFrom = new PointF(r.Left, r.Top);
                    ptTo = new PointF(r.Right, r.Top);
                    break;
                case BoxSide.Right:
                    ptFrom = new PointF(r.Right, r.Bottom);
                    ptTo = new PointF(r.Right, r.Top);
                    break;
                case BoxSide.Bottom:
                    ptFrom = new PointF(r.Left, r.Bottom);
                    ptTo = new PointF(r.Right, r.Bottom);
                    break;
            }
        }

        /// <summary>
        /// Linear search that returns the first controller with the matching side, or null.
        /// </summary>
        private JaggedLineControlPoints GetController(BoxSide side)
        {
            JaggedLineControlPoints controller = null;
            foreach (JaggedLineControlPoints ctl in _ptControllers)
            {
                if (ctl.Side == side)
                {
                    controller = ctl;
                    break;
                }
            }
            return controller;
        }
        #endregion
    }
}
