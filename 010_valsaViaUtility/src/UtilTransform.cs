/*
 * Rotates points about a center, or offsets about the origin. Each call builds a fresh
 * SimpleTransformer initialized with the negated rotation.
 */
using System.Drawing;

namespace valsaVia.Utility
{
public class UtilTransform
{
    public static void RotatePoint(double rotation, PointF ptCenter,
        ref double x, ref double y)
    {
        PointF point = new PointF((float)x, (float)y);

        SimpleTransformer trans = new SimpleTransformer();
        trans.Init(-rotation, ptCenter.X, ptCenter.Y);

        trans.TransformPointAroundCenter(ref point);

        // The center is added back to the transformed coordinates to give the final position in
        // the caller's space.
        x = point.X + ptCenter.X;
        y = point.Y + ptCenter.Y;
    }

    public static void RotatePoint(double rotation, PointF ptCenter,
        ref float x, ref float y)
    {
        PointF point = new PointF(x, y);
        SimpleTransformer trans = new SimpleTransformer();
        trans.Init(-rotation, ptCenter.X, ptCenter.Y);
        trans.TransformPointAroundCenter(ref point);
        x = point.X + ptCenter.X;
        y = point.Y + ptCenter.Y;
    }

    /// <summary>
    /// Applies the same negated rotation with center 0,0, changing the offset in place through its
    /// ref parameters.
    /// </summary>
    public static void ProjectOffsetOnRotatedObject(
        double rotation, //in degrees 
        ref double offsetX, ref double offsetY)
    {
        SimpleTransformer trans = new SimpleTransformer();
        trans.Init(-rotation, 0, 0);
        trans.TransformPoint(ref offsetX, ref offsetY);
    }

}
}
