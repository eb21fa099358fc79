/*
 * Edits a text-effect settings object (the on/off switch, outline, text fill, shadow and glow) in
 * a tabbed user control, and keeps two copies of it: _data holds committed values and
 * _dataTransient holds the values used for live preview. Control events go into OnDataChanged,
 * OnDataUnchanged or the transient handler. The first two pull every control's state into _data
 * with CollectData, copy it over _dataTransient, and push it back into the controls with UpdateUI.
 * Callers must call Init before SetData, and read results with GetData or GetSettingsData. The
 * _changedByCode flag stops control updates made by UpdateUI from re-entering those handlers.
 */
using System;
using System.IO;

using System.Drawing.Drawing2D;

using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls.Properties;
using valsaVia.Render;

using WF = System.Windows.Forms;

using SD=System.Drawing;

using TP =valsaVia.Interface.TextEffectSettings;

namespace valsaVia.Controls
{
    public partial class UCTextEffectSettings : SettingsControl
    {
        #region 变量
        /// <summary>
        /// Committed settings handed out by GetData, GetSettingsData and GetSettingsDataCopy.
        /// </summary>
        TP _data;
        /// <summary>
        /// Preview copy. CollectTransientData and OnAskToPreviewSettings write into it, and
        /// SynchronizeTransientData overwrites it with _data after each commit, which discards any
        /// preview-only values.
        /// </summary>
        TP _dataTransient;
        /// <summary>
        /// Set by Init and used by the picture button to open an image. A click before Init throws
        /// inside the handler's try block, and the error is shown to the user.
        /// </summary>
        private IFileService _service;
        #endregion 变量

