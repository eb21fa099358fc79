/*
 * Mutable data for one leader line: where it starts, which direction it points, the point it
 * points to, a mid-point distance and the size of its associated shape.
 */
namespace valsaVia.Render
{
    using System.Drawing;
    using valsaVia.Interface;

    public class LeaderLineData
    {
        public PointF StartPoint
        {
            get
            {
                return _ptStart;
            }
            set
            {
                _ptStart = value;
            }
        }

        public PointingDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }

        public PointF PointTo
        {
            get
            {
                return _ptPointTo;
            }
            set
            {
                _ptPointTo = value;
            }
        }

        public double MidPointDistance
        {
            get
            {
                return _midPointDistance;
            }
            set
            {
                _midPointDistance = value;
                // Negative distances are clamped after the assignment, so the getter never returns
                // a negative value. For example, assigning -4.5 stores 0.
                if (_midPointDistance < 0)
                {
                    _midPointDistance = 0;
                }
            }
        }

        public SizeF AssociatedShapeSize
        {
            get
            {
                return _associatedShapeSize;
            }
            set
            {
                _associatedShapeSize = value;
            }
        }

        /// <summary>
        /// All fields start at their default values: empty points and size, a distance of 0 and the
        /// zero value of PointingDirection.
        /// </summary>
        private PointF _ptStart;
        private PointF _ptPointTo;
        private PointingDirection _direction;
        private double _midPointDistance;
        private SizeF _associatedShapeSize;
    }
}
