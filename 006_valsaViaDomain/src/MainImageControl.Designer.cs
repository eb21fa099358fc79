using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace valsaVia.Domain
{
    partial class MainImageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainImageControl));
            this._picBoxControl = new valsaVia.ImageViewer.PicBoxControl();
            this._ruler = new valsaVia.Controls.Ruler();
            this._panelMain = new System.Windows.Forms.Panel();
            this._pnlRulerUnit = new System.Windows.Forms.Panel();
            this._panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _picBoxControl
            // 
            resources.ApplyResources(this._picBoxControl, "_picBoxControl");
            this._picBoxControl.BackColor = System.Drawing.Color.White;
            this._picBoxControl.BackGroundColor = System.Drawing.Color.White;
            this._picBoxControl.CurrentCursor = System.Windows.Forms.Cursors.Default;
            this._picBoxControl.CurrentExtent = ((System.Drawing.RectangleF)(resources.GetObject("_picBoxControl.CurrentExtent")));
            this._picBoxControl.FinalImageModifier = null;
            this._picBoxControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this._picBoxControl.Name = "_picBoxControl";
            // 
            // _ruler
            // 
            resources.ApplyResources(this._ruler, "_ruler");
            this._ruler.HasDataSource = false;
            this._ruler.HighLightColor = System.Drawing.Color.Red;
            this._ruler.HorinzontalRulerHeight = 20;
            this._ruler.Name = "_ruler";
            this._ruler.RulerBackColor = System.Drawing.SystemColors.Control;
            this._ruler.RulerForeColor = System.Drawing.Color.DarkGray;
            this._ruler.VerticalRulerWidth = 20;
            // 
            // _panelMain
            // 
            this._panelMain.BackColor = System.Drawing.SystemColors.Control;
            this._panelMain.Controls.Add(this._pnlRulerUnit);
            this._panelMain.Controls.Add(this._picBoxControl);
            this._panelMain.Controls.Add(this._ruler);
            resources.ApplyResources(this._panelMain, "_panelMain");
            this._panelMain.Name = "_panelMain";
            // 
            // _pnlRulerUnit
            // 
            this._pnlRulerUnit.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this._pnlRulerUnit, "_pnlRulerUnit");
            this._pnlRulerUnit.Name = "_pnlRulerUnit";
            this._pnlRulerUnit.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlRulerUnit_Paint);
            // 
            // MainImageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this._panelMain);
            this.Name = "MainImageControl";
            this.Load += new System.EventHandler(this.MainImageControl_Load);
            this._panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageViewer.PicBoxControl _picBoxControl;
        private Controls.Ruler _ruler;
        private Panel _panelMain;
        private Panel _pnlRulerUnit;

    }
}
