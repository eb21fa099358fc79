/*
 * Holds an arc's start point, end point and mid-point distance, with no validation.
 */
namespace valsaVia.Render
{
    using System.Drawing;

    public class Arc2Data
    {
        public PointF StartingPoint { get; set; }
        public PointF EndingPoint { get; set; }
        public double MidPointDistance { get; set; }
    }
}
