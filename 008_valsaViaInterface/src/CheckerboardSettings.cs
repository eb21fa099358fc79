/*
 * Describes a checkerboard pattern as two colours and a square size kept between 2 and 50. The
 * constructor starts with gray 191 and white at size 8. Reset restores those values by rewriting
 * the existing colour objects, and CopyFrom and Equals transfer or compare the colours and size
 * together.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public class CheckerboardSettings
    {
        public const int MaxSize = 50;
        public const int MinSize = 2;
        public const int DefaultSize = 8;

        private SimpleColor _color1;
        private SimpleColor _color2;
        private int _size;

        public CheckerboardSettings()
        {
            // Default color is gray 191.
            _color1 = new SimpleColor(191, 191, 191);
            // White.
            _color2 = new SimpleColor(255, 255, 255);

            // Goes through the setter, so the default passes the same clamp as any other size.
            Size = DefaultSize;
        }

        /// <summary>
        /// Writes into the existing colour objects instead of replacing them; a null argument is
        /// ignored.
        /// </summary>
        public void CopyFrom(CheckerboardSettings data)
        {
            if (data == null) return;

            Color1.CopyFrom(data.Color1);
            Color2.CopyFrom(data.Color2);
            Size = data.Size;
        }

        /// <summary>
        /// Rewrites both existing colour objects in place rather than creating new ones.
        /// </summary>
        public void InitWithDefaultColor()
        {
            // Default color is gray 191.
            _color1.SetColor(255, 191, 191, 191);
            // White.
            _color2.SetColor(255, 255, 255, 255);
        }

        public void Reset()
        {
            InitWithDefaultColor();
            Size = DefaultSize;
        }

        public SimpleColor Color1
        {
            get { return _color1; }
            set { _color1 = value; }
        }

        public SimpleColor Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }
        
        public int Size
        {
            get { return _size; }
            // Clamps to MinSize..MaxSize: 1 becomes 2, 80 becomes 50, and 8 stays 8.
            set
            {
                _size = value;
                UtilValueRange.ClampInt(ref _size, MinSize, MaxSize);
            }
        }

        /// <summary>
        /// Two settings are equal when their size and both colours match; an object that is not a
        /// CheckerboardSettings compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CheckerboardSettings other = obj as CheckerboardSettings;
            if (other == null) return false;
            if (Size != other.Size) return false;
            if (Color1 == null && other.Color1 != null) return false;
            if (!Color1.Equals(other.Color1)) return false;
            if (Color2 == null && other.Color2 != null) return false;
            if (!Color2.Equals(other.Color2)) return false;
            return true;
        }
    }
}
