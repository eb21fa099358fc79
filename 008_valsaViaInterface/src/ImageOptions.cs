/*
 * Collects the full set of edits to apply to an image. Canvas, flip, brightness/contrast,
 * hue/saturation, emboss and color replacement settings are owned sub-objects, alongside negative,
 * grayscale and sepia flags and a rotation value. Init resets each part in place and CopyFrom
 * copies values part by part, so the sub-objects created in the constructor stay in use.
 */
namespace valsaVia.Interface
{
	#region ImageOptions
	public class ImageOptions
	{
		private CanvasSettings _canvasSettings;
		private FlipSettings _flip;
		private BrightnessContrastAdjustment _brightnessContrast;
		private HueSaturationAdjustment _hueSaturation;
		private EmbossSettings _embossSettings;
		private ColorReplacementSettings _colorReplacementSettings;
		private bool _isNegative;
		private double _rotation;
		private bool _isGrayscale;
		private bool _isSepia;
		/// <summary>
		/// Every sub-object is created here so Init and CopyFrom can call into them without null
		/// checks; setting one to null through its setter makes those calls throw.
		/// </summary>
		public ImageOptions()
		{
			_canvasSettings = new CanvasSettings();
			_flip = new FlipSettings();
			_brightnessContrast = new BrightnessContrastAdjustment();
			_hueSaturation = new HueSaturationAdjustment();
			_embossSettings = new EmbossSettings();
			_colorReplacementSettings = new ColorReplacementSettings();
			_isNegative = false;
			_rotation = 0;
			_isGrayscale = false;
			_isSepia = false;
		}

		public CanvasSettings CanvasSettings
		{
			set
			{
				_canvasSettings = value;
			}
			get
			{
				return _canvasSettings;
			}
		}

		public FlipSettings ImageFlip
		{
			set
			{
				_flip = value;
			}
			get
			{
				return _flip;
			}
		}

		public bool IsNegative
		{
			set
			{
				_isNegative = value;
			}
			get
			{
				return _isNegative;
			}
		}

		public double Rotation
		{
			set
			{
				_rotation = value;
			}
			get
			{
				return _rotation;
			}
		}

		public BrightnessContrastAdjustment BrightnessContrastAdjustment
		{
			set
			{
				_brightnessContrast = value;
			}
			get
			{
				return _brightnessContrast;
			}
		}

		public HueSaturationAdjustment HueSaturationAdjustment
		{
			set
			{
				_hueSaturation = value;
			}
			get
			{
				return _hueSaturation;
			}
		}

		public EmbossSettings EmbossSettings
		{
			set
			{
				_embossSettings = value;
			}
			get
			{
				return _embossSettings;
			}
		}

		/// <summary>
		/// There is no setter, so the color replacement object created in the constructor is always
		/// the one Init and CopyFrom operate on.
		/// </summary>
		public ColorReplacementSettings ColorReplacementSettings
		{
			get
			{
				return _colorReplacementSettings;
			}
		}

		public bool IsGrayscale
		{
			set
			{
				_isGrayscale = value;
			}
			get
			{
				return _isGrayscale;
			}
		}

		public bool IsSepia
		{
			set
			{
				_isSepia = value;
			}
			get
			{
				return _isSepia;
			}
		}

		public void Init()
		{
			_isNegative = false;
			_rotation = 0;
			_isGrayscale = false;
			_isSepia = false;
			_brightnessContrast.Init();
			_hueSaturation.Init();
			_embossSettings.Init();
			_canvasSettings.Init();
			_flip.Init();
			// Color replacement is cleared with Reset, while the other parts use Init.
			_colorReplacementSettings.Reset();
		}

		public void CopyFrom(ImageOptions data)
		{
			if(data!=null)
			{
				_isNegative = data.IsNegative;
				_rotation = data.Rotation;
				_isGrayscale = data.IsGrayscale;
				_isSepia = data.IsSepia;
				// Each sub-setting goes through its own CopyFrom into this object's instances
				// instead of taking the source's references.
				_canvasSettings.CopyFrom(data.CanvasSettings);
				_flip.CopyFrom(data.ImageFlip);
				_brightnessContrast.CopyFrom(data.BrightnessContrastAdjustment);
				_hueSaturation.CopyFrom(data.HueSaturationAdjustment);
				_embossSettings.CopyFrom(data.EmbossSettings);
				_colorReplacementSettings.CopyFrom(data.ColorReplacementSettings);
			}
		}
	}
	#endregion
}