        #region 构造函数
        public UCTextEffectSettings()
        {
            this.InitializeComponent();
            // InitMembers attaches handlers to controls that InitializeComponent creates, so it
            // has to run second.
            this.InitMembers();
        }
        private void InitMembers()
        {
            // Both copies start as default settings, so handlers have objects to write into before
            // SetData is called.
            _data = new TP();
            _dataTransient = new TP();

            this.InitMemberOutlineSettings();
            this.InitMemberTextFillSettings();
            this.InitMemberShadowSettings();
            this.InitMemberGlowSettings();
        }
        private void InitMemberOutlineSettings()
        {
            {
                // Each radio button is registered with the enum value it stands for.
                // CollectOutlineData reads the selected ID back and casts it to OutlineType.
                _rbGroupOutlineType = new RadioButtonGroup();
                _rbGroupOutlineType.AddButton(_rbOutlineNoLine, (int)OutlineType.NoOutline);
                _rbGroupOutlineType.AddButton(_rbOutlineSolidLine, (int)OutlineType.SolidLine);
            }

            {
                _lineJoinPreviewer = new LineJoinPreviewer();
                _lineJoinPreviewer.Init(this.picBoxOutlineJoinPreview);

                _dropListJoin = new CustomComboDropList();
                _dropListJoin.Init(this.cboxOutlineJoin);

                // Item IDs are LineJoin values, so CurrentItemInt casts straight back to LineJoin
                // in the collect methods.
                _dropListJoin.AddItem((int)LineJoin.Round, Resources.UCTextEffectSettings_Round);
                _dropListJoin.AddItem((int)LineJoin.Bevel, Resources.UCTextEffectSettings_Bevel);
                _dropListJoin.AddItem((int)LineJoin.Miter, Resources.UCTextEffectSettings_Miter);

                _dropListJoin.DataChanged += OnDataChanged;
                _dropListJoin.DataUnchanged += OnDataUnchanged;
                _dropListJoin.TransientDataChanged += OnTransientDataChanged;
            }
            {
                _dashController = new DashItemsController(_btnOutlineDash);
                // Seeds the dash button from the default outline. SetData later replaces this
                // value through UpdateUIOutline.
                _dashController.SetData(_data.TextOutline.GetDash());
                _dashController.DataChanged += OnDataChanged;
                _dashController.TransientDataChanged += OnTransientDataChanged;
                _dashController.DataUnchanged += OnDataUnchanged;
            }
            {
                // Repeats the designer's HasNoColorOption value and replaces the designer's
                // caption with a resource string.
                _btnOutlineColor.HasNoColorOption = false;
                _btnOutlineColor.NoColorOptionCaption = Resources.UCTextEffectSettings_NoOutline;
                _btnOutlineColor.DataChanged += OnDataChanged;
                _btnOutlineColor.TransientDataChanged += OnTransientDataChanged;
                _btnOutlineColor.DataUnchanged += OnDataUnchanged;
                _btnOutlineAlpha.DataChanged += OnDataChanged;
                _btnOutlineAlpha.TransientDataChanged += OnTransientDataChanged;
                _btnOutlineAlpha.DataUnchanged += OnDataUnchanged;
            }
        }
        private void InitMemberTextFillSettings()
        {
            {
                // Uses the same ID scheme as the outline group: each fill radio button maps to its
                // FillType value.
                _rbGroupTextFillType = new RadioButtonGroup();
                _rbGroupTextFillType.AddButton(_rbTextFillNoFill, (int)FillType.NoFill);
                _rbGroupTextFillType.AddButton(_rbTextFillColor, (int)FillType.SolidColor);
                _rbGroupTextFillType.AddButton(_rbTextFillPicture, (int)FillType.Image);
                _rbGroupTextFillType.AddButton(_rbTextFillGradient, (int)FillType.Gradient);

                _btnTextFillColor.DataChanged += OnDataChanged;
                _btnTextFillColor.TransientDataChanged += OnTransientDataChanged;
                _btnTextFillColor.DataUnchanged += OnDataUnchanged;

                _btnTextFillAlphaColor.DataChanged += OnDataChanged;
                _btnTextFillAlphaColor.TransientDataChanged += OnTransientDataChanged;
                _btnTextFillAlphaColor.DataUnchanged += OnDataUnchanged;

            } {
                _rbGroupTextFillImageFillType = new RadioButtonGroup();
                _rbGroupTextFillImageFillType.AddButton(_rbTextFillImageStretch, (int)ImageFillType.Stretch);
                _rbGroupTextFillImageFillType.AddButton(_rbTextFillImageTile, (int)ImageFillType.Tile);
            }
            {
                // The gradient, image and solid-color group boxes are stacked at one location.
                // SetUIStatusTextFill makes at most one of them visible.
                this._gbGradient.Location = this._gbTextFillColor.Location;
                _ucGradient.DataChanged += OnDataChanged;
                _ucGradient.TransientDataChanged += OnTransientDataChanged;
                _ucGradient.DataUnchanged += OnDataUnchanged;
            }
            {
                // Both dialogs are created once and reused on every click. Their
                // AskToPreviewSettings events feed the preview copy, not the committed data.
                _frmStretchSettings = new FormStretchSettings();
                _frmStretchSettings.AskToPreviewSettings+=OnAskToPreviewSettings;

                _frmTiling = new FormTilingOptions();
                _frmTiling.AskToPreviewSettings+=OnAskToPreviewSettings;

                this._gbTextFillImage.Location = this._gbTextFillColor.Location;
            }

        }
        private void InitMemberShadowSettings()
        {

            // The shadow and glow sub-controls report through the same three handlers, so a change
            // on their tabs recollects the whole settings object.
            this._ucShadowSettings.DataChanged += OnDataChanged;
            this._ucShadowSettings.TransientDataChanged += OnTransientDataChanged;
            this._ucShadowSettings.DataUnchanged += OnDataUnchanged;

        }
        private void InitMemberGlowSettings()
        {
            this._ucGlowSettings.DataChanged += OnDataChanged;
            this._ucGlowSettings.TransientDataChanged += OnTransientDataChanged;
            this._ucGlowSettings.DataUnchanged += OnDataUnchanged;
        }

        #endregion 构造函数

