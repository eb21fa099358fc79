namespace valsaVia.Utility
{
    partial class UCListItemPicker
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._vScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // _vScrollBar
            // 
            this._vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this._vScrollBar.Location = new System.Drawing.Point(130, 0);
            this._vScrollBar.Name = "_vScrollBar";
            this._vScrollBar.Size = new System.Drawing.Size(17, 182);
            this._vScrollBar.TabIndex = 2;
            this._vScrollBar.ValueChanged += new System.EventHandler(this._vScrollBar_ValueChanged);
            // 
            // UCListItemPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._vScrollBar);
            this.DoubleBuffered = true;
            this.Name = "UCListItemPicker";
            this.Size = new System.Drawing.Size(147, 182);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCItemPicker_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCItemPicker_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCItemPicker_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCItemPicker_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.VScrollBar _vScrollBar;
    }
}
