/*
 * Holds a font's name, size, colour and style, starting as 12-point regular Arial in the default
 * foreground colour. CopyFrom writes into the existing colour object, Clone builds a new instance
 * through it, and Reset restores the starting values.
 */
using System;
using System.Drawing;

namespace valsaVia.Interface
{
    public class FontSettings : IDataSettings, ICloneable
    {
        private string _name = "Arial";
        private float _size = 12;
        private SimpleColor _cr = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
        /// <summary>
        /// Left unset, this is FontStyle.Regular, the enum's zero value, which matches what Reset
        /// assigns.
        /// </summary>
        private System.Drawing.FontStyle _style;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public float Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public SimpleColor Color
        {
            get { return _cr; }
            set { _cr = value; }
        }

        public System.Drawing.FontStyle FontStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            FontSettings res = new FontSettings();
            res.CopyFrom(this);
            return res;
        }

        #endregion

        #region IDataSettings Members

        /// <summary>
        /// Arguments that are null or not a FontSettings are ignored; the size is copied as is,
        /// with no range check.
        /// </summary>
        public void CopyFrom(IDataSettings data)
        {
            FontSettings settings = data as FontSettings;
            if (settings != null)
            {
                _name = settings.Name;
                _size = settings.Size;
                _cr.CopyFrom(settings.Color);
                _style = settings.FontStyle;
            }
        }

        public void Reset()
        {
            _name = "Arial";
            _size = 12;
            _cr.SetColor(Constants.DefaultForegroundColor);
            _style = System.Drawing.FontStyle.Regular;
        }

        #endregion
    }
}
