/*
 * Keeps the current drawing defaults: flat font, line and fill values, a default style, block
 * text, effects and arrowheads, plus three supplied settings objects for leader lines, linear
 * dimensions and jagged rectangles. CopyFrom transfers another instance's values, mostly by
 * copying into the objects this one already holds. Reset replaces the colours, style and block
 * text with new objects and resets the rest in place. UpdateDefaultShapeSettingsWith takes a
 * shape's style as the new default and mirrors its font, line and fill parts into the flat fields.
 */
using System.Drawing;

namespace valsaVia.Interface
{
	public class DrawingSettings
	{
        /// <summary>
        /// These three come only from the constructor or the setters; nothing in this class creates
        /// them, and CopyFrom calls CopyFrom on each, so they must be non-null before it runs.
        /// </summary>
        private IDataSettings _defaultLeaderLineSettings;
        private IDataSettings _defaultLinearDimensionSettings;
        private IDataSettings _defaultJaggedRectSettings;
        
        private SimpleColor _crFont = SimpleColor.FromRGB(Constants.DefaultForegroundColor), 
                      _crLine = SimpleColor.FromRGB(Constants.DefaultForegroundColor), 
                      _crFill = SimpleColor.FromRGB(Constants.DefaultFillColor);
		private string _nameFont = "Arial";
		private float _sizeFont = 12;
		private FillType _typeFill = FillType.Color;
        private OutlineType _typeLine = OutlineType.Color;

		private StyleSettings _defaultShapeSettings = new StyleSettings();
		private BlockText _defaultBlockTextSettings = new BlockText();
        private EffectSettings _defaultEffectSettings = new EffectSettings();
        /// <summary>
        /// Set true by UpdateDefaultShapeSettingsWith and false by Reset.
        /// </summary>
        private bool _useDefaultShapeSettings;
        private LineArrowHead _startArrow = new LineArrowHead();
        private LineArrowHead _endArrow = new LineArrowHead();


        public DrawingSettings(IDataSettings defaultLeaderLineSettings, IDataSettings defaultLinearDimensionSettings, IDataSettings defaultJaggedRectSettings)
        {
            _defaultLeaderLineSettings = defaultLeaderLineSettings;
            _defaultLinearDimensionSettings = defaultLinearDimensionSettings;
            _defaultJaggedRectSettings = defaultJaggedRectSettings;
        }

		public SimpleColor FontColor
		{
			get {return _crFont;}
			set {_crFont = value;}
		}

		public SimpleColor LineColor
		{
			get {return _crLine;}
			set {_crLine = value;}
		}

		public SimpleColor FillColor
		{
			get {return _crFill;}
			set {_crFill = value;}
		}

		public FillType FillType
		{
			get {return _typeFill;}
			set {_typeFill = value;}
		}

        public OutlineType OutlineType
		{
			get {return _typeLine;}
			set {_typeLine = value;}
		}

		public string FontName
		{
			get {return _nameFont;}
			set {_nameFont = value;}
		}

		/// <summary>
		/// Values below 1 are raised to 1, so 0.5 becomes 1; there is no upper limit.
		/// </summary>
		public float FontSize
		{
			get {return _sizeFont;}
            set 
            {
                _sizeFont = value;
                if (_sizeFont < 1)
                {
                    _sizeFont = 1;
                }
            }
		}

		public StyleSettings DefaultShapeSettings
		{
			get {return _defaultShapeSettings;}
			set {_defaultShapeSettings = value;}
		}

		public BlockText BlockText
		{
			get {return _defaultBlockTextSettings;}
			set {_defaultBlockTextSettings = value;}
		}

		public IDataSettings DefaultLeaderLineSettings
		{
            get { return _defaultLeaderLineSettings;  }
            set { _defaultLeaderLineSettings = value; }
		}

		public IDataSettings DefaultLinearDimensionSettings
		{
			get { return _defaultLinearDimensionSettings; }
			set { _defaultLinearDimensionSettings = value; }
		}

        public IDataSettings DefaultJaggedRectSettings
        {
            get { return _defaultJaggedRectSettings; }
            set { _defaultJaggedRectSettings = value; }
        }

		public EffectSettings EffectSettings
		{
			get {return _defaultEffectSettings;}
			set {_defaultEffectSettings = value;}
		}

