/*
 * Edits an embedded picture's settings through an alpha button, a flip drop-down menu, an invert
 * button and a colour-replacement dialog. Two copies are kept: _data holds the committed settings
 * and _dataTransient the preview state. Each edit changes _data, copies it over _dataTransient
 * with SynchronizeTransientData, then raises DataChanged, DataUnchanged or TransientDataChanged
 * for listeners. While the alpha button is being adjusted, only the transient alpha moves. The
 * _changedByCode flag stops handlers from reacting to changes the control makes to its own
 * buttons.
 */
using System;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.ImageViewer;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCConfigPic : SettingsControl, IPreviewColorReplacement
    {

        #region --------------------Fields--------------------
        /// <summary>
        /// Committed settings, read by GetData, GetSettingsData and GetSettingsDataCopy.
        /// </summary>
        private EmbeddedImage _data;
        /// <summary>
        /// Preview copy; every change to _data overwrites it, so it differs from _data only in
        /// alpha between a TransientDataChanged and the next commit.
        /// </summary>
        private EmbeddedImage _dataTransient;
        #endregion

        #region --------------------构造函数--------------------
        public UCConfigPic()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because InitMembers uses _btnFlip, _menuFlip and
            // _btnAlphaImage, which are created there.
            this.InitMembers();
        }

        private void InitMembers()
        {
            this._data = new EmbeddedImage();
            this._dataTransient = new EmbeddedImage();

            // The designer leaves DropDownControl null, so the flip menu is attached here.
            this._btnFlip.DropDownControl = this._menuFlip;

            // Dispose detaches these same handlers.
            this.HookupEventForAlphaButton(this._btnAlphaImage);
        }
        #endregion

        #region --------------------方法--------------------
        /// <summary>
        /// The settings are copied into the control's own instance rather than kept by reference. A
        /// null argument keeps the current data, but the UI and control status are still refreshed.
        /// </summary>
        public void SetData(EmbeddedImage data)
        {
            if (data != null)
            {
                this._data.CopyFrom(data);
                this.SynchronizeTransientData();
            }

            this.UpdateUI();
            this.SetControlStatus();
        }

        /// <summary>
        /// Copies into the caller's object; a null target is ignored.
        /// </summary>
        public void GetData(EmbeddedImage data)
        {
            if (data != null)
                data.CopyFrom(this._data);
        }

        public void GetTransientData(EmbeddedImage data)
        {
            if (data != null)
                data.CopyFrom(this._dataTransient);
        }

        /// <summary>
        /// Only alpha comes from the button. Flip, inversion and colour replacement are written to
        /// _data directly by their handlers, so they survive this step.
        /// </summary>
        public override void CollectData()
        {
            this._data.Alpha = this._btnAlphaImage.AlphaValue;
            this.SynchronizeTransientData();
        }

        /// <summary>
        /// Only the transient alpha is updated; the other transient fields keep the values from the
        /// last synchronisation.
        /// </summary>
        protected override void CollectTransientData()
        {
            this._dataTransient.Alpha = this._btnAlphaImage.TransientAlphaValue;
        }

        protected override void UpdateUI()
        {
            // The previous flag value is restored rather than set to false, so a call from inside
            // OnDataChanged leaves the guard raised for the rest of that handler.
            bool bChangedByCode = this._changedByCode;
            this._changedByCode = true;
            try
            {
                // Assigning AlphaValue may make the button raise events; the raised flag makes the
                // handlers ignore them.
                this._btnAlphaImage.AlphaValue = this._data.Alpha;
            }
            finally
            {
                this._changedByCode = bChangedByCode;
            }

        }

        #region --------------------IPreviewColorReplacement--------------------

        /// <summary>
        /// The dialog calls this while it is open. The preview writes into _data itself, which is
        /// why _btnReplaceColors_Click keeps a snapshot for cancel.
        /// </summary>
        public void PreviewColorReplacement(ColorReplacementSettings data)
        {
            this._data.ImageOptions.ColorReplacementSettings.CopyFrom(data);
            this.SynchronizeTransientData();

            base.FireEvent_TransientDataChanged();
        }

        public void PreviewNoColorReplacement()
        {
            this._data.ImageOptions.ColorReplacementSettings.ClearAll();
            this.SynchronizeTransientData();

            base.FireEvent_TransientDataChanged();
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Order matters: collect the alpha, resynchronise, refresh the UI and status, then notify.
        /// The flag is cleared after the catch, so an exception is shown but does not leave the
        /// control deaf to later events.
        /// </summary>
        protected override void OnDataChanged(object sender, EventArgs e)
        {
            if (this._changedByCode)
                return;

            this._changedByCode = true;
            try
            {
                this._isDirty = true;

                this.CollectData();
                this.SynchronizeTransientData();
                this.UpdateUI();
                this.SetControlStatus();

                this.FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this._changedByCode = false;
        }

        /// <summary>
        /// Moves only the transient alpha; it neither marks the control dirty nor refreshes the UI.
        /// </summary>
        protected override void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (this._changedByCode)
                return;

            this._changedByCode = true;
            try
            {
                this.CollectTransientData();

                this.FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this._changedByCode = false;
        }

        /// <summary>
        /// Same as OnDataChanged but skips SetControlStatus and fires DataUnchanged. It still marks
        /// the control dirty.
        /// </summary>
        protected override void OnDataUnchanged(object sender, EventArgs e)
        {
            if (this._changedByCode)
                return;

            this._changedByCode = true;
            try
            {
                this._isDirty = true;

                this.CollectData();
                this.SynchronizeTransientData();
                this.UpdateUI();

                this.FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this._changedByCode = false;
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(this._data);
        }

        /// <summary>
        /// The result is null if Clone does not return an IDataSettings.
        /// </summary>
        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = this._data.Clone() as IDataSettings;
        }

        /// <summary>
        /// Builds a fresh EmbeddedImage from the preview copy, so the returned settings do not
        /// share state with this control.
        /// </summary>
        public override void GetTransientData(out ShapeDataSettings data)
        {
            EmbeddedImage dataShape = new EmbeddedImage();

            this.GetTransientData(dataShape);

            data = ShapeDataSettingsHelper.CreateShapeDataSettings(dataShape);
        }

        #endregion

        private void SynchronizeTransientData()
        {
            this._dataTransient.CopyFrom(this._data);
        }

        private void HookupEventForAlphaButton(SelectAlphaButton btn)
        {
            if (btn != null)
            {
                btn.DataChanged += new EventHandler(this.OnDataChanged);
                btn.TransientDataChanged += new EventHandler(this.OnTransientDataChanged);
                btn.DataUnchanged += new EventHandler(this.OnDataUnchanged);
            }
        }

        private void UnhookEventForAlphaButton(SelectAlphaButton btn)
        {
            if (btn != null)
            {
                btn.DataChanged -= new EventHandler(this.OnDataChanged);
                btn.TransientDataChanged -= new EventHandler(this.OnTransientDataChanged);
                btn.DataUnchanged -= new EventHandler(this.OnDataUnchanged);
            }
        }

        #region menu actions
        private void _menuItemHorizontalFlip_Click(object sender, EventArgs e)
        {
            try
            {
                // After the flip is applied, OnDataChanged re-reads only alpha from the button, so
                // the flip stays in _data.
                this._data.ImageOptions.ImageFlip.ApplyFlip(FlipOperation.Horizontal);
                this.SynchronizeTransientData();

                this.OnDataChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemVerticalFlip_Click(object sender, EventArgs e)
        {
            try
            {
                this._data.ImageOptions.ImageFlip.ApplyFlip(FlipOperation.Vertical);
                this.SynchronizeTransientData();

                this.OnDataChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemNoFlip_Click(object sender, EventArgs e)
        {
            try
            {
                this._data.ImageOptions.ImageFlip.Reset();
                this.SynchronizeTransientData();

                this.OnDataChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnInvertColors_Click(object sender, EventArgs e)
        {
            try
            {
                this._data.ImageOptions.InvertColors();

                this.SynchronizeTransientData();
                this.OnDataChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnReplaceColors_Click(object sender, EventArgs e)
        {
            try
            {
                // Snapshot of the current replacement settings. It seeds the dialog and is
                // restored on cancel, because previews overwrite _data while the dialog is open.
                ColorReplacementSettings data = new ColorReplacementSettings(this._data.ImageOptions.ColorReplacementSettings);
                using (Form dlg = SystemEnv.GetInstance().DialogFactory.CreateNewDialog("Dialog_ReplaceColors"))
                {
                    // The dialog must implement IConfigColorReplacement; if it does not, the cast
                    // throws and the catch below shows the error.
                    IConfigColorReplacement iconfig = (IConfigColorReplacement)(object)dlg;
                    // Lets the dialog drive live previews through PreviewColorReplacement and
                    // PreviewNoColorReplacement.
                    iconfig.ColorReplacementPreviewer = this;
                    iconfig.SetData(data);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // On OK the dialog writes straight into _data. DataChanged is then fired
                        // directly, without going through OnDataChanged, so alpha is not re-read
                        // from the button.
                        iconfig.GetData(this._data.ImageOptions.ColorReplacementSettings);

                        this._isDirty = true;
                        this.SynchronizeTransientData();
                        this.FireEvent_DataChanged();
                    }
                    else
                    {
                        // Cancel puts the snapshot back, undoing any previews, and DataUnchanged
                        // lets listeners redraw with the original settings.
                        this._data.ImageOptions.ColorReplacementSettings.CopyFrom(data);
                        this.SynchronizeTransientData();
                        this.FireEvent_DataUnchanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handlers that InitMembers attached to the alpha button before the
                // components are disposed.
                this.UnhookEventForAlphaButton(this._btnAlphaImage);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
