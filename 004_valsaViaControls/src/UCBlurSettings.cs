/*
 * A settings panel that edits one blur value through a spinner and a slider kept in step. _data
 * holds the value, and _dataTransient is refreshed from it by SynchronizeTransientData after each
 * load or collect. SetData loads a value and redraws the controls with _changedByCode set. A user
 * edit in either control copies the value to the other, updates _data and raises DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class UCBlurSettings : SettingsControl
    {
        // data settings
        private BlurSettings _data;
        private BlurSettings _dataTransient; // used to save the data for preview

        #region member variables and initialization
        private IContainer components;
        private Label lblBlur;
        private NumericUpDown spinBlurValue;
        private Label lblMin;
        private Label lblMax;
        private CustomSlider slideBlurValue;
        #endregion

        #region life time management
        public UCBlurSettings()
        {
            InitializeComponent();

            InitMembers();
        }

        /// <summary>
        /// Runs after InitializeComponent, which sets ContentPainter to null, so the painter
        /// assigned here is the one that stays.
        /// </summary>
        private void InitMembers()
        {
            // data
            _data = new BlurSettings();
            _dataTransient = new BlurSettings();

            // set content painter
            slideBlurValue.ContentPainter = new valsaVia.Utility.SliderContentPainter();
        }
        #endregion

        #region data operations
        public void SetData(BlurSettings data)
        {
            // set data
            _data.CopyFrom(data);
            SynchronizeTransientData();
            // update UI
            UpdateUI();
        }

        public void GetData(BlurSettings data)
        {
            CollectDataFromUI();
            data.CopyFrom(_data);
        }
        #endregion


        #region overrides from SettingsControl

        public override void CollectData()
        {
            CollectDataFromUI();
        }

        /// <summary>
        /// Left empty: the transient copy is refreshed only through SynchronizeTransientData.
        /// </summary>
        protected override void CollectTransientData()
        {            
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = _data.Clone() as IDataSettings;
        }

        protected override void UpdateUI()
        {
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                // The spinner's minimum is 1, and NumericUpDown throws when Value is set outside
                // its range, so BlurValue has to fit that range.
                spinBlurValue.Value = (decimal)_data.BlurValue;
                slideBlurValue.Value = _data.BlurValue;
            }
            finally
            {
                _changedByCode = old;
            }
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            BlurSettings settings = new BlurSettings();
            GetTransientData(settings);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(settings);
        }

        private void GetTransientData(BlurSettings data)
        {
            if (null != data)
                data.CopyFrom(this._dataTransient);
        }

        #endregion

        #region private utilities

        private void CollectDataFromUI()
        {
            // The spinner is the only control read. The cast to int drops any fractional part.
            _data.BlurValue = (int)spinBlurValue.Value;
            SynchronizeTransientData();
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        #endregion

        #region event handlers

        private void slideBlurValue_ValueChanged(object sender, EventArgs e)
        {
            // Guards against re-entry. Setting the other control below raises its ValueChanged,
            // which this flag turns into a no-op.
            if (_changedByCode)
                return;
            _changedByCode = true;
            try
            {
                _isDirty = true;
                // The spinner must be set before CollectData, because CollectDataFromUI reads only
                // the spinner.
                spinBlurValue.Value = slideBlurValue.Value;

                CollectData();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // Cleared after the catch block, so the flag is also reset when an exception was
            // logged.
            _changedByCode = false;
        }

        private void spinBlurValue_ValueChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;
            _changedByCode = true;
            try
            {
                _isDirty = true;
                CollectData();
                // The slider gets the value after it is stored, so both controls show the int held
                // in _data.
                slideBlurValue.Value = _data.BlurValue;
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }
        #endregion

        #region desiner


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the spinner (minimum and starting value 1) and the slider (range 1 to 100) and
        /// loads layout from resources. It wires both handlers; the slider's handler is hooked to
        /// its DataChanged event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBlurSettings));
            this.lblBlur = new System.Windows.Forms.Label();
            this.spinBlurValue = new System.Windows.Forms.NumericUpDown();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.slideBlurValue = new valsaVia.Utility.CustomSlider();
            ((System.ComponentModel.ISupportInitialize)(this.spinBlurValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBlur
            // 
            resources.ApplyResources(this.lblBlur, "lblBlur");
            this.lblBlur.Name = "lblBlur";
            // 
            // spinBlurValue
            // 
            resources.ApplyResources(this.spinBlurValue, "spinBlurValue");
            this.spinBlurValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBlurValue.Name = "spinBlurValue";
            this.spinBlurValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBlurValue.ValueChanged += new System.EventHandler(this.spinBlurValue_ValueChanged);
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // slideBlurValue
            // 
            this.slideBlurValue.AdjustPointerPosition = -2;
            this.slideBlurValue.ContentPainter = null;
            this.slideBlurValue.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.slideBlurValue, "slideBlurValue");
            this.slideBlurValue.MaxValue = 100;
            this.slideBlurValue.MinValue = 1;
            this.slideBlurValue.Name = "slideBlurValue";
            this.slideBlurValue.SlideBarPadding = new System.Windows.Forms.Padding(6, 3, 5, 12);
            this.slideBlurValue.Value = 1;
            this.slideBlurValue.DataChanged += new System.EventHandler(this.slideBlurValue_ValueChanged);
            // 
            // UCBlurSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.slideBlurValue);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.spinBlurValue);
            this.Controls.Add(this.lblBlur);
            this.Name = "UCBlurSettings";
            ((System.ComponentModel.ISupportInitialize)(this.spinBlurValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
