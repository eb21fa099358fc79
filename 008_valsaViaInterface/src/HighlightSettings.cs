/*
 * Holds a highlight color and an invert-colors flag, and implements IDataSettings and ICloneable.
 * The color starts from Constants.DefaultHighlighterColor. Reset returns it there by changing the
 * existing SimpleColor rather than replacing it.
 */
using System;

namespace valsaVia.Interface
{
    public class HighlightSettings : IDataSettings, ICloneable
    {
        public HighlightSettings()
        {
        }

        public virtual void CopyFrom (IDataSettings data)
        {
            // Null or non-HighlightSettings arguments are ignored. The color is copied into this
            // object's own SimpleColor, so the two settings do not share one color object.
            HighlightSettings mdata = data as HighlightSettings;

            if (mdata != null)
            {

                this.HighlightColor.CopyFrom(mdata.HighlightColor);
                this.InvertColors = mdata.InvertColors;
            }
        }

        public virtual void Reset()
        {
            _highlightColor.SetColor(Constants.DefaultHighlighterColor);
            _invertColors = false;
        }

        public virtual object Clone()
        {
            // Always creates a HighlightSettings, so a derived type needs its own Clone override
            // to be cloned as its own type.
            HighlightSettings data = new HighlightSettings();

            data.CopyFrom(this);

            return data;
        }

        public SimpleColor HighlightColor
        {
            get
            {
                return _highlightColor;
            }
            set
            {
                _highlightColor = value;
            }
        }

        public bool InvertColors
        {
            get
            {
                return _invertColors;
            } 
            set 
            { 
                _invertColors = value;
            }
        }

        private bool _invertColors;
        private SimpleColor _highlightColor = SimpleColor.FromDotNetColor(Constants.DefaultHighlighterColor);
    }
}
