/*
 * Holds an arrow head's type and two integer size factors, and turns a line thickness plus those
 * factors into a drawn width and length. Clone gives an independent copy because every field is a
 * plain value. CopyFrom overwrites this instance and ignores null. The two static
 * CalcArrowHeadSize overloads need no instance and differ only in a final scale factor.
 */
using System;

namespace valsaVia.Interface
{
    public class ArrowHead : ICloneable
    {
        public const int DefaultArrowHeadHeightFactor = 1;
        public const int DefaultArrowHeadWidthFactor = 2;
        ArrowHeadType _type;
        int _heightFactor;
        int _widthFactor;

        public ArrowHead()
        {
            _type = ArrowHeadType.None;
            _heightFactor = DefaultArrowHeadHeightFactor;
            _widthFactor = DefaultArrowHeadWidthFactor;
        }

        public ArrowHeadType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public int HeightFactor
        {
            get
            {
                return _heightFactor;
            }
            set
            {
                _heightFactor = value;
            }
        }

        public int WidthFactor
        {
            get
            {
                return _widthFactor;
            }
            set
            {
                _widthFactor = value;
            }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public void CopyFrom(ArrowHead data)
        {
            if (data != null)
            {
                _type = data.Type;
                _heightFactor = data.HeightFactor;
                _widthFactor = data.WidthFactor;
            }
        }

        /// <summary>
        /// Factors below 1 are raised to 1 first. Width is the thickness times heightFactor, plus
        /// 4. For None and Arrow, length is 0.866 × width × widthFactor; every other type gets a
        /// length equal to the width. Example: thickness 2 with factors 1 and 2 gives width 6 and
        /// length about 10.39.
        /// </summary>
        public static void CalcArrowHeadSize(float lineThickness,
            ArrowHeadType type, int heightFactor, int widthFactor,
            out float width, out float length)
        {
            if (heightFactor <= 1)
                heightFactor = 1;
            if (widthFactor <= 1)
                widthFactor = 1;

            width = lineThickness * heightFactor + (float)4.0;
            switch (type)
            {
                case ArrowHeadType.None:
                case ArrowHeadType.Arrow:
                    length = (float)(0.866 * width * widthFactor);
                    break;
                default:
                    length = width;
                    break;
            }
        }

        public static void CalcArrowHeadSize(float scaleFactor, float lineThickness,
            ArrowHeadType type, int heightFactor, int widthFactor,
            out float width, out float length)
        {
            if (heightFactor <= 1)
                heightFactor = 1;
            if (widthFactor <= 1)
                widthFactor = 1;

            // The scale multiplies the whole width, the added 4 included, so the length scales
            // with it. Thickness 2, factors 1 and 2 and scale 2 give width 12 and length about
            // 20.78.
            width = (lineThickness * heightFactor + (float)4.0) * scaleFactor;
            switch (type)
            {
                case ArrowHeadType.None:
                case ArrowHeadType.Arrow:
                    length = (float)(0.866 * width * widthFactor);
                    break;
                default:
                    length = width;
                    break;
            }
        }
    }
}
