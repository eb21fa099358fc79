/*
 * Converts colors between System.Drawing Color, SimpleColor and hex text, with each static method
 * copying channel values straight across and keeping no state.
 */
using System.Drawing;
using System.Drawing.Imaging;

using valsaVia.Interface;
using valsaVia.Native;

namespace valsaVia.Utility
{
	public class UtilGeneralConversion
	{
		#region Color-SimpleColor
		public static SimpleColor ColorToSimpleColor(Color cr)
		{
			// be careful about the ARGB order
			return (new SimpleColor((byte)cr.A, (byte)cr.R, (byte)cr.G, (byte)cr.B));
		}

		public static Color SimpleColorToColor(SimpleColor cr)
		{
			// Channels in 0–255 pass through unchanged, so a Color sent through ColorToSimpleColor
			// and back comes out equal.
			return Color.FromArgb((int)cr.Alpha, (int)cr.R, (int)cr.G, (int)cr.B);
		}
		#endregion

		#region Color-Hex
		/// <summary>
		/// X2 pads each channel to two uppercase hex digits, so R=255, G=8, B=0 gives "FF0800".
		/// Colors that differ only in alpha give the same text.
		/// </summary>
		public static string ColorToHexString(Color cr)
		{
			// R-G-B, as string, do not include alpha
			string retStr = string.Format("{0:X2}{1:X2}{2:X2}", (int)(cr.R), (int)(cr.G), (int)(cr.B));
			return retStr;
		}

		public static string ColorToHexString(SimpleColor cr)
		{
			// R-G-B, as string
			string retStr = string.Format("{0:X2}{1:X2}{2:X2}", (int)(cr.R), (int)(cr.G), (int)(cr.B));
			return retStr;
		}
		#endregion

		#region char-Hex
		public static string CharToHexString(char c)
		{
			// should work for all chars
			string retStr = string.Format("{0:X4}", (int)c);
			return retStr;
		}
		#endregion
	}
}
