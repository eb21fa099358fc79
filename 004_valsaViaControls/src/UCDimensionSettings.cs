/*
 * Edits the label text, margins, text position and witness-line options of a linear dimension, and
 * keeps them in a private LinearDimensionSettings. SetData copies the caller's settings in,
 * refreshes the controls and sets which ones are enabled. User edits arrive through OnDataChanged
 * or the symbol button handler, which read every control back into _data, mirror it into
 * _dataTransient and raise DataChanged. The shared _changedByCode flag tells these handlers to
 * ignore control events caused by the code itself. GetData, GetSettingsData and
 * GetSettingsDataCopy hand the result out as copies.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    // This class is used to define ui and data of dimension settings
    public partial class UCDimensionSettings : SettingsControl
    {
        #region Member variables

        /// <summary>
        /// Owned by this control: callers' objects are copied in and out with CopyFrom or Clone,
        /// never kept.
        /// </summary>
        private LinearDimensionSettings _data = null;
        /// <summary>
        /// Refreshed from _data by SynchronizeTransientData after SetData and after every UI
        /// collection, so it matches _data whenever GetTransientData reads it.
        /// </summary>
        private LinearDimensionSettings _dataTransient = null;

        #endregion

        #region Constructor

        public UCDimensionSettings()
        {
            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            _data = new LinearDimensionSettings();
            _dataTransient = new LinearDimensionSettings();

            // SetData binds the text position control again after each copy, so it edits the
            // TextPosition that belongs to the current _data.
            _ucTextPosition.SetData(_data.TextPosition);
        }

        #endregion

        #region Public methods

        public void Init(ISpecialCharSymbolSettings specialCharSymbols)
        {
            _btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
        }

        public void SetData(LinearDimensionSettings data)
        {
            // Update data
            _data.CopyFrom(data);
            _ucTextPosition.SetData(_data.TextPosition);

            // Done before UpdateUI so transient readers see the new settings even if no edit
            // follows.
            SynchronizeTransientData();

            // Update ui 
            UpdateUI();

            // Make control available or not
            SetControlStatus();
        }

        /// <summary>
        /// Get user input data
        /// </summary>
        /// <param name="data"></param>
        public void GetData(LinearDimensionSettings data)
        {
            // Reads the controls first, so the caller also gets edits that no change event has
            // reported yet.
            CollectDataFromUI();
            data.CopyFrom(this._data);
        }

        public override void CollectData()
        {
            // Collect data from ui
            CollectDataFromUI();
        }

        protected override void CollectTransientData()
        {
        }

        protected override void UpdateUI()
        {
            // Update ui but not trigger data changed event

            // I suppose code changed this time so that ignore data changed event
            bool bCodeChangedBak = _changedByCode;
            // Setting the controls below raises their Changed events into OnDataChanged, and this
            // flag makes it return early. The previous value is restored in finally, so a caller
            // that already set the flag keeps it.
            _changedByCode = true;

            try
            {
                LineLabel label = this._data.LineLabel;
                txtBoxDimension.Text = label.Text;
                UpdateUIWithMarginData(label.Margin);
                checkboxRotateWithLine.Checked = label.RotateWithLine;
                // Applies the stored text direction to the text box.
                UtilUI.ConfigTextDirection(txtBoxDimension, _data.LineLabel.RightToLeft);
                _cboxFlipText.Checked = label.IsFlipped;

                DimensionWitnessLine line = this._data.WitnessLine;
                checkboxHasWitnessLine.Checked = line.HasWitnessLine;
                checkboxKeepSameLength.Checked = line.KeepSame;
                checkboxKeepVertical.Checked = line.KeepVertical;
            }
            finally
            {
                _changedByCode = bCodeChangedBak;
            }
        }

        protected override void SetControlStatus()
        {
            // Enabled states are only set once the window handle exists. The Load handler calls
            // this again, so data set before the control is shown still takes effect.
            if(this.IsHandleCreated)
            {
                checkboxKeepSameLength.Enabled = _data.WitnessLine.HasWitnessLine;
                checkboxKeepVertical.Enabled = _data.WitnessLine.HasWitnessLine;

                // Flipping is offered only while the label rotates with the line.
                _cboxFlipText.Enabled = _data.LineLabel.RotateWithLine;
            }
        }

        protected override void OnDataChanged(object sender, EventArgs e)
        {
            // Events caused by UpdateUI or by this handler's own work are ignored.
            if (_changedByCode)
                return;

            // We assume this change is made by code
            _changedByCode = true;

            // Errors from collecting or from DataChanged subscribers are shown through LogHelper
            // and not rethrown. The flag is cleared afterwards in both cases.
            try
            {
                // User change data
                _isDirty = true;

                // Collect data
                CollectData();
                // Call event
                this.SetControlStatus();
                FireEvent_DataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _changedByCode = false;
        }

        protected override void OnTransientDataChanged(object sender, EventArgs e)
        {
            
        }

        protected override void OnDataUnchanged(object sender, EventArgs e)
        {

        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(this._data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            // The clone gives the caller an independent copy, unlike GetSettingsData, which fills
            // an object the caller supplies.
            data = this._data.Clone() as IDataSettings;
        }

        /// <summary>
        /// Get transient data
        /// </summary>
        /// <param name="data"></param>
        override public void GetTransientData(out ShapeDataSettings data)
        {
            // Builds a fresh settings object from _dataTransient, then converts it with the
            // helper.
            LinearDimensionSettings dataTmp = new LinearDimensionSettings();
            GetTransientData(dataTmp);

            data = ShapeDataSettingsHelper.CreateShapeDataSettings(dataTmp);
        }

        /// <summary>
        /// Get transient data
        /// </summary>
        /// <param name="data"></param>
        private void GetTransientData(LinearDimensionSettings data)
        {
            // A null target is ignored.
            if(null == data)
                return;

            data.CopyFrom(_dataTransient);
        }

        #endregion

        #region Support methods

        private void CollectDataFromUI()
        {
            LineLabel label = this._data.LineLabel;
            // The trimmed text is stored, but the box keeps the untrimmed text until the next
            // UpdateUI.
            label.Text = txtBoxDimension.Text.Trim();
            label.RotateWithLine = checkboxRotateWithLine.Checked;
            CollectMarginDataFromUI(label.Margin);
            label.IsFlipped = _cboxFlipText.Checked;

            _ucTextPosition.GetData(_data.TextPosition);

            DimensionWitnessLine line = this._data.WitnessLine;
            line.HasWitnessLine = checkboxHasWitnessLine.Checked;
            line.KeepSame = checkboxKeepSameLength.Checked;
            line.KeepVertical = checkboxKeepVertical.Checked;

            // Keeps _dataTransient equal to the data just collected.
            SynchronizeTransientData();
        }

        private void CollectMarginDataFromUI(Margin margin)
        {
            // The cast from decimal to int drops any fraction, for example 2.7 becomes 2.
            margin.Left = (int)_spinMarginLeft.Value;
            margin.Top = (int)_spinMarginTop.Value;
            margin.Right = (int)_spinMarginRight.Value;
            margin.Bottom = (int)_spinMarginBottom.Value;
        }

        private void UpdateUIWithMarginData(Margin margin)
        {
            // NumericUpDown throws if the value lies outside the spin's Minimum and Maximum set in
            // the designer resources.
            _spinMarginLeft.Value = (decimal)margin.Left;
            _spinMarginTop.Value = (decimal)margin.Top;
            _spinMarginRight.Value = (decimal)margin.Right;
            _spinMarginBottom.Value = (decimal)margin.Bottom;
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        #endregion

        #region Event handlers

        private void UCDimensionSettings_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Refreshes the symbol button's content once the control is loaded.
                _btnSpecialCharSymbol.UpdateContent();

                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void txtBoxDimension_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UtilUI.ConfigTextDirectionOnInput(txtBoxDimension);

                // Written straight into _data without raising DataChanged. It reaches
                // _dataTransient on the next CollectDataFromUI.
                _data.LineLabel.RightToLeft = UtilUI.DecideTextRightToLeft();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void txtBoxDimension_Enter(object sender, EventArgs e)
        {
            try
            {
                UtilUI.ConfigTextDirectionOnInput(txtBoxDimension);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnSpecialCharSymbol_DataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            _changedByCode = true;

            try
            {
                char text;
                // Acts only when a symbol is selected. Because _changedByCode is set,
                // OnDataChanged ignores the TextChanged raised by the insertion, so this handler
                // collects the data and raises DataChanged itself.
                if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out text))
                {
                    UtilUI.InsertCharToTextBox(txtBoxDimension, text);
                    txtBoxDimension.Focus();

                    _isDirty = true;
                    this.CollectData();

                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _changedByCode = false;
        }

        #endregion
    }
}
