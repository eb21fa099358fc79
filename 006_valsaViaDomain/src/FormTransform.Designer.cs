namespace valsaVia.Domain
{
    partial class FormTransform
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransform));
            this.panelBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._lblHeight = new System.Windows.Forms.Label();
            this._lblY = new System.Windows.Forms.Label();
            this._lblWidth = new System.Windows.Forms.Label();
            this._lblX = new System.Windows.Forms.Label();
            this._lblRotation = new System.Windows.Forms.Label();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._cboxUnit = new System.Windows.Forms.ComboBox();
            this._lblUnit = new System.Windows.Forms.Label();
            this._gboxSize = new System.Windows.Forms.GroupBox();
            this._lblHeightUnit = new System.Windows.Forms.Label();
            this._lblWidthUnit = new System.Windows.Forms.Label();
            this._txtHeight = new System.Windows.Forms.TextBox();
            this._txtWidth = new System.Windows.Forms.TextBox();
            this._cboxKeepAspectRatio = new System.Windows.Forms.CheckBox();
            this._gboxPosition = new System.Windows.Forms.GroupBox();
            this._lblYUnit = new System.Windows.Forms.Label();
            this._lblXUnit = new System.Windows.Forms.Label();
            this._txtY = new System.Windows.Forms.TextBox();
            this._txtX = new System.Windows.Forms.TextBox();
            this._cboxMakeNewCopy = new System.Windows.Forms.CheckBox();
            this._ucConfigAngle = new valsaVia.Utility.UCConfigAngle();
            this.panelBottom.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this._gboxSize.SuspendLayout();
            this._gboxPosition.SuspendLayout();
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
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _lblHeight
            // 
            resources.ApplyResources(this._lblHeight, "_lblHeight");
            this._lblHeight.Name = "_lblHeight";
            // 
            // _lblY
            // 
            resources.ApplyResources(this._lblY, "_lblY");
            this._lblY.Name = "_lblY";
            // 
            // _lblWidth
            // 
            resources.ApplyResources(this._lblWidth, "_lblWidth");
            this._lblWidth.Name = "_lblWidth";
            // 
            // _lblX
            // 
            resources.ApplyResources(this._lblX, "_lblX");
            this._lblX.Name = "_lblX";
            // 
            // _lblRotation
            // 
            resources.ApplyResources(this._lblRotation, "_lblRotation");
            this._lblRotation.Name = "_lblRotation";
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._cboxUnit);
            this._pnlMain.Controls.Add(this._lblUnit);
            this._pnlMain.Controls.Add(this._gboxSize);
            this._pnlMain.Controls.Add(this._gboxPosition);
            this._pnlMain.Controls.Add(this._cboxMakeNewCopy);
            this._pnlMain.Controls.Add(this._ucConfigAngle);
            this._pnlMain.Controls.Add(this._lblRotation);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _cboxUnit
            // 
            resources.ApplyResources(this._cboxUnit, "_cboxUnit");
            this._cboxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxUnit.FormattingEnabled = true;
            this._cboxUnit.Name = "_cboxUnit";
            this._cboxUnit.SelectedIndexChanged += new System.EventHandler(this._cboxUnit_SelectedIndexChanged);
            // 
            // _lblUnit
            // 
            resources.ApplyResources(this._lblUnit, "_lblUnit");
            this._lblUnit.Name = "_lblUnit";
            // 
            // _gboxSize
            // 
            resources.ApplyResources(this._gboxSize, "_gboxSize");
            this._gboxSize.Controls.Add(this._lblHeightUnit);
            this._gboxSize.Controls.Add(this._lblWidthUnit);
            this._gboxSize.Controls.Add(this._txtHeight);
            this._gboxSize.Controls.Add(this._txtWidth);
            this._gboxSize.Controls.Add(this._cboxKeepAspectRatio);
            this._gboxSize.Controls.Add(this._lblHeight);
            this._gboxSize.Controls.Add(this._lblWidth);
            this._gboxSize.Name = "_gboxSize";
            this._gboxSize.TabStop = false;
            // 
            // _lblHeightUnit
            // 
            resources.ApplyResources(this._lblHeightUnit, "_lblHeightUnit");
            this._lblHeightUnit.Name = "_lblHeightUnit";
            // 
            // _lblWidthUnit
            // 
            resources.ApplyResources(this._lblWidthUnit, "_lblWidthUnit");
            this._lblWidthUnit.Name = "_lblWidthUnit";
            // 
            // _txtHeight
            // 
            resources.ApplyResources(this._txtHeight, "_txtHeight");
            this._txtHeight.Name = "_txtHeight";
            this._txtHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
            // 
            // _txtWidth
            // 
            resources.ApplyResources(this._txtWidth, "_txtWidth");
            this._txtWidth.Name = "_txtWidth";
            this._txtWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
            // 
            // _cboxKeepAspectRatio
            // 
            resources.ApplyResources(this._cboxKeepAspectRatio, "_cboxKeepAspectRatio");
            this._cboxKeepAspectRatio.Name = "_cboxKeepAspectRatio";
            this._cboxKeepAspectRatio.UseVisualStyleBackColor = true;
            this._cboxKeepAspectRatio.CheckedChanged += new System.EventHandler(this._cboxKeepAspectRatio_CheckedChanged);
            // 
            // _gboxPosition
            // 
            resources.ApplyResources(this._gboxPosition, "_gboxPosition");
            this._gboxPosition.Controls.Add(this._lblYUnit);
            this._gboxPosition.Controls.Add(this._lblXUnit);
            this._gboxPosition.Controls.Add(this._txtY);
            this._gboxPosition.Controls.Add(this._txtX);
            this._gboxPosition.Controls.Add(this._lblX);
            this._gboxPosition.Controls.Add(this._lblY);
            this._gboxPosition.Name = "_gboxPosition";
            this._gboxPosition.TabStop = false;
            // 
            // _lblYUnit
            // 
            resources.ApplyResources(this._lblYUnit, "_lblYUnit");
            this._lblYUnit.Name = "_lblYUnit";
            // 
            // _lblXUnit
            // 
            resources.ApplyResources(this._lblXUnit, "_lblXUnit");
            this._lblXUnit.Name = "_lblXUnit";
            // 
            // _txtY
            // 
            resources.ApplyResources(this._txtY, "_txtY");
            this._txtY.Name = "_txtY";
            this._txtY.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
            // 
            // _txtX
            // 
            resources.ApplyResources(this._txtX, "_txtX");
            this._txtX.Name = "_txtX";
            this._txtX.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
            // 
            // _cboxMakeNewCopy
            // 
            resources.ApplyResources(this._cboxMakeNewCopy, "_cboxMakeNewCopy");
            this._cboxMakeNewCopy.Name = "_cboxMakeNewCopy";
            this._cboxMakeNewCopy.UseVisualStyleBackColor = true;
            this._cboxMakeNewCopy.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _ucConfigAngle
            // 
            resources.ApplyResources(this._ucConfigAngle, "_ucConfigAngle");
            this._ucConfigAngle.Name = "_ucConfigAngle";
            this._ucConfigAngle.Value = 0D;
            this._ucConfigAngle.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // FormTransform
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTransform";
            this.Load += new System.EventHandler(this.FormEditShapeSpatial_Load);
            this.panelBottom.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this._pnlMain.PerformLayout();
            this._gboxSize.ResumeLayout(false);
            this._gboxSize.PerformLayout();
            this._gboxPosition.ResumeLayout(false);
            this._gboxPosition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Label _lblHeight;
        private System.Windows.Forms.Label _lblY;
        private System.Windows.Forms.Label _lblWidth;
        private System.Windows.Forms.Label _lblX;
        private System.Windows.Forms.Label _lblRotation;
        private System.Windows.Forms.Panel _pnlMain;
        private valsaVia.Utility.UCConfigAngle _ucConfigAngle;
        private System.Windows.Forms.GroupBox _gboxSize;
        private System.Windows.Forms.CheckBox _cboxKeepAspectRatio;
        private System.Windows.Forms.GroupBox _gboxPosition;
        private System.Windows.Forms.CheckBox _cboxMakeNewCopy;
        private System.Windows.Forms.TextBox _txtHeight;
        private System.Windows.Forms.TextBox _txtWidth;
        private System.Windows.Forms.TextBox _txtY;
        private System.Windows.Forms.TextBox _txtX;
        private System.Windows.Forms.Label _lblHeightUnit;
        private System.Windows.Forms.Label _lblWidthUnit;
        private System.Windows.Forms.Label _lblYUnit;
        private System.Windows.Forms.Label _lblXUnit;
        private System.Windows.Forms.Label _lblUnit;
        private System.Windows.Forms.ComboBox _cboxUnit;
    }
}
