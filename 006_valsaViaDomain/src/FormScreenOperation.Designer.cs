using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    partial class FormScreenOperation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel _pnlColorPicker;
        private UCPickColorPanel _ucPickColorPanel;
        private Panel _pnlMeasureDistance;
        private UCMeasureDistancePanel _ucMeasureDistancePanel;
        private Panel _pnlProtractor;
        private UCProtractorPanel _ucProtractorPanel;
        private UCImageMagnifier _ucImageMagnifier;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_bmpProvider != null)
                {
                    _bmpProvider.Dispose();
                    _bmpProvider = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScreenOperation));
            this._pnlColorPicker = new System.Windows.Forms.Panel();
            this._ucPickColorPanel = new UCPickColorPanel();
            this._pnlMeasureDistance = new System.Windows.Forms.Panel();
            this._ucMeasureDistancePanel = new UCMeasureDistancePanel();
            this._pnlProtractor = new System.Windows.Forms.Panel();
            this._ucProtractorPanel = new UCProtractorPanel();
            this._ucImageMagnifier = new valsaVia.Controls.UCImageMagnifier();
            this._pnlColorPicker.SuspendLayout();
            this._pnlMeasureDistance.SuspendLayout();
            this._pnlProtractor.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlColorPicker
            // 
            this._pnlColorPicker.BackColor = System.Drawing.Color.Gray;
            this._pnlColorPicker.Controls.Add(this._ucPickColorPanel);
            resources.ApplyResources(this._pnlColorPicker, "_pnlColorPicker");
            this._pnlColorPicker.Name = "_pnlColorPicker";
            //
            // _ucPickColorPanel
            //
            this._ucPickColorPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this._ucPickColorPanel, "_ucPickColorPanel");
            this._ucPickColorPanel.Name = "_ucPickColorPanel";
            // 
            // _pnlMeasureDistance
            // 
            this._pnlMeasureDistance.BackColor = System.Drawing.Color.Gray;
            this._pnlMeasureDistance.Controls.Add(this._ucMeasureDistancePanel);
            resources.ApplyResources(this._pnlMeasureDistance, "_pnlMeasureDistance");
            this._pnlMeasureDistance.Name = "_pnlMeasureDistance";
            // 
            // _ucMeasureDistancePanel
            // 
            this._ucMeasureDistancePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this._ucMeasureDistancePanel, "_ucMeasureDistancePanel");
            this._ucMeasureDistancePanel.Name = "_ucMeasureDistancePanel";
            // 
            // _pnlProtractor
            // 
            this._pnlProtractor.BackColor = System.Drawing.Color.Gray;
            this._pnlProtractor.Controls.Add(this._ucProtractorPanel);
            resources.ApplyResources(this._pnlProtractor, "_pnlProtractor");
            this._pnlProtractor.Name = "_pnlProtractor";
            // 
            // _ucProtractorPanel
            // 
            this._ucProtractorPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this._ucProtractorPanel, "_ucProtractorPanel");
            this._ucProtractorPanel.Name = "_ucProtractorPanel";
            // 
            // _ucImageMagnifier
            // 
            this._ucImageMagnifier.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._ucImageMagnifier, "_ucImageMagnifier");
            this._ucImageMagnifier.Name = "_ucImageMagnifier";
            this._ucImageMagnifier.PixelSize = 10;
            // 
            // FormScreenOperation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this._ucImageMagnifier);
            this.Controls.Add(this._pnlProtractor);
            this.Controls.Add(this._pnlMeasureDistance);
            this.Controls.Add(this._pnlColorPicker);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormScreenOperation";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.FormScreenOperation_FormClosing);
            this.Load += new System.EventHandler(this.FormScreenColorPicker_Load);
            this.Paint += new PaintEventHandler(this.FormScreenColorPicker_Paint);
            this.KeyDown += new KeyEventHandler(this.FormScreenColorPicker_KeyDown);
            this.MouseClick += new MouseEventHandler(this.FormScreenOperation_MouseClick);
            this.MouseMove += new MouseEventHandler(this.FormScreenOperation_MouseMove);
            this._pnlColorPicker.ResumeLayout(false);
            this._pnlMeasureDistance.ResumeLayout(false);
            this._pnlProtractor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
