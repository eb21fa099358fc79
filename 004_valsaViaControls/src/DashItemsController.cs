/*
 * Couples a list-selection button to a dash-pattern list: the button reports selections by index,
 * and the controller turns each index into a DashDef through its DashItemsDisplayer and raises its
 * own matching event. Three DashDef copies are kept: the committed choice, a transient preview
 * choice, and the value last passed to SetData, which DataUnchanged restores to both. The custom
 * part of the list comes from an IDashCollections supplied later through Init and is refreshed
 * whenever that collection changes.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	internal class DashItemsController : IContentDrawer
	{		
		public event EventHandler TransientDataChanged;
		public event EventHandler DataChanged;
		public event EventHandler DataUnchanged;

		private DashItemsDisplayer _displayer;
		private SelectListItemButton _btn;
		/// <summary>
		/// Committed dash, and the one DrawContents paints; _transientDash follows the button's
		/// preview index, and _originalDash is the revert target.
		/// </summary>
		private DashDef _currentDash = new DashDef();
		private DashDef _transientDash = new DashDef();
		private DashDef _originalDash = new DashDef();
		private IDashCollections _dashCollections;
		
		//public
		public DashItemsController(SelectListItemButton	btn)
		{
			this._btn = btn;
			// Handlers are attached before the button receives its displayer and drawer, so no
			// event raised during setup is missed.
			_btn.DataChanged += _btn_DataChanged;
			_btn.TransientDataChanged += _btn_TransientDataChanged;
			_btn.DataUnchanged += _btn_DataUnchanged;
			this._displayer = new DashItemsDisplayer();
			// The controller passes itself as the IContentDrawer, so the button paints its face
			// through DrawContents.
			_btn.Init(_displayer, this);
		}

		public void Init(IDashCollections dashCollections)
		{
			this._dashCollections = dashCollections;
			// Fills the custom entries now; later changes arrive through the DataChanged
			// subscription below.
			UpdateCustomDashList();
			dashCollections.DataChanged += dashCollections_DataChanged;
			// A stamp dialog disposes its settings, and this button, each time; the shared list outlives them.
			_btn.Disposed += (s, e) => dashCollections.DataChanged -= dashCollections_DataChanged;
		}

		public DashDef Dash { get { return this._currentDash; } }
		public DashDef TransientDash { get { return this._transientDash; } }

		public void SetData(DashDef data)
		{
			// All three copies are set, so a later DataUnchanged returns to exactly this value.
			this._currentDash.CopyFrom(data);
			this._transientDash.CopyFrom(data);
			this._originalDash.CopyFrom(data);
			this._btn.Invalidate();
		}

		public void GetData(DashDef data)
		{
			if (data != null)
			{
				data.CopyFrom(this._currentDash);
			}
		}
		
		public void GetTransientData(DashDef data)
		{
			if (data != null)
			{
				data.CopyFrom(this._transientDash);
			}
		}
		
		public void UpdateCustomDashList(List<DashDef> vDashes)
		{
			this._displayer.UpdateWithItems(vDashes);
		}

		public void UpdateCustomDashList()
		{
			// Does nothing until Init has supplied a collection.
			if (this._dashCollections != null)
			{
				this._displayer.UpdateWithItems(this._dashCollections.Data);
			}
		}
		
		//private
		private void FireEvent_TransientDataChanged()
		{
			if (TransientDataChanged != null)
			{
				TransientDataChanged(this, new EventArgs());
			}
		}

		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		private void FireEvent_DataUnchanged()
		{
			if (DataUnchanged != null)
			{
				DataUnchanged(this, new EventArgs());
			}
		}
		
		private void UpdateData()
		{
			int index = this._btn.CurrentSelectedItemIndex;
			// GetDashByIndex returns the list's own DashDef, or a fresh empty one for an
			// out-of-range index. Copying into _currentDash keeps that list entry unshared, and
			// the object returned by Dash stays the same.
			this._currentDash.CopyFrom(this._displayer.GetDashByIndex(index));
		}

		private void UpdateTransientData()
		{
			int index = this._btn.TransientSelectedItemIndex;
			this._transientDash.CopyFrom(this._displayer.GetDashByIndex(index));
		}
		
		#region eventhandler
		//event handling for _btn
		private void _btn_TransientDataChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateTransientData();
				FireEvent_TransientDataChanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}

		private void _btn_DataUnchanged(object sender, EventArgs e)
		{
			try
			{
				this._currentDash.CopyFrom(this._originalDash);
				this._transientDash.CopyFrom(this._originalDash);
				this._btn.Invalidate();
				FireEvent_DataUnchanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}
		}

		private void _btn_DataChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateData();
				_btn.Invalidate();
				FireEvent_DataChanged();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}		
		}

		private void dashCollections_DataChanged(object sender, EventArgs e)
		{
			try
			{
				// Custom items are replaced before the button is told to update its content.
				UpdateCustomDashList();
				this._btn.UpdateContent();
			}
			catch(Exception lException)
			{
				LogHelper.ShowError(lException);
			}
		}
		#endregion eventhandlers
				
		#region IContentDrawer Members

		public void DrawContents(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			this._displayer.DrawDash(g,r,false,this._currentDash.Pattern,this._currentDash.Offset);
		}
		#endregion
	}
}
