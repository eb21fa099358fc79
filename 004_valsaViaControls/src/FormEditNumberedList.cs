/*
 * Edits one NumberedListSettings value in a dialog by keeping two copies of it: _currentData, the
 * working copy that every edit writes into and that the listener receives, and _originalData, the
 * last committed state. SetData fills both copies, and the Load handler pushes the data into the
 * controls. A committed edit goes through OnDataChanged: it reads the controls back, makes the
 * result the new snapshot, refreshes the controls and notifies the listener. A preview from the
 * font, color or alpha pickers updates only those fields and leaves the snapshot alone, so
 * DataUnchanged can restore it. _changedByCode silences control events while code itself writes
 * the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public partial class FormEditNumberedList : Form
    {
        /// <summary>
        /// Captions for the style combo; InitMembers pairs each one with a NumeralType value, so
        /// the selection is read back as that number and never as this text.
        /// </summary>
        private const string NormalStyleString =         "1, 2, 3, ...";
        private const string AlphabeticStyleString =     "a, b, c, ...";
        private const string RomanStyleString =          "i, ii, iii, ...";
        private const string ChineseStyleString =        "一, 二, 三, ...";
        /// <summary>
        /// Starts true so control events raised during construction are ignored, such as setting
        /// _spinFontFactor.Value, whose ValueChanged is wired to OnDataChanged; the constructor
        /// clears it as its last step.
        /// </summary>
        private bool _changedByCode = true;
        private bool _showSaveButton = true;

        /// <summary>
        /// Working copy that every edit writes into and that is passed to the listener.
        /// </summary>
        private NumberedListSettings _currentData;
        /// <summary>
        /// Committed snapshot; OnDataChanged overwrites it and OnDataUnchanged copies it back into
        /// _currentData.
        /// </summary>
        private NumberedListSettings _originalData;
        private IDataEventListener _dataEventListener;

        private ComboDropList _cboxListStyle;
        private FontStyleControl _styleControl;
        private FontChooseController _fntChooseController;

        public FormEditNumberedList(IDataEventListener dataEventListener, bool showSaveButton = true)
        {
            _dataEventListener = dataEventListener;

            // InitializeComponent must come first, because it creates the controls that
            // InitMembers wraps and hooks.
            InitializeComponent();
            InitMembers();
            _showSaveButton = showSaveButton;

            _changedByCode = false;
        }

        private void InitMembers()
        {
            _currentData = new NumberedListSettings();
            _originalData = new NumberedListSettings();

            _cboxListStyle = new ComboDropList();
            _cboxListStyle.Init(_cboxNumberStyle);
            _cboxListStyle.AddItem((int)NumeralType.Normal, NormalStyleString);
            _cboxListStyle.AddItem((int)NumeralType.Alphabetic, AlphabeticStyleString);
            _cboxListStyle.AddItem((int)NumeralType.Roman, RomanStyleString);
            _cboxListStyle.AddItem((int)NumeralType.Chinese, ChineseStyleString);

            _styleControl = new FontStyleControl(_btnStyleBold, _btnStyleItalic, _btnStyleUnderline, _btnStyleStrikeout);
            _styleControl.DataChanged += OnDataChanged;

            // This assignment raises ValueChanged, which is ignored because _changedByCode is
            // still true here.
            _spinFontFactor.Value = 100;
            UtilUI.SetValueRange(_spinFontFactor, 10, 1000);

            _fntChooseController = new FontChooseController(_comboBoxFonts);
            _fntChooseController.DataChanged += OnDataChanged;
            // Font, color and alpha pickers each raise three events: DataChanged commits a choice,
            // TransientDataChanged previews one, and DataUnchanged cancels the preview.
            _fntChooseController.TransientDataChanged += OnTransientDataChanged;
            _fntChooseController.DataUnchanged += OnDataUnchanged;

            _btnColor.DataChanged += OnDataChanged;
            _btnColor.TransientDataChanged += OnTransientDataChanged;
            _btnColor.DataUnchanged += OnDataUnchanged;
            
            _btnAlpha.DataChanged += OnDataChanged;
            _btnAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnAlpha.DataUnchanged += OnDataUnchanged;

            UtilUI.SetValueRange(_spinSpacing, 0, 1000);
            UtilUI.SetValueRange(_spinVerticalPosition, -1000, 1000);

            _toolStrip.Renderer = new CustomToolStripSystemRenderer();

        }

        /// <summary>
        /// Both copies start equal, so a cancelled preview falls back to the data passed in here.
        /// The controls are filled from _currentData only in the Load handler.
        /// </summary>
        public void SetData(NumberedListSettings data)
        {
            _currentData.CopyFrom(data);
            _originalData.CopyFrom(data);
        }

        public void GetData(NumberedListSettings data)
        {
            // A null argument is ignored; otherwise the caller's object receives a copy of the
            // working data.
            if (data != null)
            {
                data.CopyFrom(_currentData);
            }
        }

        private void UpdateUI()
        {
            // The flag is restored in finally to its earlier value, not simply set to false, so an
            // exception cannot leave events silenced.
            bool originalValue = _changedByCode;
            _changedByCode = true;
            try
            {
                _cboxListStyle.CurrentItemInt = (int )_currentData.NumeralType;
                _cboxUpperCase.Checked = _currentData.IsUpperCase;
                _txtPrefix.Text = _currentData.Prefix;
                _txtAppendix.Text = _currentData.Appendix;

                CustomFontSettings settings = _currentData.CustomFontSettings;

                _cboxCustomFontSettings.Checked = settings.UseCustomSettings;
                _fntChooseController.CurrentFontName = settings.FontName;
                _styleControl.FontStyle = settings.FontStyle;

                UIControlHelper.UpdateColorAndAlphaButtons(settings.Color, _btnColor, _btnAlpha);

                // If a stored value lies outside a range set in InitMembers, for example Spacing
                // of -1, the Value setter throws, and the calling handler reports the exception
                // through LogHelper.
                _spinSpacing.Value = (decimal)_currentData.Spacing;
                _spinVerticalPosition .Value = (decimal)_currentData.VerticalPosAdjustment;
                _spinFontFactor.Value = (decimal)_currentData.SizeFactor;

            }
            finally
            {
                _changedByCode = originalValue;
            }

        }

        private void CollectDataFromUI()
        {
            _currentData.NumeralType = (NumeralType)_cboxListStyle.CurrentItemInt;
            _currentData.IsUpperCase = _cboxUpperCase.Checked;
            // Prefix and suffix are stored trimmed, so " (" is stored as "(". The text box keeps
            // the untrimmed text, because OnDataChanged skips UpdateUI for these boxes.
            _currentData.Prefix = _txtPrefix.Text.Trim();
            _currentData.Appendix = _txtAppendix.Text.Trim();

            CustomFontSettings settings = _currentData.CustomFontSettings;

            settings.UseCustomSettings = _cboxCustomFontSettings.Checked;
            settings.FontName = _fntChooseController.CurrentFontName;
            settings.FontStyle = _styleControl.FontStyle;

            // Writes into the existing settings.Color object rather than assigning a new one.
            UIControlHelper.CollectColorData(settings.Color, _btnColor, _btnAlpha);
            
            _currentData.Spacing = (double)_spinSpacing.Value;
            _currentData.VerticalPosAdjustment = (double)_spinVerticalPosition.Value;
            _currentData.SizeFactor = (double)_spinFontFactor.Value;
                

        }

        /// <summary>
        /// Only color, alpha and font name are read here, and _originalData is not touched, so a
        /// cancelled preview can still be undone.
        /// </summary>
        private void CollectTransientDataFromUI()
        {
            var settings = _currentData.CustomFontSettings;
            UIControlHelper.CollectTransientColorData(settings.Color, _btnColor, _btnAlpha);
            _currentData.CustomFontSettings.FontName = _fntChooseController.TransientFontName;
        }

        private void SetControlStatus()
        {
            _btnAddToList.Visible = _showSaveButton;
            
            _gboxFontSettings.Enabled = _currentData.CustomFontSettings.UseCustomSettings;

            // Upper case applies only to the Alphabetic and Roman styles. For the other styles the
            // box is disabled, but its checked value is still stored by CollectDataFromUI.
            _cboxUpperCase.Enabled = 
                _currentData.NumeralType == NumeralType.Alphabetic
                || _currentData.NumeralType == NumeralType.Roman;
        }

        private void FormEditNumberedList_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();

                SetControlStatus();

                // Centers the OK and Cancel buttons horizontally inside the bottom panel.
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Ignores events raised while UpdateUI or construction is writing the controls.
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectDataFromUI();

                // Each committed edit becomes the new point that DataUnchanged reverts to.
                _originalData.CopyFrom(_currentData);
                
                // Re-read the data into the controls so they show the stored form of each value.
                // This is skipped while the prefix or suffix box is being edited, so its typed
                // text and caret are kept.
                if (sender != _txtPrefix && sender != _txtAppendix)
                    UpdateUI();

                SetControlStatus();

                // The listener is optional; without one the edits stay local until GetData is
                // called.
                if (_dataEventListener != null)
                {
                    _dataEventListener.OnDataChanged(_currentData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                CollectTransientDataFromUI();

                if (_dataEventListener != null)
                {
                    _dataEventListener.OnDataChanged(_currentData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                // Discards a preview by restoring the committed snapshot, refreshing the controls
                // and telling the listener about the restored data.
                _currentData.CopyFrom(_originalData);

                UpdateUI();

                SetControlStatus();

                if (_dataEventListener != null)
                {
                    _dataEventListener.OnDataChanged(_currentData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region Event Listeners For 'Save' Button

        /// <summary>
        /// Hidden when the form was built with showSaveButton false (see SetControlStatus). The
        /// working settings object is handed to the program-wide text lists, and a confirmation
        /// balloon is then shown.
        /// </summary>
        private void _btnAddToList_Click(object sender, EventArgs e)
        {
            try
            {
                var systemEnv = SystemEnv.GetInstance();
                systemEnv.TextLists.AddCustomNumberedList(_currentData);
                systemEnv.ShowInfoBalloon(Properties.Resources.FormEditNumberedList_SaveInfo);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Detaches this form's handlers from the style control and the font controller before the
        /// designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_styleControl != null)
                {
                    _styleControl.DataChanged -= OnDataChanged;
                }
                if (_fntChooseController != null)
                {
                    _fntChooseController.UnregisterEventListeners();
                }

                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

    }
}