		public bool UseDefaultShapeSettings
		{
			get {return _useDefaultShapeSettings;}
			set {_useDefaultShapeSettings = value;}
		}

        public LineArrowHead StartArrow
        {
            get { return _startArrow;  }
            set { _startArrow = value; }
        }

        public LineArrowHead EndArrow
        {
            get {return _endArrow;}
            set {_endArrow = value;}
        }

		public void CopyFrom(DrawingSettings data)
		{
			if (data == null) return;

			// Assigns the font size straight to the field, bypassing the setter's lower limit.
			_nameFont = data.FontName;
			_sizeFont = data.FontSize;
			_crFont.CopyFrom(data.FontColor);
			_crLine.CopyFrom(data.LineColor);
			_crFill.CopyFrom(data.FillColor);
			_typeFill = data.FillType;
			_typeLine = data.OutlineType;
			_useDefaultShapeSettings = data.UseDefaultShapeSettings;
			_defaultShapeSettings.CopyFrom(data.DefaultShapeSettings);
			_defaultBlockTextSettings.CopyFrom(data.BlockText);

			// The three supplied settings are copied into the existing objects rather than
			// replaced.
			_defaultLeaderLineSettings.CopyFrom(data.DefaultLeaderLineSettings);
			_defaultLinearDimensionSettings.CopyFrom(data.DefaultLinearDimensionSettings);
			_defaultJaggedRectSettings.CopyFrom(data.DefaultJaggedRectSettings);

			_defaultEffectSettings.CopyFrom(data.EffectSettings);
            _startArrow.CopyFrom(data.StartArrow);
            _endArrow.CopyFrom(data.EndArrow);
		}

		public void Reset()
		{
			_crFont	= SimpleColor.FromRGB(Constants.DefaultForegroundColor);
			_crLine	= SimpleColor.FromRGB(Constants.DefaultForegroundColor);
			_crFill	= SimpleColor.FromRGB(Constants.DefaultFillColor);
			_typeFill = FillType.Color;
			_typeLine = OutlineType.Color;
			_nameFont = "Arial";
			_sizeFont = 12;
			_defaultShapeSettings = new StyleSettings();
			_defaultBlockTextSettings = new BlockText();
			// Reset skips a null leader-line default, while the linear-dimension and jagged-rect
			// defaults must be present.
			if (_defaultLeaderLineSettings != null)
			{
				_defaultLeaderLineSettings.Reset();
			}
			_defaultLinearDimensionSettings.Reset();
            _defaultJaggedRectSettings.Reset();

			_defaultEffectSettings.Reset();
			_useDefaultShapeSettings = false;
            _startArrow.Reset();
            _endArrow.Reset();
		}

		/// <summary>
		/// Makes the given style the new default shape style; a null style returns at once, and the
		/// block text is then ignored too.
		/// </summary>
		public void UpdateDefaultShapeSettingsWith(StyleSettings settings, BlockText blockText)
		{
			if (settings == null)
			{
				return;
			}

			_defaultShapeSettings.CopyFrom(settings);
			// Arrowheads are cleared on the stored default, so new shapes do not inherit the
			// source shape's arrows.
			_defaultShapeSettings.LineSettings.StartArrow.Reset();
			_defaultShapeSettings.LineSettings.EndArrow.Reset();
			_useDefaultShapeSettings = true;

			// Each part present in the style also updates the matching flat fields, keeping
			// FontColor, LineColor, FillColor and their types in step with the stored default; a
			// null part leaves its flat fields as they were.
			if (settings.FontSettings != null)
			{
				_crFont = settings.FontSettings.Color;
				_nameFont = settings.FontSettings.Name;
				_sizeFont = settings.FontSettings.Size;
			}

			if (settings.LineSettings != null)
			{
				_crLine = settings.LineSettings.Color;
				_typeLine = settings.LineSettings.OutlineType;
			}

			if (settings.FillSettings != null)
			{
				_crFill = settings.FillSettings.Color;
				_typeFill = settings.FillSettings.FillType;
			}

			if (blockText != null)
			{
				_defaultBlockTextSettings.CopyFrom(blockText);
				// Only the block text's formatting is kept as the default; its text is emptied.
				_defaultBlockTextSettings.Text = "";
			}
		}
	}
}
