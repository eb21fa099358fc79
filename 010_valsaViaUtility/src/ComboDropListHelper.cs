/*
 * Builds a ComboDropList bound to a ComboBox, with one entry per ImageType in the given array, in
 * array order. Each entry uses the enum's integer value as its key and a short format name as its
 * text.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	/// <summary>
	/// 将 ComboDropList 的功能用于ImageType
	/// </summary>
	public class ComboDropListHelper
	{
		public static ComboDropList CreateComboDropListForImageType(ComboBox comboBox, ImageType[] listImageType)
		{
			ComboDropList clsRValue = new ComboDropList();
			clsRValue.Init(comboBox);
			// A null array gives zero items, so the caller still gets a list bound to comboBox,
			// only empty.
			int iCount = listImageType.IsNull() ? 0 : listImageType.Length;
			for (int iIndex = 0; iIndex < iCount; iIndex++)
			{
				ImageType clsType = listImageType[iIndex];
				string strName = GetImageTypeName(clsType);
				// The key is the enum's numeric value, so reading a selection back means casting
				// the int to ImageType.
				clsRValue.AddItem((int)clsType, strName);
			}

			return clsRValue;
		}

		private static string GetImageTypeName(ImageType type)
		{
			// Any ImageType outside the six cases below is added with an empty display name.
			string strRValue = "";
			switch (type)
			{
				case ImageType.BMP:
					strRValue = "BMP";
					break;
				case ImageType.PNG:
					strRValue = "PNG";
					break;
				case ImageType.JPG:
					strRValue = "JPG";
					break;
				case ImageType.GIF:
					strRValue = "GIF";
					break;
				case ImageType.TIF:
					strRValue = "TIF";
					break;
				case ImageType.IPDX:
					strRValue = "IPDX";
					break;
			}

			return strRValue;
		}
	}
}
