/*
 * Shows a fixed-size dialog for editing angular dimension settings, with OK and Cancel buttons
 * centered in a bottom panel. The caller builds it with symbol settings, a shape provider and an
 * angular dimension provider. SetData and GetData pass values straight to and from the hosted
 * control. While the user edits, each DataChanged from the control is copied into a reused
 * settings object, stored under the AngularDimension key of a ShapeDataSettings, and handed to the
 * shape provider as transient data. Exceptions in the event handlers are shown through
 * LogHelper.ShowError and are not rethrown.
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
    public class FormAngularDimensionSettings : Form
    {
        // **************************************************
        // private Fields
        // **************************************************
        private IShapeProvider _shapeProvider;
        /// <summary>
        /// Container passed to the shape provider on every change; it is created once in the
        /// constructor and refilled each time.
        /// </summary>
        private ShapeDataSettings _dataSettings;
        /// <summary>
        /// Scratch object that the control writes into on each DataChanged; one instance is reused
        /// for every notification.
        /// </summary>
        private AngularDimensionSettings _data;

        // **************************************************
        // private Controls
        // **************************************************
        private IContainer components;
        private Panel _pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private UCAngularDimensionSettings _ucAngularDimensionSettings;

        // **************************************************

        public FormAngularDimensionSettings(
            ISpecialCharSymbolSettings specialCharSymbols,
            IShapeProvider shapeProvider,
            IAngularDimensionProvider angularDimensionProvider)
        {
            // Must run first, because it creates _ucAngularDimensionSettings, which the next line
            // calls Init on.
            InitializeComponent();
            _ucAngularDimensionSettings.Init(specialCharSymbols, angularDimensionProvider);
            _shapeProvider = shapeProvider;
            _dataSettings = new ShapeDataSettings();
            _data = new AngularDimensionSettings();
        }

        /// <summary>
        /// The form keeps no copy of its own; _data only picks up values once the control raises
        /// DataChanged.
        /// </summary>
        public void SetData(AngularDimensionSettings data)
        {
            _ucAngularDimensionSettings.SetData(data);
        }

        /// <summary>
        /// Reads from the control, not from _data, so the result matches the control's current
        /// state even if DataChanged never fired.
        /// </summary>
        public void GetData(AngularDimensionSettings data)
        {
            _ucAngularDimensionSettings.GetData(data);
        }

        // ****************************************************
        // Private Event Handlers
        // ****************************************************
        private void FormAngularDimensionSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Load fires when the dialog is shown, so this runs after any SetData call made
                // before showing.
                _ucAngularDimensionSettings.StartInput();
                // Centering is repeated on Resize, so the buttons stay centered after the form
                // changes size.
                UtilUI.HCenterControls(_pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void FormAngularDimensionSettings_Resize(object sender, EventArgs e)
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

        private void _ucAngularDimensionSettings_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // Without a shape provider there is no live preview; the edited values can still
                // be read through GetData.
                if (_shapeProvider != null)
                {
                    _ucAngularDimensionSettings.GetData(_data);
                    _dataSettings.SetItem(ShapeSettingsType.AngularDimension, _data);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAngularDimensionSettings));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this._ucAngularDimensionSettings = new valsaVia.Controls.UCAngularDimensionSettings();
            this._pnlBottom.SuspendLayout();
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
            // _ucAngularDimensionSettings
            // 
            resources.ApplyResources(this._ucAngularDimensionSettings, "_ucAngularDimensionSettings");
            this._ucAngularDimensionSettings.IsDirty = false;
            this._ucAngularDimensionSettings.Name = "_ucAngularDimensionSettings";
            this._ucAngularDimensionSettings.DataChanged += new System.EventHandler(this._ucAngularDimensionSettings_DataChanged);
            // 
            // FormAngularDimensionSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._ucAngularDimensionSettings);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAngularDimensionSettings";
            this.Load += new System.EventHandler(this.FormAngularDimensionSettings_Load);
            this.Resize += new System.EventHandler(this.FormAngularDimensionSettings_Resize);
            this._pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
