/*
 * Edits the wavy-line settings of the selected shapes through an on/off check box, six pattern
 * radio buttons and an embedded options control. A caller can hand a shape provider to Init and
 * starting values to SetData, then read the result back with GetData and IsDataDirty. Every user
 * edit goes through OnDataChanged. That handler gathers the controls into the working copy _data,
 * enables or disables the pattern and option groups, and writes the new settings into the
 * per-shape buckets captured by Init. It then sends a transient preview to the provider.
 * _changedByCode lets programmatic control updates pass through the same handlers without counting
 * as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    public class FormWavyLine : Form
    {
        private IShapeProvider _shapeProvider = null;
        private WavyLineSettings _data = null;
        /// <summary>
        /// Set by the first user edit and never cleared in this form; reported through IsDataDirty.
        /// </summary>
        private bool _dataChanged = false;
        /// <summary>
        /// True while UpdateUI writes to the controls, so the CheckedChanged events this raises are
        /// ignored by OnDataChanged.
        /// </summary>
        private bool _changedByCode = false;
        private RadioButtonGroup _rgLineType = null;

        /// <summary>
        /// Original wavy-line settings keyed by shape; it starts empty, so syncing does nothing
        /// until Init supplies shapes.
        /// </summary>
        private ISettingBucketMap _orgSettings = null;

        private IContainer components;
        private Panel _pnlButtons;
        private Button btnCancel;
        private Button btnOK;
        private Panel _pnlMain;
        private CheckBox _cboxUseWavyLine;
        private GroupBox _gbPattern;
        private RadioButton _rbCorner;
        private RadioButton _rbSmooth;
        private GroupBox _gboxOptions;
        private UCWavyLineOptions _ucWavyLineOptions;
        private PictureBox _picSmooth;
        private PictureBox _picCorner;
        private PictureBox _picSmooth2;
        private RadioButton _rbSmooth2;
        private PictureBox _picHalf;
        private RadioButton _rbHalfSmooth;
        private PictureBox _picSquare;
        private RadioButton _rbSquare;
        private PictureBox _picCorner2;
        private RadioButton _rbCorner2;

        public FormWavyLine()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _orgSettings = new SettingBucketMap();
            _data = new WavyLineSettings();
            _rgLineType = new RadioButtonGroup();
            // Each button's ID is the integer value of its pattern, so the selected ID casts
            // straight back to WavePatternType in CollecteDataFromUI.
            _rgLineType.AddButton(_rbSmooth, (int)WavePatternType.Smooth_Wave_1);
            _rgLineType.AddButton(_rbSmooth2, (int)WavePatternType.Smooth_Wave_2);
            _rgLineType.AddButton(_rbHalfSmooth, (int)WavePatternType.Half_Smooth_Wave);
            _rgLineType.AddButton(_rbCorner, (int)WavePatternType.Corner_Zigzag_1);
            _rgLineType.AddButton(_rbCorner2, (int)WavePatternType.Corner_Zigzag_2);
            _rgLineType.AddButton(_rbSquare, (int)WavePatternType.Square_Wave);
        }

        public void Init(IShapeProvider shapeProvider)
        {
            _shapeProvider = shapeProvider;
            if (null != _shapeProvider)
            {
                // With a null provider this is skipped and the empty map from InitMembers stays in
                // place.
                _orgSettings = ShapeSettingsHelper.GetWavyLineBucketMapForShapes(_shapeProvider.SelectedShapes);
            }
        }

        public void SetData(WavyLineSettings data)
        {
            // Values go into the form's own _data instance, and all later edits change only that
            // instance until GetData copies it out.
            _data.CopyFrom(data);
            _ucWavyLineOptions.SetData(_data);
            UpdateUI();
        }

        public void GetData(WavyLineSettings data)
        {
            // A null target is ignored rather than throwing.
            if (null != data)
            {
                data.CopyFrom(_data);
            }
        }

        public bool IsDataDirty
        {
            get
            {
                return _dataChanged;
            }
        }

        private void UpdateUI()
        {
            // The previous flag is saved and restored instead of cleared, so nested calls keep
            // suppression, and the finally block restores it even if a control throws.
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                _cboxUseWavyLine.Checked = _data.UseWavyLine;
                _rgLineType.SelectButtonByID((int)_data.WavePattern);
            }
            finally
            {
                _changedByCode = old;
            }
        }

        private void CollecteDataFromUI()
        {
            _ucWavyLineOptions.GetData(_data);
            _data.UseWavyLine = _cboxUseWavyLine.Checked;
            // The cast assumes the selected ID is one of the six registered in InitMembers.
            _data.WavePattern = (WavePatternType)_rgLineType.GetSelectedButtonID();
        }

        private void SetControlStatus()
        {
            // Both groups follow the stored flag, so _data must already hold the check box's new
            // state when this runs.
            _gbPattern.Enabled = _data.UseWavyLine;
            _gboxOptions.Enabled = _data.UseWavyLine;
        }

        private void SynchronizeOriginalData(WavyLineSettings data)
        {
            ISettingBucket newBucket = ShapeSettingsHelper.GetWavyLineButcket(data);

            foreach (KeyValuePair<IShape, ISettingBucket> pair in _orgSettings)
            {
                IShape shape = pair.Key;
                ISettingBucket orgBucket = pair.Value;
                // Shapes that do not support wavy lines keep their original bucket untouched.
                if (ShapeTypeInfo.SupportWavyLine(shape))
                {
                    orgBucket.CopyFrom(newBucket);
                }
            }
        }

        private void FormWavyLine_Load(object sender, EventArgs e)
        {
            try
            {
                _ucWavyLineOptions.SetData(_data);

                UpdateUI();
                SetControlStatus();
                // The buttons are centred here and again on every resize.
                UtilUI.HCenterControls(_pnlButtons, new Control[] { btnOK, btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormWavyLine_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlButtons, new Control[] { btnOK, btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        private void OnDataChanged(object sender, EventArgs e)
        {
            // Skips events caused by UpdateUI setting the controls.
            if (_changedByCode)
            {
                return;
            }

            try
            {
                _dataChanged = true;
                // Collecting comes first, because SetControlStatus, the sync and the preview all
                // read _data.
                CollecteDataFromUI();
                SetControlStatus();

                SynchronizeOriginalData(_data);
                if (null != _shapeProvider)
                {
                    // The provider must also implement IPropertyEventListener; otherwise the cast
                    // throws and the catch reports it.
                    ShapeDataSettings dataSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_data);
                    ((IPropertyEventListener)_shapeProvider).OnTransientDataChanged(dataSettings, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWavyLine));
            this._pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._gbPattern = new System.Windows.Forms.GroupBox();
            this._picCorner2 = new System.Windows.Forms.PictureBox();
            this._rbCorner2 = new System.Windows.Forms.RadioButton();
            this._picSquare = new System.Windows.Forms.PictureBox();
            this._rbSquare = new System.Windows.Forms.RadioButton();
            this._picHalf = new System.Windows.Forms.PictureBox();
            this._rbHalfSmooth = new System.Windows.Forms.RadioButton();
            this._picSmooth2 = new System.Windows.Forms.PictureBox();
            this._rbSmooth2 = new System.Windows.Forms.RadioButton();
            this._picCorner = new System.Windows.Forms.PictureBox();
            this._picSmooth = new System.Windows.Forms.PictureBox();
            this._rbCorner = new System.Windows.Forms.RadioButton();
            this._rbSmooth = new System.Windows.Forms.RadioButton();
            this._cboxUseWavyLine = new System.Windows.Forms.CheckBox();
            this._gboxOptions = new System.Windows.Forms.GroupBox();
            this._ucWavyLineOptions = new valsaVia.Controls.UCWavyLineOptions();
            this._pnlButtons.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this._gbPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picCorner2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSquare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHalf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSmooth2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picCorner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSmooth)).BeginInit();
            this._gboxOptions.SuspendLayout();
            this.SuspendLayout();
            // _pnlButtons
            this._pnlButtons.Controls.Add(this.btnCancel);
            this._pnlButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this._pnlButtons, "_pnlButtons");
            this._pnlButtons.Name = "_pnlButtons";
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // btnOK
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // _pnlMain
            this._pnlMain.Controls.Add(this._gbPattern);
            this._pnlMain.Controls.Add(this._cboxUseWavyLine);
            this._pnlMain.Controls.Add(this._gboxOptions);
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Name = "_pnlMain";
            // _gbPattern
            this._gbPattern.Controls.Add(this._picCorner2);
            this._gbPattern.Controls.Add(this._rbCorner2);
            this._gbPattern.Controls.Add(this._picSquare);
            this._gbPattern.Controls.Add(this._rbSquare);
            this._gbPattern.Controls.Add(this._picHalf);
            this._gbPattern.Controls.Add(this._rbHalfSmooth);
            this._gbPattern.Controls.Add(this._picSmooth2);
            this._gbPattern.Controls.Add(this._rbSmooth2);
            this._gbPattern.Controls.Add(this._picCorner);
            this._gbPattern.Controls.Add(this._picSmooth);
            this._gbPattern.Controls.Add(this._rbCorner);
            this._gbPattern.Controls.Add(this._rbSmooth);
            resources.ApplyResources(this._gbPattern, "_gbPattern");
            this._gbPattern.Name = "_gbPattern";
            this._gbPattern.TabStop = false;
            // _picCorner2
            this._picCorner2.Image = global::valsaVia.Domain.Properties.Resources.zigzag2_sample;
            resources.ApplyResources(this._picCorner2, "_picCorner2");
            this._picCorner2.Name = "_picCorner2";
            this._picCorner2.TabStop = false;
            // _rbCorner2
            resources.ApplyResources(this._rbCorner2, "_rbCorner2");
            this._rbCorner2.Name = "_rbCorner2";
            this._rbCorner2.TabStop = true;
            this._rbCorner2.UseVisualStyleBackColor = true;
            this._rbCorner2.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _picSquare
            this._picSquare.Image = global::valsaVia.Domain.Properties.Resources.square_wave_sample;
            resources.ApplyResources(this._picSquare, "_picSquare");
            this._picSquare.Name = "_picSquare";
            this._picSquare.TabStop = false;
            // _rbSquare
            resources.ApplyResources(this._rbSquare, "_rbSquare");
            this._rbSquare.Name = "_rbSquare";
            this._rbSquare.TabStop = true;
            this._rbSquare.UseVisualStyleBackColor = true;
            this._rbSquare.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _picHalf
            this._picHalf.Image = global::valsaVia.Domain.Properties.Resources.half_wave_sample;
            resources.ApplyResources(this._picHalf, "_picHalf");
            this._picHalf.Name = "_picHalf";
            this._picHalf.TabStop = false;
            // _rbHalfSmooth
            resources.ApplyResources(this._rbHalfSmooth, "_rbHalfSmooth");
            this._rbHalfSmooth.Name = "_rbHalfSmooth";
            this._rbHalfSmooth.TabStop = true;
            this._rbHalfSmooth.UseVisualStyleBackColor = true;
            this._rbHalfSmooth.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _picSmooth2
            this._picSmooth2.Image = global::valsaVia.Domain.Properties.Resources.wave2_sample;
            resources.ApplyResources(this._picSmooth2, "_picSmooth2");
            this._picSmooth2.Name = "_picSmooth2";
            this._picSmooth2.TabStop = false;
            // _rbSmooth2
            resources.ApplyResources(this._rbSmooth2, "_rbSmooth2");
            this._rbSmooth2.Name = "_rbSmooth2";
            this._rbSmooth2.TabStop = true;
            this._rbSmooth2.UseVisualStyleBackColor = true;
            this._rbSmooth2.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _picCorner
            this._picCorner.Image = global::valsaVia.Domain.Properties.Resources.zigzag_sample;
            resources.ApplyResources(this._picCorner, "_picCorner");
            this._picCorner.Name = "_picCorner";
            this._picCorner.TabStop = false;
            // _picSmooth
            this._picSmooth.Image = global::valsaVia.Domain.Properties.Resources.wave_sample;
            resources.ApplyResources(this._picSmooth, "_picSmooth");
            this._picSmooth.Name = "_picSmooth";
            this._picSmooth.TabStop = false;
            // _rbCorner
            resources.ApplyResources(this._rbCorner, "_rbCorner");
            this._rbCorner.Name = "_rbCorner";
            this._rbCorner.TabStop = true;
            this._rbCorner.UseVisualStyleBackColor = true;
            this._rbCorner.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _rbSmooth
            resources.ApplyResources(this._rbSmooth, "_rbSmooth");
            this._rbSmooth.Name = "_rbSmooth";
            this._rbSmooth.TabStop = true;
            this._rbSmooth.UseVisualStyleBackColor = true;
            this._rbSmooth.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _cboxUseWavyLine
            resources.ApplyResources(this._cboxUseWavyLine, "_cboxUseWavyLine");
            this._cboxUseWavyLine.Name = "_cboxUseWavyLine";
            this._cboxUseWavyLine.UseVisualStyleBackColor = true;
            this._cboxUseWavyLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // _gboxOptions
            this._gboxOptions.Controls.Add(this._ucWavyLineOptions);
            resources.ApplyResources(this._gboxOptions, "_gboxOptions");
            this._gboxOptions.Name = "_gboxOptions";
            this._gboxOptions.TabStop = false;
            // _ucWavyLineOptions
            resources.ApplyResources(this._ucWavyLineOptions, "_ucWavyLineOptions");
            this._ucWavyLineOptions.Name = "_ucWavyLineOptions";
            this._ucWavyLineOptions.DataChanged += new System.EventHandler(this.OnDataChanged);
            // FormWavyLine
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWavyLine";
            this.Load += new System.EventHandler(this.FormWavyLine_Load);
            this.Resize += new System.EventHandler(this.FormWavyLine_Resize);
            this._pnlButtons.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this._pnlMain.PerformLayout();
            this._gbPattern.ResumeLayout(false);
            this._gbPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picCorner2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSquare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHalf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSmooth2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picCorner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSmooth)).EndInit();
            this._gboxOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
