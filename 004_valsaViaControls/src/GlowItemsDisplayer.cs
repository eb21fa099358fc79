/*
 * Provides a fixed gallery of glow presets, each a GlowGalleryItem holding a name, an ARGB colour,
 * a thickness, a blur and a preview bitmap. The constructor builds 18 items in three groups of
 * six; each group shares a thickness and blur pair and repeats the same six colours. The count is
 * frozen at that point. The gallery draws each preview bitmap, with a highlight box when asked,
 * and hands out copies of an item's GlowSettings by index.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class GlowItemsDisplayer: IGalleryItemsDisplayer
	{
		private const byte DefaultAlpha = 205;
		private List<GlowGalleryItem> _vItems;
		private int _count;
		/// <summary>
		/// Reported by PreferedColumnCount and used to derive PreferedRowCountInView.
		/// </summary>
		private int _colsPerRow = 6;
		
		public GlowItemsDisplayer()
		{
			this._vItems = new List<GlowGalleryItem>();

			AddItem("",DefaultAlpha,0xa8,0xe0,0x35,5,7,valsaVia.Controls.Properties.Resources.glow_green3);
			AddItem("",DefaultAlpha,0x1d,0xc7,0xf5,5,7,valsaVia.Controls.Properties.Resources.glow_cyan3);
			AddItem("",DefaultAlpha,0x26,0x7d,0xe7,5,7,valsaVia.Controls.Properties.Resources.glow_blue3);
			AddItem("",DefaultAlpha,0x7e,0x4d,0xba,5,7,valsaVia.Controls.Properties.Resources.glow_purple3);
			AddItem("",DefaultAlpha,0xff,0x90,0x05,5,7,valsaVia.Controls.Properties.Resources.glow_orange3);
			AddItem("",DefaultAlpha,0xeb,0x27,0x23,5,7,valsaVia.Controls.Properties.Resources.glow_red3);

			AddItem("",DefaultAlpha,0xa8,0xe0,0x35,8,10,valsaVia.Controls.Properties.Resources.glow_green6);
			AddItem("",DefaultAlpha,0x1d,0xc7,0xf5,8,10,valsaVia.Controls.Properties.Resources.glow_cyan6);
			AddItem("",DefaultAlpha,0x26,0x7d,0xe7,8,10,valsaVia.Controls.Properties.Resources.glow_blue6);
			AddItem("",DefaultAlpha,0x7e,0x4d,0xba,8,10,valsaVia.Controls.Properties.Resources.glow_purple6);
			AddItem("",DefaultAlpha,0xff,0x90,0x05,8,10,valsaVia.Controls.Properties.Resources.glow_orange6);
			AddItem("",DefaultAlpha,0xeb,0x27,0x23,8,10,valsaVia.Controls.Properties.Resources.glow_red6);

			AddItem("",DefaultAlpha,0xa8,0xe0,0x35,12,15,valsaVia.Controls.Properties.Resources.glow_green9);
			AddItem("",DefaultAlpha,0x1d,0xc7,0xf5,12,15,valsaVia.Controls.Properties.Resources.glow_cyan9);
			AddItem("",DefaultAlpha,0x26,0x7d,0xe7,12,15,valsaVia.Controls.Properties.Resources.glow_blue9);
			AddItem("",DefaultAlpha,0x7e,0x4d,0xba,12,15,valsaVia.Controls.Properties.Resources.glow_purple9);
			AddItem("",DefaultAlpha,0xff,0x90,0x05,12,15,valsaVia.Controls.Properties.Resources.glow_orange9);
			AddItem("",DefaultAlpha,0xeb,0x27,0x23,12,15,valsaVia.Controls.Properties.Resources.glow_red9);
			
			// Cached once: AddItem is private and called only from this constructor, so the item
			// count never changes afterwards.
			this._count = _vItems.Count;
		}
		
		/// <summary>
		/// Returns a new GlowSettings copied from the item, so callers can change it without
		/// altering the preset; an invalid index returns null.
		/// </summary>
		public GlowSettings GetGlowSettingsByIndex(int index)
		{
			GlowSettings glow = null;
			
			if (IsIndexValid(index))
			{
				glow = new GlowSettings();
				glow.CopyFrom(this._vItems[index].Data);
			}
			return glow;
		}

		//interface	IGalleryItemsDisplayer		
			#region IGalleryItemsDisplayer
			public int Count
			{
				get
				{
					return this._count;
				}
			}
			
			public void DrawItem(Graphics g, int index, Rectangle r)
			{
				GlowGalleryItem item = this._vItems[index];
				if (item.Bitmap != null)
				{
					UtilDrawing.DrawImage(g, item.Bitmap,r);
				}
			}
			
			public void DrawItem(Graphics g, int index, Rectangle r, bool highLighted)
			{
				if (highLighted)
				{
					// Grows the box 3 pixels up and left and 5 wider and taller, so r =
					// (10,10,40,40) becomes (7,7,45,45).
					Rectangle r2 = new Rectangle(r.X - 3, r.Y - 3, r.Width + 5, r.Height + 5);
					HighlightBoxDrawer.DrawHighlightRect(g, r2);
				}
				DrawItem(g, index, r);
			}
			
			public bool IsIndexValid(int index)
			{
				return (index >= 0 && index < this._count);
			}
			
			public string GetItemName(int index)
			{
				// Invalid indexes give an empty string; every item here is added with an empty
				// name anyway.
				string name = "";
				
				if (IsIndexValid(index))
				{
					name = this._vItems[index].Name;
				}
				return name;
			}

			public Size PreferedItemSize
			{
				get
				{
					int width = 0;
					int height = 0;
					// The size comes from the first item's bitmap alone; a null bitmap gives 0 by
					// 0.
					System.Drawing.Bitmap bmp = this._vItems[0].Bitmap;
					if (bmp != null)
					{
						width = bmp.Width;
						height = bmp.Height;
					}
					return new Size(width,height);
				}
			}

			public int PreferedColumnCount
			{
				get
				{
					return _colsPerRow;
				}
			}
			
			public int PreferedRowCountInView
			{
				get
				{
					// Integer division: 18 items over 6 columns give 3 rows.
					return this._vItems.Count / _colsPerRow;
				}
			}
		#endregion

		//private
		private void AddItem(string name, 
			byte colorA, byte colorR, byte colorG, byte colorB, 
			int thickness, int blur, Bitmap bmp)
		{
			GlowGalleryItem item = new GlowGalleryItem(name,colorA,colorR,colorG,colorB,thickness,blur,bmp);
			this._vItems.Add(item);
		}
	}
}
