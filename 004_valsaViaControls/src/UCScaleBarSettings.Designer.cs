namespace valsaVia.Controls
{
    partial class UCScaleBarSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCScaleBarSettings));
            this._lblScaleBarStyle = new System.Windows.Forms.Label();
            this._cboxScaleBarStyle = new System.Windows.Forms.ComboBox();
            this._gboxTextPosition = new System.Windows.Forms.GroupBox();
            this._ucTextPosition = new valsaVia.Controls.UCTextPosition();
            this._lblScaleBarHeight = new System.Windows.Forms.Label();
            this._spinScaleBarHeight = new System.Windows.Forms.NumericUpDown();
            this._lblScaleBarHeightPx = new System.Windows.Forms.Label();
            this._gboxScaleLine = new System.Windows.Forms.GroupBox();
            this._cboxScaleLineEnding = new System.Windows.Forms.ComboBox();
            this.lblScaleLineStyle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._picBoxScaleLineDown = new System.Windows.Forms.PictureBox();
            this._picBoxScaleLineUp = new System.Windows.Forms.PictureBox();
            this._picBoxScaleLineMid = new System.Windows.Forms.PictureBox();
            this._rbScaleLineStyleDown = new System.Windows.Forms.RadioButton();
            this._rbScaleLineStyleUp = new System.Windows.Forms.RadioButton();
            this._rbScaleLineStyleMid = new System.Windows.Forms.RadioButton();
            this._gboxUnit = new System.Windows.Forms.GroupBox();
            this._cboxUnitType = new System.Windows.Forms.ComboBox();
            this._lblUnitType = new System.Windows.Forms.Label();
            this._cboxUnit = new System.Windows.Forms.ComboBox();
            this._lblUnit = new System.Windows.Forms.Label();
            this._gboxTextPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinScaleBarHeight)).BeginInit();
            this._gboxScaleLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineMid)).BeginInit();
            this._gboxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblScaleBarStyle
            // 
            resources.ApplyResources(this._lblScaleBarStyle, "_lblScaleBarStyle");
            this._lblScaleBarStyle.Name = "_lblScaleBarStyle";
            // 
            // _cboxScaleBarStyle
            // 
            this._cboxScaleBarStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxScaleBarStyle.FormattingEnabled = true;
            resources.ApplyResources(this._cboxScaleBarStyle, "_cboxScaleBarStyle");
            this._cboxScaleBarStyle.Name = "_cboxScaleBarStyle";
            this._cboxScaleBarStyle.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxTextPosition
            // 
            this._gboxTextPosition.Controls.Add(this._ucTextPosition);
            resources.ApplyResources(this._gboxTextPosition, "_gboxTextPosition");
            this._gboxTextPosition.Name = "_gboxTextPosition";
            this._gboxTextPosition.TabStop = false;
            // 
            // _ucTextPosition
            // 
            this._ucTextPosition.IsDirty = false;
            resources.ApplyResources(this._ucTextPosition, "_ucTextPosition");
            this._ucTextPosition.Name = "_ucTextPosition";
            this._ucTextPosition.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblScaleBarHeight
            // 
            resources.ApplyResources(this._lblScaleBarHeight, "_lblScaleBarHeight");
            this._lblScaleBarHeight.Name = "_lblScaleBarHeight";
            // 
            // _spinScaleBarHeight
            // 
            this._spinScaleBarHeight.DecimalPlaces = 2;
            resources.ApplyResources(this._spinScaleBarHeight, "_spinScaleBarHeight");
            this._spinScaleBarHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinScaleBarHeight.Name = "_spinScaleBarHeight";
            this._spinScaleBarHeight.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblScaleBarHeightPx
            // 
            resources.ApplyResources(this._lblScaleBarHeightPx, "_lblScaleBarHeightPx");
            this._lblScaleBarHeightPx.Name = "_lblScaleBarHeightPx";
            // 
            // _gboxScaleLine
            // 
            this._gboxScaleLine.Controls.Add(this._cboxScaleLineEnding);
            this._gboxScaleLine.Controls.Add(this.lblScaleLineStyle);
            this._gboxScaleLine.Controls.Add(this.label1);
            this._gboxScaleLine.Controls.Add(this._picBoxScaleLineDown);
            this._gboxScaleLine.Controls.Add(this._picBoxScaleLineUp);
            this._gboxScaleLine.Controls.Add(this._picBoxScaleLineMid);
            this._gboxScaleLine.Controls.Add(this._rbScaleLineStyleDown);
            this._gboxScaleLine.Controls.Add(this._rbScaleLineStyleUp);
            this._gboxScaleLine.Controls.Add(this._rbScaleLineStyleMid);
            resources.ApplyResources(this._gboxScaleLine, "_gboxScaleLine");
            this._gboxScaleLine.Name = "_gboxScaleLine";
            this._gboxScaleLine.TabStop = false;
            // 
            // _cboxScaleLineEnding
            // 
            this._cboxScaleLineEnding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxScaleLineEnding.FormattingEnabled = true;
            resources.ApplyResources(this._cboxScaleLineEnding, "_cboxScaleLineEnding");
            this._cboxScaleLineEnding.Name = "_cboxScaleLineEnding";
            this._cboxScaleLineEnding.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblScaleLineStyle
            // 
            resources.ApplyResources(this.lblScaleLineStyle, "lblScaleLineStyle");
            this.lblScaleLineStyle.Name = "lblScaleLineStyle";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _picBoxScaleLineDown
            // 
            this._picBoxScaleLineDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picBoxScaleLineDown.Image = global::valsaVia.Controls.Properties.Resources.ScaleLineDown;
            resources.ApplyResources(this._picBoxScaleLineDown, "_picBoxScaleLineDown");
            this._picBoxScaleLineDown.Name = "_picBoxScaleLineDown";
            this._picBoxScaleLineDown.TabStop = false;
            this._picBoxScaleLineDown.Click += new System.EventHandler(this._picBoxScaleLineStyle_Click);
            // 
            // _picBoxScaleLineUp
            // 
            this._picBoxScaleLineUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picBoxScaleLineUp.Image = global::valsaVia.Controls.Properties.Resources.ScaleLineUp;
            resources.ApplyResources(this._picBoxScaleLineUp, "_picBoxScaleLineUp");
            this._picBoxScaleLineUp.Name = "_picBoxScaleLineUp";
            this._picBoxScaleLineUp.TabStop = false;
            this._picBoxScaleLineUp.Click += new System.EventHandler(this._picBoxScaleLineStyle_Click);
            // 
            // _picBoxScaleLineMid
            // 
            this._picBoxScaleLineMid.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picBoxScaleLineMid.Image = global::valsaVia.Controls.Properties.Resources.ScaleLineMid;
            resources.ApplyResources(this._picBoxScaleLineMid, "_picBoxScaleLineMid");
            this._picBoxScaleLineMid.Name = "_picBoxScaleLineMid";
            this._picBoxScaleLineMid.TabStop = false;
            this._picBoxScaleLineMid.Click += new System.EventHandler(this._picBoxScaleLineStyle_Click);
            // 
            // _rbScaleLineStyleDown
            // 
            resources.ApplyResources(this._rbScaleLineStyleDown, "_rbScaleLineStyleDown");
            this._rbScaleLineStyleDown.Name = "_rbScaleLineStyleDown";
            this._rbScaleLineStyleDown.TabStop = true;
            this._rbScaleLineStyleDown.UseVisualStyleBackColor = true;
            this._rbScaleLineStyleDown.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbScaleLineStyleUp
            // 
            resources.ApplyResources(this._rbScaleLineStyleUp, "_rbScaleLineStyleUp");
            this._rbScaleLineStyleUp.Name = "_rbScaleLineStyleUp";
            this._rbScaleLineStyleUp.TabStop = true;
            this._rbScaleLineStyleUp.UseVisualStyleBackColor = true;
            this._rbScaleLineStyleUp.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbScaleLineStyleMid
            // 
            resources.ApplyResources(this._rbScaleLineStyleMid, "_rbScaleLineStyleMid");
            this._rbScaleLineStyleMid.Name = "_rbScaleLineStyleMid";
            this._rbScaleLineStyleMid.TabStop = true;
            this._rbScaleLineStyleMid.UseVisualStyleBackColor = true;
            this._rbScaleLineStyleMid.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxUnit
            // 
            this._gboxUnit.Controls.Add(this._cboxUnitType);
            this._gboxUnit.Controls.Add(this._lblUnitType);
            this._gboxUnit.Controls.Add(this._cboxUnit);
            this._gboxUnit.Controls.Add(this._lblUnit);
            resources.ApplyResources(this._gboxUnit, "_gboxUnit");
            this._gboxUnit.Name = "_gboxUnit";
            this._gboxUnit.TabStop = false;
            // 
            // _cboxUnitType
            // 
            this._cboxUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxUnitType.FormattingEnabled = true;
            resources.ApplyResources(this._cboxUnitType, "_cboxUnitType");
            this._cboxUnitType.Name = "_cboxUnitType";
            this._cboxUnitType.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblUnitType
            // 
            resources.ApplyResources(this._lblUnitType, "_lblUnitType");
            this._lblUnitType.Name = "_lblUnitType";
            // 
            // _cboxUnit
            // 
            this._cboxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxUnit.FormattingEnabled = true;
            resources.ApplyResources(this._cboxUnit, "_cboxUnit");
            this._cboxUnit.Name = "_cboxUnit";
            this._cboxUnit.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblUnit
            // 
            resources.ApplyResources(this._lblUnit, "_lblUnit");
            this._lblUnit.Name = "_lblUnit";
            // 
            // UCScaleBarSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gboxUnit);
            this.Controls.Add(this._gboxScaleLine);
            this.Controls.Add(this._spinScaleBarHeight);
            this.Controls.Add(this._lblScaleBarHeightPx);
            this.Controls.Add(this._lblScaleBarHeight);
            this.Controls.Add(this._gboxTextPosition);
            this.Controls.Add(this._cboxScaleBarStyle);
            this.Controls.Add(this._lblScaleBarStyle);
            this.Name = "UCScaleBarSettings";
            this.Load += new System.EventHandler(this.UCScaleBarSettings_Load);
            this._gboxTextPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinScaleBarHeight)).EndInit();
            this._gboxScaleLine.ResumeLayout(false);
            this._gboxScaleLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxScaleLineMid)).EndInit();
            this._gboxUnit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblScaleBarStyle;
        private System.Windows.Forms.ComboBox _cboxScaleBarStyle;
        private System.Windows.Forms.GroupBox _gboxTextPosition;
        private System.Windows.Forms.Label _lblScaleBarHeight;
        private System.Windows.Forms.NumericUpDown _spinScaleBarHeight;
        private System.Windows.Forms.Label _lblScaleBarHeightPx;
        private System.Windows.Forms.GroupBox _gboxScaleLine;
        private System.Windows.Forms.PictureBox _picBoxScaleLineMid;
        private System.Windows.Forms.RadioButton _rbScaleLineStyleDown;
        private System.Windows.Forms.RadioButton _rbScaleLineStyleUp;
        private System.Windows.Forms.RadioButton _rbScaleLineStyleMid;
        private System.Windows.Forms.PictureBox _picBoxScaleLineDown;
        private System.Windows.Forms.PictureBox _picBoxScaleLineUp;
        private System.Windows.Forms.GroupBox _gboxUnit;
        private System.Windows.Forms.ComboBox _cboxUnitType;
        private System.Windows.Forms.Label _lblUnitType;
        private System.Windows.Forms.ComboBox _cboxUnit;
        private System.Windows.Forms.Label _lblUnit;
        private System.Windows.Forms.ComboBox _cboxScaleLineEnding;
        private System.Windows.Forms.Label lblScaleLineStyle;
        private System.Windows.Forms.Label label1;
        private UCTextPosition _ucTextPosition;
    }
}
