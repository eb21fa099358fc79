/*
 * Edits a GlowSettings value while keeping two copies: _data holds committed values and
 * _dataTransient holds a live preview. User edits arrive at OnDataChanged, which mirrors each spin
 * box and its slider, collects the controls into _data, redraws, copies _data into the preview and
 * raises DataChanged. Color and alpha previews only refill _dataTransient and raise
 * TransientDataChanged, and DataUnchanged resets the preview to _data. While code writes to the
 * controls, _bChangedByCode makes the handlers return at once, so those writes do not loop back as
 * user edits.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Windows.Forms;

namespace valsaVia.Controls
{
    public partial class UCGlowSettings : UserControl 
    {
        /// <summary>
        /// Committed settings, owned by this control; SetData copies into it and GetData copies out
        /// of it, so callers never share the instance.
        /// </summary>
        private GlowSettings _data;
        /// <summary>
        /// Preview copy shown while a color or alpha choice is still open; each commit or cancel
        /// overwrites it from _data.
        /// </summary>
        private GlowSettings _dataTransient;
        private bool _isDirty;
        /// <summary>
        /// Set while code is writing to controls; each handler returns early when it is true, which
        /// blocks recursion such as slider to spin to slider.
        /// </summary>
        private bool _bChangedByCode;
        /// <summary>
        /// OnDataChanged ignores events until InitMembers finishes, because handlers are wired by
        /// the designer and the range setup below can raise events before _data exists.
        /// </summary>
        private bool _initialized;
        private GlowItemsDisplayer _itemDisplayer;

        #region Event

        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        #endregion Event

        #region Construction and Initialization
        public UCGlowSettings()
        {
            InitializeComponent();

            // Must run after InitializeComponent, since it uses the controls that method creates.
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new GlowSettings();
            _dataTransient = new GlowSettings();

            _btnGlowColor.DataChanged += new EventHandler(OnDataChanged);
            _btnGlowColor.TransientDataChanged += new EventHandler(OnTransientDataChanged);
            _btnGlowColor.DataUnchanged += new EventHandler(OnDataUnchanged);
            _btnGlowAlpha.DataChanged += new EventHandler(OnDataChanged);
            _btnGlowAlpha.TransientDataChanged += new EventHandler(OnTransientDataChanged);
            _btnGlowAlpha.DataUnchanged += new EventHandler(OnDataUnchanged);

           
            {
                // settings for thickness
                _spinThickness.Minimum = 0;
                // Spin and slider share the 0..100 range so that mirroring one into the other in
                // OnDataChanged never goes out of range.
                _spinThickness.Maximum = 100;

                _sliderThickness.MinValue = 0;
                _sliderThickness.MaxValue = 100;

                lblThicknessMin.Text = UtilConverter.ToString(0);
                lblThicknessMax.Text = UtilConverter.ToString(100);
                UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderThickness);
            }

           
            {
                // settings for blur
                _spinBlur.Minimum = 0;
                _spinBlur.Maximum = 100;

                _sliderBlur.MinValue = 0;
                _sliderBlur.MaxValue = 100;

                lblBlurMin.Text = UtilConverter.ToString(0);
                lblBlurMax.Text = UtilConverter.ToString(100);
                UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderBlur);
            }

            
            _itemDisplayer = new GlowItemsDisplayer();
            // The same displayer is used later in _btnPresetGlows_DataChanged to turn the chosen
            // gallery index back into settings.
            _btnPresetGlows.Init(_itemDisplayer);

            _initialized = true;
        }
        #endregion Construction and Initialization

        /// <summary>
        /// Loads new data without raising any event: UpdateUI runs guarded, the preview is reset,
        /// panels are enabled or disabled, and the dirty flag is cleared.
        /// </summary>
        public void SetData(GlowSettings data)
        {
            _data.CopyFrom(data);
            UpdateUI();
            SynchronizeTransientData();
            SetUIStatus();
            _isDirty = false;
        }

        public void GetData(GlowSettings data)
        {
            data.CopyFrom(_data);
        }

        public void GetTransientData(GlowSettings data)
        {
            data.CopyFrom(_dataTransient);
        }

        public void UpdateUI()
        {
            // The old flag value is restored, not cleared, so calls from inside a handler keep the
            // guard on until that handler ends.
            bool changedByCodeBackUp = _bChangedByCode;
            _bChangedByCode = true;
            try
            {
                _cboxHasGlow.Checked = _data.UseGlow;
                // NumericUpDown throws ArgumentOutOfRangeException when the value falls outside
                // 0..100, so stored values must stay in that range.
                _spinThickness.Value = (decimal)_data.Thickness;
                _sliderThickness.Value = (int)_data.Thickness;
                _spinBlur.Value = (decimal)_data.BlurLevel;
                _sliderBlur.Value = (int)_data.BlurLevel;

                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, _btnGlowColor, _btnGlowAlpha);
            }
            finally
            {
                _bChangedByCode = changedByCodeBackUp;
            }
        }

        /// <summary>
        /// Reads the spin boxes, not the sliders; OnDataChanged has already copied any slider
        /// change into its spin box.
        /// </summary>
        public void CollectData()
        {
            _data.UseGlow = _cboxHasGlow.Checked;
            _data.Thickness = (int)_spinThickness.Value;
            _data.BlurLevel = (int)_spinBlur.Value;

            UIControlHelper.CollectColorData(_data.Color, _btnGlowColor, _btnGlowAlpha);
        }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
        }

        /// <summary>
        /// Same fields as CollectData, but the color comes from the buttons' uncommitted choice and
        /// only the preview is written.
        /// </summary>
        private void CollectTransientData()
        {
            _dataTransient.UseGlow = _cboxHasGlow.Checked;
            _dataTransient.Thickness = (int)_spinThickness.Value;
            _dataTransient.BlurLevel = (int)_spinBlur.Value;

            UIControlHelper.CollectTransientColorData(_dataTransient.Color, _btnGlowColor, _btnGlowAlpha);
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        private void SetUIStatus()
        {
            // Depends on the committed UseGlow, so the panel and preset button follow the checkbox
            // only after HandleDataChange has collected it; the checkbox sits outside the panel
            // and stays usable.
            bool bGlow = _data.UseGlow;
            _pnlGlowSettings.Enabled = bGlow;
            _btnPresetGlows.Enabled = bGlow;
        }

        /// <summary>
        /// Pass false when _data was already set directly, as by a preset, because collecting would
        /// overwrite it with the older control values; UpdateUI then pushes the new values into the
        /// controls.
        /// </summary>
        private void HandleDataChange(bool bCollectData = true)
        {
            if (bCollectData)
            {
                CollectData();
            }

            UpdateUI();
            SynchronizeTransientData();
            SetUIStatus();
            
            FireEvent_DataChanged();
        }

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

        #region Event handlers

        /// <summary>
        /// Refreshes the controls from whatever SetData stored before the control was shown and
        /// fills the preset gallery.
        /// </summary>
        private void GlowSettingsControl_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetUIStatus();

                _btnPresetGlows.UpdateContent();
                _isDirty = false;
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }
        
        /// <summary>
        /// Example: the blur slider is dragged to 35, so the spin box is set to 35; its
        /// ValueChanged re-enters here and returns because of the flag, then HandleDataChange
        /// stores BlurLevel 35 and raises DataChanged.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }
            if (_bChangedByCode)
            {
                return;
            }
            _bChangedByCode = true;

            try
            {
                _isDirty = true;

                if (sender == _spinBlur)
                {
                    _sliderBlur.Value = (int)_spinBlur.Value;
                }
                else if (sender == _sliderBlur)
                {
                    _spinBlur.Value = _sliderBlur.Value;
                }
                else if (sender == _spinThickness)
                {
                    _sliderThickness.Value = (int)_spinThickness.Value;
                }
                else if (sender == _sliderThickness)
                {
                    _spinThickness.Value = _sliderThickness.Value;
                }

                HandleDataChange();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }

            // Reached also after a caught exception, so the guard is always released.
            _bChangedByCode = false;
        }

        /// <summary>
        /// Drops a cancelled preview by copying _data back into _dataTransient and redrawing; _data
        /// and the dirty flag are left as they were.
        /// </summary>
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_bChangedByCode)
            {
                return;
            }
            _bChangedByCode = true;

            try
            {
                SynchronizeTransientData();
                UpdateUI();
                FireEvent_DataUnchanged();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }

            _bChangedByCode = false;
        }

        /// <summary>
        /// Changes only the preview; _data and IsDirty are untouched until the button raises
        /// DataChanged.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_bChangedByCode)
            {
                return;
            }
            _bChangedByCode = true;

            try
            {
                CollectTransientData();
                FireEvent_TransientDataChanged();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }

            _bChangedByCode = false;
        }

        private void _btnResetBlur_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets only the spin box; its ValueChanged goes through OnDataChanged, which moves
                // the slider and commits the new blur level.
                _spinBlur.Value = 20;
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _btnResetThickness_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the blur reset: OnDataChanged moves the slider and commits a
                // thickness of 8.
                _spinThickness.Value = 8;
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _btnPresetGlows_DataChanged(object sender, EventArgs e)
        {
            try
            {
                int index = _btnPresetGlows.GetData();
                // When the lookup yields null, nothing changes and no event is raised.
                GlowSettings itemData = _itemDisplayer.GetGlowSettingsByIndex(index);

                if (itemData != null)
                {
                    _isDirty = true;
                    _data.CopyFrom(itemData);
                    // The preset is copied into _data first, so collecting from the controls is
                    // skipped.
                    HandleDataChange(false);
                }
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _btnPresetGlows_DataUnchanged(object sender, EventArgs e)
        {
        }

        #endregion Event handlers
    }
}
