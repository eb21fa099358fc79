/*
 * Rotation helpers that use SimpleTransformer to turn polygon points or body-box corners about a
 * shape's Center by its Rotation, and that rotate a whole shape about any pivot.
 */
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    // 对于Shape的操作
    public class UtilShapeOperation
    {
        // 将Shape上的PolygonPoints进行旋转.
        public static List<PointF> RotatePolygonPoints(ShapePolygon shape)
        {
            if (shape == null)
            {
                return null;
            }

            // The points from GetData go through UtilData.ClonePoints and are transformed only
            // when the shape is InRotation, so a shape that is not rotated returns them at their
            // stored positions.
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());

            if (shape.InRotation)
            {
                PointF ptCenter = shape.Center;
                SimpleTransformer transformer = new SimpleTransformer();
                transformer.Init(shape.Rotation, ptCenter.X, ptCenter.Y);

                transformer.TransformPoints(pts);
            }

            return pts;
        }

        // 将Set中的RotatePoints
        public static void RotatePoints(List<PointF> pts, double rotation, PointF ptCenter)
        {
            SimpleTransformer transformer = new SimpleTransformer();
            transformer.Init(rotation, ptCenter.X, ptCenter.Y);

            // The list is transformed in place, and nothing is returned.
            transformer.TransformPoints(pts);
        }

        // 将body box的四个角旋转到Shape真正的位置
        public static List<PointF> RotateShapeBodyBox(IShape shape)
        {
            // The four corners of the body box, or of Extent when there is no body box, are turned
            // about Center.
            List<PointF> pts = UtilGraphic.GetCorners(UtilShape.GetShapeOriginalBodyBox(shape));

            if (shape.InRotation)
            {
                PointF ptCenter = shape.Center;
                SimpleTransformer transformer = new SimpleTransformer();
                transformer.Init(shape.Rotation, ptCenter.X, ptCenter.Y);

                transformer.TransformPoints(pts);
            }

            return pts;
        }

        // 将形象绕一个指定的点进行旋转
        public static void RotateShapeAroundPoint(IShape shape, PointF pt, double rotation)
        {
            if (shape == null)
            {
                return;
            }

            // Rotation is updated first, then Center moves along a circle about pt by the same
            // angle, and the shape is translated by the change in its center, so both orientation
            // and position follow the pivot.
            shape.Rotation += rotation;
            // 调整vCenter位置
            PointF ptNewCenter = shape.Center;
            // The angle passed in is in degrees.
            double radian = UnitConverter.Degree2Radian(rotation);
            UtilGraphic.RotatePoint(pt, ref ptNewCenter, radian);

            // 调整Shape位置
            float dx, dy;
            dx = ptNewCenter.X - shape.Center.X;
            dy = ptNewCenter.Y - shape.Center.Y;
            shape.TranslateShape(dx, dy);
        }

        public static void ResizeShapeToBox(IShape shape, RectangleF r, double rotation)
        {
        }

        // 根据新的box重定义r1到r2
        static RectangleF ResizeWithRectangle(RectangleF rOrg, RectangleF rNew, RectangleF rOrg2)
        {
            // The offset of rOrg2 from rOrg's origin, and its size, are scaled by rOrg.Width /
            // rNew.Width (height likewise) and re-anchored at rNew; a non-positive new width or
            // height puts that coordinate at rNew's edge with size 0.
            float x = (rNew.Width > 0) ? (rOrg.Width / rNew.Width * (rOrg2.X - rOrg.X) + rNew.X) : rNew.X;
            float y = (rNew.Height > 0) ? (rOrg.Height / rNew.Height * (rOrg2.Y - rOrg.Y) + rNew.Y) : rNew.Y;
            float width = (rNew.Width > 0) ? (rOrg.Width / rNew.Width * rOrg2.Width) : 0;
            float height = (rNew.Height > 0) ? (rOrg.Height / rNew.Height * rOrg2.Height) : 0;

            return new RectangleF(x, y, width, height);
        }
    }
}
