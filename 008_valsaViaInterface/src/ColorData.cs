/*
 * Wraps a System.Drawing.Color with a flag that says whether a color is set; the defaults are
 * white with the flag on.
 */
namespace valsaVia.Interface
{
    using System;

    using System.Drawing;

    public class ColorData : ICloneable
    {
        private Color _cr;
        private bool _hasColor;

        public ColorData()
        {
            _cr = Color.White;
            _hasColor = true;
        }

        public ColorData(Color cr)
        {
            _cr = cr;
            _hasColor = true;
        }

        public ColorData(Color cr, bool hasColor)
        {
            _cr = cr;
            _hasColor = hasColor;
        }

        public Color Color
        {
            get { return _cr; }
            set { _cr = value; }
        }

        public bool HasColor
        {
            get { return _hasColor; }
            set { _hasColor = value; }
        }

        public void CopyFrom(ColorData data)
        {
            if (data != null)
            {
                _cr = data.Color;
                _hasColor = data.HasColor;
            }
        }
        /// <summary>
        /// Both fields are value types, so the shallow member-wise copy is already independent of
        /// the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Equal when the colors match under the Color == operator and the flags match. That
        /// operator also compares named-color state, so Color.White is not equal to the same ARGB
        /// value made by FromArgb.
        /// </summary>
        public override bool Equals(object obj)
        {
            ColorData colorData = obj as ColorData;
            if (colorData == null)
            {
                return false;
            }

            return colorData.Color == _cr && colorData.HasColor == HasColor;
        }
    }
}
