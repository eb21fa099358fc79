/*
 * Builds an image file name from a prefix, then a counter or current-time part, then the extension
 * for the image type.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class ImageFileNameFormatHelper
	{
		#region

		public static string ConstructImageFileName(ImageFileNameFormat data)
		{
			string imgName = string.Empty;

			// first compute the auto file name
			string autoName = string.Empty;
			string autoNameExt = string.Empty;
			// Null input returns an empty name instead of throwing.
			if (data == null)
				return string.Empty;
			switch (data.AutoFileNameType)
			{
				case AutoFileNameType.AutoNumber:
					autoName = UtilConverter.ToStringE(data.AutoNumberCounter, data.AutoNumberDigits);
					break;
				case AutoFileNameType.Timestamp:
					autoName = UtilConverter.GetTimestampString(DateTime.Now);
					break;
				// Other name types leave the middle part empty.
				default:
					break;
			}

			// then concat all parts together
			autoNameExt = UtilImageFileName.GetImageFileExt(data.ImageType);
			// Parts join with no separator, so prefix "scan" and counter text "12" give "scan12"
			// plus the extension.
			imgName = string.Format("{0}{1}{2}", data.Prefix, autoName, autoNameExt);

			return imgName;
		}

		#endregion
	}
}
