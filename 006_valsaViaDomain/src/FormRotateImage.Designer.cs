namespace valsaVia.Domain
{
    partial class FormRotateImage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRotateImage));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this._spinRotation = new System.Windows.Forms.NumericUpDown();
            this.lblAngle = new System.Windows.Forms.Label();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._gboxPreview = new System.Windows.Forms.GroupBox();
            this._pnlControls = new System.Windows.Forms.Panel();
            this._gboxInput = new System.Windows.Forms.GroupBox();
            this._cboxGridLine = new System.Windows.Forms.CheckBox();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._imagePreviewControl = new valsaVia.Controls.ImagePreviewControl();
            this._angleControl = new valsaVia.Utility.AngleControl();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinRotation)).BeginInit();
            this._pnlMain.SuspendLayout();
            this._gboxPreview.SuspendLayout();
            this._pnlControls.SuspendLayout();
            this._gboxInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOK);
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _spinRotation
            // 
            this._spinRotation.DecimalPlaces = 2;
            resources.ApplyResources(this._spinRotation, "_spinRotation");
            this._spinRotation.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._spinRotation.Name = "_spinRotation";
            this._spinRotation.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblAngle
            // 
            resources.ApplyResources(this.lblAngle, "lblAngle");
            this.lblAngle.Name = "lblAngle";
            // 
            // _pnlMain
            // 
            this._pnlMain.Controls.Add(this._gboxPreview);
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Name = "_pnlMain";
            // 
            // _gboxPreview
            // 
            this._gboxPreview.Controls.Add(this._imagePreviewControl);
            resources.ApplyResources(this._gboxPreview, "_gboxPreview");
            this._gboxPreview.Name = "_gboxPreview";
            this._gboxPreview.TabStop = false;
            // 
            // _pnlControls
            // 
            this._pnlControls.Controls.Add(this._gboxInput);
            resources.ApplyResources(this._pnlControls, "_pnlControls");
            this._pnlControls.Name = "_pnlControls";
            // 
            // _gboxInput
            // 
            this._gboxInput.Controls.Add(this._cboxGridLine);
            this._gboxInput.Controls.Add(this._angleControl);
            this._gboxInput.Controls.Add(this._spinRotation);
            this._gboxInput.Controls.Add(this.label9);
            this._gboxInput.Controls.Add(this.lblAngle);
            resources.ApplyResources(this._gboxInput, "_gboxInput");
            this._gboxInput.Name = "_gboxInput";
            this._gboxInput.TabStop = false;
            // 
            // _cboxGridLine
            // 
            resources.ApplyResources(this._cboxGridLine, "_cboxGridLine");
            this._cboxGridLine.Name = "_cboxGridLine";
            this._cboxGridLine.UseVisualStyleBackColor = true;
            this._cboxGridLine.CheckedChanged += new System.EventHandler(this._cboxGridLine_CheckedChanged);
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Name = "_pnlTop";
            // 
            // _imagePreviewControl
            // 
            this._imagePreviewControl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this._imagePreviewControl, "_imagePreviewControl");
            this._imagePreviewControl.GridLineColor = System.Drawing.Color.FromArgb(200, 255, 0, 0);
            this._imagePreviewControl.GridLineSpacing = 50;
            this._imagePreviewControl.ImageAlpha = 255;
            this._imagePreviewControl.ImageBGColor = System.Drawing.Color.White;
            this._imagePreviewControl.ImageRotation = 0D;
            this._imagePreviewControl.Name = "_imagePreviewControl";
            this._imagePreviewControl.ShowGridLines = false;
            this._imagePreviewControl.ShowImageBorder = true;
            // 
            // _angleControl
            // 
            this._angleControl.Angle = 0D;
            this._angleControl.LineColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this._angleControl, "_angleControl");
            this._angleControl.Name = "_angleControl";
            this._angleControl.PointerColor = System.Drawing.Color.Red;
            this._angleControl.PointerRadius = 5F;
            this._angleControl.UseIntegerAngleOnly = true;
            this._angleControl.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // FormRotateImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlControls);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRotateImage";
            this.Load += new System.EventHandler(this.FormRotateImage_Load);
            this.Resize += new System.EventHandler(this.FormRotateImage_Resize);
            this._pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinRotation)).EndInit();
            this._pnlMain.ResumeLayout(false);
            this._gboxPreview.ResumeLayout(false);
            this._pnlControls.ResumeLayout(false);
            this._gboxInput.ResumeLayout(false);
            this._gboxInput.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.Panel _pnlTop;
        private valsaVia.Utility.AngleControl _angleControl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown _spinRotation;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.GroupBox _gboxPreview;
        private valsaVia.Controls.ImagePreviewControl _imagePreviewControl;
        private System.Windows.Forms.Panel _pnlControls;
        private System.Windows.Forms.GroupBox _gboxInput;
        private System.Windows.Forms.CheckBox _cboxGridLine;
    }
}
