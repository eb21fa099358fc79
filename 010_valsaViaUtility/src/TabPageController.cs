using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
	/// <summary>
	/// This class is used to control the properites dialog.
	/// </summary>
	public class TabPageController
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Property dialog.</param>
		public TabPageController(TabControl control)
		{
			_tabControl = control;
			_vTabPages = new List<TabPage>();

			// The pages present at construction fix the order used later to place pages that are
			// shown again.
			SynchronizeValueFromControl();
		}

		/// <summary>
		/// Synchronize control value.
		/// </summary>
		private void SynchronizeValueFromControl()
		{
			if (_tabControl == null)
				return;
			foreach (TabPage page in _tabControl.TabPages)
			{
				_vTabPages.Add(page);
			}
		}

		/// <summary>
		/// Sets the specified page visiable.
		/// </summary>
		/// <param name="page">Specified page.</param>
		/// <param name="visible">If set to <c>true</c>, the page will be visible.</param>
		public void SetTabPageVisible(TabPage page, bool visible)
		{
			// Only pages present at construction can be shown or hidden; other pages are ignored.
			if (_tabControl == null || page == null || !_vTabPages.Contains(page))
				return;
			if (visible)
			{
				AddTabPage(page);
			}
			else
			{
				RemoveTabPage(page);
			}
		}
		/// <summary>
		/// Removes all the pages.
		/// </summary>
		public void ClearAllPages()
		{
			List<TabPage> vTabPages = new List<TabPage>();
			// Copied first because removing pages while looping over TabPages would change the
			// collection being walked.
			foreach (TabPage page in _tabControl.TabPages)
			{
				vTabPages.Add(page);
			}
			// remove the page controls.
			foreach (TabPage page in vTabPages)
				RemoveTabPage(page);
		}

		/// <summary>
		/// Checks whether the specified page is visible?
		/// </summary>
		/// <param name="page">Page to check.</param>
		/// <returns>True if the specified page is visible.</returns>
		public bool IsTabPageVisible(TabPage page)
		{
			return _tabControl.TabPages.Contains(page);
		}

		/// <summary>
		/// Sets the current page.
		/// </summary>
		/// <param name="page">Specified page to set as current page.</param>
		/// <remarks>
		/// The specified page must have been shown, otherwise, the
		/// specified page cannot be current page.
		/// </remarks>
		public void SetCurrentPage(TabPage page)
		{
			if (_tabControl.TabPages.Contains(page))
				_tabControl.SelectTab(page);
		}

		#region Private members

		/// <summary>
		/// Remove the specified page.
		/// </summary>
		/// <param name="page">Page to remove.</param>
		private void RemoveTabPage(TabPage page)
		{
			// Hiding removes the page from the control only; it stays in _vTabPages so it can be
			// shown again.
			if (_tabControl.TabPages.Contains(page))
			{
				// The form's active control may still sit in the page (the dialog closed by Escape
				// keeps it there). Mono then selects the tab control on removal and, once its last
				// page is gone, fails reading the selected page, so the tab control takes it first.
				IContainerControl container = _tabControl.GetContainerControl();
				if (container != null && page.Contains(container.ActiveControl))
					container.ActiveControl = _tabControl;
				_tabControl.TabPages.Remove(page);
			}
		}
		/// <summary>
		/// Add the specified page.
		/// </summary>
		/// <param name="page">The page to add.</param>
		private void AddTabPage(TabPage page)
		{
			// current and next page.
			int nCurIndex = -1;

			if (page == null)
				return;
			if (_tabControl.TabPages.Contains(page))
				return;

			// Position in the original order; a page not known at construction is never added.
			nCurIndex = _vTabPages.IndexOf(page);
			if (nCurIndex < 0)
				return;

			// Finds the next visible page.
			TabPage pageNext = FindNextVisiblePage(page);

			// With no visible page after it in the original order, the page goes last. Example:
			// order A,B,C with only A visible; showing B appends it after A.
			if (pageNext == null)
			{
				// add to end.
				_tabControl.TabPages.Add(page);
				return;
			}
			// inserts into the specified index.
			nCurIndex = _tabControl.TabPages.IndexOf(pageNext);
			// Inserting before the next visible page keeps the original order. Example: order
			// A,B,C with A and C visible; showing B inserts it at C's index 1.
			_tabControl.TabPages.Insert(nCurIndex, page);
		}

		/// <summary>
		/// Find the next visible page.
		/// </summary>
		/// <param name="page">Specified page.</param>
		/// <returns></returns>
		private TabPage FindNextVisiblePage(TabPage page)
		{
			int i, n;
			// selected page.
			TabPage pageToSele = null;

			n = _vTabPages.Count;
			// Walks only pages after the given one in the original order; returns null when none
			// of them is visible.
			for (i = _vTabPages.IndexOf(page) + 1; i < n; i++)
			{
				TabPage p = _vTabPages[i];
				if (_tabControl.TabPages.Contains(p))
				{
					pageToSele = p;
					break;
				}
			}
			return pageToSele;
		}
		#endregion

		#region fileds.

		/// <summary>
		/// Holds the property tab control.
		/// </summary>
		private TabControl _tabControl;
		/// <summary>
		/// Marks the original order of the pages.
		/// </summary>
		private List<TabPage> _vTabPages;

		#endregion
	}
}
