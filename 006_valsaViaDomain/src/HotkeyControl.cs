using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Domain.Properties;

namespace valsaVia.Domain
{
	/// <summary>
	///     A user control on which user can edit the settings of hot-keys.
	///     This is a stateless user control.
	/// </summary>
	public class HotkeyControl : UserControl
	{
		/// <summary>
		///     The settings container.
		/// </summary>
		private HotkeySettings _data;

		/// <summary>
		///     The default settings given from outside by parameter.
		/// </summary>
		private HotkeySettings _defaultData;

		/// <summary>
		///     Flag indicates whether there are any errors occurred.
		/// </summary>
		private bool _hasError;
		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components;

		private Label _lblError;
		private DataGridView _dataGridCommands;
		private Button btnReset;
		private Panel pnlBottom;
		private Panel _pnlNote;

		private Panel _pnlShortcutKey;
		private GroupBox gboxShortCut;
		private ShortcutKeysEditor _hotkeyEditor;
		private Panel panelMain;
		private GroupBox gboxCommands;
		private DataGridViewTextBoxColumn colCommandName;
		private DataGridViewTextBoxColumn colHotkey;

		/// <summary>
		///     Event fires whenever any data detail changed.
		/// </summary>
		public event EventHandler DataChanged;

		/// <summary>
		///     Constructor
		/// </summary>
		public HotkeyControl()
		{
			InitializeComponent();

			// Created empty so SetData and GetData can copy before any data is given.
			this._data = new HotkeySettings();
			this._defaultData = new HotkeySettings();
		}

		#region Ur Ops

		/// <summary>
		///     Updates internal data container object and all other 
		///     necessary temporary variables using input parameter.
		/// </summary>
		/// <param name="data">The data about user-settings of all commands.</param>
		/// <param name="defaultData">The data about default settings about hotkeys of all commands.</param>
		public void SetData(HotkeySettings data, HotkeySettings defaultData)
		{
			this._data.CopyFrom(data);
			this._defaultData.CopyFrom(defaultData);
		}

		/// <summary>
		///     Updates the out parameter data with internal data stored in current object.
		/// </summary>
		/// <param name="data">The container to contains output of current user control.</param>
		public void GetData(HotkeySettings data)
		{
			if (data != null)
				data.CopyFrom(this._data);
		}

		/// <summary>
		///     Updates current UI to reflect latest status of internal data.
		/// </summary>
		public void UpdateUI()
		{
			this._dataGridCommands.SuspendLayout();
			try
			{
				// One grid row per item. UpdateRows then fills the cells, so this order must hold.
				this._dataGridCommands.RowCount = this._data.Count;
				this.UpdateRows();
			} finally
			{
				this._dataGridCommands.ResumeLayout();
			}
		}


		/// <summary>
		///     Returns current hot-key item data object.
		/// </summary>
		public GlobalHotkeyItem CurrentItem
		{
			get	{
				GlobalHotkeyItem item = null;

				// Grid row i is taken to show _data[i], as UpdateUI sets up.
				int current = CurrentRowIndex;
				if (current >= 0)
					item = this._data[current];

				return item;
			}
		}

		/// <summary>
		///     Returns current active row index.
		/// </summary>
		public int CurrentRowIndex
		{
			get
			{
				if (this._dataGridCommands.CurrentRow != null)
					return this._dataGridCommands.CurrentRow.Index;
				return -1;
			}
		}

		/// <summary>
		///     Returns flag indicates whether the current row has error.
		/// </summary>
		public bool HasError
		{
			get	{
				return _hasError;
			}
		}

		#endregion

		#region Ops to Private Members

		/// <summary>
		/// A little trick to let containing object to observe
		/// the event DataChanged whenever all the registered events of inner objects fire.
		/// </summary>
		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
				DataChanged(this, new EventArgs());
		}

		/// <summary>
		///     Update all rows' information.
		/// </summary>
		private void UpdateRows()
		{
			for (int i = 0; i < this._data.Count; i++)
			{
				this.UpdateUIForRow(i);
			}
		}

		/// <summary>
		///     Updates display of specified row.
		/// </summary>
		/// <param name="row">The specified row number what nedds to be updated.</param>
		private void UpdateUIForRow(int row)
		{
			// Out-of-range rows, including -1 when no row is current, are ignored, so callers need
			// not check first.
			if ((row < 0) || (row >= this._data.Count))
				return;

			GlobalHotkeyItem item = this._data[row];
			this._dataGridCommands[0, row].Value = item.DisplayName;
			this._dataGridCommands[1, row].Value = ShortcutKeyHelper.GetKeyString(item.Hotkey);
		}

