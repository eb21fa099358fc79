namespace valsaVia.Controls
{
    partial class UCTileSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTileSettings));
            this._picBoxGrid = new System.Windows.Forms.PictureBox();
            this._picBoxDiamond = new System.Windows.Forms.PictureBox();
            this._rbTileGrid = new System.Windows.Forms.RadioButton();
            this._rbTileDiamond = new System.Windows.Forms.RadioButton();
            this._gboxTilePattern = new System.Windows.Forms.GroupBox();
            this._gboxOffset = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._spinOffsetY = new System.Windows.Forms.NumericUpDown();
            this._spinOffsetX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._gboxSeparation = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._spinSeparationY = new System.Windows.Forms.NumericUpDown();
            this._spinSeparationX = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxDiamond)).BeginInit();
            this._gboxTilePattern.SuspendLayout();
            this._gboxOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetX)).BeginInit();
            this._gboxSeparation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSeparationY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSeparationX)).BeginInit();
            this.SuspendLayout();
            // 
            // _picBoxGrid
            // 
            resources.ApplyResources(this._picBoxGrid, "_picBoxGrid");
            this._picBoxGrid.Image = global::valsaVia.Controls.Properties.Resources.bullet_grid;
            this._picBoxGrid.Name = "_picBoxGrid";
            this._picBoxGrid.TabStop = false;
            // 
            // _picBoxDiamond
            // 
            resources.ApplyResources(this._picBoxDiamond, "_picBoxDiamond");
            this._picBoxDiamond.Image = global::valsaVia.Controls.Properties.Resources.bullet_diamond;
            this._picBoxDiamond.Name = "_picBoxDiamond";
            this._picBoxDiamond.TabStop = false;
            // 
            // _rbTileGrid
            // 
            resources.ApplyResources(this._rbTileGrid, "_rbTileGrid");
            this._rbTileGrid.Name = "_rbTileGrid";
            this._rbTileGrid.TabStop = true;
            this._rbTileGrid.UseVisualStyleBackColor = true;
            this._rbTileGrid.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbTileDiamond
            // 
            resources.ApplyResources(this._rbTileDiamond, "_rbTileDiamond");
            this._rbTileDiamond.Name = "_rbTileDiamond";
            this._rbTileDiamond.TabStop = true;
            this._rbTileDiamond.UseVisualStyleBackColor = true;
            this._rbTileDiamond.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxTilePattern
            // 
            resources.ApplyResources(this._gboxTilePattern, "_gboxTilePattern");
            this._gboxTilePattern.Controls.Add(this._rbTileDiamond);
            this._gboxTilePattern.Controls.Add(this._picBoxDiamond);
            this._gboxTilePattern.Controls.Add(this._rbTileGrid);
            this._gboxTilePattern.Controls.Add(this._picBoxGrid);
            this._gboxTilePattern.Name = "_gboxTilePattern";
            this._gboxTilePattern.TabStop = false;
            // 
            // _gboxOffset
            // 
            resources.ApplyResources(this._gboxOffset, "_gboxOffset");
            this._gboxOffset.Controls.Add(this.label4);
            this._gboxOffset.Controls.Add(this.label3);
            this._gboxOffset.Controls.Add(this._spinOffsetY);
            this._gboxOffset.Controls.Add(this._spinOffsetX);
            this._gboxOffset.Controls.Add(this.label2);
            this._gboxOffset.Controls.Add(this.label1);
            this._gboxOffset.Name = "_gboxOffset";
            this._gboxOffset.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _spinOffsetY
            // 
            resources.ApplyResources(this._spinOffsetY, "_spinOffsetY");
            this._spinOffsetY.Name = "_spinOffsetY";
            this._spinOffsetY.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinOffsetX
            // 
            resources.ApplyResources(this._spinOffsetX, "_spinOffsetX");
            this._spinOffsetX.Name = "_spinOffsetX";
            this._spinOffsetX.ValueChanged += new System.EventHandler(this.OnDataChanged);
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
            // _gboxSeparation
            // 
            resources.ApplyResources(this._gboxSeparation, "_gboxSeparation");
            this._gboxSeparation.Controls.Add(this.label5);
            this._gboxSeparation.Controls.Add(this.label6);
            this._gboxSeparation.Controls.Add(this._spinSeparationY);
            this._gboxSeparation.Controls.Add(this._spinSeparationX);
            this._gboxSeparation.Controls.Add(this.label7);
            this._gboxSeparation.Controls.Add(this.label8);
            this._gboxSeparation.Name = "_gboxSeparation";
            this._gboxSeparation.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // _spinSeparationY
            // 
            resources.ApplyResources(this._spinSeparationY, "_spinSeparationY");
            this._spinSeparationY.Name = "_spinSeparationY";
            this._spinSeparationY.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinSeparationX
            // 
            resources.ApplyResources(this._spinSeparationX, "_spinSeparationX");
            this._spinSeparationX.Name = "_spinSeparationX";
            this._spinSeparationX.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // UCTileSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gboxSeparation);
            this.Controls.Add(this._gboxOffset);
            this.Controls.Add(this._gboxTilePattern);
            this.Name = "UCTileSettings";
            this.Load += new System.EventHandler(this.UCTileSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._picBoxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBoxDiamond)).EndInit();
            this._gboxTilePattern.ResumeLayout(false);
            this._gboxTilePattern.PerformLayout();
            this._gboxOffset.ResumeLayout(false);
            this._gboxOffset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetX)).EndInit();
            this._gboxSeparation.ResumeLayout(false);
            this._gboxSeparation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSeparationY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSeparationX)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox _picBoxGrid;
        private System.Windows.Forms.PictureBox _picBoxDiamond;
        private System.Windows.Forms.RadioButton _rbTileGrid;
        private System.Windows.Forms.RadioButton _rbTileDiamond;
        private System.Windows.Forms.GroupBox _gboxTilePattern;
        private System.Windows.Forms.GroupBox _gboxOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _spinOffsetY;
        private System.Windows.Forms.NumericUpDown _spinOffsetX;
        private System.Windows.Forms.GroupBox _gboxSeparation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _spinSeparationY;
        private System.Windows.Forms.NumericUpDown _spinSeparationX;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
