/*
 * Base editor for box-shaped shapes, in which the frame and its handles make up the whole edit
 * surface. Custom control points and handle drawing are left empty for subclasses to fill in, and
 * only frame corners accept constrained dragging.
 */
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class RectangleEditor : ShapeEditor
    {
        #region Constructor
        public RectangleEditor()
            : base()
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Unlike the transformed variant, this draws the frame whether or not _supportBoundary is
        /// set.
        /// </summary>
        protected override void DrawFrame(Graphics g)
        {
            RectangleF myBox = GetBodyBox();
            myBox = CoordConverterHelper.Image2View(_imageSpaceConverter, myBox);
            _selectedShapeDrawer.DrawFrameControlPoints(g, myBox);
        }

        protected override void DrawFrameWithTransformation(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF myBox = GetBodyBox();
                myBox = CoordConverterHelper.Image2View(_imageSpaceConverter, myBox);

                PointF pt = _shape.Center;
                pt = CoordConverterHelper.Image2View(_imageSpaceConverter, pt);

                UtilGraphic.RelateToPoint(ref myBox, pt);
                _selectedShapeDrawer.DrawFrameControlPoints(g, myBox);
            }
        }

        public override void DrawControlPoints(Graphics g)
        {
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
        }

        protected override void SetCustomControlPoints()
        {
        }

        public override bool IsCurrentControlPointNormalizable()
        {
            // Only frame corners are normalizable here; every other handle type moves
            // unconstrained.
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            // Delegates to the base corner constraint for whichever handle is current.
            this.ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }
        #endregion
    }
}
