/*
 * Process-wide singleton holding editor display preferences: control-point size and colours,
 * selection colour and paste offsets. Values start at the defaults below and are read and changed
 * through plain properties with no validation.
 */
using System.Drawing;
namespace valsaVia.Editor
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public  class Settings
	{
		#region Constructors and Destructor

		public static Settings GetInstance()
		{
            // The lock makes lazy creation happen once even when several threads call at the same
            // time; the property setters themselves take no lock.
            lock (s_syncObject)
            {
                if (_settings == null)
                {
                    _settings = new Settings();
                }
            }
		    
			return _settings;
		}
        #endregion

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance.
        /// </summary>
        private Settings()
        {

        }

		
		#region Properties

		public int ControlPointSize
		{
			get
			{
				return _controlPointSize;
			}
			set
			{
				_controlPointSize = value;
			}
		}

		public Color ControlPointFillColor
		{
			get
			{
				return _controlPointFillColor;
			}
			set
			{
				_controlPointFillColor = value;
			}
		}

		public Color ControlPointOutlineColor
		{
			get
			{
				return _controlPointOutlineColor;
			}
			set
			{
				_controlPointOutlineColor = value;
			}
		}

		public Color ControlPointCustomColor
		{
			get
			{
				return _controlPointCustomColor;
			}
			set
			{
				_controlPointCustomColor = value;
			}
		}

		public int XOffsetPaste
		{
			get
			{
				return _xOffsetPaste;
			}
			set
			{
				_xOffsetPaste = value;
			}
		}

		public int YOffsetPaste
		{
			get
			{
				return _yOffsetPaste;
			}
			set
			{
				_yOffsetPaste = value;
			}
		}

		public Color SelectedShapeColor
		{
			get
			{
				return _selectedShapeColor;
			}

			set
			{
				_selectedShapeColor = value;
			}
		}

		public Color ControlPointHighLightColor
		{
			get
			{
				return _controlPointHighLightColor;
			}
			set
			{
				_controlPointHighLightColor = value;
			}
		}

		public Color ControlPointRotationColor
		{
			get
			{
				return _controlPointRotationColor;
			}
			set
			{
				_controlPointRotationColor = value;
			}
		}

		#endregion

        #region Attributes

        private static Settings _settings;

        /// <summary>
        /// Control point size 9 and paste offsets of 20 are the starting values until a setter
        /// changes them.
        /// </summary>
        private int _controlPointSize = 9;
        private static object s_syncObject = new object();
      
        private int _xOffsetPaste = 20;
        private int _yOffsetPaste = 20;

        /// <summary>
        /// All colours are opaque, because Color.FromArgb with three arguments sets alpha to 255.
        /// </summary>
        private Color _controlPointFillColor = Color.FromArgb(185, 225, 229);
        private Color _controlPointOutlineColor = Color.FromArgb(56,93,138);
        private Color _selectedShapeColor = Color.FromArgb(128, 128, 255);
        private Color _controlPointHighLightColor = Color.FromArgb(255, 69, 0);
        private Color _controlPointCustomColor = Color.FromArgb(255, 255, 0);
        private Color _controlPointRotationColor = Color.FromArgb(255,127, 39);

		#endregion
   
    }
}
