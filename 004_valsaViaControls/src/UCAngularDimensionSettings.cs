/*
 * Edits the settings of an angular dimension: label text, rotation and flip flags, text position,
 * extension-line options and sweep direction. The control keeps a working copy in _data. Each user
 * edit runs OnDataChanged, which reads every control back into _data through CollectDataFromUI,
 * refreshes enabled states and raises the data-changed event. SetData works the other way: it
 * copies settings in and writes them to the controls with _changedByCode set, so the control
 * events this causes are ignored. _dataTransient is overwritten from _data after each collect, set
 * or swap, and Init supplies the symbol list and the optional provider used by the angle swap.
 */
using System;
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public partial class UCAngularDimensionSettings : SettingsControl
    {
        /// <summary>
        /// Working copy of the settings; filled by SetData, updated from the controls on each edit,
        /// and copied out by GetData and GetSettingsData.
        /// </summary>
        private AngularDimensionSettings _data;
        /// <summary>
        /// Mirror of _data, refreshed by SynchronizeTransientData and read only when
        /// GetTransientData builds a copy.
        /// </summary>
        private AngularDimensionSettings _dataTransient;
        /// <summary>
        /// Optional; when null, swapping angles only flips the direction flag and leaves the label
        /// text as it is.
        /// </summary>
        private IAngularDimensionProvider _angularDimensionProvider;

        public UCAngularDimensionSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {

            _data = new AngularDimensionSettings();
            _dataTransient = new AngularDimensionSettings();

            // Limits the shared text-position picker to the four arc placements, in this order, in
            // place of its default list.
            _ucTextPosition.SetChoices(
                TextPositionType.ArcOutside,
                TextPositionType.ArcInside,
                TextPositionType.ArcStart,
                TextPositionType.ArcEnd);

            _ucTextPosition.SetData(_data.TextPosition);

        }

        public override void CollectData()
        {
            CollectDataFromUI();
        }

        protected override void CollectTransientData()
        {
            //Nothing to do.
        }

        protected override void UpdateUI()
        {
            // Assigning to the controls below raises their CheckedChanged and TextChanged
            // handlers; with the flag set, OnDataChanged returns at once instead of collecting
            // half-updated controls. The saved value is restored, so a call made while the flag is
            // already set leaves it set.
            bool bak = _changedByCode;
            _changedByCode = true;

            try
            {
                LineLabel labelInfo = _data.LineLabel;
                txtBoxDimension.Text = labelInfo.Text;
        
                checkboxRotateWithLine.Checked = labelInfo.RotateWithLine;
                UtilUI.ConfigTextDirection( txtBoxDimension, _data.LineLabel.RightToLeft );

                _cboxFlipText.Checked = labelInfo.IsFlipped;

                _ucTextPosition.SetData(_data.TextPosition);

                AngularDimensionExtensionLine extensionLine = _data.ExtensionLine;

                _cboxHasExtensionLine.Checked = extensionLine.HasExtensionLine;
                _cboxKeepSameLength.Checked = extensionLine.KeepSameLength;
            }
            finally
            {
                _changedByCode = bak;
            }
            
        }

        protected override void SetControlStatus()
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            // Enabled states are read from _data, not from the controls, so this must run after
            // CollectData or SetData has updated it.
            _cboxKeepSameLength.Enabled = _data.ExtensionLine.HasExtensionLine;
            _cboxFlipText.Enabled = _data.LineLabel.RotateWithLine;
            
        }

        protected override void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode == true)
            {
                return;
            }

            // The flag blocks re-entry while collecting. Exceptions are shown and swallowed, so
            // the flag is cleared on the line after the catch on both paths.
            _changedByCode = true;
            try
            {
                _isDirty = true;
                // Order matters: _data must hold the new values before SetControlStatus reads them
                // and before listeners get the event.
                CollectData();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        protected override void OnTransientDataChanged(object sender, EventArgs e)
        {
            //Nothing to do.
        }

        protected override void OnDataUnchanged(object sender, EventArgs e)
        {
            //Nothing to do.
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            // Unlike GetSettingsData, this returns a new object detached from _data; the as-cast
            // yields null if the clone is not an IDataSettings.
            data = _data.Clone() as IDataSettings;
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            // A fresh instance is filled from _dataTransient, so callers never hold the internal
            // copy.
            AngularDimensionSettings settings = new AngularDimensionSettings();
            GetTransientData(settings);

            data = ShapeDataSettingsHelper.CreateShapeDataSettings(settings);
        }

        public void Init(ISpecialCharSymbolSettings specialCharSymbols,
            IAngularDimensionProvider angularDimensionProvider = null)
        {
            _btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
            _angularDimensionProvider = angularDimensionProvider;
        }

        public void SetData(AngularDimensionSettings data)
        {
            // The caller's object is copied rather than kept, so later edits do not reach it until
            // GetData copies them back.
            _data.CopyFrom(data);

            _ucTextPosition.SetData(_data.TextPosition);

            SynchronizeTransientData();
            UpdateUI();
            SetControlStatus();
        }

        public void GetData(AngularDimensionSettings data)
        {
            // Collects first, so the result matches the controls even if no change event has run.
            CollectDataFromUI();
            data.CopyFrom(_data);
        }

        private void GetTransientData(AngularDimensionSettings data)
        {
            if (data == null)
            {
                return;
            }
            data.CopyFrom(_dataTransient);
        }

        private void CollectDataFromUI()
        {
            LineLabel labelInfo = _data.LineLabel;
            // Surrounding whitespace is dropped: "  30 deg  " is stored as "30 deg".
            labelInfo.Text = txtBoxDimension.Text.Trim();
            labelInfo.RotateWithLine = checkboxRotateWithLine.Checked;
            labelInfo.IsFlipped = _cboxFlipText.Checked;

            _ucTextPosition.GetData(_data.TextPosition);

            AngularDimensionExtensionLine extensionLine = _data.ExtensionLine;
            extensionLine.HasExtensionLine = _cboxHasExtensionLine.Checked;
            extensionLine.KeepSameLength = _cboxKeepSameLength.Checked;

            SynchronizeTransientData();
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        private void SwapAngle()
        {
            _data.IsClockWise = !_data.IsClockWise;

            // Given a provider, it is told the new direction, and the label text is rebuilt from
            // its sweep angle, replacing any typed text.
            if (_angularDimensionProvider != null)
            {
                _angularDimensionProvider.UpdateAngle(_data.IsClockWise);
                double angle = _angularDimensionProvider.GetSweepAngle();
                _data.LineLabel.Text = UnitValueDisplayer.ConstructAngleText(angle);
            }
        }

        private void UCAngularDimensionSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors while filling the symbol button are shown instead of escaping the Load
                // event.
                _btnSpecialCharSymbol.UpdateContent();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnSpecialCharSymbol_DataChanged(object sender, EventArgs e)
        {
            if (_changedByCode == true)
            {
                return;
            }

            _changedByCode = true;
            try
            {
                char symbol = new char();
                if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out symbol))
                {
                    // Inserting fires TextChanged, which OnDataChanged ignores because the flag is
                    // set, so collecting and raising the event are done here directly.
                    UtilUI.InsertCharToTextBox( txtBoxDimension, symbol);
                    txtBoxDimension.Focus();

                    _isDirty = true;
                    CollectData();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            finally
            {
                _changedByCode = false;
            }
        }

        private void _btnSwapAngles_Click(object sender, EventArgs e)
        {
            try
            {
                // SwapAngle changes _data directly, so the controls are refreshed from it
                // afterwards; UpdateUI writes the new label text without triggering a collect.
                SwapAngle();
                SynchronizeTransientData();
                _isDirty = true;

                UpdateUI();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        
    }
}
