/*
 * Chooses the resize cursor for a sizing handle so that it follows the shape's rotation. The
 * handle's direction index is shifted by a rotation index taken from a table of thresholds,
 * wrapping within the eight directions.
 */
namespace valsaVia.Editor
{
    using valsaVia.Interface;

    internal class SizeCursorController
    {
        private const int ElementCount = 8;
        private const double AllowRange = 15.0;
        private EditCursorType[] _cursors;
        /// <summary>
        /// Upper bounds of the rotation buckets, tested in order: below 15 gives 0, below 75 gives
        /// 1, below 105 gives 2, and so on up to 345.
        /// </summary>
        private double[] _rotationRanges;

        public SizeCursorController()
        {
            _cursors = new EditCursorType[ElementCount];
            _cursors[(int)SizeDirection.Top] = EditCursorType.SizeNS;
            _cursors[(int)SizeDirection.TopRight] = EditCursorType.SizeNESW;
            _cursors[(int)SizeDirection.Right] = EditCursorType.SizeWE;
            _cursors[(int)SizeDirection.BottomRight] = EditCursorType.SizeNWSE;
            _cursors[(int)SizeDirection.Bottom] = EditCursorType.SizeNS;
            _cursors[(int)SizeDirection.BottomLeft] = EditCursorType.SizeNESW;
            _cursors[(int)SizeDirection.Left] = EditCursorType.SizeWE;
            _cursors[(int)SizeDirection.TopLeft] = EditCursorType.SizeNWSE;

            _rotationRanges = new double[ElementCount];
            _rotationRanges[(int)SizeDirection.Top] = AllowRange;
            _rotationRanges[(int)SizeDirection.TopRight] = 75.0;
            _rotationRanges[(int)SizeDirection.Right] = 105.0;
            _rotationRanges[(int)SizeDirection.BottomRight] = 165.0;
            _rotationRanges[(int)SizeDirection.Bottom] = 195.0;
            _rotationRanges[(int)SizeDirection.BottomLeft] = 255.0;
            _rotationRanges[(int)SizeDirection.Left] = 285.0;
            _rotationRanges[(int)SizeDirection.TopLeft] = 345.0;
        }

        public EditCursorType GetCursorType(SizeDirection direction, double rotation)
        {
            EditCursorType cursor = EditCursorType.SizeAll;
            // The rotation index is added with wraparound, so each rotation step moves a handle's
            // cursor to the next slot. Example: a rotation of 90 gives index 2, which shifts
            // direction slot 7 to slot 1.
            int index = (int)direction % ElementCount;
            int rotationIndex = CalcRotationIndex(rotation);
            index = (index + rotationIndex) % ElementCount;
            // A negative direction value keeps a negative remainder here and falls back to
            // SizeAll.
            if (index >= 0 && index < ElementCount)
            {
                cursor = _cursors[index];
            }

            return cursor;
        }

        private int CalcRotationIndex(double rotation)
        {
            int index = 0;
            // Rotations of 345 or more match no bound and keep index 0, like rotations below 15;
            // negative rotations also give 0.
            for (int i = 0; i < ElementCount; ++i)
            {
                if (rotation < _rotationRanges[i])
                {
                    index = i;
                    break;
                }
            }

            return index;
        }
    }
}
