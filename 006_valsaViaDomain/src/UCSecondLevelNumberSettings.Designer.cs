namespace valsaVia.Domain
{
    partial class UCSecondLevelNumberSettings
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSecondLevelNumberSettings));
            this._spinEndNumber = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this._spinStartNumber = new System.Windows.Forms.NumericUpDown();
            this._lblStartNumber = new System.Windows.Forms.Label();
            this._cboxSecondLevelNumber = new System.Windows.Forms.CheckBox();
            this._gbox2LevelSettings = new System.Windows.Forms.GroupBox();
            this._spinNextNumber = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._spinEndNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinStartNumber)).BeginInit();
            this._gbox2LevelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinNextNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // _spinEndNumber
            // 
            resources.ApplyResources(this._spinEndNumber, "_spinEndNumber");
            this._spinEndNumber.Name = "_spinEndNumber";
            this._spinEndNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinEndNumber.ValueChanged += new System.EventHandler(this.OnDataChanged);
            this._spinEndNumber.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingData);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _spinStartNumber
            // 
            resources.ApplyResources(this._spinStartNumber, "_spinStartNumber");
            this._spinStartNumber.Name = "_spinStartNumber";
            this._spinStartNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinStartNumber.ValueChanged += new System.EventHandler(this.OnDataChanged);
            this._spinStartNumber.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingData);
            // 
            // _lblStartNumber
            // 
            resources.ApplyResources(this._lblStartNumber, "_lblStartNumber");
            this._lblStartNumber.Name = "_lblStartNumber";
            // 
            // _cboxSecondLevelNumber
            // 
            resources.ApplyResources(this._cboxSecondLevelNumber, "_cboxSecondLevelNumber");
            this._cboxSecondLevelNumber.Name = "_cboxSecondLevelNumber";
            this._cboxSecondLevelNumber.UseVisualStyleBackColor = true;
            this._cboxSecondLevelNumber.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gbox2LevelSettings
            // 
            this._gbox2LevelSettings.Controls.Add(this._spinNextNumber);
            this._gbox2LevelSettings.Controls.Add(this.label1);
            this._gbox2LevelSettings.Controls.Add(this._spinStartNumber);
            this._gbox2LevelSettings.Controls.Add(this._lblStartNumber);
            this._gbox2LevelSettings.Controls.Add(this._spinEndNumber);
            this._gbox2LevelSettings.Controls.Add(this.label4);
            resources.ApplyResources(this._gbox2LevelSettings, "_gbox2LevelSettings");
            this._gbox2LevelSettings.Name = "_gbox2LevelSettings";
            this._gbox2LevelSettings.TabStop = false;
            // 
            // _spinNextNumber
            // 
            resources.ApplyResources(this._spinNextNumber, "_spinNextNumber");
            this._spinNextNumber.Name = "_spinNextNumber";
            this._spinNextNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinNextNumber.ValueChanged += new System.EventHandler(this.OnDataChanged);
            this._spinNextNumber.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingData);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UCSecondLevelNumberSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cboxSecondLevelNumber);
            this.Controls.Add(this._gbox2LevelSettings);
            this.Name = "UCSecondLevelNumberSettings";
            this.Load += new System.EventHandler(this.UCTwoLevelNumberingSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinEndNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinStartNumber)).EndInit();
            this._gbox2LevelSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinNextNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown _spinEndNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _spinStartNumber;
        private System.Windows.Forms.Label _lblStartNumber;
        private System.Windows.Forms.CheckBox _cboxSecondLevelNumber;
        private System.Windows.Forms.GroupBox _gbox2LevelSettings;
        private System.Windows.Forms.NumericUpDown _spinNextNumber;
        private System.Windows.Forms.Label label1;

    }
}
