/*
 * Builds and runs the application's main window, which hands nearly all work to a DomainController
 * built around five domain controls. The constructor runs a fixed chain of steps. First
 * InitializeComponent creates the controls. Next InitMembers builds the helper managers and
 * subscribes to their events, InitMenuItems pairs menu items with UICommandIDs, SetupMenuEvents
 * and InitMenuShortcutProxy wire dropdown refresh and named shortcuts, and InitUI applies layout
 * and icons. Load then applies the command-line open and zoom, registers hotkeys and starts
 * loading settings asynchronously. Closing is refused while that load runs, and otherwise depends
 * on CheckSave, which decides whether layout is saved and a restart prepared. The IMainForm
 * members pass their UI work through BeginInvokeIfRequired.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Resources;

namespace valsaVia.App
{
    public partial class FormMain : System.Windows.Forms.Form, IMainForm
    {
        #region Declarations

        // Title
        private AppWindowsTitleController _titleControl;

        // History Menu 历史菜单
        private HistoryMenuManager _historyMng;

        // Culture Menu 文化菜单
        private CultureMenuManager _cultureMenu;

        // Ruler Menu 标尺菜单
        private RulerUnitMenuManager _rulerUnitMenu;

        // Property 属性
        private PropertyPanelController _propertyPanelController;

        // AppLayout
        private AppLayout _appLayout;

        // MenuItems
        private AppMenuItemController _menuItemController;

        // Menu Shortcut Proxy
        private CommandShortcutProxy _cmdShortcutProxy;

        /// <summary>
        /// Central object that almost every helper in this class is built from. It is disposed in
        /// FormMain_FormClosed and again in the designer part's Dispose(bool), which checks it for
        /// null first and then sets it to null.
        /// </summary>
        private DomainController _domainController;

        // App Restarter
        private AppRestarter _appRestarter;

        // Asyn loader
        private AsynSettingsLoader _asynLoader;

        // Resource manager
        private ResourceManager _resources;

        #endregion

        #region Initializing

        // Ctor
        public FormMain()
        {
            // Any exception from these steps is shown through LogHelper.ShowError with a localized
            // message and is not rethrown. The caller still gets a form, but every step after the
            // one that failed is skipped.
            try
            {
                // This must come first, because InitMembers passes the designer-created controls,
                // such as _mainImageControl and _menuItemFileRecent, into the controllers it
                // builds.
                InitializeComponent();
                // Mono's NotifyIcon(IContainer) does not add itself to the container (.NET's does, and
                // then this is no change); in it, the tray icon is disposed with the form.
                components.Add(_notifyIconMain);
                // Order matters here. InitMembers creates _menuItemController and _historyMng,
                // which InitMenuItems uses. It also creates _domainController, which
                // InitMenuShortcutProxy needs. InitUI relies on _historyMng and _appLayout being
                // in place.
                InitMembers();
                InitMenuItems();
                SetupMenuEvents();
                InitMenuShortcutProxy();
                InitUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(Properties.Resources.FormMain_ErrInitManWnd, ex);
            }
        }

        /// <summary>
        /// Creates the helper objects in dependency order. Each later object takes
        /// _domainController or managers built just before it.
        /// </summary>
        private void InitMembers()
        {
            // The loader receives this form. FormMain_Load starts it, and FormMain_FormClosing
            // reads its IsRunning flag to refuse closing during a load.
            _asynLoader = new AsynSettingsLoader(this);
            // The domain controller receives this form plus the image, toolbar, toolbox, property
            // and status bar controls, so it can drive all five.
            _domainController = new DomainController(this, this._mainImageControl, this._mainToolbarControl, this._mainToolboxControl, this._mainPropertyControl, this._mainStatusbarControl);
            // Runs before any menu manager is built, so the managers below find the domain
            // controls already set up.
            _domainController.InitUIControls();
            // Owns the File > Recent submenu. Its ClearHistoryMenuItem is later registered in
            // InitMenuItems as FileClearHistory.
            _historyMng = new HistoryMenuManager(_domainController, this._menuItemFileRecent);
            _menuItemController = new AppMenuItemController(_domainController);
            _titleControl = new AppWindowsTitleController(this, _domainController);
            // Wraps the properties panel and its control.
            // _domainController_AskToSetPropertyPanelVisibility later sets its Visible and
            // OverviewVisible flags.
            _propertyPanelController = new PropertyPanelController(this._panelProperties, this._mainPropertyControl);
            _cultureMenu = new CultureMenuManager(this._menuItemToolsLanguage, _domainController);
            // Fills Tools > Language. This item is not registered with _menuItemController or the
            // shortcut proxy, so this manager alone handles it.
            _cultureMenu.SetupMenu();

            _rulerUnitMenu = new RulerUnitMenuManager(this._menuItemViewRulerUnit, _domainController);
            // Fills View > Ruler Unit in the same way. This item is also not registered in
            // InitMenuItems.
            _rulerUnitMenu.SetupMenu();

            // AppLayout takes the property panel controller and both menu managers, so it can only
            // be built after all three exist.
            _appLayout = new AppLayout(this, _domainController, _propertyPanelController, _cultureMenu, _rulerUnitMenu);
            // A restart request from the layout helper closes the form with NeedRestart set; see
            // _appLayout_AskToRestart.
            _appLayout.AskToRestart += new EventHandler(_appLayout_AskToRestart);
            // TitleChanged goes to a handler that only refreshes the window title, despite the
            // handler's broader name.
            _domainController.TitleChanged += new EventHandler(_domainController_AskToUpdateUI);
            _domainController.AskToSetPropertyPanelVisibility += new EventHandler(_domainController_AskToSetPropertyPanelVisibility);
            _domainController.HistoryFileListChanged += new EventHandler(_domainController_HistoryFileListChanged);

            // Fixed shortcut keys are set here, before the shortcut proxy is created and
            // synchronized in InitMenuShortcutProxy.
            AssignShortCuts();
        }

        /// <summary>
        /// Registers each menu item with _menuItemController under its UICommandID. Some parent
        /// submenu items, such as File &gt; Send, Screen Capture and Edit &gt; Align, are
        /// registered too. Exit, Recent, Language, Ruler Unit and the Transform, Flip, Split and
        /// Connect parents are not registered.
        /// </summary>
        private void InitMenuItems()
        {
            _menuItemController.AddItem(UICommandID.FileNew, _menuItemFileNew);
            _menuItemController.AddItem(UICommandID.FileOpen, _menuItemFileOpen);
            _menuItemController.AddItem(UICommandID.FileReopen, _menuItemFileReopen);
            _menuItemController.AddItem(UICommandID.FileClose, _menuItemFileClose);
            _menuItemController.AddItem(UICommandID.FileSave, _menuItemFileSave);
            _menuItemController.AddItem(UICommandID.FileSaveAs, _menuItemFileSaveAs);
            _menuItemController.AddItem(UICommandID.FileExport, _menuItemFileExport);
            _menuItemController.AddItem(UICommandID.FileExtractImageFile, _menuItemFileExtractImage);
            _menuItemController.AddItem(UICommandID.FileSend, _menuItemFileSend);
            _menuItemController.AddItem(UICommandID.FilePrint, _menuItemFilePrint);
            _menuItemController.AddItem(UICommandID.FileSendFTP, _menuItemFileSendFTP);
            _menuItemController.AddItem(UICommandID.FileSendWord, _menuItemFileSendWord);
            _menuItemController.AddItem(UICommandID.FileSendExcel, _menuItemFileSendExcel);
            _menuItemController.AddItem(UICommandID.FileSendPowerPoint, _menuItemFileSendPowerPoint);
            _menuItemController.AddItem(UICommandID.FileSendOutlook, _menuItemFileSendOutlook);
            _menuItemController.AddItem(UICommandID.FileSendExternalApp, _menuItemFileSendExternalApp);
            _menuItemController.AddItem(UICommandID.FileNavigateOpenFirstFile, _menuItemFileNavigateFirst);
            _menuItemController.AddItem(UICommandID.FileNavigateOpenLastFile, _menuItemFileNavigateLast);
            _menuItemController.AddItem(UICommandID.FileNavigateOpenPreviousFile, _menuItemFileNavigatePrevious);
            _menuItemController.AddItem(UICommandID.FileNavigateOpenNextFile, _menuItemFileNavigateNext);
            _menuItemController.AddItem(UICommandID.FileNavigateOpenContainingFolder, _menuItemFileNavigateOpenContainingFolder);
            _menuItemController.AddItem(UICommandID.FileScreenCapture, _menuItemFileScreenCapture);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureEntire, _menuItemFileScreenCaptureEntire);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureRegion, _menuItemFileScreenCaptureRegion);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureFixedRegion, _menuItemFileScreenCaptureFixedRegion);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureWindow, _menuItemFileScreenCaptureWindow);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureRegionToClipboard, _menuItemFileScreenCaptureRegionToClipboard);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureDelayedCapture, _menuItemFileScreenCaptureDelayedCapture);
            _menuItemController.AddItem(UICommandID.FileScreenCaptureRepeatLast, _menuItemFileScreenCaptureRepeatLast);
            _menuItemController.AddItem(UICommandID.FileSnapshot, _menuItemFileSnapshot);
            _menuItemController.AddItem(UICommandID.FileCreateSnapshot, _menuItemFileCreateSnapshot);
            _menuItemController.AddItem(UICommandID.FileRestoreSnapshot, _menuItemFileRestoreSnapshot);
            // This item comes from the history manager, not the designer, so _historyMng must
            // already exist; InitMembers creates it.
            _menuItemController.AddItem(UICommandID.FileClearHistory, _historyMng.ClearHistoryMenuItem);

            _menuItemController.AddItem(UICommandID.EditUndo, _menuItemEditUndo);
            _menuItemController.AddItem(UICommandID.EditRedo, _menuItemEditRedo);
            _menuItemController.AddItem(UICommandID.EditCut, _menuItemEditCut);
            _menuItemController.AddItem(UICommandID.EditCopy, _menuItemEditCopy);
            _menuItemController.AddItem(UICommandID.EditPaste, _menuItemEditPaste);
            _menuItemController.AddItem(UICommandID.EditDelete, _menuItemEditDelete);
            _menuItemController.AddItem(UICommandID.EditSelectAll, _menuItemEditSelectAll);
            _menuItemController.AddItem(UICommandID.EditSelectNone, _menuItemEditSelectNone);
            _menuItemController.AddItem(UICommandID.EditSelectInverse, _menuItemEditSelectInverse);
            _menuItemController.AddItem(UICommandID.EditSelectNext, _menuItemEditSelectNext);
            _menuItemController.AddItem(UICommandID.EditSelectPrevious, _menuItemEditSelectPrevious);
            _menuItemController.AddItem(UICommandID.EditSelectFirst, _menuItemEditSelectFirst);
            _menuItemController.AddItem(UICommandID.EditSelectLast, _menuItemEditSelectLast);
            _menuItemController.AddItem(UICommandID.EditLock, _menuItemEditLock);
            _menuItemController.AddItem(UICommandID.EditLockAll, _menuItemEditLockAll);
            _menuItemController.AddItem(UICommandID.EditUnlock, _menuItemEditUnlock);

            _menuItemController.AddItem(UICommandID.EditAlign, _menuItemEditAlign);
            _menuItemController.AddItem(UICommandID.EditAlignLeft, _menuItemEditAlignLeft);
            _menuItemController.AddItem(UICommandID.EditAlignCenter, _menuItemEditAlignCenter);
            _menuItemController.AddItem(UICommandID.EditAlignRight, _menuItemEditAlignRight);
            _menuItemController.AddItem(UICommandID.EditAlignTop, _menuItemEditAlignTop);
            _menuItemController.AddItem(UICommandID.EditAlignMiddle, _menuItemEditAlignMiddle);
            _menuItemController.AddItem(UICommandID.EditAlignBottom, _menuItemEditAlignBottom);

            // Command IDs and field names differ in wording: EditSizing* maps to the MakeSameSize
            // items, and EditCentralize* maps to the Center items below.
            _menuItemController.AddItem(UICommandID.EditSizing, _menuItemEditMakeSameSize);
            _menuItemController.AddItem(UICommandID.EditSizingSameWidth, _menuItemEditSameWidth);
            _menuItemController.AddItem(UICommandID.EditSizingSameHeight, _menuItemEditSameHeight);
            _menuItemController.AddItem(UICommandID.EditSizingSameSize, _menuItemEditSameSize);

            _menuItemController.AddItem(UICommandID.EditCentralize, _menuItemEditCenter);
            _menuItemController.AddItem(UICommandID.EditCentralizeHorizontal, _menuItemEditCenterHorizontal);
            _menuItemController.AddItem(UICommandID.EditCentralizeVertical, _menuItemEditCenterVertical);

            _menuItemController.AddItem(UICommandID.EditSpacing, _menuItemEditSpacing);
            // The field name has an extra "t" (Spacingt). It is used as it stands here and in
            // InitMenuShortcutProxyItems.
            _menuItemController.AddItem(UICommandID.EditSpacingHorizontalEqualSpace, _menuItemEditSpacingtHorizontalEqualSpace);
            _menuItemController.AddItem(UICommandID.EditSpacingVerticalEqualSpace, _menuItemEditSpacingVerticalEqualSpace);
            _menuItemController.AddItem(UICommandID.EditSpacingNoHorizontalSpace, _menuItemEditSpacingNoHorizontalSpace);
            _menuItemController.AddItem(UICommandID.EditSpacingNoVerticalSpace, _menuItemEditSpacingNoVerticalSpace);

            _menuItemController.AddItem(UICommandID.EditOrder, _menuItemEditOrder);
            _menuItemController.AddItem(UICommandID.EditMoveForward, _menuItemEditMoveForward);
            _menuItemController.AddItem(UICommandID.EditMoveBackward, _menuItemEditMoveBackward);
            _menuItemController.AddItem(UICommandID.EditMoveToFront, _menuItemEditMoveToFront);
            _menuItemController.AddItem(UICommandID.EditMoveToBack, _menuItemEditMoveToBack);

            _menuItemController.AddItem(UICommandID.EditGrouping, _menuItemEditGrouping);
            _menuItemController.AddItem(UICommandID.EditGroup, _menuItemEditGroup);
            _menuItemController.AddItem(UICommandID.EditUngroup, _menuItemEditUngroup);

            _menuItemController.AddItem(UICommandID.EditProperties, _menuItemEditProperties);
            _menuItemController.AddItem(UICommandID.EditTransformEach, _menuItemEditTransformEach);
            _menuItemController.AddItem(UICommandID.EditFillWithCurImage, _menuItemEditFillWithCurImage);
            _menuItemController.AddItem(UICommandID.EditSaveAsPicture, _menuItemEditSaveAsPicture);
            _menuItemController.AddItem(UICommandID.EditFormattingCopy, _menuItemEditFormattingsCopy);
            _menuItemController.AddItem(UICommandID.EditFormattingPaste, _menuItemEditFormattingsPaste);
            // EditCloseShape and EditConnectShapes map to the polyline items under the Connect
            // submenu.
            _menuItemController.AddItem(UICommandID.EditCloseShape, _menuItemEditClosePolyline);
            _menuItemController.AddItem(UICommandID.EditConnectShapes, _menuItemEditConnectPolylines);
            _menuItemController.AddItem(UICommandID.EditXFlip, _menuItemEditFlipX);
            _menuItemController.AddItem(UICommandID.EditYFlip, _menuItemEditFlipY);
            _menuItemController.AddItem(UICommandID.EditXYFlip, _menuItemEditFlipXY);

            // UICommandID.EditSplit is bound to the _menuItemEditSplitWithOptions child, not to
            // the _menuItemEditSplit parent.
            _menuItemController.AddItem(UICommandID.EditSplit, _menuItemEditSplitWithOptions);
            _menuItemController.AddItem(UICommandID.EditHorizontalSplit, _menuItemEditSplitHorizontal);
            _menuItemController.AddItem(UICommandID.EditVerticalSplit, _menuItemEditSplitVertical);

            _menuItemController.AddItem(UICommandID.TextToUpperCase, _menuItemTextCaseUpper);
            _menuItemController.AddItem(UICommandID.TextToLowerCase, _menuItemTextCaseLower);
            _menuItemController.AddItem(UICommandID.TextToTitleCase, _menuItemTextCaseTitle);
            _menuItemController.AddItem(UICommandID.TextToSentenceCase, _menuItemTextCaseSentence);
            _menuItemController.AddItem(UICommandID.TextFind, _menuItemTextFind);
            _menuItemController.AddItem(UICommandID.TextReplace, _menuItemTextReplace);
            _menuItemController.AddItem(UICommandID.TextFindInFiles, _menuItemTextFindInFiles);

            _menuItemController.AddItem(UICommandID.EffectsShadow, _menuItemEffectsShadow);
            _menuItemController.AddItem(UICommandID.EffectsGlow, _menuItemEffectsGlow);
            _menuItemController.AddItem(UICommandID.EffectsWavyLine, _menuItemEffectsWavyLine);
            _menuItemController.AddItem(UICommandID.EffectsRoundCorners, _menuItemEffectsRoundCorners);

            _menuItemController.AddItem(UICommandID.ViewZoomIn, _menuItemViewZoomIn);
            _menuItemController.AddItem(UICommandID.ViewZoomOut, _menuItemViewZoomOut);
            // ViewZoom2Window and ViewZoom2ActualSize map to the items whose shortcuts
            // AssignShortCuts sets to Ctrl+0 and Ctrl+1.
            _menuItemController.AddItem(UICommandID.ViewZoom2Window, _menuItemViewFitWindow);
            _menuItemController.AddItem(UICommandID.ViewZoom2ActualSize, _menuItemViewActualSize);
            _menuItemController.AddItem(UICommandID.ViewZoomTo200, _menuItemViewZoomTo200);
            _menuItemController.AddItem(UICommandID.ViewZoomTo400, _menuItemViewZoomTo400);
            _menuItemController.AddItem(UICommandID.ViewZoom2Selection, _menuItemViewZoomToSelection);
            _menuItemController.AddItem(UICommandID.ViewFullScreen, _menuItemViewFullScreen);
            _menuItemController.AddItem(UICommandID.ViewProperties, _menuItemViewProperties);
            _menuItemController.AddItem(UICommandID.ViewOverviewImage, _menuItemViewOverviewImage);
            _menuItemController.AddItem(UICommandID.ViewRuler, this._menuItemViewRuler);
            _menuItemController.AddItem(UICommandID.ViewGrids, this._menuItemViewGrids);
            _menuItemController.AddItem(UICommandID.ViewGuideLines, this._menuItemViewGuideLines);
            _menuItemController.AddItem(UICommandID.ViewImageVisible, this._menuItemViewVisibleImage);
            _menuItemController.AddItem(UICommandID.ViewShapesVisible, this._menuItemViewVisibleShapes);

            _menuItemController.AddItem(UICommandID.ImageInfo, _menuItemImageInfo);
            _menuItemController.AddItem(UICommandID.ImageCopyWhole, _menuItemImageCopy);
            _menuItemController.AddItem(UICommandID.ImageCopyRegion, _menuItemImageCopyRegion);
            _menuItemController.AddItem(UICommandID.ImageCopyRepeatLastRegion, _menuItemImageRepeatLastRegion);
            _menuItemController.AddItem(UICommandID.ImageShowOnMap, _menuItemImageShowOnMap);
            _menuItemController.AddItem(UICommandID.ImageConfigCanvas, _menuItemImageCanvasConfig);
            _menuItemController.AddItem(UICommandID.ImageAutoSizeCanvas, _menuItemImageCanvasAutoSize);
            _menuItemController.AddItem(UICommandID.ImageFlip, _menuItemImageFlip);
            _menuItemController.AddItem(UICommandID.ImageHorizontalFlip, _menuItemImageFlipH);
            _menuItemController.AddItem(UICommandID.ImageVerticalFlip, _menuItemImageFlipV);
            _menuItemController.AddItem(UICommandID.ImageNoFlip, _menuItemImageNoFlip);
            _menuItemController.AddItem(UICommandID.ImageRotate, _menuItemImageRotate);
            _menuItemController.AddItem(UICommandID.ImageRotateRight90, this._menuItemImageRotateRight90);
            _menuItemController.AddItem(UICommandID.ImageRotateLeft90, this._menuItemImageRotateLeft90);
            _menuItemController.AddItem(UICommandID.ImageRotate180, this._menuItemImageRotate180);
            _menuItemController.AddItem(UICommandID.ImageRotateArbitraryAngle, this._menuItemImageRotateArbitrary);
            // ImageRotateNoRotation and ImageNoFlip (above) go with the "No Rotation" and "No
            // Flip" entries at the end of their submenus.
            _menuItemController.AddItem(UICommandID.ImageRotateNoRotation, this._menuItemImageNoRotation);
            _menuItemController.AddItem(UICommandID.ImageSlice, this._menuItemImageSlice);
            _menuItemController.AddItem(UICommandID.ImageGridOverlay, this._menuItemImageGrid);
            _menuItemController.AddItem(UICommandID.ImageBrightnessContrast, _menuItemImageBrightnessContrast);
            _menuItemController.AddItem(UICommandID.ImageHueSaturation, _menuItemImageHueSaturation);
            _menuItemController.AddItem(UICommandID.ImageGrayscale, _menuItemImageGrayscale);
            _menuItemController.AddItem(UICommandID.ImageSepia, _menuItemImageSepia);
            _menuItemController.AddItem(UICommandID.ImageEmboss, _menuItemImageEmboss);
            _menuItemController.AddItem(UICommandID.ImageInvertColor, _menuItemImageInvertColors);
            _menuItemController.AddItem(UICommandID.ImageReplaceColor, _menuItemImageReplaceColors);
            _menuItemController.AddItem(UICommandID.ImageMeasurementDefineScale, this._menuItemImageMeasureSetScale);
            _menuItemController.AddItem(UICommandID.ImageMeasurementScaleInfo, this._menuItemImageMeasureScaleInfo);
            _menuItemController.AddItem(UICommandID.ImageMeasurementAddScaleBar, _menuItemImageMeasureAddScaleBar);
            _menuItemController.AddItem(UICommandID.ImageMeasureDistance, this._menuItemImageMeasureDistance);
            _menuItemController.AddItem(UICommandID.ImageMeasureArea, _menuItemImageMeasureArea);
            _menuItemController.AddItem(UICommandID.ImageMeasurePixels, _menuItemImageMeasurePixels);
            _menuItemController.AddItem(UICommandID.ImageMeasureDPI, _menuItemImageMeasureDPI);

            // Tool command IDs do not always match field names; for example ToolCustomDrawItems
            // goes with _menuItemToolsCustomToolItems.
            _menuItemController.AddItem(UICommandID.ToolCustomDrawItems, _menuItemToolsCustomToolItems);
            _menuItemController.AddItem(UICommandID.ToolOptions, _menuItemToolsOptions);
            _menuItemController.AddItem(UICommandID.ToolConfigNumberStamps, this._menuItemToolsNumberStamps);
            _menuItemController.AddItem(UICommandID.ToolConfigLetterStamps, this._menuItemToolsLetterStamps);
            _menuItemController.AddItem(UICommandID.ToolConfigColorPalettes, this._menuItemToolsConfigPalettes);
            _menuItemController.AddItem(UICommandID.ToolImportSettings, _menuItemToolsImportSettings);
            _menuItemController.AddItem(UICommandID.ToolExportSettings, _menuItemToolsExportSettings);
            _menuItemController.AddItem(UICommandID.ToolResetSettings, _menuItemToolsResetSettings);

            _menuItemController.AddItem(UICommandID.ToolGradients, this._menuItemToolsStylesGradients);
            _menuItemController.AddItem(UICommandID.ToolDash, this._menuItemToolsStylesDash);
            _menuItemController.AddItem(UICommandID.ToolArrowHeads, this._menuItemToolsStylesArrowHeads);
            _menuItemController.AddItem(UICommandID.ToolBullets, this._menuItemToolsStylesBullets);
            _menuItemController.AddItem(UICommandID.ToolLineStyles, this._menuItemToolsStylesLines);

            _menuItemController.AddItem(UICommandID.ToolWatermarkManagement, _menuItemToolsWatermarkManage);
            _menuItemController.AddItem(UICommandID.ToolWatermarkBatchOperation, _menuItemToolsWatermarkBatch);
            _menuItemController.AddItem(UICommandID.ToolWatermarkForCurrentImage, _menuItemToolsWatermarkCurrentImage);

            _menuItemController.AddItem(UICommandID.ToolBatchConversion, _menuItemToolsBatchConversion);

            _menuItemController.AddItem(UICommandID.ToolScreenPickColor, _menuItemToolsScreenPickColor);
            _menuItemController.AddItem(UICommandID.ToolScreenMeasureDistance, _menuItemToolsScreenMeasureDist);
            _menuItemController.AddItem(UICommandID.ToolScreenMeasureAngle, _menuItemToolsScreenMeasureAngle);
            _menuItemController.AddItem(UICommandID.ToolScreenMagnifier, _menuItemToolsScreenMagnifier);

            _menuItemController.AddItem(UICommandID.HelpContents, _menuItemHelpContents);
            _menuItemController.AddItem(UICommandID.HelpAbout, _menuItemHelpAbout);
            _menuItemController.AddItem(UICommandID.HelpCheckUpdates, _menuItemHelpCheckUpdates);
        }

        /// <summary>
        /// Only File &gt; Send gets a DropDownOpening handler. It rebuilds the external-app item's
        /// text each time the submenu opens.
        /// </summary>
        private void SetupMenuEvents()
        {
            _menuItemFileSend.DropDownOpening += new EventHandler(OnMenuDropDownOpening);
        }

        /// <summary>
        /// Creates the proxy from _domainController, then adds every named item, and calls
        /// SynchronizeWithSettings only after all additions are done.
        /// </summary>
        private void InitMenuShortcutProxy()
        {
            _cmdShortcutProxy = new CommandShortcutProxy(_domainController);

            InitMenuShortcutProxyItems();

            _cmdShortcutProxy.SynchronizeWithSettings();
        }

        /// <summary>
        /// Gives each menu item a string key for the shortcut proxy. The keys are separate from
        /// UICommandID names and do not always match them: ImageRotate90 is the right-turn item,
        /// ToolsManageWatermark is ToolWatermarkManagement, and FileSendExternalApplication goes
        /// with FileSendExternalApp. Renaming a key here does not change anything in InitMenuItems.
        /// Not every registered command has a key; for example, the snapshot items and Help &gt;
        /// About have none.
        /// </summary>
        private void InitMenuShortcutProxyItems()
        {
            _cmdShortcutProxy.AddItem(_menuItemFileNew, "FileNew");
            _cmdShortcutProxy.AddItem(_menuItemFileOpen, "FileOpen");
            _cmdShortcutProxy.AddItem(_menuItemFileReopen, "FileReopen");
            _cmdShortcutProxy.AddItem(_menuItemFileClose, "FileClose");
            _cmdShortcutProxy.AddItem(_menuItemFileSave, "FileSave");
            _cmdShortcutProxy.AddItem(_menuItemFileSaveAs, "FileSaveAs");
            _cmdShortcutProxy.AddItem(_menuItemFileExport, "FileExport");
            _cmdShortcutProxy.AddItem(_menuItemFileExtractImage, "FileExtractImage");
            _cmdShortcutProxy.AddItem(_menuItemFilePrint, "FilePrint");
            _cmdShortcutProxy.AddItem(_menuItemFileSendFTP, "FileSendFTP");
            _cmdShortcutProxy.AddItem(_menuItemFileSendWord, "FileSendWord");
            _cmdShortcutProxy.AddItem(_menuItemFileSendExcel, "FileSendExcel");
            _cmdShortcutProxy.AddItem(_menuItemFileSendPowerPoint, "FileSendPowerPoint");
            _cmdShortcutProxy.AddItem(_menuItemFileSendOutlook, "FileSendOutlook");
            _cmdShortcutProxy.AddItem(_menuItemFileSendExternalApp, "FileSendExternalApplication");
            _cmdShortcutProxy.AddItem(_menuItemFileNavigateFirst, "FileNavigateFirst");
            _cmdShortcutProxy.AddItem(_menuItemFileNavigateLast, "FileNavigateLast");
            _cmdShortcutProxy.AddItem(_menuItemFileNavigatePrevious, "FileNavigatePrevious");
            _cmdShortcutProxy.AddItem(_menuItemFileNavigateNext, "FileNavigateNext");
            _cmdShortcutProxy.AddItem(_menuItemFileNavigateOpenContainingFolder, "FileNavigateOpenContainingFolder");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureEntire, "FileScreenCaptureEntire");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureRegion, "FileScreenCaptureRegion");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureFixedRegion, "FileScreenCaptureFixedRegion");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureWindow, "FileScreenCaptureWindow");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureRegionToClipboard, "FileScreenCaptureRegionToClipboard");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureDelayedCapture, "FileScreenCaptureDelayedCapture");
            _cmdShortcutProxy.AddItem(_menuItemFileScreenCaptureRepeatLast, "FileScreenCaptureRepeatLast");

            _cmdShortcutProxy.AddItem(_menuItemViewZoomIn, "ViewZoomIn");
            _cmdShortcutProxy.AddItem(_menuItemViewZoomOut, "ViewZoomOut");
            _cmdShortcutProxy.AddItem(_menuItemViewFitWindow, "ViewFitWindow");
            _cmdShortcutProxy.AddItem(_menuItemViewActualSize, "ViewActualSize");

            _cmdShortcutProxy.AddItem(_menuItemViewZoomTo200, "ViewZoomTo200");
            _cmdShortcutProxy.AddItem(_menuItemViewZoomTo400, "ViewZoomTo400");
            _cmdShortcutProxy.AddItem(_menuItemViewZoomToSelection, "ViewZoomToSelection");
            _cmdShortcutProxy.AddItem(_menuItemViewFullScreen, "ViewFullScreen");
            _cmdShortcutProxy.AddItem(_menuItemViewProperties, "ViewProperties");
            _cmdShortcutProxy.AddItem(_menuItemViewOverviewImage, "ViewOverviewImage");
            _cmdShortcutProxy.AddItem(_menuItemViewRuler, "ViewRuler");
            _cmdShortcutProxy.AddItem(_menuItemViewGrids, "ViewGrids");
            _cmdShortcutProxy.AddItem(_menuItemViewGuideLines, "ViewGuideLines");
            _cmdShortcutProxy.AddItem(_menuItemViewVisibleShapes, "ViewVisibleShapes");
            _cmdShortcutProxy.AddItem(_menuItemViewVisibleImage, "ViewVisibleImage");

            _cmdShortcutProxy.AddItem(_menuItemEditUndo, "EditUndo");
            _cmdShortcutProxy.AddItem(_menuItemEditRedo, "EditRedo");
            _cmdShortcutProxy.AddItem(_menuItemEditCut, "EditCut");
            _cmdShortcutProxy.AddItem(_menuItemEditCopy, "EditCopy");
            _cmdShortcutProxy.AddItem(_menuItemEditPaste, "EditPaste");
            _cmdShortcutProxy.AddItem(_menuItemEditDelete, "EditDelete");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectAll, "EditSelectAll");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectNone, "EditSelectNone");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectInverse, "EditSelectInverse");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectNext, "EditSelectNext");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectPrevious, "EditSelectPrevious");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectFirst, "EditSelectFirst");
            _cmdShortcutProxy.AddItem(_menuItemEditSelectLast, "EditSelectLast");
            _cmdShortcutProxy.AddItem(_menuItemEditLock, "EditLock");
            _cmdShortcutProxy.AddItem(_menuItemEditLockAll, "EditLockAll");
            _cmdShortcutProxy.AddItem(_menuItemEditUnlock, "EditUnlock");

            _cmdShortcutProxy.AddItem(_menuItemEditAlignLeft, "EditAlignLeft");
            _cmdShortcutProxy.AddItem(_menuItemEditAlignCenter, "EditAlignCenter");
            _cmdShortcutProxy.AddItem(_menuItemEditAlignRight, "EditAlignRight");
            _cmdShortcutProxy.AddItem(_menuItemEditAlignTop, "EditAlignTop");
            _cmdShortcutProxy.AddItem(_menuItemEditAlignMiddle, "EditAlignMiddle");
            _cmdShortcutProxy.AddItem(_menuItemEditAlignBottom, "EditAlignBottom");
            _cmdShortcutProxy.AddItem(_menuItemEditSameWidth, "EditSameWidth");
            _cmdShortcutProxy.AddItem(_menuItemEditSameHeight, "EditSameHeight");
            _cmdShortcutProxy.AddItem(_menuItemEditSameSize, "EditSameSize");
            _cmdShortcutProxy.AddItem(_menuItemEditCenterHorizontal, "EditCenterHorizontal");
            _cmdShortcutProxy.AddItem(_menuItemEditCenterVertical, "EditCenterVertical");
            // The key keeps the same extra "t" as the field name.
            _cmdShortcutProxy.AddItem(_menuItemEditSpacingtHorizontalEqualSpace, "EditSpacingtHorizontalEqualSpace");
            _cmdShortcutProxy.AddItem(_menuItemEditSpacingVerticalEqualSpace, "EditSpacingVerticalEqualSpace");
            _cmdShortcutProxy.AddItem(_menuItemEditSpacingNoHorizontalSpace, "EditSpacingNoHorizontalSpace");
            _cmdShortcutProxy.AddItem(_menuItemEditSpacingNoVerticalSpace, "EditSpacingNoVerticalSpace");
            _cmdShortcutProxy.AddItem(_menuItemEditMoveForward, "EditMoveForward");
            _cmdShortcutProxy.AddItem(_menuItemEditMoveBackward, "EditMoveBackward");
            _cmdShortcutProxy.AddItem(_menuItemEditMoveToFront, "EditMoveToFront");
            _cmdShortcutProxy.AddItem(_menuItemEditMoveToBack, "EditMoveToBack");
            _cmdShortcutProxy.AddItem(_menuItemEditGroup, "EditGroup");
            _cmdShortcutProxy.AddItem(_menuItemEditUngroup, "EditUngroup");

            _cmdShortcutProxy.AddItem(_menuItemEditFormattingsCopy, "EditFormattingCopy");
            _cmdShortcutProxy.AddItem(_menuItemEditFormattingsPaste, "EditFormattingPaste");

            _cmdShortcutProxy.AddItem(_menuItemEditFlipX, "EditFlipX");
            _cmdShortcutProxy.AddItem(_menuItemEditFlipY, "EditFlipY");
            _cmdShortcutProxy.AddItem(_menuItemEditFlipXY, "EditFlipXY");

            _cmdShortcutProxy.AddItem(_menuItemEditSplitHorizontal, "EditHorizontalSplit");
            _cmdShortcutProxy.AddItem(_menuItemEditSplitVertical, "EditVerticalSplit");
            // This key is attached to the _menuItemEditSplit parent item. InitMenuItems instead
            // registers the _menuItemEditSplitWithOptions child for UICommandID.EditSplit.
            _cmdShortcutProxy.AddItem(_menuItemEditSplit, "EditSplitWithOptions");

            _cmdShortcutProxy.AddItem(_menuItemEditClosePolyline, "EditCloseShape");
            _cmdShortcutProxy.AddItem(_menuItemEditConnectPolylines, "EditConnectShapes");

            _cmdShortcutProxy.AddItem(_menuItemEditProperties, "EditProperties");
            _cmdShortcutProxy.AddItem(_menuItemEditTransformEach, "EditTransformEach");
            _cmdShortcutProxy.AddItem(_menuItemEditFillWithCurImage, "EditFillWithCurImage");
            _cmdShortcutProxy.AddItem(_menuItemEditSaveAsPicture, "EditSaveAsPicture");


            _cmdShortcutProxy.AddItem(_menuItemTextCaseUpper, "TextCaseUpper");
            _cmdShortcutProxy.AddItem(_menuItemTextCaseLower, "TextCaseLower");
            _cmdShortcutProxy.AddItem(_menuItemTextCaseTitle, "TextCaseTitle");
            _cmdShortcutProxy.AddItem(_menuItemTextCaseSentence, "TextCaseSentence");
            _cmdShortcutProxy.AddItem(_menuItemTextFind, "TextFind");
            _cmdShortcutProxy.AddItem(_menuItemTextReplace, "TextReplace");
            _cmdShortcutProxy.AddItem(_menuItemTextFindInFiles, "TextFindInFiles");


            _cmdShortcutProxy.AddItem(_menuItemEffectsShadow, "EffectsShadow");
            _cmdShortcutProxy.AddItem(_menuItemEffectsGlow, "EffectsGlow");
            _cmdShortcutProxy.AddItem(_menuItemEffectsWavyLine, "EffectsWavyLine");
            _cmdShortcutProxy.AddItem(_menuItemEffectsRoundCorners, "EffectsRoundCorners");

            _cmdShortcutProxy.AddItem(_menuItemImageInfo, "ImageInfo");
            _cmdShortcutProxy.AddItem(_menuItemImageCopy, "ImageCopyWhole");
            _cmdShortcutProxy.AddItem(_menuItemImageCopyRegion, "ImageCopyRegion");
            _cmdShortcutProxy.AddItem(_menuItemImageRepeatLastRegion, "ImageCopyRepeatLastRegion");
            _cmdShortcutProxy.AddItem(_menuItemImageCanvasConfig, "ImageConfigCanvas");
            _cmdShortcutProxy.AddItem(_menuItemImageCanvasAutoSize, "ImageCanvasAutoSize");
            _cmdShortcutProxy.AddItem(_menuItemImageFlipH, "ImageFlipH");
            _cmdShortcutProxy.AddItem(_menuItemImageFlipV, "ImageFlipV");
            _cmdShortcutProxy.AddItem(_menuItemImageNoFlip, "ImageNoFlip");

            // ImageRotate90 is the clockwise (right) item, and ImageRotate90CounterClockwise on
            // the next line is the left one.
            _cmdShortcutProxy.AddItem(_menuItemImageRotateRight90, "ImageRotate90");
            _cmdShortcutProxy.AddItem(_menuItemImageRotateLeft90, "ImageRotate90CounterClockwise");
            _cmdShortcutProxy.AddItem(_menuItemImageRotate180, "ImageRotate180");
            _cmdShortcutProxy.AddItem(_menuItemImageRotateArbitrary, "ImageRotateArbitraryAngle");
            _cmdShortcutProxy.AddItem(_menuItemImageNoRotation, "ImageNoRotation");
            _cmdShortcutProxy.AddItem(_menuItemImageSlice, "ImageSlice");
            _cmdShortcutProxy.AddItem(_menuItemImageGrid, "ImageGridOverlay");

            _cmdShortcutProxy.AddItem(_menuItemImageBrightnessContrast, "ImageBrightnessContrast");
            _cmdShortcutProxy.AddItem(_menuItemImageGrayscale, "ImageGrayscale");
            _cmdShortcutProxy.AddItem(_menuItemImageSepia, "ImageSepia");
            _cmdShortcutProxy.AddItem(_menuItemImageEmboss, "ImageEmboss");
            _cmdShortcutProxy.AddItem(_menuItemImageInvertColors, "ImageInvertColors");
            _cmdShortcutProxy.AddItem(_menuItemImageReplaceColors, "ImageReplaceColors");

            _cmdShortcutProxy.AddItem(_menuItemImageMeasureSetScale, "ImageSetScale");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasureScaleInfo, "ImageScaleInfo");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasureAddScaleBar, "ImageAddScaleBar");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasureDistance, "ImageMeasureDistance");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasureArea, "ImageMeasureArea");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasurePixels, "ImageMeasurePixels");
            _cmdShortcutProxy.AddItem(_menuItemImageMeasureDPI, "ImageMeasureDPI");


            _cmdShortcutProxy.AddItem(_menuItemToolsCustomToolItems, "ToolsCustomToolItems");
            _cmdShortcutProxy.AddItem(_menuItemToolsStylesGradients, "ToolsStylesGradients");
            _cmdShortcutProxy.AddItem(_menuItemToolsStylesDash, "ToolsStylesDash");
            _cmdShortcutProxy.AddItem(_menuItemToolsStylesArrowHeads, "ToolsStylesArrowHeads");
            _cmdShortcutProxy.AddItem(_menuItemToolsStylesBullets, "ToolsStylesBullets");
            _cmdShortcutProxy.AddItem(_menuItemToolsStylesLines, "ToolsStylesLines");
            _cmdShortcutProxy.AddItem(_menuItemToolsOptions, "ToolsOptions");
            _cmdShortcutProxy.AddItem(_menuItemToolsNumberStamps, "ToolsConfigNumberStamps");
            _cmdShortcutProxy.AddItem(_menuItemToolsLetterStamps, "ToolsConfigLetterStamps");
            _cmdShortcutProxy.AddItem(_menuItemToolsConfigPalettes, "ToolsConfigColorPalettes");
            _cmdShortcutProxy.AddItem(_menuItemToolsImportSettings, "ToolsImportSettings");
            _cmdShortcutProxy.AddItem(_menuItemToolsExportSettings, "ToolsExportSettings");
            _cmdShortcutProxy.AddItem(_menuItemToolsResetSettings, "ToolsResetSettings");

            _cmdShortcutProxy.AddItem(_menuItemToolsScreenPickColor, "ToolsScreenPickColor");
            _cmdShortcutProxy.AddItem(_menuItemToolsScreenMeasureDist, "ToolsScreenMeasureDistance");
            _cmdShortcutProxy.AddItem(_menuItemToolsScreenMeasureAngle, "ToolsScreenMeasureAngle");
            _cmdShortcutProxy.AddItem(_menuItemToolsScreenMagnifier, "ToolsScreenMagnifier");


            _cmdShortcutProxy.AddItem(_menuItemToolsWatermarkManage, "ToolsManageWatermark");
            _cmdShortcutProxy.AddItem(_menuItemToolsWatermarkBatch, "ToolsBatchWatermark");
            _cmdShortcutProxy.AddItem(_menuItemToolsWatermarkCurrentImage, "ToolsWatermarkForCurrentImage");

            _cmdShortcutProxy.AddItem(_menuItemToolsBatchConversion, "ToolsBatchImageConversion");

            _cmdShortcutProxy.AddItem(_menuItemHelpContents, "HelpContents");
            _cmdShortcutProxy.AddItem(_menuItemHelpCheckUpdates, "HelpCheckForUpdates");
        }

        /// <summary>
        /// Sets fixed shortcuts. Keys.D0 to D9 are the top-row digit keys, so Ctrl+0 fits the image
        /// to the window, Ctrl+1 shows actual size, Ctrl+2 and Ctrl+4 zoom to 200 and 400, and
        /// Ctrl+9 zooms to the selection. Keys.Oemplus is the plus/equals key beside Backspace.
        /// </summary>
        private void AssignShortCuts()
        {
            _menuItemViewZoomIn.ShortcutKeys = Keys.Control | Keys.Oemplus;
            _menuItemViewZoomOut.ShortcutKeys = Keys.Control | Keys.OemMinus;
            _menuItemViewFitWindow.ShortcutKeys = Keys.Control | Keys.D0;
            _menuItemViewActualSize.ShortcutKeys = Keys.Control | Keys.D1;

            _menuItemViewZoomTo200.ShortcutKeys = Keys.Control | Keys.D2;
            _menuItemViewZoomTo400.ShortcutKeys = Keys.Control | Keys.D4;
            _menuItemViewZoomToSelection.ShortcutKeys = Keys.Control | Keys.D9;

            // SetMenuItemShortcutString is called only for the four items bound to Oem keys (plus,
            // minus and both brackets). The digit-key items are left with the text that
            // ShortcutKeys gives them.
            ShortcutHelper.GetInstance().SetMenuItemShortcutString(_menuItemViewZoomIn);
            ShortcutHelper.GetInstance().SetMenuItemShortcutString(_menuItemViewZoomOut);

            // Ctrl+Alt+] selects the next shape and Ctrl+Alt+[ selects the previous one.
            _menuItemEditSelectNext.ShortcutKeys = Keys.Control | Keys.Alt | Keys.OemCloseBrackets;
            _menuItemEditSelectPrevious.ShortcutKeys = Keys.Control | Keys.Alt | Keys.OemOpenBrackets;

            ShortcutHelper.GetInstance().SetMenuItemShortcutString(_menuItemEditSelectNext);
            ShortcutHelper.GetInstance().SetMenuItemShortcutString(_menuItemEditSelectPrevious);
        }

        /// <summary>
        /// Fills the Recent menu and applies command-line and saved layout before the window is
        /// first shown. Then one icon from resources is shared by the window, the tray icon and the
        /// domain controller.
        /// </summary>
        private void InitUI()
        {
            _historyMng.UpdateMenuItems();
            ApplyUI();

            Icon = Properties.Resources.App;
            _notifyIconMain.Icon = Icon;
            // Passes the same Icon instance that the form and tray icon use.
            _domainController.ApplicationIcon = this.Icon;
        }

        /// <summary>
        /// Must be called after construction and before the form can close. FormMain_FormClosing
        /// and _appLayout_AskToRestart use _appRestarter without a null check.
        /// </summary>
        public void Init(AppRestarter appRestarter)
        {
            _appRestarter = appRestarter;
            // Gives the restarter the same domain controller the form uses.
            _appRestarter.DomainController = _domainController;
        }

        #endregion

        #region Events Handling

        /// <summary>
        /// Runs once, when the form first loads. Layout is done while suspended, and only then are
        /// command-line commands run, so an image opened from the command line gets the final
        /// control sizes. Title and control status are refreshed after that, so they reflect any
        /// file just opened. Hotkeys are registered next. The asynchronous settings load starts
        /// last.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears the application-wide wait cursor for the main window.
                Application.UseWaitCursor = false;
                this.SuspendLayout();
                // Suspend/Resume around this call lets the domain controller reposition its
                // controls without a layout pass for each change.
                _domainController.UpdateControlsLayout();
                this.ResumeLayout();

                ExecuteExternalCommands();

                this.UpdateAppTitle();
                this._domainController.UpdateControlStatus();

                // AppService needs both the form and the controller before RegisterHotkeys.
                // WndProc later sends every message to AppService.TryHandleHotkeys.
                AppService.Init(this, _domainController);
                AppService.RegisterHotkeys();

                // Starts to load settings asynchronously
                _asynLoader.StartLoadSettings();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Close raises FormMain_FormClosing, which may cancel it, for example while settings load
        /// or when CheckSave returns false.
        /// </summary>
        private void OnMenuItemFileExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Decides whether closing may go ahead. If settings are still loading, the close is
        /// cancelled silently. If CheckSave returns true, layout is collected and saved, and a
        /// requested restart is prepared. If it returns false, the close is cancelled and any
        /// pending restart request is dropped. If an exception is thrown, it is shown and the close
        /// continues unless e.Cancel was already set.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Cancel close if settings are loading
                if (_asynLoader.IsRunning)
                {
                    e.Cancel = true;
                    return;
                }

                // CheckSave is the same gate that ExecuteExternalCommands uses before opening a
                // file. A false result here stops both closing and restarting.
                if (_domainController.CheckSave())
                {
                    // Layout data must be copied into LayoutSettings before SaveLayout writes it
                    // out, or the last window state would not be kept.
                    _appLayout.CollectLayoutData(_domainController.LayoutSettings);
                    _domainController.SaveLayout();

                    // prepare to restart
                    if (_appRestarter.NeedRestart)
                    {
                        // Only reached after the user's work passed CheckSave, so a restart never
                        // starts over unsaved changes that CheckSave rejected.
                        _appRestarter.PrepareForRestart();
                    }
                }
                else
                {
                    // Clears the flag set by _appLayout_AskToRestart. Without this, a restart
                    // request cancelled here would still trigger a restart at a later, ordinary
                    // close.
                    _appRestarter.NeedRestart = false;
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Runs after closing has been accepted. Hotkeys are released while AppService still holds
        /// the controller. Then the controller is disposed, and the tray icon is hidden so it does
        /// not stay in the notification area.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Undoes AppService.RegisterHotkeys from FormMain_Load.
                AppService.ClearHotkeys();

                _domainController.Dispose();

                _notifyIconMain.Visible = false;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        
        /// <summary>
        /// Layout events can fire before the window handle exists, for example during
        /// InitializeComponent. Those are ignored. Every later layout pass activates the window and
        /// asks the splash screen to close, not only the first pass.
        /// </summary>
        private void FormMain_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                if (!this.IsHandleCreated)
                {
                    return;
                }

                Activate();
                SplashScreenController.CloseSplashScreen();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }       

        /// <summary>
        /// Wired to TitleChanged in InitMembers. Its only effect is to refresh the title through
        /// _titleControl.
        /// </summary>
        private void _domainController_AskToUpdateUI(object sender, EventArgs e)
        {
            try
            {
                this.UpdateAppTitle();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Copies two flags from LayoutSettings.PropertyPanel into the panel controller: one for
        /// the whole panel and one for its overview box.
        /// </summary>
        private void _domainController_AskToSetPropertyPanelVisibility(object sender, EventArgs e)
        {
            try
            {
                PropertyPanelSettings settings = _domainController.LayoutSettings.PropertyPanel;
                _propertyPanelController.Visible = settings.Visible;
                _propertyPanelController.OverviewVisible = settings.OverviewVisible;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Rebuilds File &gt; Recent each time the domain controller reports a change in its file
        /// history.
        /// </summary>
        private void _domainController_HistoryFileListChanged(object sender, EventArgs e)
        {
            try
            {
                this._historyMng.UpdateMenuItems();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
       
        /// <summary>
        /// Raised by AppLayout. It sets NeedRestart before Close, so FormMain_FormClosing can
        /// prepare the restart. If the close is then cancelled, FormClosing sets the flag back to
        /// false.
        /// </summary>
        private void _appLayout_AskToRestart(object sender, EventArgs e)
        {
            try
            {
                // restart app
                _appRestarter.NeedRestart = true;
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only File &gt; Send is subscribed to this handler, in SetupMenuEvents. The sender check
        /// lets other dropdowns share the handler without changing the external-app text.
        /// </summary>
        private void OnMenuDropDownOpening(object sender, EventArgs e)
        {
            try
            {
                if (sender == _menuItemFileSend)
                {
                    this.UpdateExternalAppMenuItemText();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Returns an empty string when the domain controller has no external app configured.
        /// Otherwise it returns extApp.Name unchanged, which UpdateExternalAppMenuItemText still
        /// checks for null or empty.
        /// </summary>
        private string ExternalAppName
        {
            get
            {
                string name = string.Empty;

                ExternalApp extApp = _domainController.ExternalApp;
                if (extApp != null)
                {
                    name = extApp.Name;
                }

                return name;
            }
        }

        private void UpdateAppTitle()
        {
            _titleControl.Update();
        }

        /// <summary>
        /// Rebuilds the External App item's caption from the base text every time, instead of
        /// appending to the current text. For example, with base text "X" and app name "Y", every
        /// opening gives "X-Y" rather than "X-Y-Y". With no app configured, it gives "X".
        /// </summary>
        private void UpdateExternalAppMenuItemText()
        {
            // The resource manager is created on first use and kept in _resources for later
            // openings.
            if (_resources == null)
            {
                _resources = new ResourceManager(typeof(FormMain));
            }

            // Reads the same resource key that ApplyResources used for this item in
            // InitializeComponent, so the base text matches the current UI culture.
            string text = _resources.GetString("_menuItemFileSendExternalApp.Text");
            string appName = this.ExternalAppName;
            if (string.IsNullOrEmpty(appName))
            {
                _menuItemFileSendExternalApp.Text = text;
            }
            else
            {
                _menuItemFileSendExternalApp.Text = text + "-" + appName;
            }
        }

        /// <summary>
        /// Acts on command-line parameters held by the CmdLineParametersObject singleton. A data
        /// file name is used only when an open-file command is also present; otherwise dataFile
        /// stays empty. The file is loaded only if CheckSave returns true. The zoom command is
        /// applied whether or not a file was opened.
        /// </summary>
        private void ExecuteExternalCommands()
        {
            CmdLineParametersObject objParams = CmdLineParametersObject.GetInstance();
            string dataFile = string.Empty;
            if (objParams.HasOpenFileCommand)
            {
                if (objParams.HasDataFileCommand)
                {
                    dataFile = objParams.DataFileName;
                }

                // This gate is the same one used by FormMain_FormClosing before closing.
                if (_domainController.CheckSave())
                {
                    _domainController.LoadImage(objParams.OpenFileName, dataFile);
                }
            }

            if (objParams.HasZoomToCommand)
            {
                _domainController.ZoomImageToExtent(objParams.ZoomToExtent);
            }
        }

        /// <summary>
        /// Applies command-line window overrides. Maximize and size are written into
        /// LayoutSettings.WindowSize before either ApplyLayout call runs. A position from the
        /// command line selects the ApplyLayout overload that takes it; otherwise the parameterless
        /// one is used.
        /// </summary>
        private void ApplyUI()
        {
            CmdLineParametersObject commandObject = CmdLineParametersObject.GetInstance();

            // window maximized
            if (commandObject.HasMaximizeWindowCommand && commandObject.ShouldMaximizeWindow)
            {
                _domainController.LayoutSettings.WindowSize.IsMaximized = true;
            }
            // window size
            if (commandObject.HasWindowSizeCommand)
            {
                // Width and height replace the values in LayoutSettings as a pair, taken from one
                // Size.
                Size size = commandObject.WindowSize;
                _domainController.LayoutSettings.WindowSize.Width = size.Width;
                _domainController.LayoutSettings.WindowSize.Height = size.Height;
            }
            // window position
            if (commandObject.HasWindowPositionCommand)
            {
                _appLayout.ApplyLayout(commandObject.WindowPosition);
            }
            else
            {
                _appLayout.ApplyLayout();
            }
        }

        /// <summary>
        /// Every window message goes to the base form first. Then AppService checks it for hotkeys
        /// that RegisterHotkeys registered. Exceptions are shown instead of being passed up into
        /// the message loop.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);

                AppService.TryHandleHotkeys(ref m);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region IMainForm Members

        /// <summary>
        /// The error display goes through BeginInvokeIfRequired, so callers off the UI thread do
        /// not touch the form directly.
        /// </summary>
        public void ShowException(Exception ex)
        {
            this.BeginInvokeIfRequired(() =>
                {
                    LogHelper.ShowError(ex);
                }
            );
        }

        /// <summary>
        /// Same as ShowException, but shows a plain message string.
        /// </summary>
        public void ShowErrorMessage(string msg)
        {
            this.BeginInvokeIfRequired(() =>
                {
                    LogHelper.ShowError(msg);
                }
            );
        }

        /// <summary>
        /// Fills all three balloon properties inside the same BeginInvokeIfRequired call that shows
        /// the balloon, so icon, title and text are set together before ShowBalloonTip. The title
        /// is always Constants.AppName, and the timeout is always Constants.NotifyIconTimeout.
        /// </summary>
        public void ShowNotifyBalloon(string msg, ToolTipIcon iconType)
        {
            this.BeginInvokeIfRequired(() =>
                {
                    _notifyIconMain.BalloonTipIcon = iconType;
                    _notifyIconMain.BalloonTipTitle = Interface.Constants.AppName;
                    _notifyIconMain.BalloonTipText = msg;
                    _notifyIconMain.ShowBalloonTip(Interface.Constants.NotifyIconTimeout);
                }
            );
        }

        /// <summary>
        /// Same as ShowNotifyBalloon, with the icon fixed to ToolTipIcon.Info.
        /// </summary>
        public void ShowInfoBalloon(string msg)
        {
            this.BeginInvokeIfRequired(() =>
                {
                    _notifyIconMain.BalloonTipIcon = ToolTipIcon.Info;
                    _notifyIconMain.BalloonTipTitle = Interface.Constants.AppName;
                    _notifyIconMain.BalloonTipText = msg;
                    _notifyIconMain.ShowBalloonTip(Interface.Constants.NotifyIconTimeout);
                }
            );
        }

        /// <summary>
        /// Unlike the other IMainForm members, this one does not go through BeginInvokeIfRequired,
        /// so it must be called on the UI thread.
        /// </summary>
        public void ApplyLayoutToMainWindow()
        {
            _appLayout.ApplyLayout();
        }

        /// <summary>
        /// Refreshes the controls that depend on loaded settings: extended buttons, arrowhead
        /// controls and general control status. It uses BeginInvokeIfRequired, so callers may run
        /// off the UI thread.
        /// </summary>
        public void OnLoadingCompleted()
        {
            this.BeginInvokeIfRequired(() =>
                {
                    _domainController.UpdateExtendedButtons();
                    _domainController.UpdateControlWithArrowHeads();
                    _domainController.UpdateControlStatus();
                }
            );
        }
        #endregion
    }
}
