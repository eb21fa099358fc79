namespace valsaVia.Controls
{
    partial class LinkControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkControl));
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnLink = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnLink
            // 
            this._btnLink.BackColor = System.Drawing.SystemColors.Control;
            this._btnLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnLink.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this._btnLink.FlatAppearance.BorderSize = 0;
            this._btnLink.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this._btnLink.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this._btnLink, "_btnLink");
            this._btnLink.Image = global::valsaVia.Controls.Properties.Resources.link;
            this._btnLink.Name = "_btnLink";
            this._btnLink.UseVisualStyleBackColor = false;
            this._btnLink.Click += new System.EventHandler(this._btnLink_Click);
            // 
            // LinkControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnLink);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.Name = "LinkControl";
            this.Load += new System.EventHandler(this.LinkControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LinkControl_Paint);
            this.Resize += new System.EventHandler(this.LinkControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Button _btnLink;
    }
}
