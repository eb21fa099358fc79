/*
 * Holds the target width, height and JPEG quality for an image export. The setters clamp each
 * value into range, and CopyFrom and Clear transfer or reset all three.
 */
namespace valsaVia.Interface
{
	#region ExportOptions
	public class ExportImageOptions
	{
		private int _widthImage;
		private int _heightImage;
		private int _qualityJPG;
		
		public ExportImageOptions()
		{
			_widthImage = 0;
			_heightImage = 0;
			// Clear restores this same default of 95, so both places must change together.
			_qualityJPG = 95;
		}

		public int ImageWidth
		{
			set
			{
				_widthImage = value;
				if(_widthImage<0)
					_widthImage = 0;
			}
			get
			{
				return _widthImage;
			}
		}

		public int ImageHeight
		{
			set
			{
				_heightImage = value;
				if(_heightImage<0)
					_heightImage = 0;
			}
			get
			{
				return _heightImage;
			}
		}

		public int JpegImageQuality
		{
			set
			{
				// Quality is clamped to 0..100, so 120 is stored as 100 and -5 as 0. Width and
				// height are clamped only from below, at 0.
				_qualityJPG = value;
				if(_qualityJPG<0)
					_qualityJPG = 0;
				if(_qualityJPG>100)
					_qualityJPG = 100;
			}
			get
			{
				return _qualityJPG;
			}
		}

		public void CopyFrom(ExportImageOptions data)
		{
			if(data!=null)
			{
				_widthImage = data.ImageWidth;
				_heightImage = data.ImageHeight;
				_qualityJPG = data.JpegImageQuality;
			}
		}

		public void Clear()
		{
			_widthImage = 0;
			_heightImage = 0;
			_qualityJPG = 95;
		}
	}
	#endregion
}
