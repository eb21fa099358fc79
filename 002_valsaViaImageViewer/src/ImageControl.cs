/*
 * A user control used as a host surface: it paints with user paint and double buffering, lets
 * callers add and remove child controls, and claims arrow keys, Delete, Return and Tab as input
 * keys. Claiming those keys means they reach the control's key events instead of being used for
 * focus movement or dialog buttons. Its appearance is loaded from its resources in
 * InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace valsaVia.ImageViewer
{
    public class ImageControl : UserControl
    {
        private IContainer components;

        public ImageControl()
        {
            // AllPaintingInWmPaint skips the separate background erase and OptimizedDoubleBuffer
            // paints through an off-screen buffer, so repeated repaints don't show partial frames.
            InitializeComponent();
            
            // in order to reduce flickering
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <param name="ctrl"></param>
        public void AddControl(Control ctrl)
        {
            Controls.Add(ctrl);
        }

        /// <param name="ctrl"></param>
        public void RemoveControl(Control ctrl)
        {
            Controls.Remove(ctrl);
        }

        /// <summary>
        /// refer to DX form ok/cancel in designer
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // The comparisons are exact, so a key with a modifier, such as Shift+Tab or Ctrl+Left,
            // does not match and falls through to the base decision.
            if (keyData == Keys.Left
                || keyData == Keys.Up
                || keyData == Keys.Right
                || keyData == Keys.Down
                || keyData == Keys.Delete
                || keyData == Keys.Return
                || keyData == Keys.Tab)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        #region implementation code
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageControl));
            this.SuspendLayout();
            // 
            // ImageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImageControl";
            this.ResumeLayout(false);
        }
        #endregion
    }

}
