/*
 * A mutable pair of X and Y doubles that starts at (0, 0). CopyFrom takes both values from another
 * offset and ignores null, and Reset returns to (0, 0).
 */
namespace valsaVia.Interface
{
    public class Offset
    {
        double _x;
        double _y;

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public void CopyFrom(Offset obj)
        {
            if (obj != null)
            {
                _x = obj.X;
                _y = obj.Y;
            }
        }

        public void Reset()
        {
            _x = 0.0;
            _y = 0.0;
        }
    }
}
