using System.Drawing;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Edit tool for modifying JaggedRect
    /// </summary>
    internal class JaggedRectEditor : RectangleEditor
    {
        #region members

        /// <summary>
        /// Owns the wave-height and irregular-wave handles for each side of the box, separate from
        /// the shared control point list.
        /// </summary>
        private JaggedRectControlPointsManager _jaggedControlPointManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public JaggedRectEditor()
            : base()
        {
            //The base class has created an instance of selected shape drawer,
            //so we must make sure the inner _selectedShapeDrawer is not null
            _jaggedControlPointManager = new JaggedRectControlPointsManager(_selectedShapeDrawer);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The rectangle's handles go in first, then the jagged handles are rebuilt from the
        /// current shape data.
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            base.SetCustomControlPoints();
            this.UpdateJaggedLineControlPoints();
        }

        public override void DrawControlPoints(Graphics g)
        {
            base.DrawControlPoints(g);
            _jaggedControlPointManager.DrawControlPoints(g);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            base.DrawControlPointsWithTransformation(g);
            _jaggedControlPointManager.DrawControlPointsWithTransformation(g, _shape.Center);
        }

        /// <summary>
        /// Live preview: after a jagged handle moves, the manager's data is pushed back onto the
        /// shape so the change is drawn at once.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            base.MoveCustomControlPointTo(shape, ptControl, x, y);
            ShapeJaggedRectangle shapeJaggedRect = shape as ShapeJaggedRectangle;
            switch (ptControl.Type)
            {
                case ControlPointType.JaggedWaveHeight:
                    // SubType holds the box side the handle belongs to.
                    _jaggedControlPointManager.MoveWaveHeightPointTo((BoxSide)ptControl.SubType, x, y);
                    break;
                case ControlPointType.JaggedWave:
                    _jaggedControlPointManager.MoveIrregularPointTo((BoxSide)ptControl.SubType, x, y);
                    break;
            }

            //we must update the data so that the "changed" can be updated, then we can show it on the editing area.
            this.UpdateDataForShape(shapeJaggedRect);
        }

        /// <summary>
        /// Request path: a modify request is sent only when the manager reports a real change, so
        /// still drags raise no events.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            bool change = false;
            base.MoveCustomControlPointTo(ptControl, x, y);
            switch (ptControl.Type)
            {
                case ControlPointType.JaggedWaveHeight:
                    change = _jaggedControlPointManager.MoveWaveHeightPointTo((BoxSide)ptControl.SubType, x, y);
                    break;
                case ControlPointType.JaggedWave:
                    change = _jaggedControlPointManager.MoveIrregularPointTo((BoxSide)ptControl.SubType, x, y);
                    break;
            }

            if (change)
            {
                this.AskToUpdateDataForCurrentShape();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Keeps the manager and the shared list in step: all old jagged handles are removed by
        /// type before the manager's current set is added.
        /// </summary>
        private void UpdateJaggedLineControlPoints()
        {
            ShapeJaggedRectangle jaggedRect = _shape as ShapeJaggedRectangle;
            if (jaggedRect == null)
            {
                return;
            }

            //The manager can automatically update the control points when the shape data has changed
            _jaggedControlPointManager.UpdateControlPoints(_imageSpaceConverter, jaggedRect.BodyBox, jaggedRect.JaggedRectData);
            //remove the old wave point, because the control point list is not the same as the manager's list. 
            _controlPointManager.RemoveControlPointByType(ControlPointType.JaggedWaveHeight);//use RemoveControlPointByType instead of RemoveControlPoint
            // Removing by type clears every handle of that type, however many sides there are.
            _controlPointManager.RemoveControlPointByType(ControlPointType.JaggedWave);

            List<ControlPoint> controls = _jaggedControlPointManager.GetControlPoints();

            foreach (ControlPoint pt in controls)
            {
                _controlPointManager.AddControlPoint(pt);
            }
        }

        /// <summary>
        /// Builds fresh data from the manager and rebuilds the shape's render resources so the
        /// preview matches. A null shape is ignored.
        /// </summary>
        private void UpdateDataForShape(ShapeJaggedRectangle shape)
        {
            if (shape != null)
            {
                JaggedRectData data = new JaggedRectData();
                _jaggedControlPointManager.GetData(data);
                shape.SetData(data);
                shape.UpdateResource();
            }
        }

        private void AskToUpdateDataForCurrentShape()
        {
            // A new data object is sent so the request does not share the manager's state.
            JaggedRectData data = new JaggedRectData();
            _jaggedControlPointManager.GetData(data);
            ShapeDataItem item = new ShapeDataItem(ShapePropertyType.JaggedRectData, data);
            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
        }

        #endregion
    }
}
