/*
 * Shows a fixed-size dialog for editing leader line settings, with OK and Cancel buttons centered
 * in a bottom panel. SetData and GetData pass values straight to and from the hosted control. Each
 * DataChanged from the control is copied into a reused settings object, stored under the
 * LeaderLine key of a ShapeDataSettings, and sent to the shape provider as transient data.
 * Exceptions in the handlers are shown through LogHelper.ShowError.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public class FormLeaderLineSettings : Form
    {
        private IShapeProvider _shapeProvider;
        /// <summary>
        /// Container handed to the shape provider on each change; it is created once and refilled
        /// every time.
        /// </summary>
        private ShapeDataSettings _dataSettings;
        /// <summary>
        /// Scratch object that the control writes into before each notification.
        /// </summary>
        private LeaderLineSettings _data;

        private IContainer components;
        private Panel _pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private UCLeaderLineSettings _ucLeaderLineSettings;

        public FormLeaderLineSettings(
            ISpecialCharSymbolSettings specialCharSymbols,  
            IShapeProvider shapeProvider)
        {
            // Must come before Init, because it creates _ucLeaderLineSettings.
            InitializeComponent();
            _ucLeaderLineSettings.Init(specialCharSymbols);
            _shapeProvider = shapeProvider;
            _dataSettings = new ShapeDataSettings();
            _data = new LeaderLineSettings();
        }

        public void SetData(LeaderLineSettings data)
        {
            _ucLeaderLineSettings.SetData(data);
        }

        public void GetData(LeaderLineSettings data)
        {
            // Reads the control's current state directly, so it does not depend on DataChanged
            // having fired.
            _ucLeaderLineSettings.GetData(data);
        }

        private void FormLeaderLineSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs when the dialog is shown, after any SetData call made before showing.
                _ucLeaderLineSettings.StartInput();
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        /// <summary>
        /// This handler is wired to SizeChanged, and it re-centers the buttons whenever the form's
        /// size changes.
        /// </summary>
        private void FormLeaderLineSettings_SizeChanged(object sender, EventArgs e)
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

        private void _ucLeaderLineSettings_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // Without a shape provider, edits are not previewed, but they remain readable
                // through GetData.
                if (_shapeProvider != null)
                {
                    _ucLeaderLineSettings.GetData(_data);
                    _dataSettings.SetItem(ShapeSettingsType.LeaderLine, _data);
                    _shapeProvider.OnTransientDataChanged(_dataSettings,false);
                }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLeaderLineSettings));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._ucLeaderLineSettings = new valsaVia.Controls.UCLeaderLineSettings();
            this._pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this.btnCancel);
            this._pnlBottom.Controls.Add(this.btnOK);
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // _ucLeaderLineSettings
            // 
            resources.ApplyResources(this._ucLeaderLineSettings, "_ucLeaderLineSettings");
            this._ucLeaderLineSettings.IsDirty = false;
            this._ucLeaderLineSettings.Name = "_ucLeaderLineSettings";
            this._ucLeaderLineSettings.DataChanged += new System.EventHandler(this._ucLeaderLineSettings_DataChanged);
            // 
            // FormLeaderLineSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._ucLeaderLineSettings);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLeaderLineSettings";
            this.Load += new System.EventHandler(this.FormLeaderLineSettings_Load);
            this.SizeChanged += new System.EventHandler(this.FormLeaderLineSettings_SizeChanged);
            this._pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
