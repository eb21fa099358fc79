namespace valsaVia.Controls
{
    partial class UCTextPosition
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTextPosition));
            this._cboxTextPositionType = new System.Windows.Forms.ComboBox();
            this._lblValuePosition = new System.Windows.Forms.Label();
            this._spinTextPosYOffset = new System.Windows.Forms.NumericUpDown();
            this._spinTextPosXOffset = new System.Windows.Forms.NumericUpDown();
            this._lblValueYOffsetPx = new System.Windows.Forms.Label();
            this._lblTextYOffset = new System.Windows.Forms.Label();
            this._lblValueXOffsetPx = new System.Windows.Forms.Label();
            this._lblTextXOffset = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._spinTextPosYOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinTextPosXOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // _cboxTextPositionType
            // 
            resources.ApplyResources(this._cboxTextPositionType, "_cboxTextPositionType");
            this._cboxTextPositionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxTextPositionType.FormattingEnabled = true;
            this._cboxTextPositionType.Name = "_cboxTextPositionType";
            this._cboxTextPositionType.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblValuePosition
            // 
            resources.ApplyResources(this._lblValuePosition, "_lblValuePosition");
            this._lblValuePosition.Name = "_lblValuePosition";
            // 
            // _spinTextPosYOffset
            // 
            resources.ApplyResources(this._spinTextPosYOffset, "_spinTextPosYOffset");
            this._spinTextPosYOffset.DecimalPlaces = 2;
            this._spinTextPosYOffset.Name = "_spinTextPosYOffset";
            this._spinTextPosYOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinTextPosXOffset
            // 
            resources.ApplyResources(this._spinTextPosXOffset, "_spinTextPosXOffset");
            this._spinTextPosXOffset.DecimalPlaces = 2;
            this._spinTextPosXOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this._spinTextPosXOffset.Name = "_spinTextPosXOffset";
            this._spinTextPosXOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblValueYOffsetPx
            // 
            resources.ApplyResources(this._lblValueYOffsetPx, "_lblValueYOffsetPx");
            this._lblValueYOffsetPx.Name = "_lblValueYOffsetPx";
            // 
            // _lblTextYOffset
            // 
            resources.ApplyResources(this._lblTextYOffset, "_lblTextYOffset");
            this._lblTextYOffset.Name = "_lblTextYOffset";
            // 
            // _lblValueXOffsetPx
            // 
            resources.ApplyResources(this._lblValueXOffsetPx, "_lblValueXOffsetPx");
            this._lblValueXOffsetPx.Name = "_lblValueXOffsetPx";
            // 
            // _lblTextXOffset
            // 
            resources.ApplyResources(this._lblTextXOffset, "_lblTextXOffset");
            this._lblTextXOffset.Name = "_lblTextXOffset";
            // 
            // UCTextPosition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cboxTextPositionType);
            this.Controls.Add(this._lblValuePosition);
            this.Controls.Add(this._spinTextPosYOffset);
            this.Controls.Add(this._spinTextPosXOffset);
            this.Controls.Add(this._lblValueYOffsetPx);
            this.Controls.Add(this._lblTextYOffset);
            this.Controls.Add(this._lblValueXOffsetPx);
            this.Controls.Add(this._lblTextXOffset);
            this.Name = "UCTextPosition";
            this.Load += new System.EventHandler(this.UCTextPosition_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinTextPosYOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinTextPosXOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox _cboxTextPositionType;
        private System.Windows.Forms.Label _lblValuePosition;
        private System.Windows.Forms.NumericUpDown _spinTextPosYOffset;
        private System.Windows.Forms.NumericUpDown _spinTextPosXOffset;
        private System.Windows.Forms.Label _lblValueYOffsetPx;
        private System.Windows.Forms.Label _lblTextYOffset;
        private System.Windows.Forms.Label _lblValueXOffsetPx;
        private System.Windows.Forms.Label _lblTextXOffset;
    }
}
