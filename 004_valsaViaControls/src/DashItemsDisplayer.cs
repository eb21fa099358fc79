/*
 * Supplies the dash-pattern list: five built-in DashStyle patterns followed by custom DashDef
 * items, addressed by one flat index. Any entry is drawn as a horizontal line, with an optional
 * highlighted background.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	internal class DashItemsDisplayer: IListItemsDisplayer
	{
		private const int			DefaultItemWidth = 120;
		private const int			DefaultItemHeight = 25;
		
		private List<DashDef>		_vPredefinedItems;
		private List<DashDef>		_vCustomItems;

		private Color						_crHighLighted = Constants.DefaultHighLightedItemColor;
		private Color						_crHighLightedFrame = Constants.DefaultHighLightedItemFrameColor;
		
		private Color						_crLine = Color.FromArgb(0x4a,0x7e,0xbb);
		private int							_padding = 2;
		private int							_lineThickness = 2;
		
		public DashItemsDisplayer()
		{
			_vPredefinedItems = new List<DashDef>();
			AddPredefinedDash(DashStyle.Solid);
			AddPredefinedDash(DashStyle.Dot);
			AddPredefinedDash(DashStyle.Dash);
			AddPredefinedDash(DashStyle.DashDot);
			AddPredefinedDash(DashStyle.DashDotDot);
			_vCustomItems = new List<DashDef>();
		}

		private void AddPredefinedDash(DashStyle dash)
		{
			DashDef item = new DashDef();
			// Predefined entries set only a pattern name; the offset keeps whatever DashDef starts
			// with.
			item.Pattern = NameTypeConverter.GetDashStyleName(dash);
			_vPredefinedItems.Add(item);
		}
		#region IListItemsDisplayer Members

		public int Count
		{
			get
			{
				return _vPredefinedItems.Count + _vCustomItems.Count;
			}
		}

		public void DrawItem(Graphics g, int index, Rectangle r, bool highLighted)
		{
			if (!IsIndexValid(index))
			{
				return;
			}
			DashDef item = GetDashByIndex(index);
			DrawDash(g,r,highLighted,item.Pattern,item.Offset);
		}

		public bool IsIndexValid(int index)
		{
			return (index >= 0 && index < this.Count);
		}
		
		public int PreferedItemWidth
		{
			get
			{
				return DefaultItemWidth;
			}
		}

		public int PreferedItemHeight
		{
			get
			{
				return DefaultItemHeight;
			}
		}

		#endregion
		
		public void UpdateWithItems(List<DashDef> vDashItems)
		{
			UtilCollections.CopyArray(vDashItems,this._vCustomItems);
		}
		
		/// <summary>
		/// Maps one flat index onto both lists: with five predefined entries, index 3 is
		/// _vPredefinedItems[3] and index 6 is _vCustomItems[1]. The stored instance is returned,
		/// not a copy, while an invalid index returns a new empty DashDef.
		/// </summary>
		public DashDef GetDashByIndex(int index)
		{
			DashDef result = new DashDef();
			
			if (this.IsIndexValid(index) == false)
			{
				return result;
			}
			
			if (index < _vPredefinedItems.Count)
			{
				result = _vPredefinedItems[index];
			}
			else
			{
				result = _vCustomItems[index - _vPredefinedItems.Count];
			}
			
			return result;
		}
		
		public void DrawDash(Graphics g, Rectangle r, bool highLighted, string dash, double dashOffset)
		{
			if (highLighted)
			{
				DrawHighLightedBackground(g,r);
			}
			
			// The line spans the rectangle less the padding at each end and sits centred
			// vertically. For r = (0,0,120,25) it runs from x 2 to 118 at y (25-2)/2 = 11, using
			// integer division.
			int x1 = r.X + _padding;
			int x2 = r.Right - _padding;
			int y1 = r.Y + (r.Height - this._lineThickness)/2;
			int y2 = y1;
			
			// A new pen is created and disposed on every call.
			using(Pen pen = UtilPen.CreatePen(this._crLine, this._lineThickness, dash, dashOffset))
			{
				g.DrawLine(pen,x1,y1,x2,y2);
			}
		}
		
		private void DrawHighLightedBackground(Graphics g, Rectangle r)
		{
			// Nested usings dispose both brush and pen even if drawing throws.
			using(Brush brush = new SolidBrush(this._crHighLighted))
			{
				using(Pen pen = new Pen(this._crHighLightedFrame))
				{
					UtilDrawing.DrawRectangle(g,brush,pen, r);
				}
			}
		}
	}
}
