namespace valsaVia.Controls
{
    partial class UCLineArrowHeadPreviewer
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLineArrowHeadPreviewer));
            this._pnlInfo = new System.Windows.Forms.Panel();
            this._pnlInfoRight = new System.Windows.Forms.Panel();
            this._lblHead = new System.Windows.Forms.Label();
            this._lblTail = new System.Windows.Forms.Label();
            this._pnlPreview = new System.Windows.Forms.Panel();
            this._pnlInfo.SuspendLayout();
            this._pnlInfoRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlInfo
            // 
            resources.ApplyResources(this._pnlInfo, "_pnlInfo");
            this._pnlInfo.Controls.Add(this._pnlInfoRight);
            this._pnlInfo.Controls.Add(this._lblTail);
            this._pnlInfo.Name = "_pnlInfo";
            // 
            // _pnlInfoRight
            // 
            resources.ApplyResources(this._pnlInfoRight, "_pnlInfoRight");
            this._pnlInfoRight.Controls.Add(this._lblHead);
            this._pnlInfoRight.Name = "_pnlInfoRight";
            // 
            // _lblHead
            // 
            resources.ApplyResources(this._lblHead, "_lblHead");
            this._lblHead.Name = "_lblHead";
            // 
            // _lblTail
            // 
            resources.ApplyResources(this._lblTail, "_lblTail");
            this._lblTail.Name = "_lblTail";
            // 
            // _pnlPreview
            // 
            resources.ApplyResources(this._pnlPreview, "_pnlPreview");
            this._pnlPreview.Name = "_pnlPreview";
            this._pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlPreview_Paint);
            this._pnlPreview.SizeChanged += new System.EventHandler(this._pnlPreview_SizeChanged);
            // 
            // UCLineArrowHeadPreviewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlPreview);
            this.Controls.Add(this._pnlInfo);
            this.Name = "UCLineArrowPreviewer";
            this.Load += new System.EventHandler(this.UCLineArrowPreviewer_Load);
            this._pnlInfo.ResumeLayout(false);
            this._pnlInfo.PerformLayout();
            this._pnlInfoRight.ResumeLayout(false);
            this._pnlInfoRight.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _pnlInfo;
        private System.Windows.Forms.Panel _pnlInfoRight;
        private System.Windows.Forms.Label _lblHead;
        private System.Windows.Forms.Label _lblTail;
        private System.Windows.Forms.Panel _pnlPreview;
    }
}
