namespace valsaVia.Controls
{
    partial class UCBlendSettings
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "UCBlendSettings";
            this.Size = new System.Drawing.Size(280, 68);
            this.Load += new System.EventHandler(this.UCBlendSettings_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCBlendSettings_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCBlendSettings_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UCBlendSettings_MouseDoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCBlendSettings_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
