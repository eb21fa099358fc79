/*
 * Applies horizontal and vertical flip settings either to an Image, in place through RotateFlip,
 * or to a row-major Color array through UtilArray. For images, GetFlipType turns a single flip
 * state, or a change from one state to another, into one RotateFlipType. The change table works
 * because each flip undoes itself: going from state A to state B equals applying only the flips on
 * which A and B differ. Null arguments make every public method a no-op.
 */
using System;
using System.Linq;

using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class UtilImageFlip
	{
		#region Drawing-Image
		public static void FlipImage(Image img, FlipSettings flipSettings)
		{
			if (img != null && flipSettings != null)
			{
				RotateFlipType rotateType = GetFlipType(flipSettings);
				img.RotateFlip(rotateType);
			}
		}

		public static void FlipImage(Image img, FlipSettings fromFlipSettings, FlipSettings toFlipSettings)
		{
			if (img != null && fromFlipSettings != null && toFlipSettings != null)
			{
				RotateFlipType rotateType = GetFlipType(fromFlipSettings, toFlipSettings);
				img.RotateFlip(rotateType);
			}
		}
		#endregion

		#region Color Array
		/// <summary>
		/// The two flips are independent, so doing horizontal before vertical gives the same result
		/// as the reverse order. The array is changed in place, and non-positive dimensions return
		/// without changes.
		/// </summary>
		public static void FlipImage(Color[] vColors, int width, int height, FlipSettings flipSettings)
		{
			if (vColors == null || flipSettings == null || width <= 0 || height <= 0)
			{
				return;
			}

			// Elements of the array must be ordered from the left-top to the right-bottom
			if (flipSettings.HorizontalFlip)
			{
				UtilArray.HorizontalFlipArray<Color>(vColors, width, height);
			}

			if (flipSettings.VerticalFlip)
			{
				UtilArray.VerticalFlipArray<Color>(vColors, width, height);
			}
		}
		#endregion

		#region Util
		/// <summary>
		/// Rotate180FlipX is a pure vertical flip, because the 180° turn cancels the X flip and
		/// leaves only a Y flip. Rotate180FlipNone equals flipping both ways.
		/// </summary>
		private static RotateFlipType GetFlipType(FlipSettings flipStatus)
		{
			RotateFlipType retRotateFlip = RotateFlipType.RotateNoneFlipNone;
			if (flipStatus.HorizontalFlip && flipStatus.VerticalFlip)
			{
				retRotateFlip = RotateFlipType.Rotate180FlipNone;
			}
			else if (flipStatus.HorizontalFlip)
			{
				retRotateFlip = RotateFlipType.RotateNoneFlipX;
			}
			else if (flipStatus.VerticalFlip)
			{
				retRotateFlip = RotateFlipType.Rotate180FlipX;
			}
			else
			{
				retRotateFlip = RotateFlipType.RotateNoneFlipNone;
			}
			return retRotateFlip;
		}

		/// <summary>
		/// Each entry applies the flips where the two states differ. For example, from H to V the
		/// difference is both flips, giving Rotate180FlipNone; from H-V to H the difference is V,
		/// giving Rotate180FlipX.
		/// </summary>
		private static RotateFlipType GetFlipType(FlipSettings fromFlipStatus, FlipSettings toFlipStatus)
		{
			RotateFlipType retRotateFlip = RotateFlipType.RotateNoneFlipNone;

			if (fromFlipStatus.HorizontalFlip && fromFlipStatus.VerticalFlip) // from H-V
			{
				if (toFlipStatus.HorizontalFlip && toFlipStatus.VerticalFlip) // to H-V
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipNone;
				}
				else if (toFlipStatus.HorizontalFlip) // to H
				{
					retRotateFlip = RotateFlipType.Rotate180FlipX;
				}
				else if (toFlipStatus.VerticalFlip) // to V
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipX;
				}
				else // to None
				{
					retRotateFlip = RotateFlipType.Rotate180FlipNone;
				}
			}
			else if (fromFlipStatus.HorizontalFlip) // from H
			{
				if (toFlipStatus.HorizontalFlip && toFlipStatus.VerticalFlip) // to H-V
				{
					retRotateFlip = RotateFlipType.Rotate180FlipX;
				}
				else if (toFlipStatus.HorizontalFlip) // to H
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipNone;
				}
				else if (toFlipStatus.VerticalFlip) // to V
				{
					retRotateFlip = RotateFlipType.Rotate180FlipNone;
				}
				else // to None
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipX;
				}
			}
			else if (fromFlipStatus.VerticalFlip) // from V
			{
				if (toFlipStatus.HorizontalFlip && toFlipStatus.VerticalFlip) // to H-V
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipX;
				}
				else if (toFlipStatus.HorizontalFlip) // to H
				{
					retRotateFlip = RotateFlipType.Rotate180FlipNone;
				}
				else if (toFlipStatus.VerticalFlip) // to V
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipNone;
				}
				else // to None
				{
					retRotateFlip = RotateFlipType.Rotate180FlipX;
				}
			}
			else // from None
			{
				if (toFlipStatus.HorizontalFlip && toFlipStatus.VerticalFlip) // to H-V
				{
					retRotateFlip = RotateFlipType.Rotate180FlipNone;
				}
				else if (toFlipStatus.HorizontalFlip) // to H
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipX;
				}
				else if (toFlipStatus.VerticalFlip) // to V
				{
					retRotateFlip = RotateFlipType.Rotate180FlipX;
				}
				else // to None
				{
					retRotateFlip = RotateFlipType.RotateNoneFlipNone;
				}
			}
			return retRotateFlip;
		}
		#endregion
	}
}
