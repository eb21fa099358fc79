/*
 * Edits the settings of the selected shapes in a tabbed dialog with one settings control per tab.
 * InitMembers links each tab page to a ShapeSettingsType flag and each control to a
 * DataSettingType bucket slot. Callers call Init with services and SetData with the buckets, then
 * show the form. Load picks the visible pages from the flag mask and the group-render state, fills
 * the controls from the current bucket and subscribes to their events. Control events send preview
 * data to the shape provider while the user edits. On OK, the visible controls write back into the
 * current bucket, and GetData hands out a clone of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Keeps three registries in step (tab items, the control list, and the control-to-slot map).
    /// They must all name the same fourteen controls the designer creates.
    /// </summary>
    public class FormShapeProperties : Form, ISupportLayoutPersist
    {
        #region  data members
        /// <summary>
        /// Gets preview updates and supplies the selected shapes. It is null until Init runs, and
        /// OnDataChanged and OnTransientDataChanged check it before use.
        /// </summary>
        private IShapeProvider _shapeProvider;
        private TabPageController _tabPageController;
        /// <summary>
        /// Pairs each tab page with its ShapeSettingsType flag. SetTabPages walks it for
        /// visibility, and GetTabPageForType takes the first exact flag match.
        /// </summary>
        private List<TabPageItem> _vTabPageItems;
        /// <summary>
        /// Every settings control. IsDataChanged scans it for dirty state, and InitControls wires
        /// events through it.
        /// </summary>
        private List<SettingsControl> _vSettingsControls;
        /// <summary>
        /// Tells OnDataChanged which bucket slot a sending control's data belongs to.
        /// </summary>
        private Dictionary<SettingsControl, DataSettingType> _vControlSettingType;
        /// <summary>
        /// Flag mask from SetData. A tab page can show only when all its flag bits are set here.
        /// </summary>
        private ShapeSettingsType _properties;

        /// <summary>
        /// Owns the current, original and group buckets that every handler reads or builds change
        /// maps from.
        /// </summary>
        ShapePropertySettingsController _propertyController;
        /// <summary>
        /// Set while code assigns the group-render checkbox, so _chkGroupRender_CheckedChanged
        /// ignores that change.
        /// </summary>
        bool _bChangedByCode;
        /// <summary>
        /// Set on the first user toggle and never cleared, even if the box is toggled back. This
        /// makes IsDataChanged true and forces a Misc slot write on OK.
        /// </summary>
        bool _groupRenderingChanged = false;
        /// <summary>
        /// Used only to refresh images after highlight settings change.
        /// </summary>
        IPropertyDialogController _propertyDialogController;
        #endregion

        public FormShapeProperties()
        {
            // Must run before InitMembers, which reads the designer-created controls.
            // Dictionary.Add would throw on a null key.
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _propertyController = new ShapePropertySettingsController();
            _tabPageController = new TabPageController(tabControlProperties);
            _vTabPageItems = new List<TabPageItem>();
            // Each flag is tested as a mask against _properties in SetTabPages. The list order is
            // the order used for the first-match lookup in GetTabPageForType.
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.BlockText, tabPageText));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Font, tabPageFont));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.TextEffects, tabPageTextEffect));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Fill, tabPageFill));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Line, tabPageLine));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Dimension, tabPageDimension));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.AngularDimension, tabPageAngularDimension));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.LeaderLine, tabPageLeaderLine));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.ScaleBar, tabPageScaleBar));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Pixelation, tabPagePixelation));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Blur, tabPageBlur));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.JaggedEdge, tabPageJaggedEdge));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Image, tabPageImage));
            _vTabPageItems.Add(new TabPageItem(ShapeSettingsType.Highlight, tabPageHighlight));

            _vControlSettingType = new Dictionary<SettingsControl, DataSettingType>();
            // Dictionary.Add throws on a duplicate key, so each control can be mapped only once.
            _vControlSettingType.Add(ucTextSettings, DataSettingType.Text);
            _vControlSettingType.Add(ucFontSettings, DataSettingType.Font);
            _vControlSettingType.Add(ucTextEffectSettings, DataSettingType.TextEffect);
            _vControlSettingType.Add(ucFillSettings, DataSettingType.Fill);
            _vControlSettingType.Add(ucLineSettings, DataSettingType.Outline);
            _vControlSettingType.Add(ucDimensionSettings, DataSettingType.LinearDimension);
            _vControlSettingType.Add(ucAngularDimensionSettings, DataSettingType.AngularDimension);
            _vControlSettingType.Add(ucLeaderLineSettings, DataSettingType.LeaderLine);
            _vControlSettingType.Add(ucScaleBarSettings, DataSettingType.ScaleBar);
            _vControlSettingType.Add(ucPixelationSettings, DataSettingType.Pixelation);
            _vControlSettingType.Add(ucBlurSettings, DataSettingType.Blur);
            _vControlSettingType.Add(ucJaggedRectSettings, DataSettingType.JaggedRect);
            _vControlSettingType.Add(ucConfigPic, DataSettingType.Image);
            _vControlSettingType.Add(ucHighlightSettings, DataSettingType.Highlight);

            // This order sets the order of the dirty checks in IsDataChanged and of event wiring
            // and StartInput in InitControls.
            _vSettingsControls = new List<SettingsControl>();
            _vSettingsControls.Add(ucTextSettings);
            _vSettingsControls.Add(ucFontSettings);
            _vSettingsControls.Add(ucTextEffectSettings);
            _vSettingsControls.Add(ucFillSettings);
            _vSettingsControls.Add(ucLineSettings);
            _vSettingsControls.Add(ucDimensionSettings);
            _vSettingsControls.Add(ucAngularDimensionSettings);
            _vSettingsControls.Add(ucLeaderLineSettings);
            _vSettingsControls.Add(ucScaleBarSettings);
            _vSettingsControls.Add(ucPixelationSettings);
            _vSettingsControls.Add(ucBlurSettings);
            _vSettingsControls.Add(ucJaggedRectSettings);
            _vSettingsControls.Add(ucConfigPic);
            _vSettingsControls.Add(ucHighlightSettings);
        }

        /// <summary>
        /// Reads shapeProvider.AngularDimensionProvider, so a null provider throws here. Only the
        /// seven controls listed get services. Call this before the form loads, because the event
        /// handlers use the provider and dialog controller stored here.
        /// </summary>
        public void Init(IShapeProvider shapeProvider, IFileService service, IDialogFactory dialogFactory,
                         IPicDocument picDoc, IPropertyDialogController propertyDialogController,
                         IGradientCollections gradients, IDashCollections dashCollections,
                         ISpecialCharSymbolSettings specialCharSymbols, IStyleItemCollection lineArrowHeads,
                         ILineStyleCollection lineStyles)
        {
            _shapeProvider = shapeProvider;
            ucFillSettings.Init(service, gradients);
            ucTextEffectSettings.Init(service, gradients, dashCollections);
            ucLineSettings.Init(dialogFactory, picDoc, dashCollections, lineArrowHeads, lineStyles);
            ucTextSettings.Init(service, specialCharSymbols);
            ucDimensionSettings.Init(specialCharSymbols);
            ucAngularDimensionSettings.Init(specialCharSymbols, _shapeProvider.AngularDimensionProvider);
            ucLeaderLineSettings.Init(specialCharSymbols);
            _propertyDialogController = propertyDialogController;
        }

        /// <summary>
        /// Set the current data for this dialog
        /// </summary>
        /// <param name="bucket">Contains all properties (mixed flag, dirty flag properly set)</param>
        /// <param name="orgSettings">Contains original settings. But only contains the settings of one/multiple shapes( based on how many are being edited</param>
        /// <param name="properties">Specifies which tab pages to show</param>
        public void SetData(ShapeSettingsType properties, ISettingBucket bucket, ISettingBucketMap orgSettings, ISettingBucket groupBucket, ISettingBucketMap groupOrgSettings)
        {
            // Must happen before Load, which reads the controller's current bucket to fill the
            // controls.
            _propertyController.SetData(bucket, orgSettings, groupBucket, groupOrgSettings);
            _properties = properties;
        }

        /// <summary>
        /// Get the current data for this dialog after invoking the ShowDialog function and the user clicking OK
        /// </summary>
        /// <param name="bucket"></param>
        public void GetData(out ISettingBucket bucket)
        {
            // Hands back a clone rather than the controller's own bucket. After OK it holds
            // whatever CollectDataFromUI wrote; if nothing was dirty it is the bucket as SetData
            // left it.
            bucket = (ISettingBucket)_propertyController.CurrentSettings.Clone();
        }

        /// <summary>
        /// True when any settings control is dirty or the user toggled group rendering. btnOK_Click
        /// uses it to skip collecting data.
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                // Data in setting controls changed
                foreach (SettingsControl ctrl in _vSettingsControls)
                {
                    // The first dirty control ends the scan.
                    if (ctrl.IsDirty)
                        return true;
                }

                // Data mutually exclusive(group rendering) changed
                if (IsMiscSettingChanged)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// This function is used to set the tabpage with given property to current
        /// </summary>
        /// <param name="settingsType"></param>
        public void SetCurrentTabPage(ShapeSettingsType settingsType)
        {
            // Null when no item's flag exactly equals settingsType, for example when several flags
            // are combined.
            TabPage page = GetTabPageForType(settingsType);
            // A type that has no page of its own (the watermark's Edit asks for Shadow) leaves the
            // current page as it is.
            if (page != null && _tabPageController.IsTabPageVisible(page))
                _tabPageController.SetCurrentPage(page);
        }
        #region event handler

        private void FormShapeProperties_Load(object sender, EventArgs e)
        {
            try
            {
                // Syncs the checkbox from the controller first, because SetTabPages reads the
                // checkbox to hide pages that group rendering does not support.
                UpdateUIForMiscSettings();
                // Passing true clears every page before re-adding the visible ones.
                SetTabPages(true);
                // Fills only visible pages, so it depends on SetTabPages having run.
                UpdateUI();
                // Events are subscribed only after UpdateUI. Any events raised while the controls
                // are first filled reach no handler here.
                InitControls();
                // The checkbox is enabled only when the controller reports group rendering as
                // available.
                SetUIStatus();
                UtilUI.HCenterControls(panelButtons, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                // A failure in any step is shown to the user instead of thrown, and the later
                // steps are skipped.
                LogHelper.ShowError(ex);
            }
        }

        private void FormShapeProperties_Resize(object sender, EventArgs e)
        {
            try
            {
                // Buttons are re-centred on both Resize and SizeChanged.
                UtilUI.HCenterControls(panelButtons, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormShapeProperties_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Same centring as in the Resize handler.
                UtilUI.HCenterControls(panelButtons, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing dirty and no group toggle, the dialog closes with OK and leaves the
                // bucket untouched.
                bool bSuccess = false;
                if (!IsDataChanged)
                    bSuccess = true;
                else
                    bSuccess = CollectDataFromUI();

                // CollectDataFromUI returns true, so this path closes the form. An exception skips
                // Close and keeps the dialog open.
                if (bSuccess)
                {
                    // the user clicked OK
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                // Transient settings go straight to the provider without touching the controller's
                // buckets.
                ShapeDataSettings transientSettings = null;
                SettingsControl ctrl = sender as SettingsControl;
                bool groupRendering = IsGroupRendering();

                if (ctrl != null)
                    ctrl.GetTransientData(out transientSettings);
                // Nothing is sent when the sender is not a SettingsControl or gives no data.
                if (_shapeProvider != null && transientSettings != null)
                    _shapeProvider.OnTransientDataChanged(transientSettings, groupRendering);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                SettingsControl ctrl = sender as SettingsControl;
                IDataSettings updatedSettings = null;

                // The control hands out a copy, so the controller can build the change map without
                // holding the control's own object.
                if (ctrl != null)
                    ctrl.GetSettingsDataCopy(out updatedSettings);
                if (_shapeProvider != null && updatedSettings != null)
                {
                    // A control missing from the map yields None, and the change is dropped.
                    DataSettingType settingsType = GetSettingsTypeForControl(ctrl);
                    if (settingsType == DataSettingType.None)
                        return;

                    bool groupRendering = IsGroupRendering();
                    // The controller turns the updated slot into per-shape bucket changes. A null
                    // map means there is nothing to preview.
                    ISettingBucketMap bucketMap = _propertyController.ConstructDataChange(updatedSettings, settingsType);
                    if (bucketMap != null)
                        _shapeProvider.OnTransientDataChanged(bucketMap, groupRendering);
                 
                    // It is difficult to update picture when UCHighlightSettings operate on document.
                    // Hence add code here to update picture when property setting of UCHighLight Settings.
                    if (sender == ucHighlightSettings)
                    {
                        // The selection comes in z-order and is narrowed to shapes that modify
                        // image regions. Images are refreshed only when at least one such shape
                        // exists.
                        List<IImageRegionModifier> imgRegionModifieres = GetImageModifiers();
                        if (imgRegionModifieres != null && imgRegionModifieres.Count > 0)
                        {
                            _propertyDialogController.UpdateImage(imgRegionModifieres);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                bool groupRendering = IsGroupRendering();
                // Resets the preview to the original settings for all shapes, whichever control
                // sent the event.
                _shapeProvider.OnTransientDataChanged(_propertyController.OriginalSettings, groupRendering);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _chkGroupRender_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made by UpdateUIForMiscSettings.
            if (_bChangedByCode)
                return;

            // Set before the try block, so the toggle counts even if a later step throws.
            _groupRenderingChanged = true;

            try
            {
                bool checkd = IsGroupRendering();

                // If this is the first time to enable group rendering, copy the setting from bucket to orginal bucket
                if (checkd && _propertyController.IsGroupRenderingAvailable && _propertyController.GroupRenderingType == GroupRenderingType.Unknown)
                    _propertyController.CopyPropertiesForGroupRender();
                // The copy above runs only the first time group rendering is turned on while the
                // controller's type is still Unknown. The controller then switches mode, and its
                // current bucket changes accordingly.
                _propertyController.SetGroupRendering(checkd);
                // Passing false keeps existing pages and only changes their visibility. UpdateUI
                // then refills them from the controller's now-current bucket.
                SetTabPages(false);
                UpdateUI();

                // When unchecking, the group preview is restored first, sent with the group flag
                // true, before the per-shape map below goes out with false.
                if (!checkd)
                {
                    // Update to original settings for group rendering
                    ISettingBucketMap bucketMapGroup = _propertyController.ConstructDataChangeForGroupRendering(checkd);
                    if (bucketMapGroup != null)
                        _shapeProvider.OnTransientDataChanged(bucketMapGroup, true);
                }

                // Update to original setting for group rendering
                ISettingBucketMap bucketMap = _propertyController.ConstructDataChange(checkd);
                // Sent in both directions, using the new checkbox state as the group-rendering
                // flag.
                if (bucketMap != null)
                    _shapeProvider.OnTransientDataChanged(bucketMap, checkd);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region private functions

        private bool IsGroupRendering()
        {
            // Reads the checkbox itself, so code-set values count as well as user clicks.
            return _chkGroupRender.Checked;
        }

        /// <summary>
        /// Set tab pages visible status
        /// </summary>
        private void SetTabPages(bool bRemoveExisting)
        {
            bool visible, groupRendering;

            groupRendering = IsGroupRendering();

            if (bRemoveExisting)
                _tabPageController.ClearAllPages();
            foreach (TabPageItem item in _vTabPageItems)
            {
                // Consider group rendering option
                visible = (_properties & item._properties) == item._properties;
                // In group mode a page that passes the mask is further limited to settings that
                // group rendering supports.
                if (visible && groupRendering)
                    visible = ShapeSettingsTypeHelper.IsSettingsSupportedByGroupRendering(item._properties);

                _tabPageController.SetTabPageVisible(item._tabPage, visible);
            }
        }

        private void UpdateUI()
        {
            ISettingBucket bucket = _propertyController.CurrentSettings;

            // Each slot is cast to its concrete type. A mismatched slot throws
            // InvalidCastException, which the calling handler shows.
            if (_tabPageController.IsTabPageVisible(tabPageText))
            {
                BlockText text = (BlockText)bucket.GetDataSettings((int)DataSettingType.Text);
                ucTextSettings.SetData(text);
            }

            if (_tabPageController.IsTabPageVisible(tabPageFont))
                ucFontSettings.UpdateData((FontSettings)bucket.GetDataSettings((int)DataSettingType.Font));

            if (_tabPageController.IsTabPageVisible(tabPageTextEffect))
                ucTextEffectSettings.SetData((TextEffectSettings)bucket.GetDataSettings((int)DataSettingType.TextEffect));

            if (_tabPageController.IsTabPageVisible(tabPageFill))
                ucFillSettings.SetData((FillSettings)bucket.GetDataSettings((int)DataSettingType.Fill));

            if (_tabPageController.IsTabPageVisible(tabPageLine))
                ucLineSettings.SetData((OutlineSettings)bucket.GetDataSettings((int)DataSettingType.Outline));

            if (_tabPageController.IsTabPageVisible(tabPageDimension))
            {
                LinearDimensionSettings settings = (LinearDimensionSettings)bucket.GetDataSettings((int)DataSettingType.LinearDimension);
                ucDimensionSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageAngularDimension))
            {
                AngularDimensionSettings settings = (AngularDimensionSettings)bucket.GetDataSettings((int)DataSettingType.AngularDimension);
                ucAngularDimensionSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageLeaderLine))
            {
                LeaderLineSettings settings = (LeaderLineSettings)bucket.GetDataSettings((int)DataSettingType.LeaderLine);
                ucLeaderLineSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageScaleBar))
            {
                ScaleBarSettings settings = (ScaleBarSettings)bucket.GetDataSettings((int)DataSettingType.ScaleBar);
                ucScaleBarSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPagePixelation))
            {
                PixelationSettings settings = (PixelationSettings)bucket.GetDataSettings((int)DataSettingType.Pixelation);
                ucPixelationSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageBlur))
            {
                BlurSettings settings = (BlurSettings)bucket.GetDataSettings((int)DataSettingType.Blur);
                ucBlurSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageJaggedEdge))
            {
                JaggedRectData settings = (JaggedRectData)bucket.GetDataSettings((int)DataSettingType.JaggedRect);
                ucJaggedRectSettings.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageImage))
            {
                EmbeddedImage settings = (EmbeddedImage)bucket.GetDataSettings((int)DataSettingType.Image);
                ucConfigPic.SetData(settings);
            }

            if (_tabPageController.IsTabPageVisible(tabPageHighlight))
            {
                HighlightSettings settings = (HighlightSettings)bucket.GetDataSettings((int)DataSettingType.Highlight);
                ucHighlightSettings.SetData(settings);
            }

            // Re-syncs the checkbox with the controller's group type after the pages are refilled.
            UpdateUIForMiscSettings();
        }

        private void UpdateUIForMiscSettings()
        {
            // Checked only when group rendering is available and the type is Enabled. Unknown or
            // Disabled leave it unchecked.
            bool groupRendering = (_propertyController.IsGroupRenderingAvailable &&
                        _propertyController.GroupRenderingType == GroupRenderingType.Enabled);

            // Saves and restores the previous guard value instead of clearing it, so a nested call
            // does not drop the guard early. The finally block restores it even if the setter
            // throws.
            bool bOldValue = _bChangedByCode;
            _bChangedByCode = true;
            try
            {
                _chkGroupRender.Checked = groupRendering;
            }
            finally
            {
                _bChangedByCode = bOldValue;
            }
        }

        private void SetUIStatus()
        {
            // Users can toggle group rendering only when the controller reports it available.
            _chkGroupRender.Enabled = _propertyController.IsGroupRenderingAvailable;
        }

        private void CollectDataFromUI(ISettingBucket bucket, DataSettingType type, TabPage page,
                               SettingsControl control)
        {
            // Hidden pages are skipped, and their bucket slots keep whatever they held.
            if (!_tabPageController.IsTabPageVisible(page))
                return;

            // The control writes into the settings object already in the bucket slot, changing it
            // in place.
            IDataSettings settings = bucket.GetDataSettings((int)type);
            control.GetSettingsData(settings);
        }

        private void CollectMiscDataFromUI(ISettingBucket bucket)
        {
            bool groupRendering = IsGroupRendering();
            if (bucket == null)
                return;

            // Example: never toggled and unchecked writes no Misc slot. Toggled on and then off
            // writes Disabled. Checked from the start writes Enabled.
            if ((_groupRenderingChanged || groupRendering))
            {
                ShapeMiscSettings miscSettings = new ShapeMiscSettings();
                miscSettings.GroupRendering = IsGroupRendering()
                    ? GroupRenderingType.Enabled : GroupRenderingType.Disabled;
                bucket.SetDataSettings((int)DataSettingType.Misc, miscSettings);
            }
        }

        private bool CollectDataFromUI()
        {
            ISettingBucket bucket = _propertyController.CurrentSettings;

            // Misc is written first, then each visible page's slot in the order listed.
            CollectMiscDataFromUI(bucket);
            CollectDataFromUI(bucket, DataSettingType.Font, tabPageFont, ucFontSettings);
            CollectDataFromUI(bucket, DataSettingType.TextEffect, tabPageTextEffect, ucTextEffectSettings);
            CollectDataFromUI(bucket, DataSettingType.Outline, tabPageLine, ucLineSettings);
            CollectDataFromUI(bucket, DataSettingType.Fill, tabPageFill, ucFillSettings);
            CollectDataFromUI(bucket, DataSettingType.LinearDimension, tabPageDimension, ucDimensionSettings);
            CollectDataFromUI(bucket, DataSettingType.AngularDimension, tabPageAngularDimension, ucAngularDimensionSettings);
            CollectDataFromUI(bucket, DataSettingType.LeaderLine, tabPageLeaderLine, ucLeaderLineSettings);
            CollectDataFromUI(bucket, DataSettingType.ScaleBar, tabPageScaleBar, ucScaleBarSettings);
            CollectDataFromUI(bucket, DataSettingType.Text, tabPageText, ucTextSettings);
            CollectDataFromUI(bucket, DataSettingType.Pixelation, tabPagePixelation, ucPixelationSettings);
            CollectDataFromUI(bucket, DataSettingType.Blur, tabPageBlur, ucBlurSettings);
            CollectDataFromUI(bucket, DataSettingType.JaggedRect, tabPageJaggedEdge, ucJaggedRectSettings);
            CollectDataFromUI(bucket, DataSettingType.Image, tabPageImage, ucConfigPic);
            CollectDataFromUI(bucket, DataSettingType.Highlight, tabPageHighlight, ucHighlightSettings);

            // Returns true in every case.
            return true;
        }
        
        private void InitControls()
        {
            // StartInput is called on each control only after its three handlers are attached.
            foreach (SettingsControl ctrl in _vSettingsControls)
            {
                ctrl.TransientDataChanged += OnTransientDataChanged;
                ctrl.DataChanged += OnDataChanged;
                ctrl.DataUnchanged += OnDataUnchanged;
                ctrl.StartInput();
            }
        }

        private DataSettingType GetSettingsTypeForControl(SettingsControl ctrl)
        {
            // Controls not in the map fall back to None.
            if (_vControlSettingType.ContainsKey(ctrl))
                return _vControlSettingType[ctrl];

            return DataSettingType.None;
        }

        private TabPage GetTabPageForType(ShapeSettingsType type)
        {
            TabPage tabPage = null;
            foreach (TabPageItem item in _vTabPageItems)
            {
                // Exact equality, not a mask test, so a combined flag finds no page.
                if (item._properties == type)
                {
                    tabPage = item._tabPage;
                    break;
                }

            }

            return tabPage;
        }

        private List<IImageRegionModifier> GetImageModifiers()
        {
            // Keeps only the shapes that implement IImageRegionModifier, in the provider's order.
            List<IShape> shapes = _shapeProvider.GetSelectedShapesInZOrder();
            List<IImageRegionModifier> vImgRegionModifier = new List<IImageRegionModifier>();

            foreach (IShape shape in shapes)
            {
                IImageRegionModifier imgRegionModifier = shape as IImageRegionModifier;
                if (imgRegionModifier != null)
                    vImgRegionModifier.Add(imgRegionModifier);
            }

            return vImgRegionModifier;
        }

        /// <summary>
        /// Indicates misc settings are changed
        /// </summary>
        private bool IsMiscSettingChanged
        {
            // Group rendering is the only misc flag tracked, so this mirrors
            // _groupRenderingChanged.
            get
            {
                /// only group rendering flag
                /// Can be extended furhter if there are more flags need to be added
                return _groupRenderingChanged;
            }
        }

        /// <summary>
        /// Passes through to the text settings control. The designer sets it false at first.
        /// </summary>
        public bool VariableButtonVisible
        {
            get
            {
                return ucTextSettings.VariableButtonVisible;
            }
            set
            {
                ucTextSettings.VariableButtonVisible = value;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer components container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShapeProperties));
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControlProperties = new System.Windows.Forms.TabControl();
            this.tabPageText = new System.Windows.Forms.TabPage();
            this.ucTextSettings = new valsaVia.Controls.UCTextSettings();
            this.tabPageFont = new System.Windows.Forms.TabPage();
            this.ucFontSettings = new valsaVia.Controls.UCFontSettings();
            this.tabPageTextEffect = new System.Windows.Forms.TabPage();
            this.ucTextEffectSettings = new valsaVia.Controls.UCTextEffectSettings();
            this.tabPageFill = new System.Windows.Forms.TabPage();
            this.ucFillSettings = new valsaVia.Controls.UCFillSettings();
            this.tabPageLine = new System.Windows.Forms.TabPage();
            this.ucLineSettings = new valsaVia.Controls.UCLineSettings();
            this.tabPageDimension = new System.Windows.Forms.TabPage();
            this.ucDimensionSettings = new valsaVia.Controls.UCDimensionSettings();
            this.tabPageAngularDimension = new System.Windows.Forms.TabPage();
            this.ucAngularDimensionSettings = new valsaVia.Controls.UCAngularDimensionSettings();
            this.tabPageLeaderLine = new System.Windows.Forms.TabPage();
            this.ucLeaderLineSettings = new valsaVia.Controls.UCLeaderLineSettings();
            this.tabPageScaleBar = new System.Windows.Forms.TabPage();
            this.ucScaleBarSettings = new valsaVia.Controls.UCScaleBarSettings();
            this.tabPagePixelation = new System.Windows.Forms.TabPage();
            this.ucPixelationSettings = new valsaVia.Controls.UCPixelationSettings();
            this.tabPageBlur = new System.Windows.Forms.TabPage();
            this.ucBlurSettings = new valsaVia.Controls.UCBlurSettings();
            this.tabPageJaggedEdge = new System.Windows.Forms.TabPage();
            this.ucJaggedRectSettings = new valsaVia.Controls.UCJaggedRectSettings();
            this.tabPageImage = new System.Windows.Forms.TabPage();
            this.ucConfigPic = new valsaVia.Controls.UCConfigPic();
            this.tabPageHighlight = new System.Windows.Forms.TabPage();
            this.ucHighlightSettings = new valsaVia.Controls.UCHighlightSettings();
            this.panelButtons = new System.Windows.Forms.Panel();
            this._chkGroupRender = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.tabControlProperties.SuspendLayout();
            this.tabPageText.SuspendLayout();
            this.tabPageFont.SuspendLayout();
            this.tabPageTextEffect.SuspendLayout();
            this.tabPageFill.SuspendLayout();
            this.tabPageLine.SuspendLayout();
            this.tabPageDimension.SuspendLayout();
            this.tabPageAngularDimension.SuspendLayout();
            this.tabPageLeaderLine.SuspendLayout();
            this.tabPageScaleBar.SuspendLayout();
            this.tabPagePixelation.SuspendLayout();
            this.tabPageBlur.SuspendLayout();
            this.tabPageJaggedEdge.SuspendLayout();
            this.tabPageImage.SuspendLayout();
            this.tabPageHighlight.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tabControlProperties);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // tabControlProperties
            // 
            this.tabControlProperties.Controls.Add(this.tabPageText);
            this.tabControlProperties.Controls.Add(this.tabPageFont);
            this.tabControlProperties.Controls.Add(this.tabPageTextEffect);
            this.tabControlProperties.Controls.Add(this.tabPageFill);
            this.tabControlProperties.Controls.Add(this.tabPageLine);
            this.tabControlProperties.Controls.Add(this.tabPageDimension);
            this.tabControlProperties.Controls.Add(this.tabPageAngularDimension);
            this.tabControlProperties.Controls.Add(this.tabPageLeaderLine);
            this.tabControlProperties.Controls.Add(this.tabPageScaleBar);
            this.tabControlProperties.Controls.Add(this.tabPagePixelation);
            this.tabControlProperties.Controls.Add(this.tabPageBlur);
            this.tabControlProperties.Controls.Add(this.tabPageJaggedEdge);
            this.tabControlProperties.Controls.Add(this.tabPageImage);
            this.tabControlProperties.Controls.Add(this.tabPageHighlight);
            resources.ApplyResources(this.tabControlProperties, "tabControlProperties");
            this.tabControlProperties.Name = "tabControlProperties";
            this.tabControlProperties.SelectedIndex = 0;
            // 
            // tabPageText
            // 
            this.tabPageText.Controls.Add(this.ucTextSettings);
            resources.ApplyResources(this.tabPageText, "tabPageText");
            this.tabPageText.Name = "tabPageText";
            this.tabPageText.UseVisualStyleBackColor = true;
            // 
            // ucTextSettings
            // 
            resources.ApplyResources(this.ucTextSettings, "ucTextSettings");
            this.ucTextSettings.IsDirty = false;
            this.ucTextSettings.Name = "ucTextSettings";
            this.ucTextSettings.SpecialSymbolButtonVisible = true;
            this.ucTextSettings.VariableButtonVisible = false;
            // 
            // tabPageFont
            // 
            this.tabPageFont.Controls.Add(this.ucFontSettings);
            resources.ApplyResources(this.tabPageFont, "tabPageFont");
            this.tabPageFont.Name = "tabPageFont";
            this.tabPageFont.UseVisualStyleBackColor = true;
            // 
            // ucFontSettings
            // 
            resources.ApplyResources(this.ucFontSettings, "ucFontSettings");
            this.ucFontSettings.IsDirty = false;
            this.ucFontSettings.Name = "ucFontSettings";
            // 
            // tabPageTextEffect
            // 
            this.tabPageTextEffect.Controls.Add(this.ucTextEffectSettings);
            resources.ApplyResources(this.tabPageTextEffect, "tabPageTextEffect");
            this.tabPageTextEffect.Name = "tabPageTextEffect";
            this.tabPageTextEffect.UseVisualStyleBackColor = true;
            // 
            // ucTextEffectSettings
            // 
            resources.ApplyResources(this.ucTextEffectSettings, "ucTextEffectSettings");
            this.ucTextEffectSettings.IsDirty = false;
            this.ucTextEffectSettings.Name = "ucTextEffectSettings";
            // 
            // tabPageFill
            // 
            this.tabPageFill.Controls.Add(this.ucFillSettings);
            resources.ApplyResources(this.tabPageFill, "tabPageFill");
            this.tabPageFill.Name = "tabPageFill";
            this.tabPageFill.UseVisualStyleBackColor = true;
            // 
            // ucFillSettings
            // 
            resources.ApplyResources(this.ucFillSettings, "ucFillSettings");
            this.ucFillSettings.IsDirty = false;
            this.ucFillSettings.Name = "ucFillSettings";
            // 
            // tabPageLine
            // 
            this.tabPageLine.Controls.Add(this.ucLineSettings);
            resources.ApplyResources(this.tabPageLine, "tabPageLine");
            this.tabPageLine.Name = "tabPageLine";
            this.tabPageLine.UseVisualStyleBackColor = true;
            // 
            // ucLineSettings
            // 
            resources.ApplyResources(this.ucLineSettings, "ucLineSettings");
            this.ucLineSettings.IsDirty = false;
            this.ucLineSettings.Name = "ucLineSettings";
            // 
            // tabPageDimension
            // 
            this.tabPageDimension.Controls.Add(this.ucDimensionSettings);
            resources.ApplyResources(this.tabPageDimension, "tabPageDimension");
            this.tabPageDimension.Name = "tabPageDimension";
            this.tabPageDimension.UseVisualStyleBackColor = true;
            // 
            // ucDimensionSettings
            // 
            resources.ApplyResources(this.ucDimensionSettings, "ucDimensionSettings");
            this.ucDimensionSettings.IsDirty = false;
            this.ucDimensionSettings.Name = "ucDimensionSettings";
            // 
            // tabPageAngularDimension
            // 
            this.tabPageAngularDimension.Controls.Add(this.ucAngularDimensionSettings);
            resources.ApplyResources(this.tabPageAngularDimension, "tabPageAngularDimension");
            this.tabPageAngularDimension.Name = "tabPageAngularDimension";
            this.tabPageAngularDimension.UseVisualStyleBackColor = true;
            // 
            // ucAngularDimensionSettings
            // 
            resources.ApplyResources(this.ucAngularDimensionSettings, "ucAngularDimensionSettings");
            this.ucAngularDimensionSettings.IsDirty = false;
            this.ucAngularDimensionSettings.Name = "ucAngularDimensionSettings";
            // 
            // tabPageLeaderLine
            // 
            this.tabPageLeaderLine.Controls.Add(this.ucLeaderLineSettings);
            resources.ApplyResources(this.tabPageLeaderLine, "tabPageLeaderLine");
            this.tabPageLeaderLine.Name = "tabPageLeaderLine";
            this.tabPageLeaderLine.UseVisualStyleBackColor = true;
            // 
            // ucLeaderLineSettings
            // 
            resources.ApplyResources(this.ucLeaderLineSettings, "ucLeaderLineSettings");
            this.ucLeaderLineSettings.IsDirty = false;
            this.ucLeaderLineSettings.Name = "ucLeaderLineSettings";
            // 
            // tabPageScaleBar
            // 
            this.tabPageScaleBar.Controls.Add(this.ucScaleBarSettings);
            resources.ApplyResources(this.tabPageScaleBar, "tabPageScaleBar");
            this.tabPageScaleBar.Name = "tabPageScaleBar";
            this.tabPageScaleBar.UseVisualStyleBackColor = true;
            // 
            // ucScaleBarSettings
            // 
            resources.ApplyResources(this.ucScaleBarSettings, "ucScaleBarSettings");
            this.ucScaleBarSettings.IsDirty = false;
            this.ucScaleBarSettings.Name = "ucScaleBarSettings";
            // 
            // tabPagePixelation
            // 
            this.tabPagePixelation.Controls.Add(this.ucPixelationSettings);
            resources.ApplyResources(this.tabPagePixelation, "tabPagePixelation");
            this.tabPagePixelation.Name = "tabPagePixelation";
            this.tabPagePixelation.UseVisualStyleBackColor = true;
            // 
            // ucPixelationSettings
            // 
            resources.ApplyResources(this.ucPixelationSettings, "ucPixelationSettings");
            this.ucPixelationSettings.IsDirty = false;
            this.ucPixelationSettings.Name = "ucPixelationSettings";
            // 
            // tabPageBlur
            // 
            this.tabPageBlur.Controls.Add(this.ucBlurSettings);
            resources.ApplyResources(this.tabPageBlur, "tabPageBlur");
            this.tabPageBlur.Name = "tabPageBlur";
            this.tabPageBlur.UseVisualStyleBackColor = true;
            // 
            // ucBlurSettings
            // 
            resources.ApplyResources(this.ucBlurSettings, "ucBlurSettings");
            this.ucBlurSettings.IsDirty = false;
            this.ucBlurSettings.Name = "ucBlurSettings";
            // 
            // tabPageJaggedEdge
            // 
            this.tabPageJaggedEdge.Controls.Add(this.ucJaggedRectSettings);
            resources.ApplyResources(this.tabPageJaggedEdge, "tabPageJaggedEdge");
            this.tabPageJaggedEdge.Name = "tabPageJaggedEdge";
            this.tabPageJaggedEdge.UseVisualStyleBackColor = true;
            // 
            // ucJaggedRectSettings
            // 
            resources.ApplyResources(this.ucJaggedRectSettings, "ucJaggedRectSettings");
            this.ucJaggedRectSettings.IsDirty = false;
            this.ucJaggedRectSettings.Name = "ucJaggedRectSettings";
            // 
            // tabPageImage
            // 
            this.tabPageImage.Controls.Add(this.ucConfigPic);
            resources.ApplyResources(this.tabPageImage, "tabPageImage");
            this.tabPageImage.Name = "tabPageImage";
            this.tabPageImage.UseVisualStyleBackColor = true;
            // 
            // ucConfigPic
            // 
            resources.ApplyResources(this.ucConfigPic, "ucConfigPic");
            this.ucConfigPic.IsDirty = false;
            this.ucConfigPic.Name = "ucConfigPic";     
            
            // 
            // tabPageHighlight
            // 
            this.tabPageHighlight.Controls.Add(this.ucHighlightSettings);
            resources.ApplyResources(this.tabPageHighlight, "tabPageHighlight");
            this.tabPageHighlight.Name = "tabPageHighlight";
            this.tabPageHighlight.UseVisualStyleBackColor = true;
            // 
            // ucHighlightSettings
            // 
            resources.ApplyResources(this.ucHighlightSettings, "ucHighlightSettings");
            this.ucHighlightSettings.IsDirty = false;
            this.ucHighlightSettings.Name = "ucHighlightSettings";  
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this._chkGroupRender);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // _chkGroupRender
            // 
            resources.ApplyResources(this._chkGroupRender, "_chkGroupRender");
            this._chkGroupRender.Name = "_chkGroupRender";
            this._chkGroupRender.UseVisualStyleBackColor = true;
            this._chkGroupRender.CheckedChanged += new System.EventHandler(this._chkGroupRender_CheckedChanged);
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
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormShapeProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShapeProperties";
            this.Load += new System.EventHandler(this.FormShapeProperties_Load);
            this.SizeChanged += new System.EventHandler(this.FormShapeProperties_SizeChanged);
            this.Resize += new System.EventHandler(this.FormShapeProperties_Resize);
            this.panelMain.ResumeLayout(false);
            this.tabControlProperties.ResumeLayout(false);
            this.tabPageText.ResumeLayout(false);
            this.tabPageFont.ResumeLayout(false);
            this.tabPageTextEffect.ResumeLayout(false);
            this.tabPageFill.ResumeLayout(false);
            this.tabPageLine.ResumeLayout(false);
            this.tabPageDimension.ResumeLayout(false);
            this.tabPageAngularDimension.ResumeLayout(false);
            this.tabPageLeaderLine.ResumeLayout(false);
            this.tabPageScaleBar.ResumeLayout(false);
            this.tabPagePixelation.ResumeLayout(false);
            this.tabPageBlur.ResumeLayout(false);
            this.tabPageJaggedEdge.ResumeLayout(false);
            this.tabPageImage.ResumeLayout(false);
            this.tabPageHighlight.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-created fields, referenced by the registries built in InitMembers.
        /// </summary>
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControlProperties;
        private System.Windows.Forms.TabPage tabPageLine;
        private System.Windows.Forms.TabPage tabPageFill;
        private System.Windows.Forms.TabPage tabPageFont;
        private System.Windows.Forms.TabPage tabPageDimension;
        private System.Windows.Forms.TabPage tabPageText;

        private UCDimensionSettings ucDimensionSettings;
        private UCLineSettings ucLineSettings;
        private UCFillSettings ucFillSettings;
        private UCFontSettings ucFontSettings;
        private UCTextSettings ucTextSettings;
        private TabPage tabPageTextEffect;
        private UCTextEffectSettings ucTextEffectSettings;
        private TabPage tabPagePixelation;
        private UCPixelationSettings ucPixelationSettings;
        private TabPage tabPageBlur;
        private UCBlurSettings ucBlurSettings;
        /// <summary>
        /// Its CheckedChanged event is wired to _chkGroupRender_CheckedChanged in
        /// InitializeComponent.
        /// </summary>
        private CheckBox _chkGroupRender;
        private TabPage tabPageLeaderLine;
        private UCLeaderLineSettings ucLeaderLineSettings;
        private TabPage tabPageScaleBar;
        private UCScaleBarSettings ucScaleBarSettings;
        private TabPage tabPageAngularDimension;
        private UCAngularDimensionSettings ucAngularDimensionSettings;
        private TabPage tabPageJaggedEdge;
        private UCJaggedRectSettings ucJaggedRectSettings;
        private TabPage tabPageImage;
        private UCConfigPic ucConfigPic;
        private TabPage tabPageHighlight;
        private UCHighlightSettings ucHighlightSettings;
    }
}
