/*
 * Edits a shadow (on/off, colour and alpha, angle, distance, size, blur) held in two
 * ShadowSettings objects: _data holds committed values and _dataTransient holds values shown
 * during colour or alpha previews. Every committed edit goes through OnDataChanged, which copies a
 * slider or angle-dial value into its spin box, then HandleDataChange reads the controls into
 * _data, redraws the controls, copies _data into _dataTransient, enables the panel and fires
 * DataChanged. Colour and alpha previews change only _dataTransient, and a cancelled preview
 * copies _data back over it. The shared _changedByCode flag makes handlers ignore the control
 * events that code itself raises while setting values.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public partial class UCShadowSettings : SettingsControl
    {
        /// <summary>
        /// Committed settings; GetData hands out a copy, never this instance.
        /// </summary>
        ShadowSettings _data;
        /// <summary>
        /// Equal to _data except while a colour or alpha preview is in progress.
        /// </summary>
        ShadowSettings _dataTransient;
        /// <summary>
        /// The designer sets slider values and hooks OnDataChanged before this is true, so events
        /// raised during InitializeComponent are ignored.
        /// </summary>
        bool _initialized;

        public UCShadowSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        void InitMembers()
        {
            _data = new ShadowSettings();
            _dataTransient = new ShadowSettings();
            // The colour and alpha buttons have their data events hooked here rather than in the
            // designer.
            _btnShadowColor.DataChanged += OnDataChanged;
            _btnShadowColor.TransientDataChanged += OnTransientDataChanged;
            _btnShadowColor.DataUnchanged += OnDataUnchanged;
            _btnShadowAlpha.DataChanged += OnDataChanged;
            _btnShadowAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnShadowAlpha.DataUnchanged += OnDataUnchanged;

            // Spin box and slider get the same 10–500 range, because OnDataChanged copies the
            // slider value into the spin box and NumericUpDown rejects values outside
            // Minimum/Maximum.
            _spinShadowSize.Minimum = 10;
            _spinShadowSize.Maximum = 500;
            _sliderSize.MinValue = 10;
            _sliderSize.MaxValue = 500;
            lblSizeMin.Text = UtilConverter.ToString(10);
            lblSizeMax.Text = UtilConverter.ToString(500);
            UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderSize);

            _spinShadowBlur.Minimum = 0;
            _spinShadowBlur.Maximum = 100;
            _sliderBlur.MinValue = 0;
            _sliderBlur.MaxValue = 100;
            lblBlurMin.Text = UtilConverter.ToString(0);
            lblBlurMax.Text = UtilConverter.ToString(100);
            UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderBlur);

            _initialized = true;
        }

        #region Class Interface

        /// <summary>
        /// UpdateUI runs with _changedByCode set, so its control changes fire no DataChanged; the
        /// control ends up not dirty.
        /// </summary>
        public void SetData(ShadowSettings data)
        {
            _data.CopyFrom(data);
            UpdateUI();
            SynchronizeTransientData();
            SetUIStatus();
            _isDirty = false;
        }

        /// <summary>
        /// A null target is ignored.
        /// </summary>
        public void GetData(ShadowSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_data );
            }
        }

        public void GetTransientData(ShadowSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        /// <summary>
        /// Angle, size and blur are read from the spin boxes only, which is why OnDataChanged first
        /// copies slider and dial values into them.
        /// </summary>
        public override void CollectData()
        {
            CollectShadowData(_data);
        }
        #endregion

        protected override void UpdateUI()
        {
            // Restoring the previous value, not false, keeps the flag set when called from inside
            // OnDataChanged or OnDataUnchanged.
            bool oldChanged = _changedByCode;
            _changedByCode = true;
            try
            {
                UpdateUIShadow(_data);
            }
            finally
            {
                _changedByCode = oldChanged;
            }
        }

        protected override void CollectTransientData()
        {
            CollectShadowTransientData(_dataTransient);
        }

        /// <summary>
        /// Example: dragging the size slider to 250 sets the size spin box to 250 (its own
        /// ValueChanged returns early on the flag), HandleDataChange stores Size = 250 in _data,
        /// redraws both controls at 250 and fires DataChanged.
        /// </summary>
        protected override void OnDataChanged(Object sender, EventArgs e)
        {
            if (!_initialized || _changedByCode)
            {
                return;
            }
            _changedByCode = true;
            try
            {
                _isDirty = true;
                if (sender == _angleControl)
                {
                    _spinShadowAngle.Value = (decimal)_angleControl.Angle;
                }
                else if (sender == _sliderSize)
                {
                    _spinShadowSize.Value = (decimal)_sliderSize.Value;
                }
                else if (sender == _sliderBlur)
                {
                    _spinShadowBlur.Value = (decimal)_sliderBlur.Value;
                }
                HandleDataChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        /// <summary>
        /// Ends a preview without committing: the transient copy and the controls go back to _data.
        /// </summary>
        protected override void OnDataUnchanged(Object sender, EventArgs e)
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
        /// Only _dataTransient is updated; _data changes once the button raises DataChanged.
        /// </summary>
        protected override void OnTransientDataChanged(Object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            _changedByCode = true;
            try
            {
                CollectTransientData();
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        public override void Clear()
        {
            _isDirty = false;
            // Same refresh sequence as SetData, starting from the settings' reset values.
            _data.Reset();
            UpdateUI();
            SynchronizeTransientData();
            SetUIStatus();
        }

        #region Private methods
        // ** Shadow Start
        private void CollectShadowData(ShadowSettings data)
        {
            data.UseShadow = _cboxShadowHasShadow.Checked;
            UIControlHelper.CollectColorData(data.Color, _btnShadowColor, _btnShadowAlpha);
            data.Angle = (double)_spinShadowAngle.Value;
            // The distance spin box allows −10000 to 10000, set in the designer.
            data.Offset = (double)_spinShadowDistance.Value;
            data.Size = (int)_spinShadowSize.Value;
            data.BlurLevel = (int)_spinShadowBlur.Value;
        }

        private void CollectShadowTransientData(ShadowSettings data)
        {
            data.UseShadow = _cboxShadowHasShadow.Checked;
            // Identical to CollectShadowData except that colour and alpha are read as their
            // transient values.
            UIControlHelper.CollectTransientColorData(data.Color, _btnShadowColor, _btnShadowAlpha);
            data.Angle = (double)_spinShadowAngle.Value;
            data.Offset = (double)_spinShadowDistance.Value;
            data.Size = (int)_spinShadowSize.Value;
            data.BlurLevel = (int)_spinShadowBlur.Value;
        }
        /// <summary>
        /// Each value goes to both its spin box and its slider or dial so the paired controls
        /// agree; Size must lie in 10–500 and BlurLevel in 0–100 for the spin boxes to accept them.
        /// </summary>
        private void UpdateUIShadow(ShadowSettings data)
        {
            _cboxShadowHasShadow.Checked = data.UseShadow;
            UIControlHelper.UpdateColorAndAlphaButtons(data.Color, _btnShadowColor, _btnShadowAlpha);
            _angleControl.Angle = data.Angle;
            _spinShadowAngle.Value = (decimal)data.Angle;
            _spinShadowDistance.Value = (decimal)data.Offset;
            _spinShadowSize.Value = data.Size;
            _sliderSize.Value = data.Size;
            _spinShadowBlur.Value = data.BlurLevel;
            _sliderBlur.Value = data.BlurLevel;
        }

        // ** Shadow End

        void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }
        void SetUIStatus()
        {
            // The on/off checkbox sits outside this panel, so it stays usable when the panel is
            // disabled.
            _pnlShadowSettings.Enabled = _data.UseShadow;
        }

        void HandleDataChange(bool bCollectData = true)
        {
            if (bCollectData)
            {
                // Collecting before UpdateUI makes the redraw show the freshly collected values.
                CollectData();
            }
            UpdateUI();

            SynchronizeTransientData();
            SetUIStatus();

            FireEvent_DataChanged();
        }
        #endregion

        private void UCShadowSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Redraws from whatever SetData or Clear stored before the control was shown.
                UpdateUI();
                SetUIStatus();
                _isDirty = false;
                _changedByCode = false;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnResetSize_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting the spin box raises ValueChanged, so the reset takes the normal
                // OnDataChanged path and the slider follows through UpdateUI.
                _spinShadowSize.Value = 100;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnResetBlur_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes through OnDataChanged like the size reset, setting blur to its minimum of
                // 0.
                _spinShadowBlur.Value = 0;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
