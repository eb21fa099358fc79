/*
 * Edits a scale bar settings object. SetData copies the caller's object into _data, shows it in
 * the widgets through UpdateUI, and enables the scale-line group only when the style is the scale
 * line. Every widget change goes to OnDataChanged, which reads all widgets back into _data, marks
 * the control dirty and raises DataChanged. The shared _changedByCode flag is set while code
 * writes to the widgets, so change events caused by the program are ignored. _dataTransient is
 * refreshed only in SetData, and GetTransientData hands out that snapshot rather than the live
 * edits.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Editor;

namespace valsaVia.Controls
{
    public partial class UCScaleBarSettings :
        SettingsControl
    {
        #region fields

        /// <summary>
        /// Working copy that every edit is written into; GetData, GetSettingsData and
        /// GetSettingsDataCopy all read from it.
        /// </summary>
        private valsaVia.Render.ScaleBarSettings _data;
        /// <summary>
        /// Snapshot of _data taken in SetData; later edits in the UI do not reach it.
        /// </summary>
        private valsaVia.Render.ScaleBarSettings _dataTransient;
        private ComboDropList _clistScaleBarStyle;
        private ComboDropList _clistScaleLineEnding;
        /// <summary>
        /// Maps each scale-line radio button to its ScaleLineStyle value cast to int, so the
        /// selected button converts straight back to the enum.
        /// </summary>
        private RadioButtonGroup _rbGroupScaleLineStyle;
        private UnitSelectController _unitSelectController;

        #endregion

        #region constructors

        public UCScaleBarSettings()
        {
            InitializeComponent();
            try
            {
                // Adding combo items and setting up child controls may raise change events that
                // are already wired; with the flag set, OnDataChanged returns early instead of
                // collecting from a half-built control.
                _changedByCode = true;
                InitMembers();
            }
            finally
            {
                _changedByCode = false;
            }
        }

        /// <summary>
        /// Init all members
        /// </summary>
        private void InitMembers()
        {
            this._data = new valsaVia.Render.ScaleBarSettings();
            this._dataTransient = new valsaVia.Render.ScaleBarSettings();

            // _clistScaleBarStyle
            this._clistScaleBarStyle = new ComboDropList();
            this._clistScaleBarStyle.Init(this._cboxScaleBarStyle);

            // These ids are cast directly to ScaleBarStyle in CollectDataFromUI and back to int in
            // UpdateUI, so they must match that enum's values.
            this._clistScaleBarStyle.AddItem(0, Properties.Resources.UCScaleBarSettings_StyleScaleLine);
            this._clistScaleBarStyle.AddItem(1, Properties.Resources.UCScaleBarSettings_StyleBar);

            // _textPositionControl
            this._ucTextPosition.SetChoices(
                new valsaVia.Interface.TextPositionType[] {
                    valsaVia.Interface.TextPositionType.RightLower,
                    valsaVia.Interface.TextPositionType.RightUpper,
                    valsaVia.Interface.TextPositionType.LeftLower,
                    valsaVia.Interface.TextPositionType.LeftUpper
                });
            // SetData repeats this call after copying, so the child control keeps editing the
            // current _data.TextPosition.
            this._ucTextPosition.SetData(_data.TextPosition);

            this._rbGroupScaleLineStyle = new RadioButtonGroup();
            this._rbGroupScaleLineStyle.AddButton(this._rbScaleLineStyleMid, (int)ScaleLineStyle.Mid);
            this._rbGroupScaleLineStyle.AddButton(this._rbScaleLineStyleUp, (int)ScaleLineStyle.Up);
            this._rbGroupScaleLineStyle.AddButton(this._rbScaleLineStyleDown, (int)ScaleLineStyle.Down);

            this._clistScaleLineEnding = new ComboDropList();
            this._clistScaleLineEnding.Init(this._cboxScaleLineEnding);

            // As with the style list, ids 0 to 3 are cast directly to and from ScaleLineEnding.
            this._clistScaleLineEnding.AddItem(0, Properties.Resources.UCScaleBarSettings_ScaleLineEndingBoth);
            this._clistScaleLineEnding.AddItem(1, Properties.Resources.UCScaleBarSettings_ScaleLineEndingLeft);
            this._clistScaleLineEnding.AddItem(2, Properties.Resources.UCScaleBarSettings_ScaleLineEndingRight);
            this._clistScaleLineEnding.AddItem(3, Properties.Resources.UCScaleBarSettings_ScaleLineEndingOpen);

            UtilUI.SetMaxUnlimitedRange(this._spinScaleBarHeight);

            // The controller drives both unit combos, and its DataChanged joins the same
            // OnDataChanged path as the other widgets.
            this._unitSelectController = new UnitSelectController(this._cboxUnitType, this._cboxUnit, MeasurementInfoProvider.LengthUnitSettings);
            this._unitSelectController.DataChanged += OnDataChanged;
        }

        #endregion Constructors

        #region Methods / PublicInterface

        /// <summary>
        /// Order matters: the data is copied first, then the snapshot is taken, then the widgets
        /// are filled. UpdateUI holds the guard, so the widget events it causes do not write stale
        /// values back.
        /// </summary>
        public void SetData(ScaleBarSettings data)
        {
            this._data.CopyFrom(data);
            this._ucTextPosition.SetData(this._data.TextPosition);

            this.SynchronizeTransientData();
            this.UpdateUI();
            this.SetControlStatus();
        }
        public void GetData(ScaleBarSettings data)
        {
            // Reads the widgets first, so the caller gets the current UI state even if no change
            // event has fired.
            this.CollectDataFromUI();
            data.CopyFrom(this._data);
        }

        public override void CollectData()
        {
            this.CollectDataFromUI();
        }

        #endregion Methods / PublicInterface

        #region Methods / Common

        protected override void CollectTransientData()
        {
        }

        protected override void UpdateUI()
        {
            // The previous value is restored instead of being cleared, so a caller that is already
            // guarded (the constructor or OnDataChanged) stays guarded after this returns.
            bool changedByCodeBackup = this._changedByCode;
            this._changedByCode = true;
            try
            {
                this._clistScaleBarStyle.CurrentItemInt = (int)this._data.Style;

                this._unitSelectController.CurrentUnitID = this._data.UnitID;

                // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                // Minimum..Maximum, so BarThickness must fit the spinner's range.
                this._spinScaleBarHeight.Value = (decimal)this._data.BarThickness;

                this._rbGroupScaleLineStyle.SelectButtonByID((int)this._data.ScaleLineStyle);
                this._clistScaleLineEnding.CurrentItemInt = (int)this._data.ScaleLineEnding;

            }
            finally
            {
                this._changedByCode = changedByCodeBackup;
            }
        }

        protected override void SetControlStatus()
        {
            // With the Bar style the scale-line options are greyed out, but their values stay in
            // _data.
            this._gboxScaleLine.Enabled = this._data.Style == ScaleBarStyle.ScaleLine;
        }

        protected override void OnDataChanged(object sender, System.EventArgs e)
        {
            // CollectData and the DataChanged handlers can change widgets again; those nested
            // events end here, so each user change is collected once.
            if (_changedByCode)
            {
                return;
            }
            _changedByCode = true;

            try
            {
                this._isDirty = true;
                this.CollectData();
                this.SetControlStatus();
                this.FireEvent_DataChanged();
            }
            catch (System.Exception exc)
            {
                // The exception is logged and not rethrown, so the line below always resets the
                // guard.
                LogHelper.ShowError(exc);
            }
            _changedByCode = false;
        }

        protected override void OnTransientDataChanged(object sender, System.EventArgs e)
        {
        }

        protected override void OnDataUnchanged(object sender, System.EventArgs e)
        {
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(this._data);
        }
        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = this._data.Clone() as IDataSettings;
        }

        /// <summary>
        /// Builds the wrapper from a fresh copy of the snapshot, not from _data.
        /// </summary>
        public override void GetTransientData(out ShapeDataSettings data)
        {
            ScaleBarSettings scaleSettings = new ScaleBarSettings();
            this.GetTransientData(scaleSettings);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(scaleSettings);
        }

        #endregion Methods / Common

        #region Methods / Private

        /// <summary>
        /// Collect data from UI
        /// </summary>
        private void CollectDataFromUI()
        {
            this._data.Style = (ScaleBarStyle)this._clistScaleBarStyle.CurrentItemInt;
            this._data.UnitID = this._unitSelectController.CurrentUnitID;

            // The child control fills the existing TextPosition object in place.
            this._ucTextPosition.GetData(this._data.TextPosition);

            this._data.BarThickness = (double)this._spinScaleBarHeight.Value;

            this._data.ScaleLineStyle = (ScaleLineStyle)this._rbGroupScaleLineStyle.GetSelectedButtonID();
            this._data.ScaleLineEnding = (ScaleLineEnding)this._clistScaleLineEnding.CurrentItemInt;
        }

        private void GetTransientData(ScaleBarSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(this._dataTransient);
            }
        }

        private void SynchronizeTransientData()
        {
            this._dataTransient.CopyFrom(this._data);
        }

        private void UCScaleBarSettings_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetControlStatus();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        private void _picBoxScaleLineStyle_Click(object sender, EventArgs e)
        {
            try
            {
                // The pictures act as click targets for the three styles. The chosen style is
                // written to _data, and UpdateUI then checks the matching radio button. Because
                // UpdateUI holds the guard, that radio button's CheckedChanged does not reach
                // OnDataChanged, so the event is raised here directly. A sender that matches none
                // of the three leaves the style unchanged but still marks the control dirty.
                if (sender == this._picBoxScaleLineMid)
                {
                    this._data.ScaleLineStyle = valsaVia.Interface.ScaleLineStyle.Mid;
                }
                else if (sender == this._picBoxScaleLineUp)
                {
                    this._data.ScaleLineStyle = valsaVia.Interface.ScaleLineStyle.Up;
                }
                else if (sender == this._picBoxScaleLineDown)
                {
                    this._data.ScaleLineStyle = valsaVia.Interface.ScaleLineStyle.Down;
                }
                this._isDirty = true;
                this.UpdateUI();
                this.FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }

        #endregion
    }
}
