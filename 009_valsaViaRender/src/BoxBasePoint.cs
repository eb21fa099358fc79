/*
 * Describes an anchor on a box edge as a side plus a fraction along that side, clamped to 0..1,
 * with a default of the middle of the right side. CopyFrom copies both values from another
 * instance. The static Flip mirrors a point in place: FlipX and FlipY each swap one pair of
 * opposite sides and invert the fraction on the other pair, while FlipXY does both.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class BoxBasePoint
    {
        private BoxSide _side;
        private double _position;

        public BoxBasePoint()
        {
            _side = BoxSide.Right;
            _position = 0.5;
        }

        public BoxSide Side
        {
            set
            {
                _side = value;
            }
            get
            {
                return _side;
            }
        }

        /// <summary>
        /// Out-of-range values are clamped, so 1.3 stores 1 and -0.2 stores 0. This keeps the 1 -
        /// Position results in Flip within 0..1.
        /// </summary>
        public double Position
        {
            set
            {
                _position = value;
                if (_position < 0)
                {
                    _position = 0;
                }
                if (_position > 1)
                {
                    _position = 1;
                }
            }
            get
            {
                return _position;
            }
        }

        /// <summary>
        /// A null source leaves this point unchanged. The position is written to the field
        /// directly, which is sound because the source's getter returns an already clamped value.
        /// </summary>
        public void CopyFrom(BoxBasePoint obj)
        {
            if (obj != null)
            {
                _side = obj.Side;
                _position = obj.Position;
            }
        }

        /// <summary>
        /// Mirrors the point in place and returns true. It returns false without changes for a null
        /// point or FlipResult.None.
        /// </summary>
        public static bool Flip(BoxBasePoint data, FlipResult flip)
        {
            if (data == null || flip == FlipResult.None)
            {
                return false;
            }

            switch (flip)
            {
                // Under FlipX, Top and Bottom trade places, while a point on Left or Right keeps
                // its side and moves to the mirrored fraction, so 0.2 becomes 0.8.
                case FlipResult.FlipX:
                    switch (data.Side)
                    {
                        case BoxSide.Top:
                            data.Side = BoxSide.Bottom;
                            break;
                        case BoxSide.Bottom:
                            data.Side = BoxSide.Top;
                            break;
                        case BoxSide.Left:
                        case BoxSide.Right:
                            data.Position = 1 - data.Position;
                            break;
                    }
                    break;
                // FlipY is the reverse pairing: the fraction inverts on Top or Bottom, and Left
                // and Right trade places.
                case FlipResult.FlipY:
                    switch (data.Side)
                    {
                        case BoxSide.Top:
                        case BoxSide.Bottom:
                            data.Position = 1 - data.Position;
                            break;
                        case BoxSide.Left:
                            data.Side = BoxSide.Right;
                            break;
                        case BoxSide.Right:
                            data.Side = BoxSide.Left;
                            break;
                    }
                    break;
                // FlipXY swaps every side for its opposite and also inverts the fraction, whatever
                // the side, so Left at 0.3 becomes Right at 0.7.
                case FlipResult.FlipXY:
                    switch (data.Side)
                    {
                        case BoxSide.Top:
                            data.Side = BoxSide.Bottom;
                            break;
                        case BoxSide.Bottom:
                            data.Side = BoxSide.Top;
                            break;
                        case BoxSide.Left:
                            data.Side = BoxSide.Right;
                            break;
                        case BoxSide.Right:
                            data.Side = BoxSide.Left;
                            break;
                    }
                    data.Position = 1 - data.Position;
                    break;
            }

            // Any flip value not matched above leaves the point unchanged but still returns true.
            return true;
        }
    }
}
