/*
 * Bundles an image name, its ImageType and its export options, defaulting to an empty name,
 * IMG_JPG and a fresh ExportImageOptions.
 */
namespace valsaVia.Interface
{
	#region FtpImageData
	public class FtpImageData
	{
		private ExportImageOptions _options;
		private string _nameImage;
		private ImageType _typeImage;
		public FtpImageData()
		{
			_options = new ExportImageOptions();
			_nameImage = "";
			_typeImage = ImageType.IMG_JPG;
		}

		public string ImageName
		{
			set
			{
				_nameImage = value;
			}
			get
			{
				return _nameImage;
			}
		}

		public ImageType ImageType
		{
			set
			{
				_typeImage = value;
			}
			get
			{
				return _typeImage;
			}
		}

		public ExportImageOptions ImageExportOptions
		{
			set
			{
				_options = value;
			}
			get
			{
				return _options;
			}
		}

		public void CopyFrom(FtpImageData data)
		{
			if(data!=null)
			{
				_nameImage = data.ImageName;
				_typeImage = data.ImageType;
				// Values are copied into the existing options object rather than sharing the
				// source's reference. If the options were set to null, this call throws
				// NullReferenceException.
				_options.CopyFrom(data.ImageExportOptions);
			}
		}
	}
	#endregion
}
