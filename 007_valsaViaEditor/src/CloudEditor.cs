/*
 * Adds flipping to rectangle-style box resizing for cloud shapes.
 */
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// 云形图形的编辑器。
    /// </summary>
    internal class CloudEditor : RectangleEditor
    {
        #region Construction
        public CloudEditor()
        {
 
        }
        #endregion  // Construction

        #region Public method

        /// <summary>
        /// 移动框形控制点到指定位置。
        /// </summary>
        /// <param name="shape">图形。</param>
        /// <param name="type">控制点类型。</param>
        /// <param name="x">横坐标位置。</param>
        /// <param name="y">纵坐标位置。</param>
        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            // Keeps the box from before the base resize, since DetermineFlipForBoxResize compares
            // it with the handle type and new position to decide which flip the cloud gets
            // afterwards; the cast expects a ShapeCloud.
            ShapeCloud thisShape = shape as ShapeCloud;
            RectangleF rcBackup = thisShape.BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(rcBackup, type, x, y);
            thisShape.FlipShape(flipResult);
        }
        #endregion  // Public method
    }
}
