/*
 * Holds descriptive facts about an image file: path, timestamp, byte size, image and canvas
 * dimensions, resolutions and System.Drawing pixel format. All of these are plain settable
 * properties with no validation.
 */
using System;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
	#region ImageBasicInfo
	public class ImageBasicInfo
	{
		private string _file;
		private DateTime _fileDateTime;
		private long _sizeFile;
		private int _widthImage;
		private int _heightImage;
		/// <summary>
		/// Canvas size is stored separately from image size, and nothing here ties the two together
		/// or checks that either is positive.
		/// </summary>
		private int _widthCanvas;
		private int _heightCanvas;
		private float _horizontalResolution;
		private float _verticalResoution;
		/// <summary>
		/// Left at the enum's zero value until a caller sets PixelFormat.
		/// </summary>
		private PixelFormat _pixelFormat;

		public ImageBasicInfo()
		{
			_file = "";
			// The timestamp defaults to the moment of construction until FileDateTime is set; the
			// numeric fields start at zero.
			_fileDateTime = DateTime.Now;
		}

		public string ImageFile
		{
			get
			{
				return _file;
			}
			set
			{
				_file = value;
			}
		}

		public DateTime FileDateTime
		{
			get
			{
				return _fileDateTime;
			}
			set
			{
				_fileDateTime = value; 
			}
		}

		public long FileSize
		{
			get
			{
				return _sizeFile;
			}
			set
			{
				_sizeFile = value;
			}
		}

		public int ImageWidth
		{
			get
			{
				return _widthImage;
			}
			set
			{
				_widthImage = value;
			}
		}

		public int ImageHeight
		{
			get
			{
				return _heightImage;
			}
			set
			{
				_heightImage = value;
			}
		}

		public int CanvasWidth
		{
			get
			{
				return _widthCanvas;
			}
			set
			{
				_widthCanvas = value;
			}
		}

		public int CanvasHeight
		{
			get
			{
				return _heightCanvas;
			}
			set
			{
				_heightCanvas = value;
			}
		}

		public float HorizontalResolution
		{
			get
			{
				return _horizontalResolution;
			}
			set
			{
				_horizontalResolution = value;
			}
		}

		public float VerticalResolution
		{
			get
			{
				return _verticalResoution;
			}
			set
			{
				_verticalResoution = value;
			}
		}

		public PixelFormat PixelFormat
		{
			get
			{
				return _pixelFormat;
			}
			set
			{
				_pixelFormat = value;
			}
		}
		
	}
	#endregion
}