		/// <summary>
		///     Updates hotkey editor.
		/// </summary>
		private void UpdateHotkeyEditor()
		{
			GlobalHotkeyItem item = this.CurrentItem;
			if (item != null)
			{
				this._hotkeyEditor.SetData(item.Hotkey);
			}
		}

		/// <summary>
		///     Validates data in UI.
		///     Including:
		///     1. Duplications.
		/// </summary>
		private void ValidateShortcut()
		{
			string strErr = "";

			// Cleared on each check, so it reflects only the current row.
			this._hasError = false;

			if (CheckDuplication(out strErr))
			{
				this._lblError.Text = strErr;
				this._hasError = true;
				return;
			}

			this._lblError.Text = "";
		}

		/// <summary>
		///     Check whether there are any duplications regarding the hot-keys.
		/// </summary>
		/// <param name="strErr">The error messaging information.</param>
		/// <returns>Flag indicating whether the keys defined are duplcating.</returns>
		private bool CheckDuplication(out string strErr)
		{
			int i;

			int current = this.CurrentRowIndex;
			int count;
			bool hasError = false;

			count = this._data.Count;
			strErr = "";
			// With no current row, nothing is reported. Only the current row's keys are compared
			// with the others, so clashes between two other rows are not flagged here.
			if ((current < 0) || (current >= count))
				return false;

			KeyData sc = this._data[current].Hotkey;
			// An empty hotkey is never a duplicate, so any number of commands may be left
			// unassigned.
			if (sc.IsEmpty)
				return false;

			List<GlobalHotkeyItem> vDups = new List<GlobalHotkeyItem>();
			for (i = 0; i < count; i++)
			{
				// The current row is also counted, so it always matches itself. For example, the
				// current row and one other row both set to the same keys give two matches, which
				// is an error.
				if (this._data[i].Hotkey.Equals(sc))
				{
					vDups.Add(this._data[i]);
				}
			}

			// Fewer than two matches means only the current row uses these keys.
			if (vDups.Count > 1)
			{
				strErr = ConstructDuplicationErrorMessage(vDups);
				hasError = true;
			}

			return hasError;
		}

		/// <summary>
		/// Construct a well-formed string to compose an error message of
		///  duplication of hotkeys.
		/// </summary>
		/// <param name="vDups">A container list of commands' hotkeys 
		///  what are duplicated with active hotkey.</param>
		/// <returns>A well formed string what is dedicated to inform 
		/// end users about duplication.</returns>
		private string ConstructDuplicationErrorMessage(List<GlobalHotkeyItem> vDups)
		{
			int i;
			int count = vDups == null ? 0 : vDups.Count;

			if (count <= 1)
				return "";

			StringBuilder sb = new StringBuilder();
			for (i = 0; i < count; i++)
			{
				sb.Append(vDups[i].DisplayName);
				// Names are joined without a trailing separator, e.g. "A, B".
				if (i != (count - 1))
					sb.Append(", ");
			}
			return string.Format(Resources.HotkeyControl_ErrDuplications, sb.ToString());
		}

		/// <summary>
		///     Update status of UI elements.
		/// </summary>
		private void SetControlStatus()
		{
			int current = this._dataGridCommands.CurrentRow == null ? -1 : this._dataGridCommands.CurrentRow.Index;

			// No current row means there is no item to edit.
			this._hotkeyEditor.Enabled = current >= 0;
		}

		#endregion
		#region Event handlers

