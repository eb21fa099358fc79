/*
 * A mutable ARGB colour stored as four bytes, with alpha defaulting to 255. It converts to and
 * from System.Drawing.Color and packed 0xRRGGBB integers. The SetColor overloads that take only
 * red, green and blue, and SetRGBColor, force alpha to 255; SetBaseColor leaves alpha unchanged.
 * White, Black and Transparent build a new instance on each access, so callers may modify the
 * result. Equality compares all four channels.
 */
using System;
using System.Drawing;

namespace valsaVia.Interface
{
    public class SimpleColor : ICloneable
    {
        private byte _r;
        private byte _g;
        private byte _b;
        private byte _a = 255;  // Alpha

        /// <summary>
        /// Leaves red, green and blue at 0 with alpha 255, giving opaque black.
        /// </summary>
        public SimpleColor()
        {
        }

        public SimpleColor(byte r, byte g, byte b)
        {
            _r = r;
            _g = g;
            _b = b;
            _a = 255;
        }

        /// <summary>
        /// Alpha comes first here, unlike the three-argument constructor. Transparent uses this
        /// overload: new SimpleColor(0, 255, 255, 255) is white with alpha 0.
        /// </summary>
        public SimpleColor(byte a, byte r, byte g, byte b)
        {
            _r = r;
            _g = g;
            _b = b;
            _a = a;
        }

        /// <summary>
        /// A null argument throws NullReferenceException.
        /// </summary>
        public SimpleColor(SimpleColor cr)
        {
            _r = cr.R;
            _g = cr.G;
            _b = cr.B;
            _a = cr.Alpha;
        }

        public byte R
        {
            get { return _r; }
            set { _r = value; }
        }

        public byte G
        {
            get { return _g; }
            set { _g = value; }
        }

        public byte B
        {
            get { return _b; }
            set { _b = value; }
        }

        public byte Alpha
        {
            get { return _a; }
            set { _a = value; }
        }

        /// <summary>
        /// For 0x336699, red is 0x33, green 0x66 and blue 0x99, and alpha becomes 255. Bits above
        /// the low 24 are discarded.
        /// </summary>
        public void SetRGBColor(int rgb)
        {
            _a = 255;
            _r = (byte)((rgb >> 16) & 0xFF);
            _g = (byte)((rgb >> 8) & 0xFF);
            _b = (byte)((rgb) & 0xFF);
        }

        /// <summary>
        /// Alpha comes from the parameter, so the Color's own alpha is ignored.
        /// </summary>
        public void SetColor(byte alpha, Color baseColor)
        {
            _a = alpha;
            _r = baseColor.R;
            _g = baseColor.G;
            _b = baseColor.B;
        }

        /// <summary>
        /// The returned Color is built from red, green and blue only, so it is opaque; the alpha
        /// comes back separately.
        /// </summary>
        public void GetColor(out byte alpha, out Color baseColor)
        {
            alpha = _a;
            baseColor = Color.FromArgb(_r, _g, _b);
        }

        /// <summary>
        /// Changes red, green and blue but keeps the current alpha.
        /// </summary>
        public void SetBaseColor(Color crBase)
        {
            _r = crBase.R;
            _g = crBase.G;
            _b = crBase.B;
        }

        public void SetBaseColor(SimpleColor crBase)
        {
            if (crBase != null)
            {
                _r = crBase.R;
                _g = crBase.G;
                _b = crBase.B;
            }
        }

        public void SetColor(byte a, byte r, byte g, byte b)
        {
            _r = r;
            _g = g;
            _b = b;
            _a = a;
        }

        public void SetColor(byte r, byte g, byte b)
        {
            _r = r;
            _g = g;
            _b = b;
            _a = 255;
        }

        /// <summary>
        /// Same unpacking as SetRGBColor, so alpha becomes 255.
        /// </summary>
        public void SetColor(int rgb)
        {
            _a = 255;
            _r = (byte)((rgb >> 16) & 0xFF);
            _g = (byte)((rgb >> 8) & 0xFF);
            _b = (byte)((rgb) & 0xFF);
        }

        /// <summary>
        /// Takes the Color's own alpha, unlike SetColor(byte, Color).
        /// </summary>
        public void SetColor(Color cr)
        {
            _a = cr.A;
            _r = cr.R;
            _g = cr.G;
            _b = cr.B;
        }

        public void CopyFrom(SimpleColor data)
        {
            if (data != null)
            {
                _a = data.Alpha;
                _r = data.R;
                _g = data.G;
                _b = data.B;
            }
        }

        public static SimpleColor FromRGB(int rgb)
        {
            byte r = (byte)((rgb >> 16) & 0xFF);
            byte g = (byte)((rgb >> 8) & 0xFF);
            byte b = (byte)((rgb) & 0xFF);

            return new SimpleColor(r, g, b);
        }

        public static Color ToDotNetColor(SimpleColor simpleColor)
        {
            return Color.FromArgb(simpleColor.Alpha, simpleColor.R, simpleColor.G, simpleColor.B);
        }

        /// <summary>
        /// Drops alpha, so the result is opaque.
        /// </summary>
        public static Color GetBaseColor(SimpleColor simpleColor)
        {
            return Color.FromArgb(simpleColor.R, simpleColor.G, simpleColor.B);
        }

        public static SimpleColor FromDotNetColor(Color cr)
        {
            return new SimpleColor(cr.A, cr.R, cr.G, cr.B);
        }

        public static SimpleColor White
        {
            get
            {
                return new SimpleColor(255, 255, 255);
            }
        }

        public static SimpleColor Black
        {
            get
            {
                return new SimpleColor(0, 0, 0);
            }
        }

        public static SimpleColor Transparent
        {
            get
            {
                return new SimpleColor(0, 255, 255, 255);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// All fields are bytes, so the memberwise copy is fully independent of the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Null or a non-SimpleColor object gives false. Otherwise all four channels must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            SimpleColor item = obj as SimpleColor;
            if (item == null)
            {
                return false;
            }

            return (_r == item.R && _g == item.G && _b == item.B && _a == item.Alpha);
        }
    }
}
