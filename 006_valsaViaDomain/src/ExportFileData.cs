/*
 * Holds an export file name and keeps its image type in step by recomputing the type from the
 * extension whenever the name is set.
 */
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	internal class ExportFileData
	{
		/// <summary>
		/// File name
		/// </summary>
		private string _file;
		public string File
		{
			get { return _file; }
			set
			{
				_file = value;
				_type = UtilAppImage.GetImageTypeByExt(Path.GetExtension(_file));
			}
		}

		// Image type
		private ImageType _type = ImageType.Unknown;
		public ImageType ImageType
		{
			get { return _type; }
		}
	}
}
