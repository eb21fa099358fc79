namespace valsaVia.Controls
{
    partial class ImageSlicerControl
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
            if (disposing)
            {
                if (_imageDisplayer != null)
                {
                    _imageDisplayer.Dispose();
                    _imageDisplayer = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSlicerControl));
			this.SuspendLayout();
			// 
			// ImageSlicerControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "ImageSlicerControl";
			this.Load += new System.EventHandler(this.ImageSlicerControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageSlicerControl_Paint);
			this.Resize += new System.EventHandler(this.ImageSlicerControl_Resize);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
