namespace valsaVia.Controls
{
    partial class UCConfigItems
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfigItems));
            this._panelLayersButton = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnAdd = new System.Windows.Forms.ToolStripButton();
            this._btnDelete = new System.Windows.Forms.ToolStripButton();
            this._btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this._btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this._lstBoxLayers = new System.Windows.Forms.ListBox();
            this._panelLayersButton.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelLayersButton
            // 
            resources.ApplyResources(this._panelLayersButton, "_panelLayersButton");
            this._panelLayersButton.Controls.Add(this._toolStrip);
            this._panelLayersButton.Name = "_panelLayersButton";
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.BackColor = System.Drawing.Color.Transparent;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnDelete,
            this._btnMoveUp,
            this._btnMoveDown});
            this._toolStrip.Name = "_toolStrip";
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAdd.Image = global::valsaVia.Controls.Properties.Resources.add;
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnDelete
            // 
            resources.ApplyResources(this._btnDelete, "_btnDelete");
            this._btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnDelete.Image = global::valsaVia.Controls.Properties.Resources.delete;
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnMoveUp
            // 
            resources.ApplyResources(this._btnMoveUp, "_btnMoveUp");
            this._btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMoveUp.Image = global::valsaVia.Controls.Properties.Resources.arrow_up_green;
            this._btnMoveUp.Name = "_btnMoveUp";
            this._btnMoveUp.Click += new System.EventHandler(this._btnMoveUp_Click);
            // 
            // _btnMoveDown
            // 
            resources.ApplyResources(this._btnMoveDown, "_btnMoveDown");
            this._btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMoveDown.Image = global::valsaVia.Controls.Properties.Resources.arrow_down_green;
            this._btnMoveDown.Name = "_btnMoveDown";
            this._btnMoveDown.Click += new System.EventHandler(this._btnMoveDown_Click);
            // 
            // _lstBoxLayers
            // 
            resources.ApplyResources(this._lstBoxLayers, "_lstBoxLayers");
            this._lstBoxLayers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._lstBoxLayers.FormattingEnabled = true;
            this._lstBoxLayers.Name = "_lstBoxLayers";
            this._lstBoxLayers.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._lstBoxLayers_DrawItem);
            this._lstBoxLayers.SelectedIndexChanged += new System.EventHandler(this._lstBoxLayers_SelectedIndexChanged);
            this._lstBoxLayers.KeyDown += new System.Windows.Forms.KeyEventHandler(this._lstBoxLayers_KeyDown);
            // 
            // UCConfigItems
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lstBoxLayers);
            this.Controls.Add(this._panelLayersButton);
            this.Name = "UCConfigItems";
            this._panelLayersButton.ResumeLayout(false);
            this._panelLayersButton.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _panelLayersButton;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _btnAdd;
        private System.Windows.Forms.ToolStripButton _btnDelete;
        private System.Windows.Forms.ToolStripButton _btnMoveUp;
        private System.Windows.Forms.ToolStripButton _btnMoveDown;
        private System.Windows.Forms.ListBox _lstBoxLayers;
    }
}
