/*
 * A designer-built UserControl that holds row and column counts, 2 by 2 by default, and declares
 * SelectedItemChanged and AskForClose events. Its paint, mouse-move and click overrides only call
 * the base class. The counts therefore change nothing that is drawn, and neither event is raised
 * in this class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ChooseItemControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public event EventHandler SelectedItemChanged;
        public event AskToCloseEventHandler AskForClose;

        #region Fields
        int _cols = 2;
        int _rows = 2;

        #endregion

        #region constructors

        public ChooseItemControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting Rows or Cols does not invalidate or repaint the control.
        /// </summary>
        public int Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        public int Cols
        {
            get { return _cols; }
            set { _cols = value; }
        }
                
        #endregion

        #region Overrides

        // Paint the control.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

        }


        /// <summary>
        /// Disposes the designer component container. InitializeComponent here never creates one,
        /// so it stays null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Winform Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ChooseItemControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChooseItemControl";
            this.Size = new System.Drawing.Size(253, 148);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
