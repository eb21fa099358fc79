/*
 * A mutable record of what one kind of shape can do: text, rotation, flipping, shadow, glow,
 * vertex editing, length and area measurement, round corners, formatting and whether it can be a
 * marker. It also holds the settings type the shape supports, whether it is a line and a minimum
 * vertex count. The properties are plain get/set pairs with no validation, so a description keeps
 * exactly what its creator sets.
 */
namespace valsaVia.Render
{
	#region

	using valsaVia.Interface;

	#endregion

	internal class ShapeTypeDesc
	{
		/// <summary>
		/// Every capability starts off except SupportFlip and SupportFormatting, which start as
		/// true. SupportedSettings starts as ShapeSettingsType.NoneType, IsLine starts as false and
		/// the minimum vertex number starts as -1, so a creator only sets the values that differ.
		/// </summary>
		public ShapeTypeDesc()
		{
			_supportText = false;
			_supportRotation = false;
			_supportEditVertex = false;
			_supportFlip = true;

			_supportShadow = false;
			_supportGlow = false;
			_canBeMarker = false;
			_supportLengthMeasurement = false;
			_supportAreaMeasurement = false;
			_supportRoundCorners = false;
			_supportedSettings = ShapeSettingsType.NoneType;
			_supportFormatting = true;
			_isLine = false;

			_minVertexNumber = -1;
		}

		public bool SupportText
		{
			get
			{
				return _supportText;
			}
			set
			{
				_supportText = value;
			}
		}

		public bool SupportRotation
		{
			get
			{
				return _supportRotation;
			}
			set
			{
				_supportRotation = value;
			}
		}

		public bool SupportFlip
		{
			get
			{
				return _supportFlip;
			}
			set
			{
				_supportFlip = value;
			}
		}

		public bool SupportShadow
		{
			get
			{
				return _supportShadow;
			}
			set
			{
				_supportShadow = value;
			}
		}

		public bool SupportGlow
		{
			get
			{
				return _supportGlow;
			}
			set
			{
				_supportGlow = value;
			}
		}

		public bool SupportEditVertex
		{
			get
			{
				return _supportEditVertex;
			}
			set
			{
				_supportEditVertex = value;
			}
		}

		public ShapeSettingsType SupportedSettings
		{
			get
			{
				return _supportedSettings;
			}
			set
			{
				_supportedSettings = value;
			}
		}

		public bool SupportLengthMeasurement
		{
			get
			{
				return _supportLengthMeasurement;
			}
			set
			{
				_supportLengthMeasurement = value;
			}
		}

		public bool SupportAreaMeasurement
		{
			get
			{
				return _supportAreaMeasurement;
			}
			set
			{
				_supportAreaMeasurement = value;
			}
		}

		public bool SupportRoundCorners
		{
			get
			{
				return _supportRoundCorners;
			}
			set
			{
				_supportRoundCorners = value;
			}
		}

		public bool CanBeMarker
		{
			get
			{
				return _canBeMarker;
			}
			set
			{
				_canBeMarker = value;
			}
		}

		/// <summary>
		/// The value is stored as given, including the -1 default, and nothing here checks it
		/// against a shape's real vertex count.
		/// </summary>
		public int MinRequiredVertexNumber
		{
			get
			{
				return _minVertexNumber;
			}
			set
			{
				_minVertexNumber = value;
			}
		}

		public bool IsLine
		{
			get
			{
				return _isLine;
			}
			set
			{
				this._isLine = value;
			}
		}

		public bool SupportFormatting
		{
			get
			{
				return _supportFormatting;
			}
			set
			{
				this._supportFormatting = value;
			}
		}

		private bool _supportText;
		private bool _supportRotation;
		private bool _supportEditVertex;
		private bool _supportFlip;
		private bool _canBeMarker;
		private bool _supportShadow;
		private bool _supportGlow;
		private bool _supportLengthMeasurement;
		private bool _supportAreaMeasurement;
		private bool _supportRoundCorners;
		private bool _supportFormatting;
		private ShapeSettingsType _supportedSettings;
		private int _minVertexNumber;
		private bool _isLine;
	}
}
