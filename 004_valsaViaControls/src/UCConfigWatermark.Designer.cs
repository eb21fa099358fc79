namespace valsaVia.Controls
{
    partial class UCConfigWatermark
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl _tabSettings;
        private System.Windows.Forms.TabPage _tabPageBasic;
        private System.Windows.Forms.TabPage _tabPagePosition;

        private UCAnchorSettings _ucAnchorSettings;
        private UCTileSettings _ucTileSettings;
        private System.Windows.Forms.RadioButton _rbPositionTile;
        private System.Windows.Forms.RadioButton _rbPositionAnchor;
        private System.Windows.Forms.GroupBox _gboxPositionTile;
        private System.Windows.Forms.GroupBox _gboxPositionAnchor;
        private UCWatermarkBasicSettings _ucWatermarkBasicSettings;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfigWatermark));
            valsaVia.Interface.AnchorSettings anchorSettings1 = new valsaVia.Interface.AnchorSettings();
            this._tabSettings = new System.Windows.Forms.TabControl();
            this._tabPageBasic = new System.Windows.Forms.TabPage();
            this._ucWatermarkBasicSettings = new valsaVia.Controls.UCWatermarkBasicSettings();
            this._tabPagePosition = new System.Windows.Forms.TabPage();
            this._gboxPositionTile = new System.Windows.Forms.GroupBox();
            this._ucTileSettings = new valsaVia.Controls.UCTileSettings();
            this._gboxPositionAnchor = new System.Windows.Forms.GroupBox();
            this._ucAnchorSettings = new valsaVia.Controls.UCAnchorSettings();
            this._rbPositionTile = new System.Windows.Forms.RadioButton();
            this._rbPositionAnchor = new System.Windows.Forms.RadioButton();
            this._tabSettings.SuspendLayout();
            this._tabPageBasic.SuspendLayout();
            this._tabPagePosition.SuspendLayout();
            this._gboxPositionTile.SuspendLayout();
            this._gboxPositionAnchor.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabSettings
            // 
            resources.ApplyResources(this._tabSettings, "_tabSettings");
            this._tabSettings.Controls.Add(this._tabPageBasic);
            this._tabSettings.Controls.Add(this._tabPagePosition);
            this._tabSettings.Name = "_tabSettings";
            this._tabSettings.SelectedIndex = 0;
            // 
            // _tabPageBasic
            // 
            resources.ApplyResources(this._tabPageBasic, "_tabPageBasic");
            this._tabPageBasic.Controls.Add(this._ucWatermarkBasicSettings);
            this._tabPageBasic.Name = "_tabPageBasic";
            this._tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // _ucWatermarkBasicSettings
            // 
            resources.ApplyResources(this._ucWatermarkBasicSettings, "_ucWatermarkBasicSettings");
            this._ucWatermarkBasicSettings.Name = "_ucWatermarkBasicSettings";
            this._ucWatermarkBasicSettings.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _tabPagePosition
            // 
            resources.ApplyResources(this._tabPagePosition, "_tabPagePosition");
            this._tabPagePosition.Controls.Add(this._gboxPositionTile);
            this._tabPagePosition.Controls.Add(this._gboxPositionAnchor);
            this._tabPagePosition.Controls.Add(this._rbPositionTile);
            this._tabPagePosition.Controls.Add(this._rbPositionAnchor);
            this._tabPagePosition.Name = "_tabPagePosition";
            this._tabPagePosition.UseVisualStyleBackColor = true;
            // 
            // _gboxPositionTile
            // 
            resources.ApplyResources(this._gboxPositionTile, "_gboxPositionTile");
            this._gboxPositionTile.Controls.Add(this._ucTileSettings);
            this._gboxPositionTile.Name = "_gboxPositionTile";
            this._gboxPositionTile.TabStop = false;
            // 
            // _ucTileSettings
            // 
            resources.ApplyResources(this._ucTileSettings, "_ucTileSettings");
            this._ucTileSettings.Name = "_ucTileSettings";
            this._ucTileSettings.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxPositionAnchor
            // 
            resources.ApplyResources(this._gboxPositionAnchor, "_gboxPositionAnchor");
            this._gboxPositionAnchor.Controls.Add(this._ucAnchorSettings);
            this._gboxPositionAnchor.Name = "_gboxPositionAnchor";
            this._gboxPositionAnchor.TabStop = false;
            // 
            // _ucAnchorSettings
            // 
            resources.ApplyResources(this._ucAnchorSettings, "_ucAnchorSettings");
            anchorSettings1.AnchorPosition = valsaVia.Interface.AnchorPosition.BottomLeft;
            anchorSettings1.XOffset = 0D;
            anchorSettings1.YOffset = 0D;
            this._ucAnchorSettings.DataInstance = anchorSettings1;
            this._ucAnchorSettings.Name = "_ucAnchorSettings";
            this._ucAnchorSettings.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbPositionTile
            // 
            resources.ApplyResources(this._rbPositionTile, "_rbPositionTile");
            this._rbPositionTile.Name = "_rbPositionTile";
            this._rbPositionTile.UseVisualStyleBackColor = true;
            this._rbPositionTile.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbPositionAnchor
            // 
            resources.ApplyResources(this._rbPositionAnchor, "_rbPositionAnchor");
            this._rbPositionAnchor.Checked = true;
            this._rbPositionAnchor.Name = "_rbPositionAnchor";
            this._rbPositionAnchor.TabStop = true;
            this._rbPositionAnchor.UseVisualStyleBackColor = true;
            this._rbPositionAnchor.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCConfigWatermark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabSettings);
            this.Name = "UCConfigWatermark";
            this.Load += new System.EventHandler(this.UCConfigWatermark_Load);
            this._tabSettings.ResumeLayout(false);
            this._tabPageBasic.ResumeLayout(false);
            this._tabPagePosition.ResumeLayout(false);
            this._tabPagePosition.PerformLayout();
            this._gboxPositionTile.ResumeLayout(false);
            this._gboxPositionAnchor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        }
}
