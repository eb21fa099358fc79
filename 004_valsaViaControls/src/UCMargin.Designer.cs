namespace valsaVia.Controls
{
    partial class UCMargin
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMargin));
            this._spinMarginBottom = new System.Windows.Forms.NumericUpDown();
            this._spinMarginRight = new System.Windows.Forms.NumericUpDown();
            this._spinMarginLeft = new System.Windows.Forms.NumericUpDown();
            this._spinMarginTop = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).BeginInit();
            this.SuspendLayout();
            // 
            // _spinMarginBottom
            // 
            resources.ApplyResources(this._spinMarginBottom, "_spinMarginBottom");
            this._spinMarginBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinMarginBottom.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinMarginBottom.Name = "_spinMarginBottom";
            this._spinMarginBottom.ValueChanged += new System.EventHandler(this.OnMargin_ValueChanged);
            // 
            // _spinMarginRight
            // 
            resources.ApplyResources(this._spinMarginRight, "_spinMarginRight");
            this._spinMarginRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinMarginRight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinMarginRight.Name = "_spinMarginRight";
            this._spinMarginRight.ValueChanged += new System.EventHandler(this.OnMargin_ValueChanged);
            // 
            // _spinMarginLeft
            // 
            resources.ApplyResources(this._spinMarginLeft, "_spinMarginLeft");
            this._spinMarginLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinMarginLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinMarginLeft.Name = "_spinMarginLeft";
            this._spinMarginLeft.ValueChanged += new System.EventHandler(this.OnMargin_ValueChanged);
            // 
            // _spinMarginTop
            // 
            resources.ApplyResources(this._spinMarginTop, "_spinMarginTop");
            this._spinMarginTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinMarginTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinMarginTop.Name = "_spinMarginTop";
            this._spinMarginTop.ValueChanged += new System.EventHandler(this.OnMargin_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // UCMargin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._spinMarginBottom);
            this.Controls.Add(this._spinMarginRight);
            this.Controls.Add(this._spinMarginLeft);
            this.Controls.Add(this._spinMarginTop);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Name = "UCMargin";
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown _spinMarginBottom;
        private System.Windows.Forms.NumericUpDown _spinMarginRight;
        private System.Windows.Forms.NumericUpDown _spinMarginLeft;
        private System.Windows.Forms.NumericUpDown _spinMarginTop;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
    }
}
