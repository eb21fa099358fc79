/*
 * Plain property bag for an arrowhead shape, holding its rotation, body box, fill and line
 * colours, outline thickness and centre.
 */
namespace valsaVia.Render
{
	using System.Drawing;
	using valsaVia.Interface;

	internal class LineArrowHeadShapeBasicProperties
    {
        public double Rotation
        {
            get;
            set;
        }
        public RectangleF BodyBox
        {
            get;
            set;
        }
        public SimpleColor FillColor
        {
            get;
            set;
        }
        public SimpleColor LineColor
        {
            get;
            set;
        }
        public double OutlineThickness
        {
            get;
            set;
        }
        public PointF Center
        {
        	get;
        	set;
        }
        /// <summary>
        /// Both colours get fresh SimpleColor instances, so neither is null on a new object.
        /// Rotation, thickness and centre start at zero, and the body box is empty.
        /// </summary>
        public LineArrowHeadShapeBasicProperties()
        {
            FillColor = new SimpleColor();
            LineColor = new SimpleColor();
            BodyBox = new RectangleF();
        }
    }
}
