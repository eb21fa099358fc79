/*
 * Stores one point as float coordinates together with a type and an integer subtype.
 */
namespace valsaVia.Interface
{
    public class ControlPoint
    {
        /// <summary>
        /// Leaves the type at Unknown, from the field initializer, and the subtype and both
        /// coordinates at 0.
        /// </summary>
        public ControlPoint()
        {
        }

        /// <summary>
        /// The subtype is not set here, so it stays 0.
        /// </summary>
        public ControlPoint(ControlPointType type, float x, float y)
        {
            _type = type;
            _x = x;
            _y = y;
        }

        public ControlPoint(ControlPointType type, int subType, float x, float y)
        {
            _type = type;
            _subType = subType;
            _x = x;
            _y = y;
        }

        private int _subType;
        private float _x;
        private float _y;
        /// <summary>
        /// The initializer runs before every constructor body, so Unknown holds unless a
        /// constructor passes a type.
        /// </summary>
        private ControlPointType _type = ControlPointType.Unknown;

        public ControlPointType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public int SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        public float X
        {
            get { return _x; }
            set { _x = value; }
        }

        public float Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }
}
