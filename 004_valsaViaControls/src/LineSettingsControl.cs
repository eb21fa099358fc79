/*
 * Edits a shape outline through an embedded UCSimpleLineSettings and keeps two copies of the
 * value: _data for the committed setting and _dataTransient for the one being previewed. The inner
 * control's DataChanged, TransientDataChanged and DataUnchanged events go straight to the base
 * class handlers. CollectData pulls the committed value in and resyncs the preview copy, while
 * CollectTransientData refreshes only the preview copy. UpdateData and Clear load a value into
 * both copies and then redraw the inner control through UpdateUI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    ///     线条设定控制项 (property panel): dash, width, colour and transparency of the selected
    ///     shape's outline, edited through an embedded UCSimpleLineSettings.
    /// </summary>
    public class LineSettingsControl : SettingsControl
    {
        #region private members

        /// <summary>
        /// Owned by this control and never handed out; callers get copies through GetData and
        /// GetTransientData.
        /// </summary>
        private OutlineSettings _data = new OutlineSettings();
        private OutlineSettings _dataTransient = new OutlineSettings();

        #endregion

        #region initialize

        public LineSettingsControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _ucLineSettings.DataChanged += OnDataChanged;
            _ucLineSettings.TransientDataChanged += OnTransientDataChanged;
            _ucLineSettings.DataUnchanged += OnDataUnchanged;

            _gboxContent.Title = Properties.Resources.LineSettingsControl_Title;
        }

        /// <summary>
        /// Greys the group box title while the panel is disabled, so the title matches the disabled
        /// content.
        /// </summary>
        private void LineSettingsControl_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                _gboxContent.TitleColor = Enabled ? Color.Black : Color.DarkGray;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region implement base class

        protected override void UpdateUI()
        {
            // Restores the previous flag value rather than false, so a nested call or an exception
            // inside UpdateData leaves the flag as it was.
            bool tempChangedByCode = _changedByCode;
            _changedByCode = true;
            try
            {
                _ucLineSettings.UpdateData(_data);
            }
            finally
            {
                _changedByCode = tempChangedByCode;
            }
        }

        public override void CollectData()
        {
            _ucLineSettings.GetData(_data);
            // After a commit the preview copy is set equal to the committed value, so the next
            // preview starts from what was committed.
            _dataTransient.CopyFrom(_data);
        }

        protected override void CollectTransientData()
        {
            _ucLineSettings.GetTransientData(_dataTransient);
        }

        public override void Clear()
        {
            // Resets both copies together; otherwise GetTransientData could still return a stale
            // preview.
            _isDirty = false;
            _data.Reset();
            _dataTransient.Reset();
            UpdateUI();
        }

        #endregion

        #region public methods

        public void UpdateData(OutlineSettings data)
        {
            _data.CopyFrom(data);
            _dataTransient.CopyFrom(data);
            UpdateUI();
        }

        public void GetData(OutlineSettings data)
        {
            // A null target is ignored, and the target receives a copy rather than a reference to
            // _data.
            if (data != null)
                data.CopyFrom(_data);
        }

        public void GetTransientData(OutlineSettings data)
        {
            if (data != null)
                data.CopyFrom(_dataTransient);
        }

        #endregion

        #region Component Designer generated code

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
            this._gboxContent = new valsaVia.Utility.RibbonGroupBox();
            this._ucLineSettings = new valsaVia.Controls.UCSimpleLineSettings();
            this._gboxContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gboxContent
            // 
            this._gboxContent.BackColor = System.Drawing.Color.Transparent;
            this._gboxContent.BorderColor = System.Drawing.Color.DarkGray;
            this._gboxContent.Controls.Add(this._ucLineSettings);
            this._gboxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gboxContent.Name = "_gboxContent";
            this._gboxContent.Radius = 0;
            this._gboxContent.Title = Properties.Resources.LineSettingsControl_Title;
            this._gboxContent.TitleBarColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._gboxContent.TitleBarHeight = 18;
            this._gboxContent.TitleColor = System.Drawing.Color.Black;
            this._gboxContent.TitlePositionX = 5;
            // 
            // _ucLineSettings
            // 
            this._ucLineSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._ucLineSettings.Location = new System.Drawing.Point(0, 18);
            this._ucLineSettings.Name = "_ucLineSettings";
            this._ucLineSettings.Size = new System.Drawing.Size(180, 68);
            // 
            // LineSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gboxContent);
            this.Name = "LineSettingsControl";
            this.Size = new System.Drawing.Size(180, 90);
            this.EnabledChanged += new System.EventHandler(this.LineSettingsControl_EnabledChanged);
            this._gboxContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private RibbonGroupBox _gboxContent;
        private UCSimpleLineSettings _ucLineSettings;
    }
}
