/*
 * Lets the user edit a list of old-to-new color pairs and one matching tolerance, working on a
 * private copy (_data) that SetData fills and GetData reads back. The grid holds one empty row per
 * item, and CellPainting draws each cell's color straight from _data by row index. Because rows
 * carry no values, every edit handler changes _data first, keeps the row count in step, then calls
 * Refresh, UpdateUI and SetControlStatus. The _changedByCode flag starts true and is cleared only
 * at the end of Load; while it is set, OnDataChanged and CurrentCellChanged ignore control changes
 * made by code. Preview calls go to an optional previewer, and save/load copy the list to and from
 * the application settings.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	/// <summary>
	/// 此窗体具有实例的概念
	/// </summary>
	internal partial class FormReplaceColors : Form, IConfigColorReplacement
	{
		/// <summary>
		/// These indexes must match the order in which ColOriginalColor and ColNewColor are added
		/// to the grid.
		/// </summary>
		private const int ColOldColorIndex = 0;
		private const int ColNewColorIndex = 1;

		/// <summary>
		/// Each swatch is inset by these amounts on every side, so a 100x30 cell gives a 70x20
		/// swatch.
		/// </summary>
		private const int ColorItemHPadding = 15;
		private const int ColorItemVPadding = 5;

		#region ===================  成员变量  ===================
		/// <summary>
		/// The working copy being edited; the grid itself stores nothing.
		/// </summary>
		private ColorReplacementSettings _data;
		private AppSettings _appSettings;
		private ScreenOperationController _screenOperationController;
		private IPreviewColorReplacement _previewer;

		#endregion
		#region ===================  构造函数  ===================

		public FormReplaceColors(
			AppSettings appSettings, 
			ScreenOperationController screenOperationController)
		{
			_appSettings = appSettings;
			_screenOperationController = screenOperationController;

			// InitMembers sets renderers on tool strips that InitializeComponent creates, so the
			// order matters.
			InitializeComponent();
			InitMembers();
		}

		private void InitMembers()
		{
			_data = new ColorReplacementSettings();
			_toolStripColorItems.Renderer = new CustomToolStripSystemRenderer();
			_toolStripPickColorOld.Renderer = new CustomToolStripSystemRenderer();
			_toolStripPickColorNew.Renderer = new CustomToolStripSystemRenderer();
			_toolbar.Renderer = new CustomToolStripSystemRenderer();

			_trackMatchingTolerance.Minimum = 0;
			// UpdateUI assigns the stored tolerance to Value, and a TrackBar throws for values
			// outside Minimum..Maximum, so stored tolerances must stay within 0..50.
			_trackMatchingTolerance.Maximum = 50;			
		}

		#endregion
		#region ===================  公共方法  ===================
		public void SetData(ColorReplacementSettings data)
		{
			// The grid is built from _data in Load, so data set after the form has loaded does not
			// add or remove rows.
			_data.CopyFrom(data);
		}

		public void GetData(ColorReplacementSettings data)
		{
			// A null target is ignored.
			if (data != null)
			{
				data.CopyFrom(_data);
			}
		}

		/// <summary>
		/// 绑定预览器
		/// </summary>
		public IPreviewColorReplacement ColorReplacementPreviewer
		{
			get { return _previewer; }
			set { _previewer = value; }
		}
		#endregion
		#region ===================  私有属性  ===================

		/// <summary>
		/// Returns -1 when the list is empty or the grid has no current row; the setter selects a
		/// row but neither scrolls to it nor refreshes the color buttons.
		/// </summary>
		private int CurrentItemIndex
		{
			get
			{
				int index = -1;
				if (_data.Items.Count > 0 && _gridColors.CurrentRow != null)
				{
					index = _gridColors.CurrentRow.Index;
				}
				return index;
			}
			set
			{
				if (IsIndexValid(value))
				{
					_gridColors.ClearSelection();
					_gridColors.Rows[value].Selected = true;
					_gridColors.CurrentCell = _gridColors.Rows[value].Cells[0];
				}				
			}
		}

		/// <summary>
		/// Null whenever the current index does not address an item in _data.
		/// </summary>
		private ColorReplacementItem CurrentColorItem
		{
			get
			{
				ColorReplacementItem cItem = null;
				int itemIndex = CurrentItemIndex;
				if (IsIndexValid(itemIndex))
				{
					cItem = _data.Items[itemIndex];
				}
				return cItem;
			}
		}
		#endregion

		#region internal use
		/// <summary>
		/// Raises _changedByCode while writing to controls so the resulting ValueChanged and
		/// DataChanged events do not copy values back into _data; the previous value is restored so
		/// nested calls leave the flag as they found it.
		/// </summary>
		private void UpdateUI()
		{
			bool bakChangedByCode = _changedByCode;
			_changedByCode = true;
			try
			{
				_trackMatchingTolerance.Value =_data.ColorMatchingTolerance;
				UpdateUIColorButtons();
				UpdateUIForTolerance();
			}
			finally
			{
				_changedByCode = bakChangedByCode;
			}
		}

		/// <summary>
		/// Only the current item receives the button colors and alpha; the tolerance applies to the
		/// whole list.
		/// </summary>
		private void CollectDataFromUI()
		{
			_data.ColorMatchingTolerance = _trackMatchingTolerance.Value;

			ColorReplacementItem cItem = CurrentColorItem;
			if (cItem != null)
			{
				cItem.OriginalColor.SetBaseColor(_btnOldColor.CurrentColor);
				cItem.NewColor.SetBaseColor(_btnNewColor.CurrentColor);
				cItem.NewColor.Alpha = (byte)_btnNewColorAlpha.AlphaValue;
			}
		}

		private void SetControlStatus()
		{
			// Delete, Clone, Swap and both color panels need a current item, while Empty All only
			// needs the list to be non-empty.
			int itemIndex = CurrentItemIndex;
			// 如果在以下情况DELETE,CLONE, etc...按钮将达到禁用状态
			// 1)堆栈为空 2)没有当前项 
			bool disable1 = (itemIndex >= 0);
			bool disable2 = (_data.Count > 0);
			bool canPreview = (_previewer != null);

			_btnPreviewReplacement.Enabled = canPreview;
			_btnPreviewNoReplacement.Enabled = canPreview;

			_btnDelete.Enabled = disable1;
			_btnClone.Enabled = disable1;
			_btnSwap.Enabled = disable1;
			_btnEmptyAll.Enabled = disable2;

			// With three items, index 0 disables Move Up, and index 2 disables Move Down.
			_btnMoveUp.Enabled = disable2 && itemIndex > 0;
			_btnMoveDown.Enabled = disable2 && itemIndex < _data.Count - 1;

			// Load is offered only when saved settings hold data.
			_btnLoadFromSystem.Enabled = _appSettings.ColorReplacementSettings.HasData;

			_pnlOldColor.Enabled = disable1;
			_pnlNewColor.Enabled = disable1;
		}

		private bool IsIndexValid(int index)
		{
			return (index >= 0 && index < _data.Count);
		}

		/// <summary>
		/// Adds one blank row per item; what each row shows comes from CellPainting.
		/// </summary>
		private void InitGrid()
		{
			_gridColors.SuspendLayout();
			try
			{
				_gridColors.Rows.Clear();
				for (int i = 0, count = _data.Count; i < count; ++i)
				{
					_gridColors.Rows.Add();
				}
			}
			finally
			{
				_gridColors.ResumeLayout();
			}			
		}

		/// <summary>
		/// 配合Delete操作使用的选择位置
		/// </summary>
		private bool TrySelectIndex(int index)
		{
			bool select = false;
			if (IsIndexValid(index))
			{
				SetCurrentRow(index);
				select = true;
			}
			else if (index > 0 && IsIndexValid(index-1))
			{
				SetCurrentRow(index - 1);
				select = true;
			}
			return select;
		}

		/// <summary>
		/// Unlike the CurrentItemIndex setter, this also scrolls the row into view and loads its
		/// colors into the buttons.
		/// </summary>
		private void SetCurrentRow(int index)
		{
			if (IsIndexValid(index))
			{
				_gridColors.ClearSelection();
				_gridColors.Rows[index].Selected = true;
				_gridColors.CurrentCell = _gridColors.Rows[index].Cells[0];
				UtilUI.EnsureVisibleRow(_gridColors, index);
				UpdateUIColorButtons();
			}	
		}

		#region 绘图

		private void DrawColorItem(Graphics g, Rectangle boundary, int itemIndex, bool isOldColor)
		{
			if (IsIndexValid(itemIndex))
			{
				boundary.Inflate(-ColorItemHPadding, -ColorItemVPadding);

				Color color = isOldColor?
					SimpleColor.GetBaseColor(_data.Items[itemIndex].OriginalColor) :
					SimpleColor.GetBaseColor(_data.Items[itemIndex].NewColor);
				UtilDrawing.FillRectangle(g, boundary, color);
				UtilDrawing.DrawRectangleFrame(g, boundary, Color.DarkGray, 1);
			}
		}
		#endregion

		#region ==================界面更新==================
		private void UpdateUIColorButtons()
		{
			ColorReplacementItem cItem = CurrentColorItem;
			// With no current item the buttons keep whatever they showed last.
			if(cItem == null) { return; }

			bool bakChangedByCode = _changedByCode;
			_changedByCode = true;
			try
			{
				_btnOldColor.CurrentColor = SimpleColor.GetBaseColor(cItem.OriginalColor);
				_btnOldColor.Refresh();

				_btnNewColor.CurrentColor = SimpleColor.GetBaseColor(cItem.NewColor);
				_btnNewColor.Refresh();

				_btnNewColorAlpha.AlphaValue = (int)cItem.NewColor.Alpha;
			}
			finally
			{
				_changedByCode = bakChangedByCode;
			}
		}

		private void UpdateUIForTolerance()
		{
			// The label text comes from a format resource filled with the stored tolerance.
			_lblMatchingTolerance.Text = String.Format(
				Properties.Resources.FormReplaceColors_Tolerance,
				_data.ColorMatchingTolerance);
		}
		#endregion

		#endregion

		#region Event Handlers
		private void FormReplaceColors_Load(object sender, EventArgs e)
		{
			try
			{
				InitGrid();
				UpdateUI();
				SetControlStatus();
				UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
			// Runs even if setup failed, so user edits are collected from this point on.
			_changedByCode = false;
		}

		private void FormReplaceColors_Resize(object sender, EventArgs e)
		{
			try
			{
				UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// The new item is appended to the end, given a matching grid row and then
				// selected.
				ColorReplacementItem added = ColorReplacementItem.ConstructDefaultReplacement();
				_data.Add(added);
				_gridColors.Rows.Add();

				SetCurrentRow(_data.Count - 1);
				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				int itemIndex = CurrentItemIndex;
				// Only when the item was actually removed does the grid lose a row, so row count
				// and item count stay equal.
				if (_data.DeleteItem(itemIndex))
				{
					_gridColors.Rows.RemoveAt(itemIndex);
					TrySelectIndex(itemIndex);

					UpdateUI();
					SetControlStatus();
				}
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnClone_Click(object sender, EventArgs e)
		{
			try
			{
				ColorReplacementItem currentItem = CurrentColorItem;
				if (currentItem != null)
				{
					// The copy constructor duplicates the current item, and the duplicate is
					// appended at the end of the list.
					ColorReplacementItem cloned = new ColorReplacementItem(currentItem);
					_data.Add(cloned);
					_gridColors.Rows.Add();

					SetCurrentRow(_data.Count - 1);
					UpdateUI();					
				}
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnSwap_Click(object sender, EventArgs e)
		{
			try
			{
				ColorReplacementItem currentItem = CurrentColorItem;
				if (currentItem != null)
				{
					// The new color is copied before it is overwritten; both colors come out fully
					// opaque.
					SimpleColor temp = new SimpleColor(currentItem.NewColor);

					currentItem.NewColor.CopyFrom(currentItem.OriginalColor);
					currentItem.NewColor.Alpha = 255;

					currentItem.OriginalColor.CopyFrom(temp);
					currentItem.OriginalColor.Alpha = 255;

					// Cells are painted from _data, so the grid must repaint to show the swapped
					// colors.
					_gridColors.Refresh();

					UpdateUI();
					SetControlStatus();
				}
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnMoveUp_Click(object sender, EventArgs e)
		{
			try
			{
				int oldIndex = CurrentItemIndex;
				// Only the items in _data are exchanged; the grid rows stay put and Refresh
				// repaints them with the new order.
				if (oldIndex > 0)
				{
					ColorReplacementItem temp = _data.Items[oldIndex];
					_data.Items[oldIndex] = _data.Items[oldIndex - 1];
					_data.Items[oldIndex - 1] = temp;

					TrySelectIndex(oldIndex - 1);
				}
				_gridColors.Refresh();

				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}
	
		private void _btnMoveDown_Click(object sender, EventArgs e)
		{
			try
			{
				int oldIndex = CurrentItemIndex;
				if (oldIndex < _data.Count - 1)
				{
					ColorReplacementItem temp = _data.Items[oldIndex];
					_data.Items[oldIndex] = _data.Items[oldIndex + 1];
					_data.Items[oldIndex + 1] = temp;

					TrySelectIndex(oldIndex + 1);
				}
				_gridColors.Refresh();

				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnEmptyAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears both the data and the rows so they remain the same length.
				_data.ClearAll();
				_gridColors.Rows.Clear();
				_gridColors.Refresh();

				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnSaveToSystem_Click(object sender, EventArgs e)
		{
			try
			{
				// Stores a copy of the working list in the application settings and persists them;
				// SetControlStatus then re-evaluates whether Load can be enabled.
				_appSettings.ColorReplacementSettings.CopyFrom(_data);
				AppEnvironment.GetInstance().SaveSettings();

				SystemEnv.GetInstance().ShowInfoBalloon(Properties.Resources.FormReplaceColors_SettingsSaved);
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnLoadFromSystem_Click(object sender, EventArgs e)
		{
			try
			{
				// Replaces the working list, rebuilds the rows to match and selects the first item
				// when there is one.
				_data.CopyFrom(_appSettings.ColorReplacementSettings);
				InitGrid();
				if (_data.Count > 0)
				{
					TrySelectIndex(0);
				}
				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void btnPreviewReplacement_Click(object sender, EventArgs e)
		{
			try
			{
				if (_previewer != null)
				{
					// The previewer receives the working copy itself rather than a duplicate.
					_previewer.PreviewColorReplacement(_data);
				}
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnPreviewNoReplacement_Click(object sender, EventArgs e)
		{
			try
			{
				if (_previewer != null)
				{
					_previewer.PreviewNoColorReplacement();
				}
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _gridColors_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				int rowIndex = e.RowIndex;
				// Header cells have row index -1 and are left to the default painting.
				if(!IsIndexValid(rowIndex)){ return; }

				// 自画颜色
				if (e.ColumnIndex == ColOldColorIndex || e.ColumnIndex == ColNewColorIndex)
				{
					// The background and selection are drawn first, then the swatch on top;
					// Handled stops the grid from drawing its own content over it.
					e.PaintBackground(e.CellBounds, true);
					Graphics g = e.Graphics;
					using (new AutoRestoreGraphics(g, GraphicsQuality.NonAliasing))
					{
						using (new ClipRegionSetter(g, e.ClipBounds))
						{
							bool isOldColor = e.ColumnIndex == ColOldColorIndex;					

							DrawColorItem(g, e.CellBounds, e.RowIndex, isOldColor);
						}
						e.Handled = true;
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		private void _gridColors_CurrentCellChanged(object sender, EventArgs e)
		{
			// Selection changes made by code are skipped, since SetCurrentRow already updates the
			// buttons itself.
			if (_changedByCode) { return; }
			try
			{
				UpdateUIColorButtons();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnPickColorOld_Click(object sender, EventArgs e)
		{
			try
			{
				ColorReplacementItem currentItem = CurrentColorItem;
				if (currentItem == null) { return; }

				// A null or empty result leaves the item unchanged; when several colors come back,
				// only the first is used.
				List<Color> picked = _screenOperationController.PickSingleColor();
				if (picked != null && picked.Count > 0)
				{
					// Only the base color is replaced, so the item's alpha is kept.
					currentItem.OriginalColor.SetBaseColor(picked[0]);
					UpdateUI();

                    _gridColors.Refresh();
					SetControlStatus();
				}
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void _btnPickColorNew_Click(object sender, EventArgs e)
		{
			try
			{
				ColorReplacementItem currentItem = CurrentColorItem;
				if (currentItem == null) { return; }

				List<Color> picked = _screenOperationController.PickSingleColor();
				if (picked != null && picked.Count > 0)
				{
					currentItem.NewColor.SetBaseColor(picked[0]);
					UpdateUI();

                    _gridColors.Refresh();
					SetControlStatus();
				}
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}

		private void OnDataChanged(object sender, EventArgs e)
		{
			// Shared by the tolerance bar and the three color buttons: values are collected into
			// _data, the grid repaints, UpdateUI refreshes the tolerance label, and the button
			// states are updated.
			if (_changedByCode) { return; }
			try
			{
				CollectDataFromUI();
				_gridColors.Refresh();
				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ee)
			{
				LogHelper.ShowError(ee);
			}
		}
		#endregion
	}
}
