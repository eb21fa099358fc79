/*
 * Shows a fixed-size dialog for editing wavy line settings through a hosted options control, with
 * OK and Cancel buttons centered in a bottom panel. SetData copies the caller's settings into the
 * private _data and loads them into the control. Every DataChanged from the control refreshes
 * _data from the control and passes it to the data listener, so the listener sees each edit as it
 * happens. GetData reads from the control, not from _data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public class FormJaggedEdgeWave : Form
    {
        // **************************************************
        // Private Fields
        // **************************************************
        private IDataEventListener _dataListener;
        /// <summary>
        /// Working copy that is refreshed from the control on each change and sent to the listener;
        /// the same instance is sent every time.
        /// </summary>
        private WavyLineSettings _data;

        // **************************************************
        // Private Controls
        // **************************************************
        private IContainer components;
        private Panel _pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private Panel _pnlMain;
        private UCWavyLineOptions _ucWavyLineOptions;

        public FormJaggedEdgeWave(IDataEventListener dataListener)
        {
            _data = new WavyLineSettings();
            _dataListener = dataListener;
            // The control and its DataChanged wiring exist only after this call.
            InitializeComponent();
        }

        public void SetData(WavyLineSettings data)
        {
            _data.CopyFrom(data);
            // The control is loaded from the caller's object, not from _data, although both hold
            // the same values at this point.
            _ucWavyLineOptions.SetData(data);
        }

        public void GetData(WavyLineSettings data)
        {
            _ucWavyLineOptions.GetData(data);
        }

        private void _ucWavyLineOptions_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // Pulls the current values from the control before notifying, so the listener
                // never gets the values from before this edit.
                _ucWavyLineOptions.GetData(_data);
                // _dataListener is not checked for null here; any exception raised in this block
                // is caught and shown by LogHelper.ShowError.
                _dataListener.OnDataChanged(_data);
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        // **************************************************
        // Private Events Handlers

        private void FormJaggedEdgeWave_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom,new Control[]{btnOK,btnCancel});
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void FormJaggedEdgeWave_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormJaggedEdgeWave));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._ucWavyLineOptions = new valsaVia.Controls.UCWavyLineOptions();
            this._pnlBottom.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this.btnCancel);
            this._pnlBottom.Controls.Add(this.btnOK);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._ucWavyLineOptions);
            this._pnlMain.Name = "_pnlMain";
            // 
            // _ucWavyLineOptions
            // 
            resources.ApplyResources(this._ucWavyLineOptions, "_ucWavyLineOptions");
            this._ucWavyLineOptions.Name = "_ucWavyLineOptions";
            this._ucWavyLineOptions.DataChanged += new System.EventHandler(this._ucWavyLineOptions_DataChanged);
            // 
            // FormJaggedEdgeWave
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormJaggedEdgeWave";
            this.Load += new System.EventHandler(this.FormJaggedEdgeWave_Load);
            this.Resize += new System.EventHandler(this.FormJaggedEdgeWave_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
