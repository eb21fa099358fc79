/*
 * A dialog that lets the user switch a watermark on or off for one image and edit or reset its
 * watermark entries, sending each change to a listener for live preview. SetWatermark fills two
 * groups from the caller's data: the working group, which the form changes and exposes as
 * CurrentWatermark, and a snapshot exposed as OriginalWatermark, which no method here changes.
 * Init must be called before the user interacts, because previewing and editing go through the
 * listener and editor it stores. The shape-provider members report no shapes, so the shape
 * callbacks that test CurrentShape skip their work. The input validator rejects blank names and
 * names that already exist among the system watermarks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Document;
using valsaVia.Domain.Properties;
using valsaVia.Editor;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class FormWatermarkForCurrentImage : Form,
        IShapeProvider, IPropertyEventListener, IInputValidator
    {
        private AppEnvironment _env;
        private IPicDocument _picDoc;

        private WatermarkInfoGroup _data;
        /// <summary>
        /// Filled by SetWatermark and not changed again by this form, so the caller can compare it
        /// with CurrentWatermark after the dialog closes.
        /// </summary>
        private WatermarkInfoGroup _originalData;

        /// <summary>
        /// True while UpdateUI writes the checkbox, so the CheckedChanged handler returns early
        /// instead of treating the write as user input.
        /// </summary>
        private bool _changedByCode;

        /// <summary>
        /// Null until Init runs; PreviewWatermark and the edit button depend on these, and any
        /// exception they raise is caught and shown by LogHelper.
        /// </summary>
        private IWatermarkEventListener _dataListener;
        private IEditWatermarks _editWatermarks;

        public FormWatermarkForCurrentImage(AppEnvironment env, IPicDocument picDoc)
        {
            this._env = env;
            this._picDoc = picDoc;

            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            this._data = new WatermarkInfoGroup();
            this._originalData = new WatermarkInfoGroup();
        }

        public void Init(IWatermarkEventListener listener, IEditWatermarks editWatermarks)
        {
            this._dataListener = listener;
            this._editWatermarks = editWatermarks;
        }

        public void SetWatermark(WatermarkInfoGroup data)
        {
            // Both the working group and the snapshot are filled from the same source; from here
            // on only _data is changed by this form.
            WatermarkHelper.CopyWatermarks(data, this._data);
            WatermarkHelper.CopyWatermarks(data, this._originalData);
        }

        public WatermarkInfoGroup CurrentWatermark { get { return this._data; } }

        public WatermarkInfoGroup OriginalWatermark { get { return this._originalData; } }

        private void SetControlStatus()
        {
            // The edit and reset buttons are usable only while the watermark is switched on.
            this._btnUseSystemWatermarks.Enabled = this._data.IsValid;
            this._btnEditWatermarks.Enabled = this._data.IsValid;
        }

        private void PreviewWatermark()
        {
            this._dataListener.OnDataChanged(this._data);
        }

        private void UpdateUI()
        {
            // The previous flag is saved and restored in finally, so a nested call leaves it as it
            // was and an exception cannot leave it stuck at true.
            bool bCBC = this._changedByCode;
            try
            {
                this._changedByCode = true;
                this._chboxApplyWatermark.Checked = this._data.IsValid;
            }
            finally
            {
                this._changedByCode = bCBC;
            }
        }

        private void UseSystemWatermarks()
        {
            // Replaces the working entries with the application-wide watermark list held by the
            // environment.
            this._data.SetWatermarks(this._env.Watermarks);
        }

        private void CollectData()
        {
            this._data.IsValid = this._chboxApplyWatermark.Checked;
        }

        private void FormWatermarkForCurrentImage_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetControlStatus();

                // Centres OK and Cancel in the bottom panel; Resize repeats this so they stay
                // centred.
                UtilUI.HCenterControls(this._pnlBottom, this._btnOK, this._btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormWatermarkForCurrentImage_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(this._pnlBottom, this._btnOK, this._btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _chboxApplyWatermark_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores checkbox changes made by UpdateUI.
            if (this._changedByCode)
                return;
            try
            {
                CollectData();
                // Example: the user ticks the box for an image whose group has 0 entries, so
                // IsValid is true and Count is 0. The system watermarks are loaded so the preview
                // has something to draw, and UpdateUI re-asserts the checkbox under the guard.
                if (this._data.IsValid && (this._data.Count <= 0))
                {
                    UseSystemWatermarks();
                    UpdateUI();
                }
                PreviewWatermark();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnEditWatermarks_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview is refreshed only when the editor returns true.
                if (this._editWatermarks.EditWatermarks(this._data))
                {
                    PreviewWatermark();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnUseSystemWatermarks_Click(object sender, EventArgs e)
        {
            try
            {
                UseSystemWatermarks();
                PreviewWatermark();
                // Shows a confirmation line; the timer's 5000 ms interval makes its Tick hide the
                // line after about five seconds.
                this._txtResult.Text = Resources.FormWatermarkForCurrentImage_UseSystemWatermarks;
                this._txtResult.Visible = true;
                this._timer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                this._txtResult.Visible = false;
                // Stopping makes the timer fire once per click; another click starts it again.
                this._timer.Stop();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region IShapeProvider
        /// <summary>
        /// Always null, so the ShapeDataSettings callback below finds no shape and does nothing.
        /// </summary>
        public IShape CurrentShape { get { return null; } }

        public List<IShape> SelectedShapes
        {
            get
            {
                // A new empty list on every call, so callers get no selected shapes.
                return new List<IShape>();
            }
        }

        public List<IShape> GetSelectedShapesInZOrder()
        {
            return this.SelectedShapes;
        }

        public IAngularDimensionProvider AngularDimensionProvider { get { return null; } }
        #endregion

        #region IPropertyEventListener
        /// <summary>
        /// Intentionally empty: bucket-level changes need no response from this form.
        /// </summary>
        public void OnDataChanged(ISettingBucket settingBucketNew, ISettingBucketMap settingBucketOld)
        {
        }

        public void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld)
        {
            try
            {
                IShape shape = this.CurrentShape;
                // With CurrentShape null this test is false, so the configuration and preview
                // steps are skipped.
                if ((shape != null) && (settingsNew != null) && (settingsOld != null))
                {
                    ShapeDataSettingsHelper.ConfigShapeWithSettings(shape, settingsNew);
                    UtilShape.CheckShapeAutoSizeForText(shape);
                    PreviewWatermark();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnDataUnchanged(ISettingBucketMap settingBucketOld)
        {
            try
            {
                IShape shape = this.CurrentShape;
                // The list is empty here, so the helpers receive no shapes before the preview is
                // refreshed.
                List<IShape> shapes = this.SelectedShapes;
                ShapeSettingsHelper.UpdateShapesSettings(shapes, settingBucketOld);
                UtilShape.CheckShapesAutoSizeForText(shapes);
                PreviewWatermark();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        public void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel)
        {
            try
            {
                IShape shape = this.CurrentShape;
                if (settings != null)
                {
                    ShapeSettingsHelper.UpdateShapeSettings(shape, settings, bGroupLevel);
                    UtilShape.CheckShapeAutoSizeForText(shape);
                    PreviewWatermark();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel)
        {
            try
            {
                // A null or empty map returns without previewing; otherwise each shape is updated
                // and the preview is refreshed once after the loop.
                if ((settingBucket == null) || (settingBucket.Count <= 0))
                    return;

                foreach (KeyValuePair<IShape, ISettingBucket> pair in settingBucket)
                {
                    IShape shape = pair.Key;
                    ShapeSettingsHelper.UpdateShapeSettings(shape, pair.Value, bGroupLevel);
                    UtilShape.CheckShapeAutoSizeForText(shape);
                }
                PreviewWatermark();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region IInputValidator
        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = string.Empty;
            // strInput must not be null, because Trim runs before the empty check; trimming makes
            // " Logo " a blank-free name that then matches an existing "logo".
            strInput = strInput.Trim();

            if (string.IsNullOrEmpty(strInput))
            {
                strErr = Resources.FormWatermarkForCurrentImage_EmptyName;
                return false;
            }

            // A null system list counts as 0 entries, so any non-blank name is accepted.
            int iCount = (this._env.Watermarks == null) ? 0 : this._env.Watermarks.Count;
            for (int i = 0; i < iCount; i++)
            {
                //! IgnoreCase
                if (string.Compare(strInput, this._env.Watermarks[i].Name, true) == 0)
                {
                    // The message shows the trimmed name the user entered.
                    strErr = string.Format(Resources.FormWatermarkForCurrentImage_DuplicatedName, strInput);
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Both groups are disposed and set to null so a second Dispose skips them; afterwards
        /// CurrentWatermark and OriginalWatermark return null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (this._data != null)
                {
                    this._data.Dispose();
                    this._data = null;
                }
                if (this._originalData != null)
                {
                    this._originalData.Dispose();
                    this._originalData = null;
                }
            }

            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWatermarkForCurrentImage));
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnEditWatermarks = new System.Windows.Forms.Button();
            this._btnUseSystemWatermarks = new System.Windows.Forms.Button();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._txtResult = new System.Windows.Forms.TextBox();
            this._chboxApplyWatermark = new System.Windows.Forms.CheckBox();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this._pnlBottom.SuspendLayout();
            this._pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnEditWatermarks
            // 
            resources.ApplyResources(this._btnEditWatermarks, "_btnEditWatermarks");
            this._btnEditWatermarks.Name = "_btnEditWatermarks";
            this._toolTip.SetToolTip(this._btnEditWatermarks, resources.GetString("_btnEditWatermarks.ToolTip"));
            this._btnEditWatermarks.UseVisualStyleBackColor = true;
            this._btnEditWatermarks.Click += new System.EventHandler(this._btnEditWatermarks_Click);
            // 
            // _btnUseSystemWatermarks
            // 
            resources.ApplyResources(this._btnUseSystemWatermarks, "_btnUseSystemWatermarks");
            this._btnUseSystemWatermarks.Name = "_btnUseSystemWatermarks";
            this._toolTip.SetToolTip(this._btnUseSystemWatermarks, resources.GetString("_btnUseSystemWatermarks.ToolTip"));
            this._btnUseSystemWatermarks.UseVisualStyleBackColor = true;
            this._btnUseSystemWatermarks.Click += new System.EventHandler(this._btnUseSystemWatermarks_Click);
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOK);
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _pnlTop
            // 
            this._pnlTop.Controls.Add(this._txtResult);
            this._pnlTop.Controls.Add(this._btnUseSystemWatermarks);
            this._pnlTop.Controls.Add(this._btnEditWatermarks);
            this._pnlTop.Controls.Add(this._chboxApplyWatermark);
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Name = "_pnlTop";
            // 
            // _txtResult
            // 
            this._txtResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this._txtResult, "_txtResult");
            this._txtResult.ForeColor = System.Drawing.Color.Black;
            this._txtResult.Name = "_txtResult";
            this._txtResult.ReadOnly = true;
            // 
            // _chboxApplyWatermark
            // 
            resources.ApplyResources(this._chboxApplyWatermark, "_chboxApplyWatermark");
            this._chboxApplyWatermark.Name = "_chboxApplyWatermark";
            this._chboxApplyWatermark.UseVisualStyleBackColor = true;
            this._chboxApplyWatermark.CheckedChanged += new System.EventHandler(this._chboxApplyWatermark_CheckedChanged);
            // 
            // _timer
            // 
            this._timer.Interval = 5000;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // FormWatermarkForCurrentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWatermarkForCurrentImage";
            this.Load += new System.EventHandler(this.FormWatermarkForCurrentImage_Load);
            this.Resize += new System.EventHandler(this.FormWatermarkForCurrentImage_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns the tooltip and the timer, which are disposed through components.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel _pnlBottom;
        private Button _btnCancel;
        private Button _btnOK;
        private ToolTip _toolTip;
        private Panel _pnlTop;
        private CheckBox _chboxApplyWatermark;
        private Button _btnEditWatermarks;
        private Button _btnUseSystemWatermarks;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may touch controls directly.
        /// </summary>
        private Timer _timer;
        private TextBox _txtResult;
    }
}
