/*
 * Turns the button menu into a line-width picker with ten rows. Each row shows a sample line whose
 * width is its index plus one. Opening the menu selects the row that matches the current width.
 * Hovering, as reported by the selected-item monitor, updates the transient width. A click commits
 * the width and marks the data changed, so the base close handler skips DataUnchanged. A width
 * that is not a whole number matches no row.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class  LineWidthController : ButtonMenuController
	{
		#region Constructor

		public LineWidthController(RibbonMenuButton btn, ContextMenuStrip menu) :
			base(btn, menu)
		{
			// The items must exist before Init is called, because the monitor receives the filled
			// menu.
			SetMenuItems();

			_menuItemMonitor.Init(_menu);
			_menuItemMonitor.SelectedMenuItemChanged += new EventHandler(OnSelectedMenuItem_Changed);
		}

		#endregion



		#region Menu Initialization

		protected override void SetMenuItems()
		{
			int count = _itemCount;

			for (int iCount = 0; iCount < count; iCount++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Text = "                         ";
				item.Width = _itemWidth;
				item.Height = _itemHeight;
				// With the Image display style the text is not drawn; each row is painted in
				// OnMenuItem_Paint instead.
				item.DisplayStyle = ToolStripItemDisplayStyle.Image;
				item.Paint += new PaintEventHandler(OnMenuItem_Paint);

				_menu.Items.Add(item);
			}

			// With the defaults, the menu is 120 + 5 = 125 px wide and (13 + 9) * 10 + 4 = 224 px
			// high.
			_menu.Width = _itemWidth + 5;
			_menu.Height = (_itemHeight + 9)*count + 4;
		}

		#endregion



		#region Menu Event Handlers

		protected override void SelectItemForCurrentData()
		{
			int index = FromLineWidthToItemIndex(_currentLineWidth);

			if (IsItemIndexValid(index))
			{
				_menu.Items[index].Select();
			}
		}

		protected override void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				// A clicked item that is not in the menu gives index -1, and so width -1.
				int index = GetItemIndex(e.ClickedItem as ToolStripMenuItem);

				_currentLineWidth = FromItemIndexToLineWidth(index);

				// Setting the flag before firing makes the coming close skip DataUnchanged.
				_isDataChanged = true;

				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		protected override void OnSelectedMenuItem_Changed(object sender, EventArgs e)
		{
			try
			{
				int index = _menuItemMonitor.SelecteMenuItemIndex;

				// A negative index means no row is highlighted, so the preview falls back to the
				// committed width.
				if (index >= 0)
				{
					_transientLineWidth = FromItemIndexToLineWidth(index);
				}
				else
				{
					_transientLineWidth = _currentLineWidth;
				}

				FireEvent_TransientDataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		protected override void OnMenuItem_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				System.Drawing.Graphics g = e.Graphics;

				ToolStripMenuItem item = sender as ToolStripMenuItem;
				int index = GetItemIndex(item);
				int lineWidth = FromItemIndexToLineWidth(index);

				// The row is the item's own area (the graphics start at its corner); the clip
				// rectangle is not the row under Mono. The line starts 30 px in, leaving room for
				// the number at x+5, and stops 4 px short of the right edge.
				System.Drawing.Rectangle r = new System.Drawing.Rectangle(System.Drawing.Point.Empty, item.Size);
				// For a 120 × 13 item, the line runs from x=30 to x=116 at y=6.
				int lineWidthXMin = r.Left + 2 * 15;
				int lineWidthXMax = r.Right - 2 * 2;
				int y = r.Top + r.Height / 2;
				int textX = r.Left + 5;

				UtilDrawing.DrawTextCenterAtY(g, lineWidth.ToString(), textX, y, _drawColor, _menu.Font);

				using (System.Drawing.Pen pen = new System.Drawing.Pen(_drawColor, (float)lineWidth))
				{
					g.DrawLine(pen, new System.Drawing.Point(lineWidthXMin, y), new System.Drawing.Point(lineWidthXMax, y));
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		#endregion



		/// <summary>
		/// Index 0 gives width 1 and index 9 gives width 10; any index outside the menu gives -1.
		/// </summary>
		private int FromItemIndexToLineWidth(int index)
		{
			if (IsItemIndexValid(index))
			{
				return (index + 1);
			}

			return -1;
		}

		private int FromLineWidthToItemIndex(double lineWidth)
		{
			int index = -1;

			// Adding 0.5 and truncating rounds to the nearest whole number, and the match is kept
			// only if the width equals it. For example, 3.0 gives index 2, while 2.5 rounds to 3,
			// fails the check and gives -1. A whole width above 10 gives an out-of-range index,
			// which callers reject with IsItemIndexValid.
			int intLineWidth = (int)(lineWidth + 0.5);

			if (UtilValue.DoubleValueIdentical(lineWidth, intLineWidth))
			{
				index = intLineWidth - 1;
			}

			return index;
		}

		#region Data Accessor

		public double CurrentLineWidth
		{
			get { return _currentLineWidth; }
			// The menu is not touched here; the matching row is selected at the next opening.
			set 
			{ 
				_currentLineWidth = value;
				_transientLineWidth = value;
			}
		}

		public double TransientLineWidth
		{
			get { return _transientLineWidth; }
		}

		#endregion



		#region Data Member

		double						_currentLineWidth;

		double						_transientLineWidth;



		/// <summary>
		/// Row count and row size in pixels used by SetMenuItems.
		/// </summary>
		int							_itemCount = 10;
		int							_itemHeight = 13;
		int							_itemWidth = 120;

		System.Drawing.Color		_drawColor = System.Drawing.Color.FromArgb(74, 126, 187);
		#endregion
	}
}
