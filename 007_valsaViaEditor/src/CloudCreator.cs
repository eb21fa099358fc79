using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creates a cloud inside the dragged box.
    /// </summary>
    internal class CloudCreator:RectangleCreator
    {
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCloud();
                SetDefaultSettingsForShape();
            }
        }

        /// <summary>
        /// Update shape data passing in current rectangle
        /// </summary>
        protected override void UpdateShapeData()
        {
            var shape = (ShapeCloud)_shape;
            var r = UtilGraphic.ConstructRectangle(_left, _top, _right, _bottom);
            shape.SetData(r);
            // The flip comes from the drag direction, so dragging up or left mirrors the cloud.
            var flip = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);
            shape.CurrentFlip = flip;
        }

        ///<summary>
        /// 检查大小，如果大小不满足实际的长度要求则赋与初值大小
        ///</summary>
        protected override void CheckShapeSize()
        {
            if (_shape == null)
                return;
            if (_mouseMoved) //mouse moved, compute the size of the rectangle from 
                return;           //mouse position directly

            // A plain click with no drag gives a 120 by 90 box with its top-left corner at the
            // click.
            var r = new RectangleF(_xImageOrg, _yImageOrg, 120, 90);
            _shape.Extent = r;
        }  
    }
}
