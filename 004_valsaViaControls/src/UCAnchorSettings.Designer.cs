namespace valsaVia.Controls
{
    partial class UCAnchorSettings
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAnchorSettings));
            this._lblXOffset = new System.Windows.Forms.Label();
            this._lblYOffset = new System.Windows.Forms.Label();
            this._spinXOffset = new System.Windows.Forms.NumericUpDown();
            this._spinYOffset = new System.Windows.Forms.NumericUpDown();
            this._lblXOffsetPixel = new System.Windows.Forms.Label();
            this._lblYOffsetPixel = new System.Windows.Forms.Label();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._picLeftTop = new System.Windows.Forms.PictureBox();
            this._picTop = new System.Windows.Forms.PictureBox();
            this._picRightTop = new System.Windows.Forms.PictureBox();
            this._picRight = new System.Windows.Forms.PictureBox();
            this._picCenter = new System.Windows.Forms.PictureBox();
            this._picLeft = new System.Windows.Forms.PictureBox();
            this._picRightBottom = new System.Windows.Forms.PictureBox();
            this._picBottom = new System.Windows.Forms.PictureBox();
            this._picLeftBottom = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._spinXOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinYOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeftTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRightTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRightBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeftBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblXOffset
            // 
            resources.ApplyResources(this._lblXOffset, "_lblXOffset");
            this._lblXOffset.Name = "_lblXOffset";
            this._toolTip.SetToolTip(this._lblXOffset, resources.GetString("_lblXOffset.ToolTip"));
            // 
            // _lblYOffset
            // 
            resources.ApplyResources(this._lblYOffset, "_lblYOffset");
            this._lblYOffset.Name = "_lblYOffset";
            this._toolTip.SetToolTip(this._lblYOffset, resources.GetString("_lblYOffset.ToolTip"));
            // 
            // _spinXOffset
            // 
            resources.ApplyResources(this._spinXOffset, "_spinXOffset");
            this._spinXOffset.Name = "_spinXOffset";
            this._toolTip.SetToolTip(this._spinXOffset, resources.GetString("_spinXOffset.ToolTip"));
            this._spinXOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinYOffset
            // 
            resources.ApplyResources(this._spinYOffset, "_spinYOffset");
            this._spinYOffset.Name = "_spinYOffset";
            this._toolTip.SetToolTip(this._spinYOffset, resources.GetString("_spinYOffset.ToolTip"));
            this._spinYOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblXOffsetPixel
            // 
            resources.ApplyResources(this._lblXOffsetPixel, "_lblXOffsetPixel");
            this._lblXOffsetPixel.Name = "_lblXOffsetPixel";
            this._toolTip.SetToolTip(this._lblXOffsetPixel, resources.GetString("_lblXOffsetPixel.ToolTip"));
            // 
            // _lblYOffsetPixel
            // 
            resources.ApplyResources(this._lblYOffsetPixel, "_lblYOffsetPixel");
            this._lblYOffsetPixel.Name = "_lblYOffsetPixel";
            this._toolTip.SetToolTip(this._lblYOffsetPixel, resources.GetString("_lblYOffsetPixel.ToolTip"));
            // 
            // _picLeftTop
            // 
            resources.ApplyResources(this._picLeftTop, "_picLeftTop");
            this._picLeftTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picLeftTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picLeftTop.Image = global::valsaVia.Controls.Properties.Resources.arrow_up_left;
            this._picLeftTop.Name = "_picLeftTop";
            this._picLeftTop.TabStop = false;
            this._toolTip.SetToolTip(this._picLeftTop, resources.GetString("_picLeftTop.ToolTip"));
            this._picLeftTop.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picTop
            // 
            resources.ApplyResources(this._picTop, "_picTop");
            this._picTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picTop.Image = global::valsaVia.Controls.Properties.Resources.arrow_up;
            this._picTop.Name = "_picTop";
            this._picTop.TabStop = false;
            this._toolTip.SetToolTip(this._picTop, resources.GetString("_picTop.ToolTip"));
            this._picTop.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picRightTop
            // 
            resources.ApplyResources(this._picRightTop, "_picRightTop");
            this._picRightTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picRightTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picRightTop.Image = global::valsaVia.Controls.Properties.Resources.arrow_up_right;
            this._picRightTop.Name = "_picRightTop";
            this._picRightTop.TabStop = false;
            this._toolTip.SetToolTip(this._picRightTop, resources.GetString("_picRightTop.ToolTip"));
            this._picRightTop.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picRight
            // 
            resources.ApplyResources(this._picRight, "_picRight");
            this._picRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picRight.Image = global::valsaVia.Controls.Properties.Resources.arrow_right;
            this._picRight.Name = "_picRight";
            this._picRight.TabStop = false;
            this._toolTip.SetToolTip(this._picRight, resources.GetString("_picRight.ToolTip"));
            this._picRight.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picCenter
            // 
            resources.ApplyResources(this._picCenter, "_picCenter");
            this._picCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picCenter.Image = global::valsaVia.Controls.Properties.Resources.bullet_ball_blue;
            this._picCenter.Name = "_picCenter";
            this._picCenter.TabStop = false;
            this._toolTip.SetToolTip(this._picCenter, resources.GetString("_picCenter.ToolTip"));
            this._picCenter.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picLeft
            // 
            resources.ApplyResources(this._picLeft, "_picLeft");
            this._picLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picLeft.Image = global::valsaVia.Controls.Properties.Resources.arrow_left;
            this._picLeft.Name = "_picLeft";
            this._picLeft.TabStop = false;
            this._toolTip.SetToolTip(this._picLeft, resources.GetString("_picLeft.ToolTip"));
            this._picLeft.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picRightBottom
            // 
            resources.ApplyResources(this._picRightBottom, "_picRightBottom");
            this._picRightBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picRightBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picRightBottom.Image = global::valsaVia.Controls.Properties.Resources.arrow_down_right;
            this._picRightBottom.Name = "_picRightBottom";
            this._picRightBottom.TabStop = false;
            this._toolTip.SetToolTip(this._picRightBottom, resources.GetString("_picRightBottom.ToolTip"));
            this._picRightBottom.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picBottom
            // 
            resources.ApplyResources(this._picBottom, "_picBottom");
            this._picBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picBottom.Image = global::valsaVia.Controls.Properties.Resources.arrow_down;
            this._picBottom.Name = "_picBottom";
            this._picBottom.TabStop = false;
            this._toolTip.SetToolTip(this._picBottom, resources.GetString("_picBottom.ToolTip"));
            this._picBottom.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // _picLeftBottom
            // 
            resources.ApplyResources(this._picLeftBottom, "_picLeftBottom");
            this._picLeftBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picLeftBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picLeftBottom.Image = global::valsaVia.Controls.Properties.Resources.arrow_down_left;
            this._picLeftBottom.Name = "_picLeftBottom";
            this._picLeftBottom.TabStop = false;
            this._toolTip.SetToolTip(this._picLeftBottom, resources.GetString("_picLeftBottom.ToolTip"));
            this._picLeftBottom.Click += new System.EventHandler(this.OnPositionButton_Click);
            // 
            // UCAnchorSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._picRightBottom);
            this.Controls.Add(this._picBottom);
            this.Controls.Add(this._picLeftBottom);
            this.Controls.Add(this._picRight);
            this.Controls.Add(this._picCenter);
            this.Controls.Add(this._picLeft);
            this.Controls.Add(this._picRightTop);
            this.Controls.Add(this._picTop);
            this.Controls.Add(this._picLeftTop);
            this.Controls.Add(this._lblYOffsetPixel);
            this.Controls.Add(this._lblXOffsetPixel);
            this.Controls.Add(this._spinYOffset);
            this.Controls.Add(this._spinXOffset);
            this.Controls.Add(this._lblYOffset);
            this.Controls.Add(this._lblXOffset);
            this.Name = "UCAnchorSettings";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCAnchorSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinXOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinYOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeftTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRightTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picRightBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLeftBottom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblXOffset;
        private System.Windows.Forms.Label _lblYOffset;
        private System.Windows.Forms.NumericUpDown _spinXOffset;
        private System.Windows.Forms.NumericUpDown _spinYOffset;
        private System.Windows.Forms.Label _lblXOffsetPixel;
        private System.Windows.Forms.Label _lblYOffsetPixel;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.PictureBox _picLeftTop;
        private System.Windows.Forms.PictureBox _picTop;
        private System.Windows.Forms.PictureBox _picRightTop;
        private System.Windows.Forms.PictureBox _picRight;
        private System.Windows.Forms.PictureBox _picCenter;
        private System.Windows.Forms.PictureBox _picLeft;
        private System.Windows.Forms.PictureBox _picRightBottom;
        private System.Windows.Forms.PictureBox _picBottom;
        private System.Windows.Forms.PictureBox _picLeftBottom;
    }
}
