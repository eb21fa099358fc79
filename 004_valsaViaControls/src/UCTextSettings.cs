/*
 * Edits one BlockText: its text, four margins, horizontal and vertical alignment, line spacing,
 * first-line indent and bulleted or numbered list. Two copies are kept: _data holds the committed
 * settings and _dataTransient a preview that the line-spacing and list buttons change while their
 * menus are open. Every widget event funnels into OnDataChanged, OnTransientDataChanged or
 * OnDataUnchanged, which read the UI into the matching copy and raise the inherited events.
 * SetData pushes a model into the widgets through UpdateUI. The inherited _changedByCode flag
 * stops the UI updates these handlers cause from feeding back into them. Init must run before the
 * insert-file button is used, because _fileService is only set there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
	public partial class UCTextSettings : SettingsControl
	{
		/// <summary>
		/// Committed settings; SynchronizeTransientData copies them over _dataTransient whenever
		/// they are collected or set, discarding any pending preview.
		/// </summary>
		private BlockText _data;
		private BlockText _dataTransient;

		private TextHAlignControl _textHAlignControl;
		private TextVAlignControl _textVAlignControl;
		/// <summary>
		/// Defaults to false, so the variable button is hidden at load unless a caller sets this
		/// first.
		/// </summary>
		private bool _variableButtonVisible;
		private VariableButtonController _varibleButtonController;

		private LineSpacingMenuController _lineSpacingMenuController;
		private IFileService _fileService;

		/// <summary>
		/// InitMembers applies this range to all four margin spinners, overriding the designer
		/// values; the bottom spinner goes from ±1000 to ±10000.
		/// </summary>
		private int _minMargin = -10000;
		private int _maxMargin = 10000;
		private bool _specialSymbolButtonVisible = true;

		/// <summary>
		/// Before the handle exists only the flag is stored, and UCTextSettings_Load applies it to
		/// the button.
		/// </summary>
		public bool SpecialSymbolButtonVisible
		{
			get
			{
				return _specialSymbolButtonVisible;
			}
			set
			{
				_specialSymbolButtonVisible = value;
				if (IsHandleCreated)
				{
					_btnSpecialCharSymbol.Visible = value;
				}
			}
		}

		public bool VariableButtonVisible
		{
			get
			{
				return _variableButtonVisible;
			}
			set
			{
				_variableButtonVisible = value;
				if (IsHandleCreated)
				{
					_btnTextVariable.Visible = value;
				}
			}
		}

		public UCTextSettings()
		{
			InitializeComponent();

			InitMembers();
		}

		/// <summary>
		/// Runs after InitializeComponent because the alignment and line-spacing controllers wrap
		/// buttons that the designer creates.
		/// </summary>
		private void InitMembers()
		{
			_data = new BlockText();
			_dataTransient = new BlockText();
			_textHAlignControl = new TextHAlignControl(_btnAlignLeft, _btnAlignCenter, _btnAlignRight);
			_textHAlignControl.DataChanged += OnDataChanged;
			_textVAlignControl = new TextVAlignControl(_btnVAlignTop, _btnVAlignMiddle, _btnVAlignBottom);
			_textVAlignControl.DataChanged += OnDataChanged;

			_spinMarginLeft.Minimum = _minMargin;
			_spinMarginLeft.Maximum = _maxMargin;
			_spinMarginTop.Minimum = _minMargin;
			_spinMarginTop.Maximum = _maxMargin;
			_spinMarginRight.Minimum = _minMargin;
			_spinMarginRight.Maximum = _maxMargin;
			_spinMarginBottom.Minimum = _minMargin;
			_spinMarginBottom.Maximum = _maxMargin;

			_varibleButtonController = new VariableButtonController(
				_btnTextVariable,
				_txtBox,
				_toolTip);

			_lineSpacingMenuController = new LineSpacingMenuController(_btnLineSpacing, _menuLineSpacing);
			_lineSpacingMenuController.DataChanged += OnDataChanged;
			_lineSpacingMenuController.TransientDataChanged += OnTransientDataChanged;
			_lineSpacingMenuController.DataUnchanged += OnDataUnchanged;

			_btnFirstLineIndent.DataChanged += OnDataChanged;
			_btnFirstLineIndent.TransientDataChanged += OnTransientDataChanged;
			_btnFirstLineIndent.DataUnchanged += OnDataUnchanged;

			_btnBulletedList.DataChanged += OnDataChanged;
			_btnBulletedList.TransientDataChanged += OnTransientDataChanged;
			_btnBulletedList.DataUnchanged += OnDataUnchanged;

			_btnNumberedList.DataChanged += OnDataChanged;
			_btnNumberedList.TransientDataChanged += OnTransientDataChanged;
			_btnNumberedList.DataUnchanged += OnDataUnchanged;
		}

		#region SettingsControl Members

		public override void CollectData()
		{
			CollectDataFromUI();
		}

		/// <summary>
		/// Only line spacing is read here; list previews go through their own methods, chosen by
		/// sender in OnTransientDataChanged.
		/// </summary>
		protected override void CollectTransientData()
		{
			_lineSpacingMenuController.GetTransientData(_dataTransient.LineSpacing);
		}

		public override void GetSettingsData(IDataSettings data)
		{
			data.CopyFrom(_data);
		}

		public override void GetSettingsDataCopy(out IDataSettings data)
		{
			data = _data.Clone() as IDataSettings;
		}

		/// <summary>
		/// The transient copy goes into a fresh BlockText, which the helper then converts to the
		/// shape settings type.
		/// </summary>
		public override void GetTransientData(out ShapeDataSettings data)
		{
			BlockText d = new BlockText();
			GetTransientData(d);
			data = ShapeDataSettingsHelper.CreateShapeDataSettings(d);
		}

		#endregion

		#region Events

		/// <summary>
		/// Owner setup is left until Load, and the visibility flags are applied here because their
		/// setters skip the buttons until the handle exists.
		/// </summary>
		private void UCTextSettings_Load(object sender, EventArgs e)
		{
			try
			{
				_lineSpacingMenuController.SetOwner(this);

				_btnSpecialCharSymbol.UpdateContent();
				_btnSpecialCharSymbol.Visible = _specialSymbolButtonVisible;
				_btnTextVariable.Visible = _variableButtonVisible;
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// List buttons update only the list part of _data and then refresh the preview; other
		/// senders collect everything. For example, a keystroke raises TextChanged with sender
		/// _txtBox, so CollectData copies text, margins, alignment, spacing and indent into _data
		/// and syncs _dataTransient before the event fires. The flag is cleared after the catch, so
		/// an error cannot leave the control deaf to further events.
		/// </summary>
		protected override void OnDataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			_changedByCode = true;

			try
			{
				_isDirty = true;

				if (sender == _btnBulletedList)
				{
					CollectBulletedListFromUI();
					SynchronizeTransientData();
				}
				else if (sender == _btnNumberedList)
				{
					CollectNumberedListFromUI();
					SynchronizeTransientData();
				}
				else
				{
					CollectData();
				}

				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		/// <summary>
		/// Touches only _dataTransient and leaves _isDirty unset, since a preview is not a
		/// committed edit.
		/// </summary>
		protected override void OnTransientDataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			_changedByCode = true;

			try
			{
				if (sender == _btnBulletedList)
				{
					CollectTransientBulletedListFromUI();
				}
				else if (sender == _btnNumberedList)
				{
					CollectTransientNumberedListFromUI();
				}
				else
				{
					CollectTransientData();
				}

				FireEvent_TransientDataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		/// <summary>
		/// Cancels a preview by copying the committed data back over the transient copy and
		/// repainting the widgets with the committed values.
		/// </summary>
		protected override void OnDataUnchanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			_changedByCode = true;

			try
			{
				SynchronizeTransientData();
				UpdateUI();
				FireEvent_DataUnchanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		/// <summary>
		/// Every key press reapplies the text direction and stores it straight into
		/// _data.RightToLeft, without marking the control dirty or raising an event.
		/// </summary>
		private void txtBox_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Control && e.KeyCode == Keys.A)
				{
					_txtBox.SelectAll();
				}

				UtilUI.ConfigTextDirectionOnInput(_txtBox);
				_data.RightToLeft = UtilUI.DecideTextRightToLeft();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void txtBox_Enter(object sender, EventArgs e)
		{
			try
			{
				UtilUI.ConfigTextDirectionOnInput(_txtBox);
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Inserting the symbol raises TextChanged, which the guard swallows, so this handler
		/// collects the data and fires the event itself; nothing happens if no symbol was chosen.
		/// </summary>
		private void _btnSpecialCharSymbol_DataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			_changedByCode = true;

			try
			{
				char c = '\0';
				if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out c))
				{
					UtilUI.InsertCharToTextBox(_txtBox, c);
					_txtBox.Focus();

					_isDirty = true;
					CollectData();
					FireEvent_DataChanged();
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		/// <summary>
		/// File.Exists returns false for a null or empty path, so an empty dialog result loads
		/// nothing.
		/// </summary>
		private void _btnInsertTextFile_Click(object sender, EventArgs e)
		{
			try
			{
				string file = _fileService.ChooseOpenTextFile();

				if (File.Exists(file))
				{
					LoadTextFromFile(file);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void txtBox_DragOver(object sender, DragEventArgs e)
		{
			try
			{
				e.Effect = IsDragObjectSupported(e.Data) ?
					DragDropEffects.Copy :
					DragDropEffects.None;
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// A file drop takes precedence over text. Only the first dropped file is read, and its
		/// content replaces the whole text; otherwise the Text format is inserted, and a null
		/// result is ignored by InsertTextToTextbox.
		/// </summary>
		private void txtBox_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				if (!IsDragObjectSupported(e.Data))
				{
					return;
				}

				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
					string file = files[0];

					if (File.Exists(file))
					{
						LoadTextFromFile(file);
					}
				}
				else
				{
					string data = e.Data.GetData(DataFormats.Text) as string;
					InsertTextToTextbox(data);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		#endregion

		#region Public Methods

		public void Init(IFileService fileService, ISpecialCharSymbolSettings specialCharSymbols)
		{
			_fileService = fileService;

			_btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
		}

		/// <summary>
		/// UpdateUI holds the guard while it sets widgets, so loading data does not mark the
		/// control dirty or raise DataChanged.
		/// </summary>
		public void SetData(BlockText data)
		{
			_data.CopyFrom(data);

			SynchronizeTransientData();
			UpdateUI();
		}

		/// <summary>
		/// The UI is read first so pending edits are included; a null argument still refreshes
		/// _data.
		/// </summary>
		public void GetData(BlockText data)
		{
			CollectDataFromUI();

			if (data != null)
			{
				data.CopyFrom(_data);
			}
		}

		public void GetTransientData(BlockText data)
		{
			if (data != null)
			{
				data.CopyFrom(_dataTransient);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// List settings are not read here; they change only through the list buttons' own event
		/// paths. The final sync overwrites any open preview.
		/// </summary>
		private void CollectDataFromUI()
		{
			_data.Text = _txtBox.Text;
			CollectMarginDataFromUI(_data.Margin);
			_data.HorizontalAlign = _textHAlignControl.TextHorizontalAlign;
			_data.VerticalAlign = _textVAlignControl.TextVerticalAlign;
			_lineSpacingMenuController.GetData(_data.LineSpacing);
			_btnFirstLineIndent.GetData(_data.FirstLineIndent);
			SynchronizeTransientData();
		}

		/// <summary>
		/// The int cast truncates toward zero, so a spinner value of 12.7 is stored as 12f.
		/// </summary>
		private void CollectMarginDataFromUI(Margin margin)
		{
			margin.Left = (float)(int)_spinMarginLeft.Value;
			margin.Top = (float)(int)_spinMarginTop.Value;
			margin.Right = (float)(int)_spinMarginRight.Value;
			margin.Bottom = (float)(int)_spinMarginBottom.Value;
		}

		private void CollectBulletedListFromUI()
		{
			BulletedListSettings data = _btnBulletedList.CurrentData as BulletedListSettings;

			if (data == null)
			{
				return;
			}

			if (data.BulletType == BulletType.NONE)
			{
				_data.TextListSettings.Reset();
			}
			else
			{
				_data.TextListSettings.TextListType = TextListType.BULLETED_LIST;
				_data.TextListSettings.BulletedListSettings.CopyFrom(data);
			}
		}

		private void CollectNumberedListFromUI()
		{
			NumberedListSettings data = _btnNumberedList.CurrentData as NumberedListSettings;

			if (data == null)
			{
				return;
			}

			if (data.NumeralType == NumeralType.NONE)
			{
				_data.TextListSettings.Reset();
			}
			else
			{
				_data.TextListSettings.TextListType = TextListType.NUMBERED_LIST;
				_data.TextListSettings.NumberedListSettings.CopyFrom(data);
			}
		}

		private void CollectTransientBulletedListFromUI()
		{
			BulletedListSettings data = _btnBulletedList.TransientData as BulletedListSettings;

			if (data == null)
			{
				return;
			}

			if (data.BulletType == BulletType.NONE)
			{
				_dataTransient.TextListSettings.Reset();
			}
			else
			{
				_dataTransient.TextListSettings.TextListType = TextListType.BULLETED_LIST;
				_dataTransient.TextListSettings.BulletedListSettings.CopyFrom(data);
			}
		}

		private void CollectTransientNumberedListFromUI()
		{
			NumberedListSettings data = _btnNumberedList.TransientData as NumberedListSettings;

			if (data == null)
			{
				return;
			}

			if (data.NumeralType == NumeralType.NONE)
			{
				_dataTransient.TextListSettings.Reset();
			}
			else
			{
				_dataTransient.TextListSettings.TextListType = TextListType.NUMBERED_LIST;
				_dataTransient.TextListSettings.NumberedListSettings.CopyFrom(data);
			}
		}

		/// <summary>
		/// The previous flag value is restored rather than cleared, so a call made from inside a
		/// guarded handler does not lift that handler's guard early.
		/// </summary>
		protected override void UpdateUI()
		{
			bool originalValue = _changedByCode;
			_changedByCode = true;

			try
			{
				_txtBox.Text = _data.Text;
				UpdateUIWithMarginData(_data.Margin);
				_textHAlignControl.TextHorizontalAlign = _data.HorizontalAlign;
				_textVAlignControl.TextVerticalAlign = _data.VerticalAlign;
				_lineSpacingMenuController.SetData(_data.LineSpacing);
				_btnFirstLineIndent.SetData(_data.FirstLineIndent);
				_btnBulletedList.SetData(_data.TextListSettings.BulletedListSettings);
				_btnNumberedList.SetData(_data.TextListSettings.NumberedListSettings);
				UtilUI.ConfigTextDirection(_txtBox, _data.RightToLeft);
			}
			finally
			{
				_changedByCode = originalValue;
			}
		}

		/// <summary>
		/// NumericUpDown.Value throws if given a value outside Minimum and Maximum, so a stored
		/// margin beyond ±10000 fails here.
		/// </summary>
		private void UpdateUIWithMarginData(Margin margin)
		{
			_spinMarginLeft.Value = (decimal)margin.Left;
			_spinMarginTop.Value = (decimal)margin.Top;
			_spinMarginRight.Value = (decimal)margin.Right;
			_spinMarginBottom.Value = (decimal)margin.Bottom;
		}

		private void SynchronizeTransientData()
		{
			_dataTransient.CopyFrom(_data);
		}

		/// <summary>
		/// Text that is null, empty or only whitespace leaves the current text untouched. The
		/// finally block restores the cursor even on that early return, while read errors propagate
		/// to the calling handler's catch.
		/// </summary>
		private void LoadTextFromFile(string file)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				string text = UtilFile.ReadTextFromFile(file);

				if (string.IsNullOrWhiteSpace(text))
				{
					return;
				}

				_isDirty = true;
				_data.Text = text;
				SynchronizeTransientData();
				UpdateUI();
				FireEvent_DataChanged();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Under the guard, the TextChanged from the insertion is ignored, and the data is
		/// collected explicitly once.
		/// </summary>
		private void InsertTextToTextbox(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			bool originalValue = _changedByCode;
			_changedByCode = true;

			try
			{
				UtilUI.InsertTextToTextBox(_txtBox, text, true);
				_isDirty = true;
				CollectDataFromUI();
				FireEvent_DataChanged();
			}
			finally
			{
				_changedByCode = originalValue;
			}
		}

		/// <summary>
		/// Unicode and HTML data make a drag acceptable here, but the drop handler reads only
		/// FileDrop or Text.
		/// </summary>
		private bool IsDragObjectSupported(IDataObject data)
		{
			return data != null &&
				(
				data.GetDataPresent(DataFormats.Text) ||
				data.GetDataPresent(DataFormats.UnicodeText) ||
				data.GetDataPresent(DataFormats.Html) ||
				data.GetDataPresent(DataFormats.FileDrop));
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// The line-spacing handlers are detached before the designer's components are disposed,
		/// and then the base class disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(_lineSpacingMenuController != null)
				{
					_lineSpacingMenuController.DataChanged -= OnDataChanged;
					_lineSpacingMenuController.TransientDataChanged -= OnTransientDataChanged;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
