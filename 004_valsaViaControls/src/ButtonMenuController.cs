/*
 * Connects a ribbon menu button to a context menu and reports the user's choice through three
 * events: TransientDataChanged, DataChanged and DataUnchanged. The constructor attaches the menu
 * to the button and hooks the menu's click, opening and closing events, while the empty virtual
 * hooks are left for subclasses to map items to values. Opening clears _isDataChanged and
 * preselects the item for the current value. A subclass click handler sets the flag, and closing
 * fires DataUnchanged only when no click set it.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;

using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class ButtonMenuController
	{
		
		#region Constructor

		public ButtonMenuController(RibbonMenuButton btn, ContextMenuStrip menu)
		{
			_btn = btn;
			_btn.ContextMenuStrip = menu;
			_menu = menu;

			_menu.ItemClicked += new ToolStripItemClickedEventHandler(OnMenuItem_Clicked);
			_menu.Opening += new CancelEventHandler(OnMenu_Opening);
			_menu.Closed += new ToolStripDropDownClosedEventHandler(OnMenu_Closed);

			// The monitor is created but not initialised here; a subclass calls Init on it after
			// its items have been added.
			_menuItemMonitor = new SelectedMenuItemMonitor();
		}

		#endregion



		#region Events

		public event EventHandler				TransientDataChanged;
		
		public event EventHandler				DataChanged;
		
		public event EventHandler				DataUnchanged;


		#endregion



		#region Menu Event Handlers

		protected virtual void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
		{
			

		}

		protected virtual void OnSelectedMenuItem_Changed(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// A close with no recorded change, such as Escape or a click outside the menu, tells
		/// listeners to revert to the committed value.
		/// </summary>
		protected virtual void OnMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			try
			{
				if( !_isDataChanged )
				{
					FireEvent_DataUnchanged();
				}
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		protected virtual void OnMenuItem_Paint(object sender, PaintEventArgs e)
		{

		}

		protected virtual void OnMenu_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// Cleared on every opening, so a pick made during an earlier opening does not
				// suppress DataUnchanged for this one.
				_isDataChanged = false;
				SelectItemForCurrentData();
			}
			catch (System.Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		#endregion



		#region Menu operation

		protected virtual void SelectItemForCurrentData()
		{

		}

		protected virtual void SetMenuItems()
		{

		}

		/// <summary>
		/// Searches _menu.Items by reference and returns the position, or -1 when the item is not
		/// in the menu. For example, the third item gives 2.
		/// </summary>
		protected int GetItemIndex(ToolStripItem menuItem)
		{
			int index = -1;
			int count = 0;
			foreach (ToolStripItem item in _menu.Items)
			{
				if (menuItem == item)
				{
					index = count;
					break;
				}

				count++;
			}

			return index;
		}

		/// <summary>
		/// With 10 items, indexes 0 to 9 pass, while -1 and 10 fail.
		/// </summary>
		protected bool IsItemIndexValid(int index)
		{
			return index >= 0 && index < _menu.Items.Count;
		}

		#endregion
		
		#region Event Operation

		/// <summary>
		/// Does nothing when no handler is subscribed; the sender is this controller and the args
		/// are empty.
		/// </summary>
		protected void FireEvent_TransientDataChanged()
		{
			if (TransientDataChanged != null)
			{
				this.TransientDataChanged(this, new EventArgs());
			}
		}

		protected void FireEvent_DataChanged()
		{
			if ( DataChanged != null )
			{
				this.DataChanged(this, new EventArgs());
			}
		}

		protected void FireEvent_DataUnchanged()
		{
			if ( DataUnchanged != null )
			{
				this.DataUnchanged(this, new EventArgs());
			}
		}

		#endregion



		#region Data Member

		protected RibbonMenuButton							_btn;

		protected ContextMenuStrip							_menu;

		protected SelectedMenuItemMonitor					_menuItemMonitor;

		/// <summary>
		/// Set by a subclass click handler, cleared when the menu opens, and read when it closes.
		/// </summary>
		protected bool										_isDataChanged;

		#endregion
	}
}