		private void HotkeyControl_Load(object sender, EventArgs e)
		{
			try
			{
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _dataGridCommands_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				int current = this._dataGridCommands.CurrentRow == null ? -1 : this._dataGridCommands.CurrentRow.Index;
				if (current >= 0)
				{
					// Keep the highlighted row in step with the current cell.
					this._dataGridCommands.Rows[current].Selected = true;
				}

				// Load the editor for the new row before validating, so the check and the editor
				// refer to the same row.
				UpdateHotkeyEditor();
				
				ValidateShortcut();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _hotkeyEditor_DataChanged(object sender, EventArgs e)
		{
			try
			{
				GlobalHotkeyItem item = this.CurrentItem;

				if (item != null)
				{
					// Copy the editor's keys into the current item before the row text and the
					// duplicate check read it.
					this._hotkeyEditor.GetData(item.Hotkey);
				}

				UpdateUIForRow(this.CurrentRowIndex);

				ValidateShortcut();
				SetControlStatus();

				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			try
			{
				// With no defaults, reset does nothing rather than clear the user's hotkeys.
				if ((this._defaultData == null) || (this._defaultData.Count <= 0))
					return;

				// RowCount is left as is, so the defaults are expected to hold as many items as
				// the grid shows.
				this._data.CopyFrom(this._defaultData);

				UpdateRows();
				UpdateHotkeyEditor();

				ValidateShortcut();
				SetControlStatus();

				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}
		#endregion

		#region Designer generated codes

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HotkeyControl));
			this._lblError = new System.Windows.Forms.Label();
			this._dataGridCommands = new System.Windows.Forms.DataGridView();
			this.colCommandName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colHotkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnReset = new System.Windows.Forms.Button();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this._pnlNote = new System.Windows.Forms.Panel();
			this._pnlShortcutKey = new System.Windows.Forms.Panel();
			this.gboxShortCut = new System.Windows.Forms.GroupBox();
			this._hotkeyEditor = new valsaVia.Controls.ShortcutKeysEditor();
			this.panelMain = new System.Windows.Forms.Panel();
			this.gboxCommands = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this._dataGridCommands)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this._pnlNote.SuspendLayout();
			this._pnlShortcutKey.SuspendLayout();
			this.gboxShortCut.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.gboxCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblError
			// 
			resources.ApplyResources(this._lblError, "_lblError");
			this._lblError.ForeColor = System.Drawing.Color.Red;
			this._lblError.Name = "_lblError";
			// 
			// _dataGridCommands
			// 
			resources.ApplyResources(this._dataGridCommands, "_dataGridCommands");
			this._dataGridCommands.AllowUserToAddRows = false;
			this._dataGridCommands.AllowUserToDeleteRows = false;
			this._dataGridCommands.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dataGridCommands.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCommandName,
            this.colHotkey});
			this._dataGridCommands.MultiSelect = false;
			this._dataGridCommands.Name = "_dataGridCommands";
			this._dataGridCommands.ReadOnly = true;
			this._dataGridCommands.RowHeadersVisible = false;
			this._dataGridCommands.CurrentCellChanged += new System.EventHandler(this._dataGridCommands_CurrentCellChanged);
			// 
			// colCommandName
			// 
			resources.ApplyResources(this.colCommandName, "colCommandName");
			this.colCommandName.Name = "colCommandName";
			this.colCommandName.ReadOnly = true;
			// 
			// colHotkey
			// 
			resources.ApplyResources(this.colHotkey, "colHotkey");
			this.colHotkey.Name = "colHotkey";
			this.colHotkey.ReadOnly = true;
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// pnlBottom
			// 
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Controls.Add(this._pnlNote);
			this.pnlBottom.Controls.Add(this.btnReset);
			this.pnlBottom.Name = "pnlBottom";
			// 
			// _pnlNote
			// 
			resources.ApplyResources(this._pnlNote, "_pnlNote");
			this._pnlNote.Controls.Add(this._lblError);
			this._pnlNote.Name = "_pnlNote";
			// 
			// _pnlShortcutKey
			// 
			resources.ApplyResources(this._pnlShortcutKey, "_pnlShortcutKey");
			this._pnlShortcutKey.Controls.Add(this.gboxShortCut);
			this._pnlShortcutKey.Name = "_pnlShortcutKey";
			// 
			// gboxShortCut
			// 
			resources.ApplyResources(this.gboxShortCut, "gboxShortCut");
			this.gboxShortCut.Controls.Add(this._hotkeyEditor);
			this.gboxShortCut.Name = "gboxShortCut";
			this.gboxShortCut.TabStop = false;
			// 
			// _hotkeyEditor
			// 
			resources.ApplyResources(this._hotkeyEditor, "_hotkeyEditor");
			this._hotkeyEditor.Name = "_hotkeyEditor";
			this._hotkeyEditor.DataChanged += new System.EventHandler(this._hotkeyEditor_DataChanged);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Controls.Add(this.gboxCommands);
			this.panelMain.Name = "panelMain";
			// 
			// gboxCommands
			// 
			resources.ApplyResources(this.gboxCommands, "gboxCommands");
			this.gboxCommands.Controls.Add(this._dataGridCommands);
			this.gboxCommands.Name = "gboxCommands";
			this.gboxCommands.TabStop = false;
			// 
			// HotkeyControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this._pnlShortcutKey);
			this.Name = "HotkeyControl";
			this.Load += new System.EventHandler(this.HotkeyControl_Load);
			((System.ComponentModel.ISupportInitialize)(this._dataGridCommands)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this._pnlNote.ResumeLayout(false);
			this._pnlShortcutKey.ResumeLayout(false);
			this.gboxShortCut.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.gboxCommands.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
