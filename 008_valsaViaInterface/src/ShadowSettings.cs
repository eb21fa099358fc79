using System;
using System.Drawing;

namespace valsaVia.Interface
{
	/// <summary>
	/// Setters clamp their values. CopyFrom and Clone go through the setters, so copied values are
	/// re-clamped too.
	/// </summary>
	public class ShadowSettings : IDataSettings, ICloneable
	{
		private const int Min_Size = 10;
		private const int Max_Size = 500;
		private SimpleColor _color = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
		private double _angle = 45;
		private double _offset = 5;
		private int _size = 100;
		private int _blurLevel = 0;

		private bool _useShadow;

		public ShadowSettings()
		{
		}

		// Color of the shadow. The translucency applies to the whole shadow.
        public SimpleColor Color
		{
			get { return _color; }
			set {_color = value;}
		}

		// Angle of the shadow from the shape not including transforms.
		public double Angle
		{
			get { return _angle; }
            set
            {
                _angle = value;
                UtilValueRange.ClampDouble(ref _angle, 0, 360);
            }
        }
		
		// Offset distance of the Shadow from the shape not including transforms.
		public double Offset
		{
			get { return _offset; }
            set 
            { 
                _offset = value;
                // Negative offsets become 0, and there is no upper bound.
                if (_offset <= 0)
                    _offset = 0;
            }
		}

		// sets degree of blurring for shadow.
		public int BlurLevel
		{
			get { return _blurLevel; }
			set 
            { 
                _blurLevel = value;
                UtilValueRange.ClampInt(ref _blurLevel, 0, 100);
            }
		}

		// Show or hide the shadow. If not showing the shadow properties are ignored.
		public bool UseShadow
		{
			get { return _useShadow; }
			set { _useShadow = value;}
		}

		// 10 - 500 percent.
		public int Size
		{
			get { return _size; }
			set
			{
				_size = value;
				UtilValueRange.ClampInt(ref _size, Min_Size, Max_Size);
			}
		}

		/// <summary>
		/// Size as a scale factor: for example, 150 percent gives 1.5.
		/// </summary>
		public double ZoomFactor
		{
			get {return _size / 100.0; }
		}
		#region IDataSettings Members

		public void CopyFrom(IDataSettings data)
		{
			ShadowSettings shadow = data as ShadowSettings;
			if (shadow == null) return;

			_useShadow = shadow.UseShadow;
			// The color is copied into the existing instance, so references held elsewhere see the
			// new color.
			_color.CopyFrom(shadow.Color);

			Angle = shadow.Angle;
			Offset = shadow.Offset;
			Size = shadow.Size;
			BlurLevel = shadow.BlurLevel;
		}

		public void Reset()
		{
			_useShadow = false;
			// Reset swaps in a new color object rather than copying into the old one, so
			// references held elsewhere stop tracking it.
			_color = SimpleColor.FromRGB(Constants.DefaultForegroundColor);
			_angle = 45;
			_offset = 5;
			_size = 100;
			_blurLevel = 0;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			ShadowSettings res = new ShadowSettings
			{
				UseShadow = _useShadow,
			};
			res.Color.CopyFrom(_color);
			res.Angle = _angle;
			res.Offset = _offset;
			res.Size = _size;
			res.BlurLevel = _blurLevel;

			return res;
		}

		#endregion
	}
}
