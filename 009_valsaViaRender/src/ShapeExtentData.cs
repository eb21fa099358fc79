/*
 * Wraps a shape together with its rotated extents, which
 * ShapeHelper.GetShapeActualExtentsInRotation computes once at construction. It also provides
 * comparison methods for sorting by the left or top edge of those extents.
 */
namespace valsaVia.Render
{
    using System.Drawing;
    using valsaVia.Interface;

    public class ShapeExtentData
    {
        public ShapeExtentData(IShape shape)
        {
            _shape = shape;
            // With a null shape the box stays an empty RectangleF. The box is a snapshot and does
            // not follow later changes to the shape.
            if (_shape != null)
            {
                _rBox = ShapeHelper.GetShapeActualExtentsInRotation(shape);
            }
        }

        public IShape Shape
        {
            get
            {
                return _shape;
            }
        }

        public RectangleF BodyBox
        {
            get
            {
                return _rBox;
            }
        }

        /// <summary>
        /// A comparison suited to List.Sort: nulls come first, then items in ascending BodyBox.X.
        /// For example, X values of 10 and 25 give -1, and equal X values give 0.
        /// </summary>
        public static int CompareShapeHorizontalPostion(ShapeExtentData obj0, ShapeExtentData obj1)
        {
            if (obj0 == null)
            {
                if (obj1 == null)
                {
                    return 0;
                }

                return -1;
            }

            if (obj1 == null)
            {
                return 1;
            }

            if (obj0.BodyBox.X < obj1.BodyBox.X)
            {
                return -1;
            }

            if (obj0.BodyBox.X == obj1.BodyBox.X)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Uses the same ordering as the horizontal comparer, but with BodyBox.Y instead of X.
        /// </summary>
        public static int CompareShapeVerticalPostion(ShapeExtentData obj0, ShapeExtentData obj1)
        {
            if (obj0 == null)
            {
                if (obj1 == null)
                {
                    return 0;
                }

                return -1;
            }

            if (obj1 == null)
            {
                return 1;
            }

            if (obj0.BodyBox.Y < obj1.BodyBox.Y)
            {
                return -1;
            }

            if (obj0.BodyBox.Y == obj1.BodyBox.Y)
            {
                return 0;
            }

            return 1;
        }

        private RectangleF _rBox;
        private IShape _shape;
    }
}