        #region Public 方法
        /// <summary>
        /// This method must be called before SetData.
        /// </summary>
        public void Init(IFileService service, IGradientCollections gradients, IDashCollections dashCollections)
        {
            // The gradient control and the dash controller receive their collections here, before
            // SetData pushes values into them.
            _service = service;

            this._ucGradient.Init(gradients);
            this._dashController.Init(dashCollections);
        }
        /// <summary>
        /// Init UI from the data.
        /// Usually this method should be called AFTER <see cref="Init"/>, otherwide some color may be wrong.
        ///
        /// This method should be called only OnLoad or the first WM_PAINT or when the form is reloaded.  
        /// </summary>
        public void SetData(TP data)
        {
            // Runs before UpdateUI hands gradient settings to this control.
            _ucGradient.InitUI();

            _data.CopyFrom(data);
            // The shadow and glow controls take their values straight from the argument. UpdateUI
            // does not refresh them later.
            _ucShadowSettings.SetData(data.ShadowSettings);
            _ucGlowSettings.SetData(data.GlowSettings);

            // Aligns the preview copy with the values UpdateUI is about to display.
            this.SynchronizeTransientData();
            this.UpdateUI();
        }
        public void GetData(TP data)
        {
            // Pulls the current control state into _data first, so the caller gets what is on
            // screen even if no change event has fired since the last edit.
            CollectData();
            data.CopyFrom(_data);
        }
        /// <summary>
        /// The data is updated instantly.
        /// </summary>
        public override void CollectData()
        {
            // Reads all controls into _data. The final sync then replaces _dataTransient, dropping
            // any preview-only values.
            _data.UseTextEffect = _cboxUseTextEffect.Checked;

            CollectOutlineData(this._data.TextOutline);
            CollectTextFillData(this._data.TextFill);
            _ucShadowSettings.GetData(_data.ShadowSettings);
            _ucGlowSettings.GetData(_data.GlowSettings);

            this.SynchronizeTransientData();
        }
        protected override void CollectTransientData()
        {
            // Mirrors CollectData, but takes the dash and colors from the buttons' transient
            // values. Thickness, join and radio selections are read the same way in both paths.
            _dataTransient.UseTextEffect = _cboxUseTextEffect.Checked;

            CollectOutlineTransientData(this._dataTransient.TextOutline);
            CollectTextFillTransientData(this._dataTransient.TextFill);
            _ucShadowSettings.GetTransientData(_dataTransient.ShadowSettings);
            _ucGlowSettings.GetTransientData(_dataTransient.GlowSettings);
        }
        protected override void UpdateUI()
        {
            // The previous flag is restored rather than cleared. OnDataChanged calls this with the
            // flag already true and must still be guarding after UpdateUI returns.
            bool saved = _changedByCode;
            _changedByCode = true; // Must be set, otherwise, when set value.

            try
            {
                // Setting Checked or Value here raises CheckedChanged or ValueChanged. With the
                // flag set, OnDataChanged returns at once instead of recollecting half-updated
                // controls.
                _cboxUseTextEffect.Checked = _data.UseTextEffect;
                UpdateUIOutline(this._data.TextOutline);
                UpdateUITextFill(this._data.TextFill);
                this.SetUIStatus();
            }
            finally
            {
                _changedByCode = saved;
            }

        }

        protected override void OnDataChanged(object sender, EventArgs e)
        {
            // Ignores events raised while code, not the user, is setting control values.
            if (_changedByCode)
                return;

            this._changedByCode = true;
            try
            {
                // Marks the control dirty, which OnDataUnchanged does not do. It then collects,
                // syncs, redraws (showing or hiding panels for the new selection) and notifies
                // listeners.
                this._isDirty = true;
                this.CollectData();
                this.SynchronizeTransientData();

                this.UpdateUI();
                this.FireEvent_DataChanged();
            }
            catch (Exception ee)
            {
                // Errors are shown to the user. The flag is reset after the catch, so later user
                // events are handled again.
                LogHelper.ShowError(ee);
            }

            this._changedByCode = false;
        }
        protected override void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            this._changedByCode = true;
            try
            {
                this.CollectData();
                this.SynchronizeTransientData();

                this.UpdateUI();
                this.FireEvent_DataUnchanged();
            }
            catch (Exception ee)
            {
                LogHelper.ShowError(ee);
            }

