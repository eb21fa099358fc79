using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
	/// <summary>
	/// Used for managing the items in a menu. Only one menu can be selected.
	/// </summary>
	public class RadioMenuItemGroup
	{
		/// <summary>
		/// Event handler.
		/// </summary>
		public event EventHandler OnSelectedItemChanged;

		/// <summary>
		/// Items in the order added; each appears once, so its click handler is attached once.
		/// </summary>
		private List<ToolStripItem> _vItems;
		private ToolStripItem _selectedItem;
		private Image _imgChecked;
		/// <summary>
		/// Constructor.
		/// </summary>
		public RadioMenuItemGroup()
		{
			_vItems = new List<ToolStripItem>();
			_selectedItem = null;
			_imgChecked = null;
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="item">The item to add.</param>
		public void AddItem(ToolStripItem item)
		{
			// Skips an item already in the group, which would otherwise subscribe OnItemClick
			// twice.
			if (SearchItem(item) < 0)
			{
				_vItems.Add(item);
				item.Click += new EventHandler(OnItemClick);
			}
		}

		/// <summary>
		/// Gets the items of the group.
		/// </summary>
		public int Count
		{
			get { return _vItems.Count; }
		}

		/// <summary>
		/// Gets cheched item.
		/// </summary>
		public ToolStripItem  SelectedItem
		{
			get 
			{
				return	_selectedItem;
			}
			set 
			{
				// Setting in code updates the images but does not raise OnSelectedItemChanged;
				// only a click does.
				_selectedItem = value;
				UpdateCheckButton();
			}
		}

		/// <summary>
		/// Gets image of checked item.
		/// </summary>
		public Image CheckImage
		{
			get { return _imgChecked; }
			set { _imgChecked = value; }
		}

		/// <summary>
		/// Search item index.
		/// </summary>
		/// <param name="item">Item to search.</param>
		/// <returns>index of the item.</returns>
		private int SearchItem(ToolStripItem item)
		{
			int i, n = Count;
            for (i = 0; i < n; ++i)
			{
				if (_vItems[i] == item)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Updates the selected item's image.
		/// </summary>
		private void UpdateCheckButton()
		{
			// The check image is the only marker of selection, so every other item's image is
			// cleared, replacing any image it had.
			foreach (ToolStripItem item in _vItems)
			{
				if (item == _selectedItem)
					item.Image = _imgChecked;
				else
					item.Image = null;
			}
		}

		#region Events

		/// <summary>
		/// Process the click event of the item.
		/// </summary>
		/// <param name="sender">This parameter is the clicked item in usual.</param>
		/// <param name="e">No use here.</param>
		private void OnItemClick(object sender, EventArgs e)
		{
			try
			{
				ToolStripItem  item = sender as ToolStripItem;
				// Clicking the already selected item does nothing and raises no event.
				if (item == null || item == _selectedItem)
					return;
				// The selection is stored before the images and the event, so handlers read the
				// new SelectedItem.
				_selectedItem = item;
				// updates selected image.
				UpdateCheckButton();
				// changes the selection.
				if (OnSelectedItemChanged != null)
					OnSelectedItemChanged(this, new EventArgs());
			}
			catch (Exception ex)
			{
                // Errors from handlers are shown rather than thrown out of the menu click.
                LogHelper.ShowError(ex);
			}
		}
		#endregion
	}
}
