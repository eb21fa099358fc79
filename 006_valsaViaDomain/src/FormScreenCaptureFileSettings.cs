/*
 * Dialog that edits a private copy of an image file-name format: image type, JPEG quality, prefix,
 * auto-naming mode, digit count and counter. SetData copies the caller's settings in, and Load
 * pushes them to the controls through UpdateUI. Every user edit goes through OnDataChanged, which
 * reads all controls back into the copy and then refreshes the controls, the visibility of the
 * auto-number panel and the sample name. The _changedByCode flag keeps the code's own control
 * writes from starting that round trip again. Afterwards GetData copies the result out, and
 * IsDataChanged reports whether the user touched anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Native;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Document;

namespace valsaVia.Domain
{
    public class FormScreenCaptureFileSettings : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox _cboxImageType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox _gboxFileName;
        private System.Windows.Forms.TextBox _txtFileNamePrefix;
        private System.Windows.Forms.ComboBox _cboxAutoType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox _txtFileNameSample;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel _pnlAutoNumber;
        private System.Windows.Forms.NumericUpDown _spinAutoNumberDigits;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox _txtAutoNumberCounter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox _gboxImage;
        private valsaVia.Controls.UCJpegQuality _ucJpegQuality;
       

        /// <summary>
        /// Working copy; SetData and GetData copy into and out of it, so the caller's object is
        /// never edited directly.
        /// </summary>
        ImageFileNameFormat _data;
        ImageType[] _typesSupported;
        ComboDropList _cboxDropListImageType;
        ComboDropList _cboxDropListAutoType;
        /// <summary>
        /// _changedByCode is true while code writes to controls, so OnDataChanged ignores those
        /// writes; _dataChanged turns true on the first user edit and stays true.
        /// </summary>
        bool _changedByCode = false, _dataChanged = false;

        public FormScreenCaptureFileSettings()
        {
            InitializeComponent();

            InitMembers();
        }

        void InitMembers()
        {
            _data = new ImageFileNameFormat();

            // Filling the combos and setting the spin values can raise the change events wired in
            // InitializeComponent, so the guard is raised for the whole setup.
            _changedByCode = true;
            try
            {
                _typesSupported = new ImageType[]
                {
                    ImageType.Jpeg,
                    ImageType.Png,
                    ImageType.Bmp,
                    ImageType.Gif,
                };

                // Init Controls
                _cboxDropListImageType = ComboDropListHelper.CreateComboDropListForImageType(
                    _cboxImageType, _typesSupported);

                // The item ids 0 and 1 are cast straight to AutoFileNameType and back, so they
                // must equal that enum's numeric values.
                _cboxDropListAutoType = new ComboDropList();
                _cboxDropListAutoType.Init(_cboxAutoType);
                _cboxDropListAutoType.AddItem(0, valsaVia.Domain.Properties.Resources.FormNewImageFileSettings_AutoNumber);
                _cboxDropListAutoType.AddItem(1, valsaVia.Domain.Properties.Resources.FormNewImageFileSettings_Timestamp);

                // Limits the digit count to 3–9; a stored AutoNumberDigits outside that range
                // makes UpdateUI throw when it assigns Value.
                _spinAutoNumberDigits.Value = (decimal)3;
                _spinAutoNumberDigits.Minimum = (decimal)3;
                _spinAutoNumberDigits.Maximum = (decimal)9;
            }
            finally { _changedByCode = false; }
        }

        public void SetData(ImageFileNameFormat data)
        {
            // Only copies the data; the controls show it once Load runs UpdateUI, so call this
            // before showing the form.
            _data.CopyFrom(data);
        }

        public void GetData(ImageFileNameFormat data)
        {
            // A null target is ignored.
            if (data != null)
                data.CopyFrom(_data);
        }

        public bool IsDataChanged
        {
            get { return _dataChanged; }
        }

        void UpdateUI()
        {
            // The previous flag value is restored afterwards, not simply cleared, so a caller that
            // already set the guard keeps it.
            bool modeLast = _changedByCode;
            _changedByCode = true;
            try
            {
                _cboxDropListImageType.CurrentItemInt = (int)_data.ImageType;

                _ucJpegQuality.Value = _data.JPEGQuality;

                _txtFileNamePrefix.Text = _data.Prefix;

                _cboxDropListAutoType.CurrentItemInt = (int)_data.AutoFileNameType;

                _spinAutoNumberDigits.Value = (decimal)_data.AutoNumberDigits;
                // An empty, focused counter box is left alone, so the user can clear it and type a
                // new number without the old value reappearing.
                if (_txtAutoNumberCounter.Text.Length > 0 || !_txtAutoNumberCounter.Focused)
                    _txtAutoNumberCounter.Text = UtilConverter.ToString(_data.AutoNumberCounter);

                SetControlStatus();
                PreviewSampleFileName();
            }
            finally { _changedByCode = modeLast; }
        }

        void CollectDataFromUI()
        {
            _data.ImageType = (ImageType)_cboxDropListImageType.CurrentItemInt;

            _data.JPEGQuality = _ucJpegQuality.Value;

            // Invalid file-name characters are removed, and UpdateUI then writes the cleaned
            // prefix back, so they vanish from the box as they are typed.
            _data.Prefix = UtilFile.RemoveInvalidCharsFromFileName(_txtFileNamePrefix.Text);
            _data.AutoFileNameType = (AutoFileNameType)_cboxDropListAutoType.CurrentItemInt;
            _data.AutoNumberDigits = (int)_spinAutoNumberDigits.Value;
            _data.AutoNumberCounter = UtilConverter.ToUInt32(_txtAutoNumberCounter.Text);
        }

        void PreviewSampleFileName()
        {
            // Built from _data alone, so the sample shows the cleaned prefix and the current
            // counter.
            _txtFileNameSample.Text = ImageFileNameFormatHelper.ConstructImageFileName(_data);
        }

        void SetControlStatus()
        {
            // The digit and counter controls apply only to auto-number naming.
            _pnlAutoNumber.Visible = (_data.AutoFileNameType == AutoFileNameType.AutoNumber);
        }

        private void FormScreenCaptureFileSettings_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.Icon = SystemEnv.GetInstance().ApplicationIcon;

                UpdateUI();

                // Center buttons
                UtilUI.HCenterControls(panelBottom, new Control[] { _btnOK, _btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormScreenCaptureFileSettings_Resize(object sender, System.EventArgs e)
        {
            try
            {
                //Anchor by code
                UtilUI.HCenterControls(panelBottom, new Control[] { _btnOK, _btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Skips events raised by UpdateUI's own writes, which would otherwise call it again in
            // a loop.
            if (_changedByCode)
                return;

            try
            {
                // Set before reading the controls, so the edit counts even if reading them throws.
                _dataChanged = true;

                CollectDataFromUI();

                UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
                }
            }
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Wires six controls' change events to OnDataChanged. The designer values, digits 4 and
		/// quality 95, are replaced later by InitMembers and UpdateUI.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScreenCaptureFileSettings));
            this.panelBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this._cboxImageType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this._gboxFileName = new System.Windows.Forms.GroupBox();
            this._pnlAutoNumber = new System.Windows.Forms.Panel();
            this._spinAutoNumberDigits = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this._txtAutoNumberCounter = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this._txtFileNamePrefix = new System.Windows.Forms.TextBox();
            this._cboxAutoType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this._txtFileNameSample = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._gboxImage = new System.Windows.Forms.GroupBox();
            this._ucJpegQuality = new valsaVia.Controls.UCJpegQuality();
            this.panelBottom.SuspendLayout();
            this._gboxFileName.SuspendLayout();
            this._pnlAutoNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinAutoNumberDigits)).BeginInit();
            this._gboxImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this._btnCancel);
            this.panelBottom.Controls.Add(this._btnOK);
            this.panelBottom.Name = "panelBottom";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _cboxImageType
            // 
            resources.ApplyResources(this._cboxImageType, "_cboxImageType");
            this._cboxImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxImageType.FormattingEnabled = true;
            this._cboxImageType.Name = "_cboxImageType";
            this._cboxImageType.SelectedValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _gboxFileName
            // 
            resources.ApplyResources(this._gboxFileName, "_gboxFileName");
            this._gboxFileName.Controls.Add(this._pnlAutoNumber);
            this._gboxFileName.Controls.Add(this._txtFileNamePrefix);
            this._gboxFileName.Controls.Add(this._cboxAutoType);
            this._gboxFileName.Controls.Add(this.label7);
            this._gboxFileName.Controls.Add(this._txtFileNameSample);
            this._gboxFileName.Controls.Add(this.label2);
            this._gboxFileName.Controls.Add(this.label1);
            this._gboxFileName.Name = "_gboxFileName";
            this._gboxFileName.TabStop = false;
            // 
            // _pnlAutoNumber
            // 
            resources.ApplyResources(this._pnlAutoNumber, "_pnlAutoNumber");
            this._pnlAutoNumber.Controls.Add(this._spinAutoNumberDigits);
            this._pnlAutoNumber.Controls.Add(this.label9);
            this._pnlAutoNumber.Controls.Add(this._txtAutoNumberCounter);
            this._pnlAutoNumber.Controls.Add(this.label8);
            this._pnlAutoNumber.Name = "_pnlAutoNumber";
            // 
            // _spinAutoNumberDigits
            // 
            resources.ApplyResources(this._spinAutoNumberDigits, "_spinAutoNumberDigits");
            this._spinAutoNumberDigits.Name = "_spinAutoNumberDigits";
            this._spinAutoNumberDigits.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this._spinAutoNumberDigits.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _txtAutoNumberCounter
            // 
            resources.ApplyResources(this._txtAutoNumberCounter, "_txtAutoNumberCounter");
            this._txtAutoNumberCounter.Name = "_txtAutoNumberCounter";
            this._txtAutoNumberCounter.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // _txtFileNamePrefix
            // 
            resources.ApplyResources(this._txtFileNamePrefix, "_txtFileNamePrefix");
            this._txtFileNamePrefix.Name = "_txtFileNamePrefix";
            this._txtFileNamePrefix.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _cboxAutoType
            // 
            resources.ApplyResources(this._cboxAutoType, "_cboxAutoType");
            this._cboxAutoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxAutoType.FormattingEnabled = true;
            this._cboxAutoType.Name = "_cboxAutoType";
            this._cboxAutoType.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // _txtFileNameSample
            // 
            resources.ApplyResources(this._txtFileNameSample, "_txtFileNameSample");
            this._txtFileNameSample.Name = "_txtFileNameSample";
            this._txtFileNameSample.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _gboxImage
            // 
            resources.ApplyResources(this._gboxImage, "_gboxImage");
            this._gboxImage.Controls.Add(this._ucJpegQuality);
            this._gboxImage.Controls.Add(this._cboxImageType);
            this._gboxImage.Controls.Add(this.label5);
            this._gboxImage.Controls.Add(this.label3);
            this._gboxImage.Name = "_gboxImage";
            this._gboxImage.TabStop = false;
            // 
            // _ucJpegQuality
            // 
            resources.ApplyResources(this._ucJpegQuality, "_ucJpegQuality");
            this._ucJpegQuality.Name = "_ucJpegQuality";
            this._ucJpegQuality.Value = 95;
            this._ucJpegQuality.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // FormScreenCaptureFileSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._gboxImage);
            this.Controls.Add(this._gboxFileName);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScreenCaptureFileSettings";
            this.Load += new System.EventHandler(this.FormScreenCaptureFileSettings_Load);
            this.Resize += new System.EventHandler(this.FormScreenCaptureFileSettings_Resize);
            this.panelBottom.ResumeLayout(false);
            this._gboxFileName.ResumeLayout(false);
            this._gboxFileName.PerformLayout();
            this._pnlAutoNumber.ResumeLayout(false);
            this._pnlAutoNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinAutoNumberDigits)).EndInit();
            this._gboxImage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
