/*
 * A horizontal scroll bar wrapped in a user control, with a panel docked on its right whose width
 * the owner sets so the bar can stop short of a neighbouring vertical bar. Minimum, Maximum, Value
 * and LargeChange pass straight through to the inner HScrollBar. The inner bar's ValueChanged is
 * re-raised as this control's ValueChanged event. InitializeComponent docks the bar to fill
 * whatever width the right-docked panel leaves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// 
    /// Horizontal scroll bar for image viewer, the width of this control should be stretchable,
    /// however some limitation was found now.
    /// 
    /// Controls that have their Dock and Anchor property set in the designer cause errors when loading at run time
    /// http://support.microsoft.com/kb/818018/en-us?fr=1
    /// 
    /// Dock and Anchor mutually exclusive property
    /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.anchor.aspx
    /// 
    /// </summary>
    public class HScrollBarImageControl : UserControl
    {
        /// <summary>
        /// Raised with the inner HScrollBar as sender whenever its value changes, whether the user
        /// moved it or the Value setter did.
        /// </summary>
        public event ValueChangedEvent ValueChanged;

        private IContainer components;

        private Panel _panelPadding;
        private HScrollBar _hScrollBar;

        /// <summary>
        /// Render constructor
        /// </summary>
        public HScrollBarImageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paddings at right hand side
        /// </summary>
        public int RightPaddings
        {
            // Write-only. The panel is docked right, so its width is taken from the right edge and
            // the bar fills the rest; 0 gives the bar the full width.
            set { _panelPadding.Width = value; }
        }

        /// <summary>
        /// Minimum
        /// </summary>
        public int Minimum
        {
            get { return _hScrollBar.Minimum; }

            set { _hScrollBar.Minimum = value; }
        }

        /// <summary>
        /// Maximum
        /// </summary>
        public int Maximum
        {
            get { return _hScrollBar.Maximum; }
            set { _hScrollBar.Maximum = value; }
        }

        /// <summary>
        /// Value
        /// </summary>
        public int Value
        {
            get { return _hScrollBar.Value; }
            // A value outside Minimum..Maximum makes the inner HScrollBar throw
            // ArgumentOutOfRangeException.
            set { _hScrollBar.Value = value; }
        }

        /// <summary>
        /// LargeChange
        /// </summary>
        public int LargeChange
        {
            get { return _hScrollBar.LargeChange; }
            set { _hScrollBar.LargeChange = value; }
        }

        /// <summary>
        /// An exception thrown by any subscriber is logged and swallowed here, so it does not
        /// propagate out of the inner scroll bar's event.
        /// </summary>
        private void OnHScrollBarValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValueChanged != null)
                    ValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                Utility.LogHelper.LogError(ex);
            }
        }

        #region implementation code
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), then lets the base
            // class release the child controls.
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
            this._panelPadding = new System.Windows.Forms.Panel();
            this._hScrollBar = new System.Windows.Forms.HScrollBar();
            this.SuspendLayout();
            // 
            // _panelPadding
            // 
            this._panelPadding.BackColor = System.Drawing.SystemColors.ControlLight;
            this._panelPadding.Dock = System.Windows.Forms.DockStyle.Right;
            this._panelPadding.Location = new System.Drawing.Point(323, 0);
            this._panelPadding.Name = "_panelPadding";
            this._panelPadding.Size = new System.Drawing.Size(17, 17);
            this._panelPadding.TabIndex = 0;
            // 
            // _hScrollBar
            // 
            this._hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hScrollBar.Location = new System.Drawing.Point(0, 0);
            this._hScrollBar.Name = "_hScrollBar";
            this._hScrollBar.Size = new System.Drawing.Size(323, 17);
            this._hScrollBar.TabIndex = 1;
            this._hScrollBar.ValueChanged += new System.EventHandler(this.OnHScrollBarValueChanged);
            // 
            // HScrollBarImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._hScrollBar);
            this.Controls.Add(this._panelPadding);
            this.Name = "HScrollBarImageControl";
            this.Size = new System.Drawing.Size(340, 17);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