            this._changedByCode = false;
        }
        public override void GetSettingsData(IDataSettings data)
        {
            // Calls Clear on the embedded image held in _data itself, not on a copy, whenever the
            // fill type is anything other than Image.
            if (this._data.TextFill.FillType != FillType.Image)
            {
                _data.TextFill.EmbeddedImage.Clear();
            }
            data.CopyFrom(this._data);
        }
        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            // The as cast leaves data null if Clone returns something that is not IDataSettings.
            data = this._data.Clone() as IDataSettings;
        }
        public override void GetTransientData(out ShapeDataSettings data)
        {
            // Copies the preview state into a fresh object before wrapping it, so the result does
            // not share _dataTransient.
            TextEffectSettings textEffect = new TextEffectSettings();
            GetTransientData(textEffect);

            data = ShapeDataSettingsHelper.CreateShapeDataSettings(textEffect);
        }
        private void GetTransientData(TextEffectSettings data)
        {
            // A null argument is ignored.
            if (null != data)
            {
                data.CopyFrom(this._dataTransient);
            }
        }

        #endregion Public 方法

        #region Private 方法
        private void SynchronizeTransientData()
        {
            this._dataTransient.CopyFrom(this._data);
        }
        private void SetUIStatus()
        {
            // With the effect unchecked, the whole tab control is disabled, but its values stay in
            // _data.
            _tabControlTextEffect.Enabled = _data.UseTextEffect; 
            SetUIStatusOutline(_data.TextOutline);
            SetUIStatusTextFill(_data.TextFill);
        }
        private void CollectOutlineData(OutlineSettings data)
        {
            data.OutlineType = (OutlineType)_rbGroupOutlineType.GetSelectedButtonID();
            data.SetDash(_dashController.Dash);
            // NumericUpDown yields a decimal, which is stored as a double.
            data.Thickness = (double)_spinOutlineThickness.Value;
            data.Join = (LineJoin)_dropListJoin.CurrentItemInt;
            UIControlHelper.CollectColorData(data.Color, this._btnOutlineColor, this._btnOutlineAlpha);
        }
        private void CollectOutlineTransientData(OutlineSettings data)

        {
            data.OutlineType = (OutlineType)this._rbGroupOutlineType.GetSelectedButtonID();
            data.SetDash(_dashController.TransientDash);
            data.Thickness = (double)_spinOutlineThickness.Value;
            data.Join = (LineJoin)this._dropListJoin.CurrentItemInt;
            UIControlHelper.CollectTransientColorData(data.Color, this._btnOutlineColor, this._btnOutlineAlpha);
        }
        private void CollectTextFillData(FillSettings data)
        {
            UIControlHelper.CollectColorData(data.Color, this._btnTextFillColor, this._btnTextFillAlphaColor);
            data.FillType = (FillType)_rbGroupTextFillType.GetSelectedButtonID();
            // The image fill mode is collected even when the fill type is not Image. Image bytes
            // and stretch or tile settings are not read here; the picture button and the dialogs
            // write them directly.
            data.EmbeddedImage.ImageFillType = (ImageFillType)_rbGroupTextFillImageFillType.GetSelectedButtonID();
            _ucGradient.GetData(data.GradientSettings);
            
        }
        private void CollectTextFillTransientData(FillSettings data)
        {
            UIControlHelper.CollectTransientColorData(data.Color, this._btnTextFillColor, this._btnTextFillAlphaColor);
            data.FillType = (FillType)this._rbGroupTextFillType.GetSelectedButtonID();
            data.EmbeddedImage.ImageFillType = (ImageFillType)this._rbGroupTextFillImageFillType.GetSelectedButtonID();
            this._ucGradient.GetTransientData(data.GradientSettings);
        }
        #region UpData
        private void UpdateUIOutline(OutlineSettings data)
        {
            _rbGroupOutlineType.SelectButtonByID((int)data.OutlineType);
            this._dashController.SetData(data.GetDash());
            // Assigning a Value outside the spin box's Minimum..Maximum range throws
            // ArgumentOutOfRangeException, which aborts the rest of UpdateUI.
            _spinOutlineThickness.Value = (decimal)(data.Thickness);

            this._dropListJoin.CurrentItemInt=(int)(data.Join);
            _lineJoinPreviewer.ShowLineJoin(data.Join);

            UIControlHelper.UpdateColorAndAlphaButtons(data.Color, _btnOutlineColor, _btnOutlineAlpha);
        }
        private void UpdateUITextFill(FillSettings data)
        {
            _rbGroupTextFillType.SelectButtonByID((int)data.FillType);

            UIControlHelper.UpdateColorAndAlphaButtons(data.Color, _btnTextFillColor, _btnTextFillAlphaColor);

            _rbGroupTextFillImageFillType.SelectButtonByID((int)(data.EmbeddedImage.ImageFillType));
            // Only the config button for the selected image mode is enabled. For example, Tile
            // enables only the tile options button.
            this._btnTextFillStretchConfig.Enabled = (data.EmbeddedImage.ImageFillType==ImageFillType.Stretch);
            this._btnTextFillTileConfig.Enabled = (data.EmbeddedImage.ImageFillType==ImageFillType.Tile);

            this._ucGradient.SetData(data.GradientSettings);
        }
        #endregion UpData
        #region UI Status
        private void SetUIStatusOutline(OutlineSettings data)
        {
            // For NoOutline, the thickness, dash, join and color controls are all hidden.
            _panelSolidOutline.Visible = (data.OutlineType==OutlineType.SolidLine);
        }
        private void SetUIStatusTextFill(FillSettings data)
        {
            // The picture button is enabled only for Image, and the color group only for
            // SolidColor. The switch then picks the visible group: Gradient shows only
            // _gbGradient, and NoFill hides all three.
            _btnTextFillPicture.Enabled=(data.FillType == FillType.Image);
            _gbTextFillColor.Enabled = (data.FillType==FillType.SolidColor);

            switch (data.FillType)
            {
                case FillType.NoFill:
                    {
                        this._gbTextFillColor.Visible = false;
                        this._gbTextFillImage.Visible = false;
                        this._gbGradient.Visible = false;
                    }
                    break;
                case FillType.SolidColor:
                    {
                        this._gbTextFillImage.Visible = false;
                        this._gbGradient.Visible = false;
                        this._gbTextFillColor.Visible = true;
                    }
                    break;
                case FillType.Image:
                    {
                        this._gbTextFillColor.Visible = false;
                        this._gbGradient.Visible = false;
                        this._gbTextFillImage.Visible = true;
                    }
                    break;
                case FillType.Gradient:
                    {
                        this._gbTextFillColor.Visible = false;
                        this._gbTextFillImage.Visible = false;
                        this._gbGradient.Visible = true;
                    }
                    break;
            }
        }
        #endregion UI Status

        #endregion Private 方法

        private void OnAskToPreviewSettings(object sender, EventArgs e)
        {
            try
            {
                // Each dialog writes its live values into the transient copy only. _data is
                // untouched until the dialog closes with OK.
                if (sender == this._frmStretchSettings)
                {
                    this._frmStretchSettings.GetCurrentSettings(
                        this._dataTransient.TextFill.EmbeddedImage.StretchSettings);
                }
                else if (sender == this._frmTiling)
                {
                    this._frmTiling.GetCurrentSettings(
                        this._dataTransient.TextFill.EmbeddedImage.TileSettings);
                }

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnTextFillPicture_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName;
                byte[] bytes=null;
                this._service.ChooseOpenImage(out fileName, out bytes, false);

                // When no bytes come back, the settings are left unchanged.
                if (bytes != null)
                {
                    if (UtilImage.IsImageData(bytes))
                    {
                        // Only the file-name part of the path is kept, while the bytes are stored
                        // whole. CollectData does not touch these fields, so they survive the
                        // OnDataChanged call below, which commits and redraws.
                        this._data.TextFill.EmbeddedImage.FileName =Path.GetFileName(fileName);
                        this._data.TextFill.EmbeddedImage.ImageData=bytes;
                        this.OnDataChanged(this, new EventArgs());
                    }
                    else
                        LogHelper.ShowError(
                            MessageResources.GetErrMsg_ImageFileNotSupported(fileName));
                }

            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnTextFillStretchConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens on the committed settings. On OK they are written to _data and
                // the control is marked dirty; on any other result _data keeps its values. Either
                // way, the sync then discards preview values the dialog wrote into _dataTransient.
                // Only the transient event is raised, even after OK.
                this._frmStretchSettings.Init(_data.TextFill.EmbeddedImage.StretchSettings);
                if (this._frmStretchSettings.ShowDialog(this) == DialogResult.OK)
                {
                    this._isDirty = true;
                    this._frmStretchSettings.GetCurrentSettings(
                        this._data.TextFill.EmbeddedImage.StretchSettings);
                }

                this.SynchronizeTransientData();
                this.FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnTextFillTileConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same flow as the stretch dialog, for the tile settings.
                this._frmTiling.Init(_data.TextFill.EmbeddedImage.TileSettings);
                if (this._frmTiling.ShowDialog(this) == DialogResult.OK)
                {
                    this._isDirty = true;
                    this._frmTiling.GetCurrentSettings(this._data.TextFill.EmbeddedImage.TileSettings);
                }

                this.SynchronizeTransientData();
                this.FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCTextEffectSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the dash button's content once the control loads. Errors are shown
                // rather than thrown.
                this._btnOutlineDash.UpdateContent();
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

    }
}
