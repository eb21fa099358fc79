/*
 * Groups a shape's style into six parts: font, outline, fill, text effect, effect and
 * miscellaneous settings. Each part is a separately owned object. Reset and CopyFrom forward to
 * every part in place. Clone creates a new StyleSettings, replaces four of its parts with clones
 * of this instance's parts, and copies the effect and miscellaneous parts into the objects the new
 * instance already created.
 */
using System;

namespace valsaVia.Interface
{
	public class StyleSettings : ICloneable
	{
		private FontSettings _fontSettings;
		private OutlineSettings _lineSettings;
		private FillSettings _fillSettings;
        private TextEffectSettings _textEffectSettings;
        private EffectSettings _effectSettings;
        private ShapeMiscSettings _miscSettings;

		public StyleSettings()
		{
			_fontSettings = new FontSettings();
			_lineSettings = new OutlineSettings();
			_fillSettings = new FillSettings();
            _textEffectSettings = new TextEffectSettings();
            _effectSettings = new EffectSettings();
            _miscSettings =  new ShapeMiscSettings();
		}


        public FontSettings FontSettings
		{
			get { return _fontSettings; }
			set { _fontSettings = value; }
		}

		public OutlineSettings LineSettings
		{
			get { return _lineSettings; }
			set { _lineSettings = value; }
		}

		public FillSettings FillSettings
		{
			get { return _fillSettings; }
			set { _fillSettings = value; }
		}

        public TextEffectSettings TextEffect
        {
            get { return _textEffectSettings; }
            set { _textEffectSettings = value; }
        }

        public EffectSettings EffectSettings
        {
            get { return _effectSettings; }
            set { _effectSettings = value; }
        }

        public ShapeMiscSettings MiscSettings
        {
            get { return _miscSettings; }
            set { _miscSettings = value; }
        }

        public void Reset()
        {
            _fontSettings.Reset();
            _lineSettings.Reset();
            _fillSettings.Reset();
            _textEffectSettings.Reset();
            _effectSettings.Reset();
            _miscSettings.Reset();
        }

        /// <summary>
        /// The four casts require each part's Clone to return its own type, or they throw
        /// InvalidCastException.
        /// </summary>
        public object Clone()
        {
            StyleSettings settings = new StyleSettings();

            settings.FontSettings = (FontSettings)this.FontSettings.Clone();
            settings.LineSettings = (OutlineSettings)this.LineSettings.Clone();
            settings.FillSettings = (FillSettings)this.FillSettings.Clone();
            settings.TextEffect = (TextEffectSettings)this.TextEffect.Clone();
            settings.MiscSettings.CopyFrom(this.MiscSettings);
            settings.EffectSettings.CopyFrom(this.EffectSettings);

            return settings;
        }

        /// <summary>
        /// A null source does nothing. Every part is copied in place, so references to the parts
        /// stay valid.
        /// </summary>
        public void CopyFrom(StyleSettings data)
        {
            if (data != null)
            {
                _fontSettings.CopyFrom(data.FontSettings);
                _lineSettings.CopyFrom(data.LineSettings);
                _fillSettings.CopyFrom(data.FillSettings);
                _textEffectSettings.CopyFrom(data.TextEffect);
                _effectSettings.CopyFrom(data.EffectSettings);
                _miscSettings.CopyFrom(data.MiscSettings);
            }            
        }
    }
}
