using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Controls;
using valsaVia.Document;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Native;
using valsaVia.Render;
using valsaVia.Utility;
using ImageType = valsaVia.Interface.ImageType;
using Timer = System.Windows.Forms.Timer;

namespace valsaVia.Domain
{
    /// <summary>
    /// The main controller for the application. UI events dealwith in the GUI layer are delegated to the
    /// appropriate controller to handle..
    /// </summary>
    public class DomainController : IDomainController, IDisposable, IConfigure
    {
        #region Fields

        #region UI Controls

        private readonly MainImageControl _mainImageControl;
        private readonly MainToolbarControl _mainToolbarControl;
        private readonly MainToolboxControl _mainToolboxControl;
        private readonly MainStatusBarControl _mainStatusbarControl;
        private readonly MainPropertyControl _mainPropertyControl;

        #endregion

        #region Controllers

        private AppCommandManager _cmdManager;
        #endregion

        #region Document Holders
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;

        #endregion

        #region Other Controllers

        private readonly DialogResources _dialogResources;
        private readonly LayoutManager _layoutManager;
        private readonly NewImageController _newImageController;
        private readonly ImageProjectManager _projectManager;
        private readonly DocumentControl _docControl;
        private readonly ExportImageController _imgExporter;
        private readonly FullScreenViewController _fullScreenViewController;
        private readonly AppEnvironment _appEnv;
        private readonly PositioningController _positioningController;
        private readonly SysService _sysService;
        private readonly PrintController _printController;
        private readonly PropertyDialogController _propertyDialogController;
        private readonly ShapeEffectController _shapeEffectController;
        private readonly ImagePersister _imgPersister;
        private readonly OptionsController _optionsController;
        private readonly ConfigStyleController _configStyleController;
        private readonly CustomToolItemController _customToolItemController;
        private readonly ToolBoxManager _toolboxMng;
        private readonly EditController _edtController;
        private readonly ImageOperationController _imageOperationController;
        private readonly DialogFactory _dialogFactory;
        private readonly HistoryFileManager _historyFileManager;
        private readonly IWin32Window _owner;
        private DragNDropController _dragFileController;
        private Timer _timerPicture;
        
        private readonly ScreenCaptureController _screenCaptureController;
        private ScreenOperationController _fullScreenOperationController;
        private readonly CommandShortcutController _commandShortcutController;
        private readonly ShapePictureSaver _shapePictureSaver;
        private readonly SnapshotController _snapshotController;
        private readonly WatermarkController _watermarkController;
        private readonly SliceImageController _sliceImageController;
        private readonly BatchImageConversionController _batchImageConversionController;
        private readonly KnowAboutMsgBoxController _knowAboutMsgBoxController;
        private readonly ImportExportSettingsController _importExportSettingsController;
        private readonly ExternalAppController _externalAppController;
        private OfficeController _officeController;
        private readonly StampController _stampController;
        private readonly ConfigShapeProperties _configShapeProperties;
        private readonly ControllersProxy _controllersProxy;
        private readonly SaveAsController _saveAsController;
        private readonly FindReplaceController _findReplaceController;
        private readonly ReplaceColorsController _replaceColorsController;

        #endregion

        private bool _disposed;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainController"/> class.
        /// </summary>
        /// <param name="frmOwner">Owner window.</param>
        /// <param name="imgControl">The main image control that hosts the picture box.</param>
        /// <param name="mainToolbarControl">The main toolbar control.</param>
        /// <param name="mainToolboxControl">The main toolbox control.</param>
        /// <param name="mainPropertyControl">The main property control.</param>
        /// <param name="mainStatusBarControl">The main status bar control.</param>
        public DomainController(IWin32Window frmOwner, MainImageControl imgControl, MainToolbarControl mainToolbarControl
            , MainToolboxControl mainToolboxControl, MainPropertyControl mainPropertyControl, MainStatusBarControl mainStatusBarControl)
        {
            // The build order matters. Several controllers take objects built just above them,
            // SystemEnv is filled before the command manager, and late-bound links are set
            // afterwards in the Init methods.
            this._owner = frmOwner;
            IMainForm frm = this._owner as IMainForm;
            this._appEnv = AppEnvironment.GetInstance();
            // The checkerboard singleton is loaded from settings before any picture is drawn.
            CheckerboardProvider.GetInstance().UpdateData(this._appEnv.AppSettings.Layout.Checkerboard);

            NewImageFileNameCreator.Init(this._appEnv.AppSettings.NewImageSettings, this._appEnv.AppSettings.
                ScreenCaptureSettings);
            // The WinForms timer ticks through the UI message loop. Its first tick therefore comes
            // only after this constructor has returned and all controllers exist.
            InitTimer();
            this._mainImageControl = imgControl;
            this._mainToolbarControl = mainToolbarControl;
            this._mainToolboxControl = mainToolboxControl;
            this._mainStatusbarControl = mainStatusBarControl;
            this._mainPropertyControl = mainPropertyControl;
            this._picBox = this._mainImageControl.PicBoxControl;
            this._dialogResources = new DialogResources(this);
            this._toolboxMng = new ToolBoxManager(this._mainToolboxControl);
            this._layoutManager = new LayoutManager(frm, this._appEnv, this._mainImageControl, this._toolboxMng);
            this._newImageController = new NewImageController(this._appEnv.AppSettings.NewImageSettings, this._appEnv.AppSettings.PageSizes, this._appEnv.AppSettings.GeneralSettings);
            this._projectManager = new ImageProjectManager(this._appEnv.AppSettings.CommonExportImageSettings);
            this._docControl = new DocumentControl(this._appEnv.AppSettings.NumberStampSettings, 
                this._appEnv.AppSettings.LetterStampSettings, this._projectManager.VisibilitySettings);
            this._docControl.SetDefaultExportImageSettings(this._appEnv.AppSettings.CommonExportImageSettings);
            this._knowAboutMsgBoxController = new KnowAboutMsgBoxController(this._appEnv.AppSettings, this._owner);
            this._fullScreenOperationController = new ScreenOperationController(frmOwner, this._appEnv.AppSettings.ScreenCaptureSettings, this._appEnv.AppSettings.ScreenOperationSettings, this._knowAboutMsgBoxController);
            this._picDoc = this._docControl.Document;
            // The document is bound to the picture box before any controller that takes both is
            // created.
            this._picDoc.SetPictureBox(this._picBox);
            // The view applies the document's highlighters each time it rebuilds its image.
            this._picBox.FinalImageModifier = new DocumentImageModifier(this._picDoc);
            this._imgExporter = new ExportImageController(this._picBox, this._picDoc, this._owner);
            this._fullScreenViewController = new FullScreenViewController(frmOwner, this._picBox, this._picDoc);
            this._positioningController = new PositioningController(this._picBox);

            this._sysService = new SysService();
            this._sysService.Init(this._dialogResources.OpenFileDialog, this._dialogResources.SaveFileDialog,
                this._dialogResources.FolderBrowserDialog);

            this._configShapeProperties = new ConfigShapeProperties(this._appEnv.SpecialCharSymbols);
            this._printController = new PrintController(this._dialogResources.PrintDialog, this._picBox, this._picDoc, this._owner);
            this._imgPersister = new ImagePersister(this._dialogResources.OpenFileDialog, this._dialogResources.SaveFileDialog,
                this._mainStatusbarControl.ProgressUpdater);
            this._commandShortcutController = new CommandShortcutController(this._appEnv.AppSettings.ShortcutSettings);
            this._optionsController = new OptionsController(this._appEnv, this._sysService, this._commandShortcutController, this._owner);
            this._dialogFactory = new DialogFactory(this._appEnv, this._sysService, this._dialogResources, 
                this._fullScreenOperationController, this._projectManager, this._picDoc, this._picBox);
            // The edit controller needs the concrete Document type, so the document from
            // DocumentControl must be that class.
            this._edtController = new EditController(this._picBox, this._toolboxMng, (Document.Document)this._picDoc, 
                this._sysService, this._dialogFactory, this._appEnv.GetSettingsForEditor(), this._positioningController, 
                this._configShapeProperties);
            // The editor starts on the document's active layer.
            this._edtController.SetEdit(this._docControl.ActiveLayerName);
            this._configStyleController = new ConfigStyleController(this._appEnv, this._sysService, this._dialogFactory,
                this._picBox, this._picDoc, this._owner);
            this._customToolItemController = new CustomToolItemController(this._appEnv, this._sysService, 
                this._dialogFactory, this._layoutManager.ExtendedButtonsProvider, this._edtController, this._owner);
            this._imageOperationController = new ImageOperationController(this._picBox, this._picDoc, this._edtController.CommandManager, this._owner);
            this._propertyDialogController = new PropertyDialogController(this._edtController, this._sysService, this._dialogFactory, this._picDoc, this._appEnv.Gradients, this._appEnv.DashCollections, 
                this._appEnv.SpecialCharSymbols, this._appEnv.LineArrowHeads, this._appEnv.LineStyleCollections);
            this._shapeEffectController = new ShapeEffectController(this._edtController, this._dialogFactory);
            this._controllersProxy = new ControllersProxy(this._owner, this._picBox, this._picDoc, this._edtController, this._projectManager, this._dialogFactory);
            this._historyFileManager = new HistoryFileManager(this._appEnv);
            this._saveAsController = new SaveAsController();
            this._findReplaceController = new FindReplaceController(this._edtController, this._dialogFactory);
            this._replaceColorsController = new ReplaceColorsController(this._owner, this._dialogFactory, this._picBox, this._picDoc);

            // SystemEnv holds the global lookups used by dialogs and controls elsewhere. It is
            // filled before the command manager and the later controllers are created.
            SystemEnv sysEnv = SystemEnv.GetInstance();
            sysEnv.RecentFonts = new HistoryFontManager(this._appEnv);
            sysEnv.SystemColorPalettes = this._appEnv.ColorPalettes;
            sysEnv.EditSettings = this._appEnv.AppSettings.EditSettings;
            sysEnv.GeneralSettings = this._appEnv.AppSettings.GeneralSettings;
            // This controller is published as the global configuration service.
            sysEnv.Configure = this;
            sysEnv.ConfigureSettingsService = new ConfigureSettingsService();
            sysEnv.CurrentPicDoc = this._picDoc;
            sysEnv.PicBox = this._picBox;
            sysEnv.TextLists = this._appEnv.AppSettings.TextLists;
            sysEnv.MainForm = frm;
            sysEnv.FileService = this._sysService;
            sysEnv.ImageProjectManager = this._projectManager;
            sysEnv.ImageExporter = this._imgExporter;
            sysEnv.Gradients = this._appEnv.Gradients;
            sysEnv.DialogFactory = this._dialogFactory;

            this._cmdManager = new AppCommandManager(this._appEnv, this, this._mainImageControl,
                this._edtController, this._positioningController, this._projectManager, this._controllersProxy.CurrentFolderFiles, this._picDoc);
            this._shapePictureSaver = new ShapePictureSaver(this._appEnv.AppSettings.ShapeAsPictureSettings, this._picDoc, this._picBox, this._sysService);

            this._snapshotController = new SnapshotController(this._picBox, this._docControl, this._dialogFactory,
                this._owner);
            this._watermarkController = new WatermarkController(this._owner, this._appEnv, this._picBox, this._picDoc, 
                this._edtController.CommandManager, this._sysService,
                this._dialogFactory, this._projectManager);
            this._batchImageConversionController = new BatchImageConversionController(this._owner, this._appEnv,
                this._sysService, this._dialogFactory);
            this._sliceImageController = new SliceImageController(this._owner, this._appEnv, this._picBox, this._picDoc, 
                this._projectManager, this._sysService, this._dialogFactory);

            this._importExportSettingsController = new ImportExportSettingsController(this._owner, this._appEnv,
                this._sysService, this._commandShortcutController);

            this._externalAppController = new ExternalAppController(this._owner, this._appEnv, this._dialogFactory,
                this._optionsController, this._imgExporter);
            this._officeController = new OfficeController(this._appEnv.AppSettings, this._imgExporter,
                this._projectManager, frm);
            this._screenCaptureController = new ScreenCaptureController(this._owner, this, this._externalAppController, this._appEnv.AppSettings, this._appEnv.Watermarks, this._knowAboutMsgBoxController);
            this._stampController = new StampController(this._owner, this._appEnv.AppSettings, this._sysService,
                this._dialogFactory, this._appEnv.Gradients, this._appEnv.DashCollections, this._appEnv.LineArrowHeads,
                this._appEnv.LineStyleCollections, this._picBox, this._picDoc);

            InitMembers();
            InitMainControllers();
            InitEditController();
            InitDragDropController();
        }

        private void InitMembers()
        {
            // The dialog factory is created before the watermark controller exists, so the link is
            // made here once both are built.
            this._dialogFactory.Init(this._watermarkController);
            // Shape properties are created before the property dialog controller, so that
            // dependency is also supplied late.
            this._configShapeProperties.Init(this._owner, this._propertyDialogController);
        }

        private void InitMainControllers()
        {
            this._mainStatusbarControl.Init(this._picBox, this._projectManager, this._appEnv.AppSettings.Layout.RulerSettings);
            this._mainPropertyControl.Init(this._picBox, this._picDoc, this._dialogFactory, this._edtController, this._sysService,
                this._appEnv.DashCollections, this._appEnv.SpecialCharSymbols, this._appEnv.LineArrowHeads, this._appEnv.LineStyleCollections);
            this._mainPropertyControl.AskToClose += _mainPropertyControl_AskToClose;
            this._mainPropertyControl.AskToCloseOverview += _mainPropertyControl_AskToCloseOverview;
            ((Control)this._mainImageControl.PicBoxControl).ContextMenuStrip = this._dialogResources.ContextMenuImageOperation;
            this._mainToolbarControl.Init(this, this._picBox, this._cmdManager);
            this._mainToolboxControl.ExtendedButtonsProvider = this._layoutManager.ExtendedButtonsProvider;
            this._toolboxMng.SelectedButtonChanged += _toolboxMng_SelectedButtonChanged;
            // The app starts with the default tool selected and the toolbar reset.
            ClearActionSession(true);
        }

        private void InitEditController()
        {
            this._edtController.AskToUpdateUICommandStatus += _edtController_AskToUpdateUICommandStatus;
            this._edtController.AskToModifyShapeProperty += _edtController_AskToModifyShapeProperty;
            this._edtController.AfterCancelCreateShape += _edtController_AfterCancelCreateShape;
            this._edtController.AskToCancelCopyImageRegion += _edtController_AskToCancelCopyImageRegion;
            this._edtController.AskToCopyImageRegion += _edtController_AskToCopyImageRegion;
            this._edtController.AskToCancelSetLengthScale += _edtController_AskToCancelSetLengthScale;
            this._edtController.AskToExitFormatPainterSession += _edtController_AskToExitFormatPainterSession;
        }

        private void InitDragDropController()
        {
            // The drag-and-drop controller is created last, once the status bar progress updater
            // and dialog resources are ready. The dialog resources then route drops to it.
            this._dragFileController = new DragNDropController(this._mainImageControl, this, this._dialogResources, 
                this._picBox, this._mainStatusbarControl.ProgressUpdater);
            this._dialogResources.DragNDropHandler = this._dragFileController;
        }

        private void InitTimer()
        {
            this._timerPicture = new Timer();
            this._timerPicture.Interval = 1000;
            this._timerPicture.Tick += OnTimerTick;
            this._timerPicture.Start();
        }

        #region Destructor and Dispose
        ~DomainController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed members are released only on an explicit Dispose. From the finalizer they may
        /// already be collected, so that path only sets the flag. A second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }
            if (disposing)
            {
                // The timer is stopped first so no tick reaches a controller whose resources are
                // already released.
                this._timerPicture.Stop();
                this._timerPicture.Dispose();
                this._dialogFactory.Dispose();
                this._layoutManager.ReleaseResources();
                // The office controller is disposed once and cleared, so it is never disposed
                // twice.
                if (this._officeController != null)
                {
                    this._officeController.Dispose();
                    this._officeController = null;
                }
                // The checkerboard is a shared singleton, so releasing it here affects every user
                // of it.
                CheckerboardProvider.GetInstance().ReleaseResources();
            }
            this._disposed = true;
        }
        #endregion

        #region Events that the controller fires to UI
        /// <summary>
        /// Raised when [ask to update control status].
        /// </summary>
        public event EventHandler AskToUpdateControlStatus;

        /// <summary>
        /// Raised when [title changed].
        /// </summary>
        public event EventHandler TitleChanged;

        /// <summary>
        /// Raised when [ask to set property panel visibility].
        /// </summary>
        public event EventHandler AskToSetPropertyPanelVisibility;

        /// <summary>
        /// Raised when history file list changed.
        /// </summary>
        public event EventHandler HistoryFileListChanged;

        /// <summary>
        /// Raised when [ask to update shortcuts].
        /// </summary>
        public event EventHandler AskToUpdateShortcuts;
        #endregion

        #region Commands
        /// <summary>
        /// Prompts for new image.
        /// </summary>
        public bool NewFile()
        {
            Image image = null;
            CanvasSettings canvasSettings = null;
            bool isBlankImage = false;
            this._newImageController.PromptNewImage(out image, out isBlankImage, out canvasSettings);
            // A cancelled new-image dialog returns without a save prompt. The user is asked to
            // save only once an image is actually ready to replace the current one.
            if (image == null)
            {
                return false;
            }
            if (!this.CheckSave())
            {
                return false;
            }

            if (this.LoadNewImage(image, isBlankImage, canvasSettings))
            {
                FireEvent_TitleChanged();
            }
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Show a file dialog and open the file chosen.
        /// </summary>
        public bool OpenFile()
        {
            // An empty result means the dialog was cancelled. Once a path is chosen this returns
            // true whether or not it loaded; only a cancelled dialog returns false.
            string imageFile = this._imgPersister.ChooseImageFileToOpen();
            if(imageFile == String.Empty)
            {
                return false;
            }
            if(this.LoadImage(imageFile))
            {
                FireEvent_HistoryFileListChanged();
                FireEvent_TitleChanged();
            }
            
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Reopen the current file.
        /// </summary>
        public bool ReopenFile()
        {
            bool result = false;
            // A new file has no path on disk to reload from.
            if(!this._projectManager.HasProject || this._projectManager.IsNewFile)
            {
                return false;
            }
            string imageFile = this._projectManager.FilePath;
            if(!File.Exists(imageFile))
            {
                return false;
            }
            //保存当前控件状态
            RectangleF ext = this.CurrentImageExtent;
            float zoom = this._picBox.ImageSpaceConverter.ZoomFactor;
            int cx, cy;
            this._picBox.ImageSpaceConverter.GetDisplayPosition(out cx, out cy);
            
            string prompt = Properties.Resources.DomainController_ConfirmSaveBeforeReopen;
            // This uses the reopen-specific prompt and then passes false below, so the user is
            // asked only once.
            if(!this.CheckSave(prompt)) //保存
            {
                return false;
            }
            if(this.LoadImageInCurrentApplication(imageFile, String.Empty, false))
            {
                // The saved zoom and display position are restored only after a successful load.
                // On failure the picture box keeps whatever state the load left.
                this._picBox.ZoomToFactor(zoom, cx, cy);
                result = true;
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Closes the current file.
        /// </summary>
        public bool CloseFile()
        {
            bool result = false;
            if(this.CheckSave())
            {
                this.CloseCurrentDocument();
                FireEvent_TitleChanged();
                result = true;
            }
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Save the current image.
        /// </summary>
        public bool SaveFile()
        {
            bool result = false;
            if(this.InternalSaveFile())
            {
                this._mainStatusbarControl.UpdateStatusBar();
                FireEvent_TitleChanged();
                result = true;
            }
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Save the current image to a different file name.
        /// </summary>
        public bool SaveFileAs()
        {
            bool result = false;
            string imageFile = null;
            ImageType saveImageType;
            // This is read before the save-as call so the branch reflects whether the document had
            // never been saved before this call.
            bool isNewFile = this._projectManager.IsNewFile;
            if(this._saveAsController.SaveCurrentDocumentAs(this._docControl, this._edtController, 
                out imageFile, out saveImageType))
            {
                if(isNewFile) 
                {
                    // Associated settings are kept per image file. A valsaVia file carries its own,
                    // so only other image types get them refreshed for the new path.
                    if(saveImageType != ImageType.IPDX)
                    {
                        _docControl.UpdateDocAssociatedSettings(imageFile);
                    }
                    this._projectManager.SetImageFile(imageFile, false, true, null);
                    this._controllersProxy.CurrentFolderFiles.UpdateFileList();
                    this._historyFileManager.AddFileToHistory(imageFile);
                    FireEvent_HistoryFileListChanged();
                    FireEvent_TitleChanged();
                    this._edtController.IsDirty = false;
                    UpdateControlStatus();
                    return true;
                }
                else
                {
                    // Saving an existing document under its own path, compared ignoring case,
                    // needs no reload. Only the dirty flag is cleared.
                    if(imageFile.Equals(_projectManager.FilePath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this._edtController.IsDirty = false;
                        UpdateControlStatus();
                        return true;
                    }
                    // Saving under a different path reloads from that path so the project, folder
                    // list and history follow the new file. The data file name is derived from the
                    // new image path. Saving already happened, so no save prompt is passed.
                    string dataFile = UtilAppImage.ConstructDataFileName(imageFile);
                    result = LoadImageInCurrentApplication(imageFile, dataFile, false);
                    this._mainStatusbarControl.UpdateStatusBar();
                    FireEvent_TitleChanged();
                    result = true;
                }
            }
            // A cancelled Save As writes nothing, so the edits stay unsaved.
            if(result)
            {
                this._edtController.IsDirty = false;
            }
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Export the current image.
        /// </summary>
        public bool ExportFile()
        {
            bool result = false;
            if(!CheckCanvas())
            {
                return false;
            }
            CommonExportImageSettings commonSettings = this._appEnv.AppSettings.CommonExportImageSettings;
            ExportImageSettings expData = this._docControl.GetExportImageSettingsForCurrentDocument();
            FormExportImage frm = (FormExportImage)this._dialogFactory.FetchDialog("Dialog_ExportImage");
            frm.Init(_picBox, _picDoc, _projectManager, commonSettings, expData);
            if(frm.ShowDialog(this._owner) == DialogResult.OK) 
            {
                string strFolder;
                frm.GetSettings(expData, out strFolder);
                // The folder actually used for export is kept on the project for the next export.
                this._projectManager.ActualExportImageFolder = strFolder;
                CheckChangeOnExportImageSettings(expData);
                this._mainStatusbarControl.UpdateStatusBar();
                FireEvent_TitleChanged();
                result = true;
            }
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Extract the image file stored in the current valsaVia File.
        /// </summary>
        public bool ExtractImageFile()
        {
            bool result = false;
            string imageFile = String.Empty;
            // The path of the extracted file comes back through the reference and is shown in the
            // balloon.
            if(IPDXFileHelper.ExtractImageFile(this._projectManager, ref imageFile))
            {
                string msgSucceed = String.Format(Properties.Resources.DomainController_SucceedExtractImage, 
                    imageFile);
                SystemEnv.GetInstance().ShowInfoBalloon(msgSucceed);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Upload the current image to FTP site.
        /// </summary>
        public bool SendFtp()
        {
            bool result = false;
            if(!CheckCanvas())
            {
                return false;
            }
            FormFtpImage frm = (FormFtpImage)this._dialogFactory.FetchDialog("Dialog_FtpImage");
            frm.Init(_picBox, _picDoc, _docControl.AssociatedSettings.FtpImageData, this._appEnv.FtpConnectionInfo);
            if(frm.ShowDialog(this._owner) == DialogResult.OK) 
            {
                frm.GetSettings(_docControl.AssociatedSettings.FtpImageData);
                frm.GetFtpConnInfo(this._appEnv.FtpConnectionInfo);
                result = true;
            }
            // The status bar is refreshed whether or not the upload dialog was confirmed.
            this._mainStatusbarControl.UpdateStatusBar();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Send the current image to word.
        /// </summary>
        public bool SendWord()
        {
            bool result = false;
            if(CheckCanvas())
            {
                // The wait cursor is restored when the using block ends, even if the send throws.
                using (new AutoWaitCursor())
                {
                    result = this._officeController.SendCurrentImageToWord();
                }
            }
            return result;
        }

        /// <summary>
        /// Send the current image to excel.
        /// </summary>
        public bool SendExcel()
        {
            bool result = false;
            if(CheckCanvas())
            {
                using (new AutoWaitCursor())
                {
                    result = this._officeController.SendCurrentImageToExcel();
                }
            }
            return result;
        }

        /// <summary>
        /// Send the current image to powerpoint.
        /// </summary>
        public bool SendPowerPoint()
        {
            bool result = false;
            if(CheckCanvas())
            {
                using (new AutoWaitCursor())
                {
                    result = this._officeController.SendCurrentImageToPowerPoint();
                }
            }
            return result;
        }

        /// <summary>
        /// Send the current image to outlook mail.
        /// </summary>
        public bool SendOutlook()
        {
            bool result = false;
            if(CheckCanvas())
            {
                using (new AutoWaitCursor())
                {
                    result = this._officeController.SendCurrentImageToOutlook();
                }
            }
            return result;
        }

        /// <summary>
        /// Send the current image to a external app.
        /// </summary>
        public bool SendExternalApp()
        {
            bool result = false;
            if(CheckCanvas())
            {
                using (new AutoWaitCursor())
                {
                    result = this._externalAppController.SendCurrentImageToExternalApp();
                }
            }
            return result;
        }

        /// <summary>
        /// Open the first file in the current folder if the current image file is in 
        /// a directory.
        /// </summary>
        /// <returns>True if the function succeeds. Otherwise False.</returns>
        public bool OpenFirstFileInCurrentFolder()
        {
            bool result = false;
            string strFile = this._controllersProxy.CurrentFolderFiles.FirstFile;
            // The folder listing may be out of date, so the file is checked again on disk before
            // it is opened.
            if(!String.IsNullOrWhiteSpace(strFile) && File.Exists(strFile))
            {
                result = this.OpenFile(strFile);
            }           
            return result;
        }

        /// <summary>
        /// Open the last file in the current folder if the current image file is in 
        /// a directory.
        /// </summary>
        /// <returns>True if the function succeeds. Otherwise False.</returns>
        public bool OpenLastFileInCurrentFolder()
        {
            bool result = false;
            string strFile = this._controllersProxy.CurrentFolderFiles.LastFile;
            if(!String.IsNullOrWhiteSpace(strFile) && File.Exists(strFile))
            {
                result = this.OpenFile(strFile);
            }           
            return result;
        }

        /// <summary>
        /// Open the previous file in the current folder if the current image file is in 
        /// a directory.
        /// </summary>
        /// <returns>True if the function succeeds. Otherwise False.</returns>
        public bool OpenPreviousFileInCurrentFolder()
        {
            bool result = false;
            string strFile = this._controllersProxy.CurrentFolderFiles.PreviousFile;
            if(!String.IsNullOrWhiteSpace(strFile) && File.Exists(strFile))
            {
                result = this.OpenFile(strFile);
            }           
            return result;
        }

        /// <summary>
        /// Open the next file in the current folder if the current image file is in 
        /// a directory.
        /// </summary>
        /// <returns>True if the function succeeds. Otherwise False.</returns>
        public bool OpenNextFileInCurrentFolder()
        {
            bool result = false;
            string strFile = this._controllersProxy.CurrentFolderFiles.NextFile;
            if(!String.IsNullOrWhiteSpace(strFile) && File.Exists(strFile))
            {
                result = this.OpenFile(strFile);
            }           
            return result;
        }

        /// <summary>
        /// Opens the location of the image's folder.
        /// </summary>
        public bool OpenContainingFolder()
        {
            bool result = false;
            if(!this._projectManager.HasProject)
            {
                return false;
            }
            // A never-saved image has no path to reveal, so it returns false.
            if(this._projectManager.IsNewFile)
            {
                return false;
            }
            string path = this._projectManager.FilePath;
            if(File.Exists(path))
            {
                // Explorer opens on the containing folder with the file passed along.
                UtilProcess.OpenFileExplorer(Path.GetDirectoryName(path), path);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Captures the entire screen.
        /// </summary>
        public bool CaptureEntireScreen()
        {
            bool result = this._screenCaptureController.CaptureEntireScreen();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Captures a region of the screen.
        /// </summary>
        public bool CaptureScreenRegion()
        {
            bool result = this._screenCaptureController.CaptureScreenRegion();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Captures a fixed region of the screen.
        /// </summary>
        public bool CaptureScreenFixedRegion()
        {
            bool result = this._screenCaptureController.CaptureScreenFixedRegion();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Captures the screen window.
        /// </summary>
        public bool CaptureScreenWindow()
        {
            bool result = this._screenCaptureController.CaptureScreenWindow();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Captures screen region to the Windows clipboard.
        /// </summary>
        public bool CaptureScreenRegionToClipboard()
        {
            bool result = this._screenCaptureController.CaptureScreenRegionToClipboard();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Delays the capture.
        /// </summary>
        public bool DelayedCapture()
        {
            bool result = this._screenCaptureController.DelayedCapture();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Captures the screen according to the latest way.
        /// </summary>
        public bool CaptureScreenRepeatLast()
        {
            bool result = this._screenCaptureController.RepeatLastCapture();
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Creates the snapshot.
        /// </summary>
        public bool CreateSnapshot()
        {
            bool result = false;
            if(this._snapshotController.CreateSnapshot())
            {
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Restores the snapshot.
        /// </summary>
        public bool RestoreSnapshot()
        {
            bool isCanceled = false;
            bool result = this._snapshotController.RestoreSnapshot(out isCanceled);
            // A cancelled restore also clears the editor and marks the document dirty, just as a
            // successful restore does. Only the restore result is returned.
            if(result || isCanceled)
            {
                // After a restore the editor's old selection and state no longer match the
                // document, so they are cleared and the whole image is shown.
                this._edtController.Clear();
                this._edtController.IsDirty = true;
                this._picBox.ZoomToFullExtent();
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Prints the image.
        /// </summary>
        public bool PrintFile()
        {
            this._printController.Print();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Clears the history items.
        /// </summary>
        public bool ClearHistory()
        {
            this._historyFileManager.ClearItems();
            FireEvent_HistoryFileListChanged();
            // Clearing the history is written to settings at once, not at shutdown.
            this._appEnv.SaveSettings();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom in the image viewer.
        /// </summary>
        public bool ZoomIn()
        {
            this._picBox.ZoomIn();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom out the image viewer.
        /// </summary>
        public bool ZoomOut()
        {
            this._picBox.ZoomOut();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom to actual size (100% zoom)
        /// </summary>
        public bool Zoom2ActualSize()
        {
            this._picBox.ZoomTo(1.0f);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom to 200% zoom.
        /// </summary>
        public bool ZoomTo200Percent()
        {
            this._picBox.ZoomTo(2.0f);
            UpdateControlStatus();
            return true;
        }
        
        /// <summary>
        /// Zoom to 400% zoom.
        /// </summary>
        public bool ZoomTo400Percent()
        {
            this._picBox.ZoomTo(4.0f);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom to selection.
        /// </summary>
        public bool ZoomToSelection()
        {
            bool result = false;
            if(ZoomHelper.ZoomToSelection(this._picBox, this._picBox.ImageSpaceConverter, this._edtController))
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Zoom to the full extent of the image.
        /// </summary>
        public bool Zoom2FullExt()
        {
            this._picBox.ZoomTo(-1.0f);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Zoom the image to full screen mode.
        /// </summary>
        public bool Zoom2FullScreen()
        {
            this._fullScreenViewController.ShowImage();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of property panel.
        /// </summary>
        public bool TogglePropertyPanelVisibility()
        {
            this._appEnv.AppSettings.Layout.PropertyPanel.ToggleVisibility();
            FireEvent_AskToSetPropertyPanelVisibility();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of the overview image.
        /// </summary>
        public bool ToggleOverviewImageVisibility()
        {
            PropertyPanelSettings prop = this._appEnv.AppSettings.Layout.PropertyPanel;
            // When the panel is hidden, the overview request shows both the panel and the overview
            // rather than toggling an overview nobody can see.
            if(prop.Visible)
            {
                prop.ToggleOverviewVisibility();
            }
            else
            {
                prop.Visible = true;
                prop.OverviewVisible = true;
            }            
            FireEvent_AskToSetPropertyPanelVisibility();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of ruler.
        /// </summary>
        public bool ShowRuler()
        {
            this._mainImageControl.RulerVisible = !this._mainImageControl.RulerVisible;
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of grids.
        /// </summary>
        public bool ShowGrids()
        {
            this._positioningController.GridVisible = !this._positioningController.GridVisible;
            // A redraw is needed only when an image is shown. The toggle itself always takes
            // effect.
            if(this._picBox.HasImageOpened)
            {
                this._picBox.RefreshImage();
            }
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of guidelines.
        /// </summary>
        public bool ShowGuideLines()
        {
            this._positioningController.GuideLineVisible = !this._positioningController.GuideLineVisible;
            if(this._picBox.HasImageOpened)
            {
                this._picBox.RefreshImage();
            }
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggle visibility of the image side.
        /// </summary>
        public bool ToggleImageVisibility()
        {
            this._projectManager.ToggleImageVisibility();
            if(this._picBox.HasImageOpened)
            {
                this._picBox.RefreshImage();
                this._mainPropertyControl.RefreshOverviewImage();
            }
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Toggles the shapes visibility.
        /// </summary>
        public bool ToggleShapesVisibility()
        {
            this._projectManager.ToggleShapesDataVisibility();
            if(this._picBox.HasImageOpened)
            {
                // Hidden shapes are deselected so no invisible shape stays selected and editable.
                if(!this._projectManager.VisibilitySettings.ShapesVisible)
                {
                    this._edtController.SelectNone();
                }                               
                this._picBox.RefreshImage();
                this._mainPropertyControl.RefreshOverviewImage();
            }
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Un-do Last Operation.
        /// </summary>
        public bool UndoEdit()
        {
            this._edtController.Undo();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Re-do Last Operation.
        /// </summary>
        public bool RedoEdit()
        {
            this._edtController.Redo();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Cut selected shapes.
        /// </summary>
        public bool EditCutSelection()
        {
            this._edtController.Cut();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Copy selected shapes.
        /// </summary>
        public bool EditCopyShape()
        {
            this._edtController.Copy();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Paste contents in the Windows clipboard.
        /// </summary>
        public bool EditPaste()
        {
            bool result = false;
            // With no image open, paste creates a new image from the clipboard instead of pasting
            // shapes into a canvas.
            if(HasImageOpened)
            {
                string strError = string.Empty;
                result = this._edtController.Paste(ref strError);
                // An error is shown only when the paste failed and the editor supplied a message,
                // so a silent refusal stays silent.
                if(!result && !string.IsNullOrWhiteSpace(strError))
                {
                    LogHelper.ShowError(strError);
                }
            }
            else
            {
                result = this.NewImageFromClipboard();
            }          
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Deletes the current selection.
        /// </summary>
        public bool EditDeleteSelection()
        {
            this._edtController.DeleteSelection();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select all the shapes.
        /// </summary>
        public bool EditSelectAll()
        {
            this._edtController.SelectAll();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Don't select any shapes.
        /// </summary>
        public bool EditSelectNone()
        {
            this._edtController.SelectNone();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select inverse of the current selection.
        /// </summary>
        public bool EditSelectInverse()
        {
            this._edtController.SelectInverse();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select the next shape.
        /// </summary>
        public bool EditSelectNext()
        {
            this._edtController.SelectNext();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select the previous shape.
        /// </summary>
        public bool EditSelectPrevious()
        {
            this._edtController.SelectPrevious();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select the first shape.
        /// </summary>
        public bool EditSelectFirst()
        {
            this._edtController.SelectFirst();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Select the last shape.
        /// </summary>
        public bool EditSelectLast()
        {
            this._edtController.SelectLast();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Lock selected shapes.
        /// </summary>
        /// <returns></returns>
        public bool EditLock()
        {
            this._edtController.LockSelectedShapes();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Lock all shapes.
        /// </summary>
        /// <returns></returns>
        public bool EditLockAll()
        {
            this._edtController.LockAllShapes();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Unlock the shapes.
        /// </summary>
        public bool EditUnlock()
        {
            this._edtController.UnlockShapes();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Edit properties of the current shapes.
        /// </summary>
        /// <returns></returns>
        public bool EditCurrentShapeProperties()
        {
            this._propertyDialogController.ShowProperties(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Enter format painter session.
        /// </summary>
        /// <returns></returns>
        public bool EditEnterFormatPainterSession()
        {
            try 
            {
                // The formatting of the selected shapes is copied before the painter button is
                // pushed. The painter session needs its source format ready by the time the
                // button-change handler runs.
                FormatPainterHelper.CopyFormattingToContainer(this._edtController.SelectedShapes);
                this._toolboxMng.PushDefaultButton(SubActionType.FormatPainter);
                this._mainImageControl.Focus();
            }
            finally 
            {
                UpdateControlStatus();
                // The cursor is reset even when copying the formatting throws.
                Cursor.Current = Cursors.Default;
            } 
            return true;
        }

        /// <summary>
        /// Exit format painter current session.
        /// </summary>
        /// <returns></returns>
        public bool EditExitFormatPainterSession(bool updateToolbox = true)
        {
            // The toolbox is reset only when the caller asks. The toolbox's own change handler
            // passes false to avoid re-entering the toolbox.
            this.ClearActionSession(updateToolbox);
            if(updateToolbox)
            {
                this._toolboxMng.PushDefaultButton(SubActionType.Unknown);
            }
            return true;
        }

        /// <summary>
        /// Copy the formatting of current shape.
        /// </summary>
        /// <returns></returns>
        public bool EditFormatCopy()
        {
            bool result = false;
            if(this._edtController.CopyFormatting())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Paste the buffered format to current shapes.
        /// </summary>
        /// <returns></returns>
        public bool EditFormatPaste()
        {
            this._edtController.PasteFormatting();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Edit the shape with a menu.
        /// </summary>
        public bool EditTransformShape()
        {
            bool result = false;
            if(this._controllersProxy.ShapeTransformController.TransformShape())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fills the shapes with current image.
        /// </summary>
        public bool EditFillWithCurrentImage()
        {
            return this._edtController.FillWithCurrentImage();
        }

        /// <summary>
        /// Saves the selected shapes as different picture files.
        /// </summary>
        public bool EditSaveAsPicture()
        {
            List<IShape> shapes = this._edtController.GetSelectedShapesInZOrder();
            return this._shapePictureSaver.SaveShapesAsPicture(shapes);
        }

        /// <summary>
        /// Adds the current shapes to toolbox.
        /// </summary>
        public bool EditAddToToolbox()
        {
            bool result = false;
            if(this._customToolItemController.AddCurrentShapesToToolbox())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Adds shape as watermark.
        /// </summary>
        public bool EditAddAsWatermark()
        {
            bool result = false;
            if(this._watermarkController.AddShapesAsWatermark(this._edtController.SelectedShapes))
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Show measurement for current shape.
        /// </summary>
        public bool EditShowMeasurementForShape()
        {
            return this._edtController.ShowMeasurementForCurrentShape();
        }

        /// <summary>
        /// Move the current shape forward one position.
        /// </summary>
        public bool EditMoveForward()
        {
            this._edtController.MoveShapesForward();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Move the current shape backward one position.
        /// </summary>
        public bool EditMoveBackward()
        {
            this._edtController.MoveShapesBackward();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Move the current shape to the front.
        /// </summary>
        public bool EditMoveToFront()
        {
            this._edtController.MoveShapesToFont();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Move the current shape to the back.
        /// </summary>
        public bool EditMoveToBack()
        {
            this._edtController.MoveShapesToBack();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Finishes the current editing operation.
        /// </summary>
        /// <returns></returns>
        public bool EditFinishOperation()
        {
            this._edtController.FinishEdit();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Cancel the current editing operation.
        /// </summary>
        /// <returns></returns>
        public bool EditCancelOperation()
        {
            this._edtController.CancelEdit();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the left border.
        /// </summary>
        public bool EditAlignLeft()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignLeft);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the center of the their bounding rectangle.
        /// </summary>
        public bool EditAlignCenter()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignCenter);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the right border.
        /// </summary>
        public bool EditAlignRight()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignRight);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the top border.
        /// </summary>
        public bool EditAlignTop()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignTop);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the middle of the their bounding rectangle.
        /// </summary>
        public bool EditAlignMiddle()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignMid);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Align all selected objects to the bottom border.
        /// </summary>
        public bool EditAlignBottom()
        {
            this._edtController.AlignShapes(ObjectsAlignType.AlignBottom);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Stretch all selected objects to the width of the last object.
        /// </summary>
        public bool EditSameWidth()
        {
            this._edtController.MakeShapesSameSize(SameSizeOption.SameWidth);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Stretch all selected objects to the height of the last object.
        /// </summary>
        public bool EditSameHeight()
        {
            this._edtController.MakeShapesSameSize(SameSizeOption.SameHeight);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Stretch all selected objects to the size of the last object.
        /// </summary>
        public bool EditSameSize()
        {
            this._edtController.MakeShapesSameSize(SameSizeOption.SameSize);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Centralize the selected shapes horizontally to the canvas.
        /// </summary>
        public bool EditCentralizeHorizontal()
        {
            this._edtController.CentralizeShapes(CentralizeOption.CentralizeHorizontal);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Centralize the selected shapes vertically to the canvas.
        /// </summary>
        public bool EditCentralizeVertical()
        {
            this._edtController.CentralizeShapes(CentralizeOption.CentralizeVertical);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Set the space between objects equal horizontally.
        /// </summary>
        public bool EditSpacingEqualHorizontalSpace()
        {
            this._edtController.MakeEqualSpace(EqualSpaceOption.MakeEqualHorizontalSpace);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Set the space between objects equal vertically.
        /// </summary>
        public bool EditSpacingEqualVerticalSpace()
        {
            this._edtController.MakeEqualSpace(EqualSpaceOption.MakeEqualVerticalSpace);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Remove the spaces between objects horizontally.
        /// </summary>
        public bool EditSpacingRemoveHorizontalSpace()
        {
            this._edtController.RemoveHorizontalSpace();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Remove the spaces between objects vertically.
        /// </summary>
        public bool EditSpacingRemoveVerticalSpace()
        {
            this._edtController.RemoveVerticalSpace();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Group up the shapes that have been selected.
        /// </summary>
        public bool EditGroup()
        {
            this._edtController.GroupSelectedShapes();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Ungroup the shapes.
        /// </summary>
        public bool EditUngroup()
        {
            this._edtController.UngroupSelectedShape();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Split a treated polygon by a roughly hand-crafted curve.
        /// </summary>
        public bool EditSplit()
        {
            bool result = false;
            if(this._controllersProxy.SplitShapeController.InteractiveSplitShape(this._appEnv.AppSettings.SplitShapeSettings))
            {
                result = true;
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Horizontal split a treated polygon.
        /// </summary>
        public bool EditHorizontalSplit()
        {
            bool result = false;
            if(this._controllersProxy.SplitShapeController.HorizontalSplitShape(this._appEnv.AppSettings.SplitShapeSettings))
            {
                result = true;
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Vertical split a treated polygon.
        /// </summary>
        public bool EditVerticalSplit()
        {
            bool result = false;
            if(this._controllersProxy.SplitShapeController.VerticalSplitShape(this._appEnv.AppSettings.SplitShapeSettings))
            {
                result = true;
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Save current properties as default ones.
        /// </summary>
        public bool EditSavePropertiesAsDefault()
        {
            bool result = false;
            // Defaults can be taken from a single current shape only. With none, an error is shown
            // and nothing is collected.
            if(this._edtController.CurrentShape == null)
            {
                UtilMsgBox.ShowErrorMsg(Properties.Resources.DomainController_ErrNoShape);
            }
            else if(UtilMsgBox.ShowConfirmMsg2(Properties.Resources.DomainController_ConfirmSaveAsDefaultProperties) 
                == DialogResult.Yes)
            {
                // The current shape's style is copied into the drawing settings that new shapes
                // start from.
                UtilShape.CollectDefaultSettinsFromShape(this._appEnv.AppSettings.DrawingSettings,
                    this._edtController.CurrentShape);
                result = true;
            }
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Set shadow to current shapes.
        /// </summary>
        public bool EditSetShadow()
        {
            this._shapeEffectController.ApplyShadowToCurrentShapes();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Remove the shadow from the selected shapes.
        /// </summary>
        public bool EditUnsetShadow()
        {
            bool result = false;
            if(this._edtController.UnsetShadowForSelectedShapes())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Flips the selected shape alone X axe.
        /// </summary>
        public bool EditXFlip()
        {
            bool result = false;
            if(this._edtController.FlipShapes(FlipResult.XFlip))
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Flips the selected shape alone Y axe.
        /// </summary>
        public bool EditYFlip()
        {
            bool result = false;
            if(this._edtController.FlipShapes(FlipResult.YFlip))
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Flips the selected shape along both the X and Y axes.
        /// </summary>
        public bool EditXYFlip()
        {
            bool result = false;
            if(this._edtController.FlipShapes(FlipResult.XYFlip))
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Closes the current shape by connecting its first point and last one together.
        /// </summary>
        public bool EditCloseShape()
        {
            bool result = false;
            if(this._edtController.CloseShape())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Connect current shapes forming a closed shape.
        /// </summary>
        public bool EditConnectShapes()
        {
            bool result = false;
            if(this._edtController.ConnectPolylines())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sets the shadow.
        /// </summary>
        public bool EffectsSetShadow()
        {
            this._shapeEffectController.ShowShadowDialog(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Sets the glow.
        /// </summary>
        public bool EffectsSetGlow()
        {
            this._shapeEffectController.ShowGlowDialog(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Sets the wavy line.
        /// </summary>
        public bool EffectsSetWavyLine()
        {
            this._shapeEffectController.ShowWavyLineDialog(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Sets the round corners.
        /// </summary>
        public bool EffectsSetRoundCorners()
        {
            this._shapeEffectController.ShowRoundCornerDialog(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Switch text of all chars to uppercase.
        /// </summary>
        public bool TextToUpperCase()
        {
            this._edtController.ChangeCurrentTextToUpperCase();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Switch text of all chars to lowercase.
        /// </summary>
        public bool TextToLowerCase()
        {
            this._edtController.ChangeCurrentTextToLowerCase();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Switch text of all chars to title case.
        /// </summary>
        public bool TextToTitleCase()
        {
            this._edtController.ChangeCurrentTextToTitleCase();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Switch text of all chars to sentence case.
        /// </summary>
        public bool TextToSentenceCase()
        {
            this._edtController.ChangeCurrentTextToSentenceCase();
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Find sepecified text in text shapes.
        /// </summary>
        public bool FindText()
        {
            this._findReplaceController.FindText();
            return true;
        }

        /// <summary>
        /// Replaces specified text by a new one in text shapes.
        /// </summary>
        public bool ReplaceText()
        {
            this._findReplaceController.ReplaceText();
            return true;
        }

        /// <summary>
        /// Finds the text in files.
        /// </summary>
        public bool FindTextInFiles()
        {
            this._findReplaceController.FindTextInFiles();
            return true;
        }

        /// <summary>
        /// Show the image information.
        /// </summary>
        public bool ShowImageInformation()
        {
            Bitmap bmp = this._picBox.GetOriginalImage();
            string strFile = this._projectManager.FilePath;
            FormImageInfo frm = (FormImageInfo)this._dialogFactory.FetchDialog("Dialog_ImageInfo");
            frm.Init(bmp, strFile, this._picBox.CanvasSize);
            frm.ShowDialog(this._owner);
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Copy the image to clipboard.
        /// </summary>
        public bool CopyWholeImageToClipboard()
        {
            try
            {
                // The wait cursor is set for the clipboard export and is always restored in
                // finally.
                Cursor.Current = Cursors.WaitCursor;
                this._imgExporter.ExportImageToClipboard();
            }
            finally
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Copies the image region to clipboard.
        /// </summary>
        public bool CopyImageRegionToClipboard()
        {
            try
            {
                // The hint is shown only when the user has not asked to skip it. The toolbox
                // button then starts the interactive region selection, and the copy happens later
                // in the region-copy handler.
                this._knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_CopyImageRegion");
                this._toolboxMng.PushDefaultButton(SubActionType.CopyImageRegion);
                this._mainImageControl.Focus();
            }
            finally
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Copies the last image region to clipboard.
        /// </summary>
        public bool CopyLastImageRegionToClipboard()
        {
            bool result = false;
            try
            {
                // The last region is reused only if one was stored by an earlier region copy.
                // Otherwise nothing is copied and false is returned.
                if(this._picDoc.HasImageCopyRegionDefined)
                {
                    Rectangle rect = this._picDoc.ImageCopyRegion;
                    this._imgExporter.ExportImageToClipboard(rect, false);
                    this._mainImageControl.Focus();
                    result = true;
                }
            }
            finally
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Shows the image position on map.
        /// </summary>
        public bool ShowImagePositionOnMap()
        {
            bool result = false;
            try
            {
                ImageGPSData gpsData = this._docControl.Document.BasicMetaData.GPSData;
                FormMap frm = (FormMap)this._dialogFactory.FetchDialog("Dialog_Map");
                frm.Init(gpsData);
                frm.ShowDialog(this._owner);
                result = true;
            }
            finally
            {
                UpdateControlStatus();
            }
            return result;
        }

        /// <summary>
        /// Configure Canvas information.
        /// </summary>
        public bool ConfigCanvas()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                FormConfigCanvas frm = this.FetchFormConfigCanvas();
                DialogResult dr = frm.ShowDialog(this._owner);
                // OK with no change returns true without touching the canvas. The canvas is
                // applied and the document marked dirty only when the dialog reports an edit.
                if(dr == DialogResult.OK && frm.IsDirty)
                {
                    CanvasSettings data = new CanvasSettings();
                    frm.CollectData(data);
                    this._imageOperationController.SetCanvas(data);
                    this._mainImageControl.RefreshRuler();
                    this._edtController.IsDirty = true;
                    UpdateControlStatus();
                }
                result = (dr == DialogResult.OK);
            }           
            return result;
        }

        /// <summary>
        /// Automatic adjust the size of the canvas to fit the area of the shapes.
        /// </summary>
        public bool AutoSizeCanvas()
        {
            bool result = false;
            this._imageOperationController.AutoSizeCanvas();
            this._mainImageControl.RefreshRuler();
            this._edtController.IsDirty = true;            
            UpdateControlStatus();
            return result;
        }

        /// <summary>
        /// Flips the current image horizontally around the Y-axis.
        /// </summary>
        public bool FlipImageHorizontally()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.HorizontalFlipImage();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Flips the current image vertically around the X-axis.
        /// </summary>
        public bool FlipImageVertically()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.VerticalFlipImage();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Cancels the image flipping.
        /// </summary>
        public bool FlipImageNoFlip()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                // The document is marked dirty only if undoing the flip changed something, while
                // the command still reports success.
                if(this._imageOperationController.SetImageToNoFlip())
                {
                    this._edtController.IsDirty = true;
                }
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Slices the current image.
        /// </summary>
        public bool SliceImage()
        {
            bool result = false;
            if(this._sliceImageController.SliceImage())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sets the grid image overlay.
        /// </summary>
        public bool ConfigImageGridOverlay()
        {
            bool result = false;
            ConfigImageGridOverlayController controller = new ConfigImageGridOverlayController(this._controllersProxy,
                this._appEnv, (CommandManager)this._edtController.CommandManager);               
            if (controller.ConfigGridOverlay())
            {
                this._edtController.IsDirty = true;
                this._edtController.FireEventContentChanged();
                UpdateControlStatus();
                result = true;
            }
            // The picture box is redrawn whether or not the grid dialog was confirmed.
            this._picBox.RefreshImage();
            return result;
        }

        /// <summary>
        /// Adjusts the brightness contrast.
        /// </summary>
        public bool AjustImageBrightnessContrast()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                try
                {
                    FormImageBrightnessContrast frm = 
                        (FormImageBrightnessContrast)this._dialogFactory.FetchDialog("Dialog_ImageBrightnessContrast");
                    frm.Init((ImageDisplaySettings)this._docControl.Document.ImageSettings);
                    if(frm.ShowDialog(this._owner) == DialogResult.OK)
                    {
                        BrightnessContrastAdjustment data = new BrightnessContrastAdjustment();
                        frm.GetData(data);
                        this._imageOperationController.SetBrightnessContrast(data);
                        this._edtController.IsDirty = true;
                    }
                    // Once the dialog has been shown the command reports true, even if the user
                    // cancelled. Only OK changes the image.
                    result = true;
                }
                finally
                {
                    UpdateControlStatus();
                }
            }
            return result;
        }

        /// <summary>
        /// Adjusts the hue saturation.
        /// </summary>
        public bool AjustImageHueSaturation()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                try
                {
                    FormImageHueSaturation frm = 
                        (FormImageHueSaturation)this._dialogFactory.FetchDialog("Dialog_ImageHueSaturation");
                    frm.Init((ImageDisplaySettings)this._docControl.Document.ImageSettings);
                    if(frm.ShowDialog(this._owner) == DialogResult.OK)
                    {
                        HueSaturationAdjustment data = new HueSaturationAdjustment();
                        frm.GetData(data);
                        this._imageOperationController.SetHueSaturation(data);
                        this._edtController.IsDirty = true;
                    }
                    result = true;
                }
                finally
                {
                    UpdateControlStatus();
                }
            }
            return result;
        }

        /// <summary>
        /// Turns the image to grayscale.
        /// </summary>
        public bool MakeGrayscaleImage()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.MakeGrayscaleImage();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Turns the image to sepia.
        /// </summary>
        public bool MakeSepiaImage()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.MakeSepiaImage();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Apply Emboss Effect.
        /// </summary>
        public bool ApplyEmbossToImage()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                try 
                {
                    FormImageEmbossEffect frm = 
                        (FormImageEmbossEffect)this._dialogFactory.FetchDialog("Dialog_ImageEmboss");
                    frm.Init((ImageDisplaySettings)this._docControl.Document.ImageSettings);
                    if(frm.ShowDialog(this._owner) == DialogResult.OK)
                    {
                        EmbossSettings data = new EmbossSettings();
                        frm.GetData(data);
                        this._imageOperationController.ApplyEmboss(data);
                        this._edtController.IsDirty = true;
                    }
                    result = true;
                }
                finally
                {
                    UpdateControlStatus();
                }
            }
            return result;
        }

        /// <summary>
        /// Invert the colors of the image.
        /// </summary>
        public bool InvertImageColor()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.InvertImageColors();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Replaces the image color.
        /// </summary>
        public bool ReplaceImageColor()
        {
            bool result = false;
            ColorReplacementSettings data;
            if(this._replaceColorsController.ReplaceColors(out data))
            {
                this._imageOperationController.SetColorReplacement(data);
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rotate the image right 90°.
        /// </summary>
        public bool RotateImageRight90()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                // Angles are in degrees and are applied from the current rotation: 90 for right,
                // -90 for left, 180 for a half turn, as the method summaries state.
                this._imageOperationController.RotateImageFromCurrent(90);
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rotate the image left 90°.
        /// </summary>
        public bool RotateImageLeft90()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.RotateImageFromCurrent(-90);
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rotate the image 180°.
        /// </summary>
        public bool RotateImage180()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.RotateImageFromCurrent(180);
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rotates the image by an arbitrary angle.
        /// </summary>
        public bool RotateImageByArbitraryAngle()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                if(this._imageOperationController.RotateImageByArbitraryAngle())
                {
                    this._edtController.IsDirty = true;
                    UpdateControlStatus();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels the image rotation.
        /// </summary>
        public bool RotateImageNoRotation()
        {
            bool result = false;
            if(this._projectManager.CheckImageVisible())
            {
                this._imageOperationController.SetImageNoRotation();
                this._edtController.IsDirty = true;
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Defines the length scale on image.
        /// </summary>
        public bool DefineLengthScaleOnImage()
        {
            bool result = false;
            try 
            {
                // This only starts the interactive scale tool. The scale is defined later, when
                // the user finishes on the image.
                this._knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_SetImageLengthScale");
                this._toolboxMng.PushDefaultButton(SubActionType.DefineImageLengthScale);
                this._mainImageControl.Focus();
                result = true;
            }
            finally 
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Configures the image length scale.
        /// </summary>
        public bool ConfigImageLengthScale()
        {
            return this._edtController.ConfigImageLengthScale();
        }

        /// <summary>
        /// Adds the scale bar.
        /// </summary>
        public bool AddScaleBar()
        {
            return this._edtController.CreateScaleBar();
        }

        /// <summary>
        /// Measures the image distance.
        /// </summary>
        public bool MeasureImageDistance()
        {
            bool result = false;
            try 
            {
                this._knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_MeasureDistance");
                this._toolboxMng.PushDefaultButton(SubActionType.MeasureImageDistance);
                this._mainImageControl.Focus();
                result = true;
            }
            finally 
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Measures the image area.
        /// </summary>
        public bool MeasureImageArea()
        {
            bool result = false;
            try
            {
                this._knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_MeasureArea");
                this._toolboxMng.PushDefaultButton(SubActionType.MeasureImageArea);
                this._mainImageControl.Focus();
                result = true;
            }
            finally 
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Measures the image distance in pixels.
        /// </summary>
        public bool MeasureImageDistanceInPixels()
        {
            bool result = false;
            try
            {
                this._toolboxMng.PushDefaultButton(SubActionType.MeasureImageDistanceInPixels);
                this._mainImageControl.Focus();
                result = true;
            }
            finally 
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Measures the image distance with Dpi.
        /// </summary>
        public bool MeasureImageDistanceWithDPI()
        {
            bool result = false;
            try
            {
                this._toolboxMng.PushDefaultButton(SubActionType.MeasureImageDistanceWithDPI);
                this._mainImageControl.Focus();
                result = true;
            }
            finally 
            {
                UpdateControlStatus();
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// Shows Options dialog.
        /// </summary>
        public bool ConfigOptions()
        {
            bool result = false;
            if(this._optionsController.Config(this._dialogFactory))
            {
                this.UpdateWithCurrentOptions();
                // Settings are persisted only when the options dialog was confirmed.
                this._appEnv.SaveSettings();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Imports the settings.
        /// </summary>
        public bool ImportSettings()
        {
            bool result = this._importExportSettingsController.ImportSettings();
            if(result)
            {
                // After import the tool session is cleared before the options and layout are
                // reapplied. SettingsChanged is raised last so listeners see the final settings.
                this.ClearActionSession();
                this.UpdateWithCurrentOptions();
                this.UpdateWithCurrentLayout();
                SystemEnv.GetInstance().MessageCenter.FireEvent(SysEventType.SettingsChanged, this);
            }
            return result;
        }

        /// <summary>
        /// Exports the settings.
        /// </summary>
        public bool ExportSettings()
        {
            //全部导出
            return this._importExportSettingsController.ExportSettings(true);
        }

        /// <summary>
        /// Resets the settings.
        /// </summary>
        public bool ResetSettings()
        {
            bool result = this._importExportSettingsController.ResetSettings();
            if(result)
            {
                // Reset follows the same order as import: clear the session, apply options and
                // layout, then broadcast.
                this.ClearActionSession();
                this.UpdateWithCurrentOptions();
                this.UpdateWithCurrentLayout();
                SystemEnv.GetInstance().MessageCenter.FireEvent(SysEventType.SettingsChanged, this);
            }
            return result;
        }

        /// <summary>
        /// Configures the custom tool buttons.
        /// </summary>
        public bool ConfigCustomToolItems()
        {
            bool result = false;
            if(this._customToolItemController.Config())
            {
                result = true;
            }
            return result;
        }
    
        /// <summary>
        /// Configures the gradients.
        /// </summary>
        public bool ConfigGradients()
        {
            return this._configStyleController.ConfigGradients();
        }

        /// <summary>
        /// Configures the line dashes.
        /// </summary>
        public bool ConfigLineDashes()
        {
            return this._configStyleController.ConfigLineDashes();
        }

        /// <summary>
        /// Configures the line arrowheads.
        /// </summary>
        public bool ConfigLineArrowHeads()
        {
            return this._configStyleController.ConfigLineArrowHeads();
        }

        /// <summary>
        /// Configures the line styles.
        /// </summary>
        public bool ConfigLineStyles()
        {
            return this._configStyleController.ConfigLineStyles();
        }

        /// <summary>
        /// Configures the marker styles.
        /// </summary>
        public bool ConfigMarkerStyles()
        {
            return true;
        }

        /// <summary>
        /// Configures the number stamps.
        /// </summary>
        public bool ConfigNumberStamps()
        {
            bool result = false;
            if(this._stampController.ConfigNumberStamps())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Configures the letter stamps.
        /// </summary>
        public bool ConfigLetterStamps()
        {
            bool result = false;
            if(this._stampController.ConfigLetterStamps())
            {
                UpdateControlStatus();
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Configures the color palettes.
        /// </summary>
        public bool ConfigColorPalettes()
        {
            return this._configStyleController.ConfigColorPalettes();
        }

        /// <summary>
        /// Configures the bullets.
        /// </summary>
        public bool ConfigBullets()
        {
            return this._configStyleController.ConfigBullets();
        }

        /// <summary>
        /// Manages the watermarks.
        /// </summary>
        public bool ManageWatermarks()
        {
            return this._watermarkController.EditSystemWatermarks();
        }

        /// <summary>
        /// Batches the watermarks.
        /// </summary>
        public bool BatchWatermark()
        {
            return this._watermarkController.BatchWatermark();
        }

        /// <summary>
        /// Sets the watermark for current image.
        /// </summary>
        public bool SetWatermarkForCurrentImage()
        {
            bool result = false;
            // The watermark dialog opens only when an image is visible, because the condition
            // short-circuits.
            if(this._projectManager.CheckImageVisible() && this._watermarkController.SetWatermarkForCurrentImage())
            {
                this._picBox.RefreshImage();
                this._edtController.IsDirty = true;
                this._edtController.FireEventContentChanged();
                UpdateControlStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Batches the image conversion.
        /// </summary>
        public bool BatchImageConversion()
        {
            return this._batchImageConversionController.BatchConversion();
        }

        /// <summary>
        /// Measures the screen distance.
        /// </summary>
        public bool MeasureScreenDistance()
        {
            return this._fullScreenOperationController.MeasureScreenDistance();
        }

        /// <summary>
        /// Measures the angle on screen.
        /// </summary>
        public bool MeasureAngleOnScreen()
        {
            return this._fullScreenOperationController.MeasureScreenAngle();
        }

        /// <summary>
        /// Picks the color on screen.
        /// </summary>
        public bool PickColorOnScreen()
        {
            return this._fullScreenOperationController.PickColorOnScreen();
        }

        /// <summary>
        /// Magnifies the screen.
        /// </summary>
        public bool MagnifyScreen()
        {
            return this._fullScreenOperationController.MagnifyScreen();
        }

        /// <summary>
        /// Help topics.
        /// </summary>
        public bool ShowHelpContents()
        {
            //in the directory of .exe
            if (File.Exists(Path.Combine(Application.StartupPath, this._appEnv.HelpFileName)))
            {
                AppHelp.ShowChm(this._appEnv.HelpFileName);
            }
            return true;
        }

        /// <summary>
        /// Help to show the "about" dialog box.
        /// </summary>
        public bool ShowHelpAbout()
        {
            using (FormAbout frm = new FormAbout())
            {
                frm.ShowDialog(this._owner);
            }          
            return true;
        }

        /// <summary>
        /// Checks the software updates.
        /// </summary>
        public bool CheckSoftwareUpdates()
        {
            UpdatesChecker updateesChecker = new UpdatesChecker(this._owner);
            return updateesChecker.CheckForUpdates();
        }

        /// <summary>
        /// Does an action.
        /// </summary>
        /// <param name="idCommand">The id command.</param>
        public bool DoAction(UICommandID idCommand)
        {
            return this._cmdManager.DoAcion(idCommand);
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <returns></returns>
        public Dictionary<UICommandID, CommandDef> GetCommands()
        {
            return this._cmdManager.GetCommands();
        }
        #endregion

        /// <summary> 
        /// Update the status of UI Controls.
        /// </summary>
        public void UpdateControlStatus()
        {
            // Command states are refreshed first. The toolbox, property panel and status bar then
            // follow the same image and shape state, and the UI event is raised last.
            this._cmdManager.UpdateCommandStatus();
            this._toolboxMng.SetStatus(this._picBox.HasImageOpened, this._edtController.CurrentShape);
            this._mainPropertyControl.UpdateControlStatus();
            this._mainStatusbarControl.UpdateStatusBar();
            this.FireEvent_AskToUpdateControlStatus();
        }

        /// <summary>
        /// Loads the image in valsaVia format.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        /// <returns></returns>
        public bool LoadImage(string imageFile)
        {
            return this.LoadImage(imageFile, String.Empty);
        }

        /// <summary>
        /// Loads the image.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        public bool LoadImage(Bitmap bmp, Stream stream, string imageName)
        {
            if(bmp == null || stream == null)
            {
                return false;
            }
            bool result = false;
            if(!CheckSave())
            {
                return false;
            }
            using (new AutoWaitCursor())
            {
                // A collection runs before decoding so memory from the previous image is freed
                // while a large bitmap is being loaded.
                GC.Collect();
                if(this.LoadNewImage(bmp, stream, imageName))
                {
                    FireEvent_TitleChanged();
                    result = true;
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Loads the image.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        /// <param name="dataFile">The data file.</param>
        /// <returns></returns>
        public bool LoadImage(string imageFile, string dataFile)
        {
            if(String.IsNullOrEmpty(imageFile))
            {
                LogHelper.ShowError(Properties.Resources.DomainController_ErrFileNameEmpty);
                return false;
            }
            if(!File.Exists(imageFile))
            {
                LogHelper.ShowError(String.Format(Properties.Resources.DomainController_ErrFileNotExist, imageFile));
                return false;
            }

            // Opening the file that is already current is refused. Paths are compared ignoring
            // case and spaces, so "C:\A b.png" and "c:\ab.png" count as the same file. Reopening
            // goes through LoadImageInCurrentApplication directly to get past this check.
            if(UtilString.EqualsByRemovingSpaces(imageFile, this._projectManager.FilePath, 
                StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            
            bool result = this.LoadImageInCurrentApplication(imageFile, dataFile);
            // The data file and image file are deleted only if they sit in the temp folder. This
            // runs whether or not the load succeeded.
            UtilFile.RemoveFileIfInTempFolder(dataFile);
            UtilFile.RemoveFileIfInTempFolder(imageFile);

            return result;
        }

        /// <summary>
        /// Loads the bitmap captured from screen.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <returns></returns>
        public bool LoadScreenCaptureBitmap(Bitmap bmp)
        {
            bool result = false;
            if(bmp == null)
            {
                return false;
            }
            // On success the picture box takes ownership of the captured bitmap. On failure nobody
            // else refers to it, so it is disposed here.
            if(this.LoadNewImage(bmp))
            {
                FireEvent_TitleChanged();
                result = true;
            }
            else if(bmp != null)
            {
                bmp.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Checks whether to save the current image.
        /// </summary>
        /// <returns></returns>
        public bool CheckSave()
        {
            string prompt = Properties.Resources.DomainController_ConfirmSave;           
            return this.CheckSave(prompt);
        }

        /// <summary>
        /// Checks whether to save the current image.
        /// </summary>
        /// <param name="strMsg">The string MSG.</param>
        /// <returns></returns>
        public bool CheckSave(string strMsg)
        {
            bool result = false;
            // With nothing loaded there is nothing to lose, so callers may always proceed.
            if(!this._projectManager.HasProject)
            {
                return true;
            }
            bool isNewFile = this._projectManager.IsNewFile;
            // A new, never-saved file always prompts, even when nothing was edited, because its
            // content exists only in memory.
            if(this._edtController.IsDirty || isNewFile)
            {
                // The window is restored first so the modal prompt is not hidden behind a
                // minimized main form.
                UtilForm.RestoreWindowFromMinimized(this._owner);
                switch(UtilMsgBox.ShowConfirmMsg3(strMsg))
                {
                    // Cancel leaves the result false, so the caller keeps the current document.
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        // The caller continues only if the save succeeds. Cancelling the save
                        // dialog for a new file returns false and aborts the pending open, close
                        // or new.
                        result = this.SaveFile();
                        break;
                    case DialogResult.No:
                        result = true;
                        break;
                }
            }
            else 
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Opens the specified image file.
        /// </summary>
        /// <param name="file">The file.</param>
        public bool OpenFile(string file)
        {
            if(file == string.Empty)
            {
                return false;
            }
            if(this.LoadImage(file))
            {
                FireEvent_HistoryFileListChanged();
                FireEvent_TitleChanged();
            }
            
            UpdateControlStatus();
            return true;
        }

        /// <summary>
        /// Initializes the UI controls.
        /// </summary>
        public void InitUIControls()
        {
            // The toolbox buttons must exist before the toolbox becomes the picture box's edit
            // toolbar.
            this._toolboxMng.InitButtons();
            this._mainImageControl.PicBoxControl.EditToolbar = this._toolboxMng;
            this._mainImageControl.Init(this._projectManager.VisibilitySettings);
        }

        /// <summary>
        /// Updates the layout of controls.
        /// </summary>
        public void UpdateControlsLayout()
        {
            this._layoutManager.ApplyLayout();
        }

        /// <summary>
        /// Updates the extended buttons.
        /// </summary>
        public void UpdateExtendedButtons()
        {
            this._layoutManager.ApplyExtendedButtons();
        }

        /// <summary>
        /// Updates the control with arrow heads.
        /// </summary>
        public void UpdateControlWithArrowHeads()
        {
            this._mainPropertyControl.UpdateControlWithCurrentOptions();
        }

        /// <summary>
        /// Saves the layout.
        /// </summary>
        public void SaveLayout()
        {
            // Live layout data is collected into the settings before they are saved. The startup
            // language is written separately to the brief-info file.
            this._layoutManager.UpdateLayoutData();
            this._appEnv.SaveSettings();
            AppBriefInfoManager.StartUpLanguage = CurrentCultureCode;
            AppBriefInfoManager.SaveToFile();
            this._customToolItemController.SaveDataWithExtendedButtonsProvider(this._layoutManager.ExtendedButtonsProvider);
        }

        /// <summary>
        /// Zoom to extents of the image.
        /// </summary>
        /// <param name="r">The r.</param>
        public void ZoomImageToExtent(RectangleF r)
        {
            // Empty or inverted rectangles are ignored, so a zero-size extent never reaches the
            // zoom.
            if(r.Width > 0 && r.Height > 0)
            {
                this._picBox.ZoomToExtents(r);
                UpdateControlStatus();
            }
        }

        /// <summary>
        /// Configures the global hotkeys.
        /// </summary>
        public bool ConfigGlobalHotkeys()
        {
            return this._optionsController.ConfigHotkeys(true);
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get
            {
                return SystemEnv.GetInstance().ApplicationName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the controller has an image opened.
        /// </summary>
        /// <value><c>true</c> if [has image opened]; otherwise, <c>false</c>.</value>
        public bool HasImageOpened
        {
            get
            {
                return this._picBox.HasImageOpened;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [context menu allowed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [context menu allowed]; otherwise, <c>false</c>.
        /// </value>
        public bool MainContextMenuAllowed
        {
            get
            {
                // The context menu is suppressed while a dialog category is active in the toolbox,
                // or when the editor forbids it.
                if(this._mainToolboxControl.CurrentCategoryType == ButtonCategoryType.Dialog)
                {
                    return false;
                }
                if(!this._edtController.AllowContextMenu)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets the current image file.
        /// </summary>
        /// <value>
        /// The name of the curr image file.
        /// </value>
        public string CurrentImageFile
        {
            get
            {
                return this._projectManager.FilePath;
            }
        }

        /// <summary>
        /// Gets the history file manager.
        /// </summary>
        /// <value>The history file manager.</value>
        public IHistoryFileManager HistoryFileManager
        {
            get
            {
                return this._historyFileManager;
            }
        }

        /// <summary>
        /// Gets the layout settings.
        /// </summary>
        /// <value>
        /// The layout settings.
        /// </value>
        public Layout LayoutSettings
        {
            get
            {
                return this._appEnv.AppSettings.Layout;
            }
        }

        /// <summary>
        /// Gets or sets the current culture code.
        /// </summary>
        /// <value>
        /// The current culture code.
        /// </value>
        public string CurrentCultureCode
        {
            get
            {
                return this._appEnv.AppSettings.Layout.CurrentCultureCode;
            }
            set
            {
                this._appEnv.AppSettings.Layout.CurrentCultureCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the current ruler unit.
        /// </summary>
        public DisplayUnit CurrentRulerUnit
        {
            get
            {
                return this._appEnv.AppSettings.Layout.RulerSettings.DisplayUnit;
            }
            set
            {
                // The setting and the on-screen ruler are updated together so they never disagree.
                this._appEnv.AppSettings.Layout.RulerSettings.DisplayUnit = value;
                this._mainImageControl.SetDisplayUnit(value);
                UpdateControlStatus();
            }
        }

        /// <summary>
        /// Gets the edit controller of current picture box.
        /// </summary>
        public IEditController EditController
        {
            get
            {
                return this._edtController;
            }
        }

        /// <summary>
        /// Gets or sets the application icon.
        /// </summary>
        /// <value>The application icon.</value>
        public Icon ApplicationIcon
        {
            get
            {
                return SystemEnv.GetInstance().ApplicationIcon;
            }
            set
            {
                SystemEnv.GetInstance().ApplicationIcon = value;
            }
        }

        /// <summary>
        /// Gets the Rectangle area of current image.
        /// </summary>
        /// <value>The current image extent.</value>
        public RectangleF CurrentImageExtent
        {
            get
            {
                return this._picBox.CurrentExtent;
            }
        }

        /// <summary>
        /// Gets the external app info.
        /// </summary>
        /// <value>The external app.</value>
        public ExternalApp ExternalApp
        {
            get
            {
                return this._appEnv.AppSettings.ExternalAppSettings.FirstExternalApp;
            }
        }

        /// <summary>
        /// Sets the default keyboard shortcuts.
        /// </summary>
        /// <param name="vShortcuts">
        /// The shortcuts to be saved as default ones.
        /// </param>
        public void SetDefaultShortcuts(List<CommandShortcutDef> vShortcuts)
        {
            this._commandShortcutController.SetDefaultShortcuts(vShortcuts);
        }

        /// <summary>
        /// Gets the shortcuts.
        /// </summary>
        /// <returns></returns>
        public List<CommandShortcutDef> GetShortcuts()
        {
            return this._commandShortcutController.GetShortcuts();
        }

        #region Private Methods

        #region Fire Events
        private void FireEvent_AskToUpdateControlStatus()
        {
            if(this.AskToUpdateControlStatus != null)
            {
                this.AskToUpdateControlStatus(this, new EventArgs());
            }
        }

        private void FireEvent_TitleChanged()
        {
            // Every title change, meaning a new, opened, closed or saved document, also drops any
            // pending tool session and resets the toolbar.
            ClearActionSession();
            if(this.TitleChanged != null)
            {
                this.TitleChanged(this, new EventArgs());
            }
        }

        private void FireEvent_AskToSetPropertyPanelVisibility()
        {
            if(this.AskToSetPropertyPanelVisibility != null)
            {
                this.AskToSetPropertyPanelVisibility(this, new EventArgs());
            }
        }

        private void FireEvent_HistoryFileListChanged()
        {
            if(this.HistoryFileListChanged != null)
            {
                this.HistoryFileListChanged(this, new EventArgs());
            }
        }

        private void FireEvent_AskToUpdateShortcuts()
        {
            if(this.AskToUpdateShortcuts != null)
            {
                this.AskToUpdateShortcuts(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Prompt if the size of the canvas should be adjusted if there're any shapes
        /// out of the canvas. Then save the current image.
        /// </summary>
        private bool CheckCanvas()
        {
            bool result = false;
            // The user is asked only when shapes extend beyond the canvas. Yes opens the canvas
            // dialog, and cancelling that dialog also cancels the export or upload, because its
            // result is returned.
            if(this._edtController.HasShapesOutsideCanvas)
            {
                switch(UtilMsgBox.ShowConfirmMsg3(Properties.Resources.DomainController_ConfirmResizeCanvas))
                {
                    case DialogResult.Yes:
                        result = this.ConfigCanvas();
                        break;
                    case DialogResult.No:
                        result = true;
                        break;
                    case DialogResult.Cancel:
                        result = false;
                        break;
                }
            }
            else 
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Internals the save file.
        /// </summary>
        /// <returns></returns>
        private bool InternalSaveFile()
        {
            bool result = false;
            using(new AutoWaitCursor())
            {
                if(this._projectManager.IsNewFile)
                {
                    result = this.SaveNewFile();
                }
                else
                {
                    // An existing file is written in place under its current path without a
                    // dialog, so this branch reports success directly.
                    this.InternalSaveFile(this._projectManager.FilePath);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        private void InternalSaveFile(string file, bool isNew = false)
        {
            // The editor's live shapes are copied into the document before anything is written, so
            // the file always holds the latest edits.
            this._edtController.SaveEditDataToImageDocument();
            if(UtilImageType.GetImageTypeByFile(file) == ImageType.IPDX)
            {
                // A new valsaVia file built from a real picture must embed that picture together
                // with the background color chosen when the image was created. A blank canvas, or
                // an existing valsaVia file, is written from the current file info.
                if(isNew && !this._projectManager.IsBlankImage)
                {
                    Image img = this._picBox.GetOriginalImage();
                    IPDXFileInfo ipdxFileinfo = IPDXPersister.SaveNewImage(file, this._picDoc as Document.Document, img, this._projectManager.IPDXFileInfo.ImageBackgroundColor);
                    // The file info returned for the new file replaces the project's copy, so
                    // later saves use the embedded image just written.
                    this._projectManager.IPDXFileInfo.CopyFrom(ipdxFileinfo);
                }
                else
                {
                    IPDXPersister.Save(file, this._picDoc as Document.Document, this._projectManager.IPDXFileInfo);
                }
            }
            else
            {
                // Non-valsaVia formats are saved through the document control. Settings associated
                // with the path are set up only the first time a path is given.
                this._docControl.SaveDocument(file);
                if(isNew)
                {
                    this._docControl.UpdateDocAssociatedSettings(file);
                }
            }
            // The folder listing is refreshed so that previous and next navigation sees the file
            // just written.
            this._controllersProxy.CurrentFolderFiles.UpdateFileList();
            this._edtController.IsDirty = false;
        }

        /// <summary>
        /// Saves the new file.
        /// </summary>
        private bool SaveNewFile()
        {
            string file = this._projectManager.FilePath;
            bool result = false;
            Image img = this._picBox.GetOriginalImage();
            // The persister may change the path, so it is passed by reference. When it returns
            // false nothing else is written and the project stays a new file.
            if(this._imgPersister.SaveImage(img, ref file)) 
            {
                using(new AutoWaitCursor())
                {
                    this.InternalSaveFile(file, true);
                    // The project is switched to the chosen path only after the content is on
                    // disk, so a failed write never leaves a new file marked as saved.
                    this._projectManager.SetImageFile(file, false, true, null);
                    this._historyFileManager.AddFileToHistory(file);
                    FireEvent_HistoryFileListChanged();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Closes the opened image.
        /// </summary>
        private void CloseCurrentDocument()
        {
            this._mainImageControl.Clear();
            this._edtController.Clear();
            this._projectManager.Clear();
            this._positioningController.Clear();
            this._docControl.Clear();
            this._controllersProxy.CurrentFolderFiles.UpdateFileList();
            this._sliceImageController.Clear();
            // A full collection follows so the large bitmaps of the closed image are reclaimed
            // before the next one is loaded.
            GC.Collect();
        }

        /// <summary>
        /// Loads the document.
        /// </summary>
        /// <param name="strImageFile">The string image file.</param>
        /// <param name="img">The image.</param>
        private bool LoadDocument(string strImageFile, Image img)
        {
            string strDataFile = UtilAppImage.ConstructDataFileName(strImageFile);
            return this.LoadDocument(strImageFile, strDataFile, img);
        }

        /// <summary>
        /// Loads the new document.
        /// </summary>
        /// <param name="img">The image.</param>
        private bool LoadNewDocument(Image img)
        {
            bool result = false;
            this._docControl.NewDocument();
            DocHelper.UpdateCanvasSettingsWithImage(this._docControl.Document.ImageSettings, img);
            // The document and canvas are already created before this point. The false result only
            // signals that reading the image metadata threw.
            try 
            {
                this._docControl.UpdateMetaDataWithImage(img);
                result = true;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex);
            }
            return result;
        }

        /// <summary>
        /// Loads the document.
        /// </summary>
        /// <param name="strImageFile">The string image file.</param>
        /// <param name="strDataFile">The string data file.</param>
        /// <param name="img">The image.</param>
        private bool LoadDocument(string strImageFile, string strDataFile, Image img)
        {
            // An empty image path means an unsaved image, so a fresh document is built from the
            // bitmap alone.
            if(string.IsNullOrEmpty(strImageFile)) 
            {
                return this.LoadNewDocument(img);
            }
            bool result = false;
            // When no data file is given, its name is derived from the image path, so an image and
            // its shapes are found side by side.
            if(string.IsNullOrEmpty(strDataFile))
            {
                strDataFile = UtilAppImage.ConstructDataFileName(strImageFile);
            }
            if(File.Exists(strDataFile)) 
            {
                string strErrorMsg;
                this._docControl.LoadDocumentWithDataFile(strDataFile, out strErrorMsg);
                if(!String.IsNullOrWhiteSpace(strErrorMsg))
                {
                    // Partial load errors are shown as a warning, but the document still counts as
                    // loaded from its data file.
                    UtilMsgBox.ShowWarningMsg(strErrorMsg);
                }
                result = true;
            }
            // When no data file is found, the image opens with a fresh document. Its canvas is
            // sized from the image and it takes the settings associated with that path.
            if(!result) 
            {
                this._docControl.NewDocument();
                DocHelper.UpdateCanvasSettingsWithImage(this._docControl.Document.ImageSettings, img);
                _docControl.UpdateDocAssociatedSettings(strImageFile);
            }
            // A metadata failure, for example unreadable EXIF, is logged but does not fail the
            // load. The return value only tells whether a data file was used.
            try 
            {
                this._docControl.UpdateMetaDataWithImage(img);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex);
            }
            return result;
        }

        /// <summary>
        /// Updates the document with loaded xml document.
        /// </summary>
        /// <param name="xmlData">The XML data.</param>
        /// <param name="img">The image.</param>
        private void UpdateWithDocument(XmlDocument xmlData, Image img)
        {
            string strErrorMsg;
            this._docControl.UpdateWithXmlData(xmlData, out strErrorMsg);
            if(!String.IsNullOrWhiteSpace(strErrorMsg))
            {
                UtilMsgBox.ShowWarningMsg(strErrorMsg);
            }
            try 
            {
                this._docControl.UpdateMetaDataWithImage(img);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Loads a new image.
        /// </summary>
        /// <param name="img">The image.</param>
        private bool LoadNewImage(Image img)
        {
            if(img == null) 
            {
                LogHelper.ShowError(Properties.Resources.DomainController_ErrNoImageData);
                return false;
            }
            // Every path that installs a new image closes the old document first. After that the
            // order is: create the document, let the editor pull its edit data from it, then hand
            // the bitmap to the picture box.
            this.CloseCurrentDocument();
            // Initializes DocumentControl.
            this.LoadNewDocument(img);
            // Overwrites editing sections of the current document manager.
            this._edtController.GetEditDataFromImageDocument();
            // Set the image display settings of the imageBoxInstance to the current document
            // Previous image will be reset
            this._picBox.SetImage(img, null, null);
            int width = img == null ? 0 : img.Width;
            int height = img == null ? 0 : img.Height;
            this._projectManager.SetNewImageFile(width, height);
            this._controllersProxy.CurrentFolderFiles.UpdateFileList();
            return true;
        }

        /// <summary>
        /// Loads a new image.
        /// </summary>
        /// <param name="img">The image.</param>
        /// <param name="stream">Orignal stream of the <see cref="Image"/>.</param>
        /// <param name="name">Name of the image.</param>
        private bool LoadNewImage(Image img, Stream stream, string name)
        {
            if(img == null) 
            {
                LogHelper.ShowError(Properties.Resources.DomainController_ErrNoImageData);
                return false;
            }
            this.CloseCurrentDocument();
            // Initializes DocumentControl.
            this.LoadNewDocument(img);
            // Overwrites editing sections of the current document manager.
            this._edtController.GetEditDataFromImageDocument();
            // Set the image display settings of the imageBoxInstance to the current document
            // Previous image will be reset
            this._picBox.SetImage(img, stream, null);
            // For a stream-backed image the project takes only the name, not a size, and the
            // original stream is kept with the bitmap.
            this._projectManager.SetNewImageFile(name);
            this._controllersProxy.CurrentFolderFiles.UpdateFileList();
            return true;
        }

        /// <summary>
        /// Load a new image.
        /// </summary>
        /// <param name="img">The image.</param>
        /// <param name="isBlankImage">if set to <c>true</c> [is blank image].</param>
        /// <param name="canvasSettings">The canvas settings.</param>
        private bool LoadNewImage(Image img, bool isBlankImage, CanvasSettings canvasSettings)
        {
            if(img == null) 
            {
                LogHelper.ShowError(Properties.Resources.DomainController_ErrNoImageData);
                return false;
            }
            this.CloseCurrentDocument();

            // Initializes DocumentControl.
            this.LoadNewDocument(img);
            // LoadNewDocument sized the canvas from the image. The canvas chosen in the new-image
            // dialog is copied over that afterwards so the user's choice wins.
            if(this._picDoc.ImageSettings != null && this._picDoc.ImageSettings.CanvasSettings != null)
            {
                this._picDoc.ImageSettings.CanvasSettings.CopyFrom(canvasSettings);
            }
            // Overwrites editing sections of the current document manager.
            this._edtController.GetEditDataFromImageDocument();
            // Set the image display settings of the imageBoxInstance to the current document
            // Previous image will be reset
            this._picBox.SetImage(img, null, this._picDoc.ImageSettings);
            int width = img == null ? 0 : img.Width;
            int height = img == null ? 0 : img.Height;
            // Blank images keep their chosen background color in the project so a later save of a
            // new valsaVia file can use it.
            this._projectManager.SetNewImageFile(width, height, isBlankImage, canvasSettings.BackColor);
            this._controllersProxy.CurrentFolderFiles.UpdateFileList();
            return true;
        }

        /// <summary>
        /// Creates a new image from clipboard.
        /// </summary>
        private bool NewImageFromClipboard()
        {
            bool result = false;
            Image img = null;
            // The clipboard is checked before the save prompt, so the user is not asked to save
            // when there is nothing to paste.
            if(Clipboard.ContainsImage())
            {
                img = Clipboard.GetImage();
            }
            if(img == null)
            {
                return false;
            }
            if(!this.CheckSave()) 
            {
                return false;
            }
            if(this.LoadNewImage(img))
            {
                FireEvent_TitleChanged();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fetches a form config canvas.
        /// </summary>
        private FormConfigCanvas FetchFormConfigCanvas()
        {
            FormConfigCanvas frm = (FormConfigCanvas)this._dialogFactory.FetchDialog("Dialog_ConfigCanvas");
            frm.Init(this._mainImageControl.PicBoxControl, this._docControl.Document);
            frm.UpdateWithData(this._docControl.Document.ImageSettings.CanvasSettings);
            return frm;
        }

        /// <summary>
        /// Checks the change caused by exporting image.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        private void CheckChangeOnExportImageSettings(ExportImageSettings data)
        {
            // The document is marked dirty only when the export settings chosen in the dialog
            // differ from those stored, so a plain export of an unchanged setup does not ask to
            // save later.
            if(!this._docControl.GetExportImageSettingsForCurrentDocument().Equals(data))
            {
                this._docControl.UpdateExportImageSettingsForCurrentDocument(data);
                this._edtController.IsDirty = true;
            }
        }

        /// <summary>
        /// Checks whether to save before taking screen capture.
        /// </summary>
        private bool CheckSaveBeforeScreenCapture()
        {
            string prompt = Properties.Resources.DomainController_ConfirmSaveBeforeScreenCapture;
            return this.CheckSave(prompt);
        }

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        /// <param name="dataFile">The data file.</param>
        /// <param name="needCheckSave">if set to <c>true</c> [need check save].</param>
        private bool LoadImageInCurrentApplication(string imageFile, string dataFile, bool needCheckSave = true)
        {
            Bitmap bmp = null;
            Stream stream = null;
            bool result = false;
            // Callers that have already asked the user to save, such as the reopen and save-as
            // paths, pass false so the prompt does not appear twice.
            if(needCheckSave && !this.CheckSave()) //保存当前的图形
            {
                return false;
            }
            using (new AutoWaitCursor())
            {
                // A collection runs before the new file is decoded, so the memory held by the
                // previous image is reclaimed first.
                GC.Collect();
                bool loadResult = false;
                IPDXFileInfo ipdxFileInfo = null;
                XmlDocument xmlMetaData = null;
                string errMsg = String.Format(Properties.Resources.DomainController_ErrLoadImage, imageFile);
                try
                {
                    loadResult = this._imgPersister.LoadImage(imageFile, out bmp, out stream, out ipdxFileInfo, out xmlMetaData);
                }
                catch(Exception ex)
                {
                    // Anything read before the exception is released here, because no document
                    // will take ownership of the partial bitmap or stream. The method returns
                    // false and the current document stays open.
                    if(bmp != null)
                    {
                        bmp.Dispose();
                        bmp = null;
                    }
                    if(stream != null)
                    {
                        stream.Dispose();
                        stream = null;
                    }
                    LogHelper.ShowError(errMsg, ex);
                    return false;
                }
                finally 
                {
                    // The progress bar is reset on every outcome: success, a false result, or an
                    // exception.
                    this._mainStatusbarControl.ProgressUpdater.Reset();
                }
                if(!loadResult) 
                {
                    LogHelper.ShowError(errMsg);
                    return false;
                }
                // The current document is closed only after the new file has been read without
                // error. A failed or thrown load therefore leaves the open image, its shapes and
                // its project state untouched.
                this.CloseCurrentDocument();
                // When no valsaVia file info comes back, the file is an ordinary image and its
                // shapes come from the side data file. Otherwise the shapes come from the XML
                // metadata stored inside the valsaVia file.
                if(ipdxFileInfo == null) //load ordinary image file
                {
                    this.LoadDocument(imageFile, dataFile, bmp);
                }
                else //load .ipdx file
                {
                    this.UpdateWithDocument(xmlMetaData, bmp);
                }
                // The order is fixed. The document is filled first, then the editor pulls its
                // shapes from it, then the picture box receives the bitmap with the document's
                // image settings, and only then is the project path recorded. If the editor ran
                // before the document was loaded, it would read the previous or empty document.
                this._edtController.GetEditDataFromImageDocument();
                this._picBox.SetImage(bmp, stream, this._docControl.Document.ImageSettings);
                // The bitmap and stream now belong to the picture box and the document, so they
                // are not disposed on this path.
                this._projectManager.SetImageFile(imageFile, false, false, ipdxFileInfo);
                this._controllersProxy.CurrentFolderFiles.UpdateFileList();
                this._historyFileManager.AddFileToHistory(imageFile);
                FireEvent_HistoryFileListChanged();
                FireEvent_TitleChanged();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Updates with current options.
        /// </summary>
        private void UpdateWithCurrentOptions()
        {
            // Shortcut owners are told first. The export defaults, viewer background, property
            // panel and checkerboard then take the new values, and an open image is redrawn with
            // them.
            this.FireEvent_AskToUpdateShortcuts();
            this._docControl.SetDefaultExportImageSettings(this._appEnv.AppSettings.CommonExportImageSettings);
            this._picBox.BackGroundColor = SimpleColor.ToDotNetColor(this._appEnv.AppSettings.Layout.ImageViewerBGColor);
            this._mainPropertyControl.UpdateControlWithSpecialChars(this._appEnv.SpecialCharSymbols);
            this._mainPropertyControl.UpdateControlWithCurrentOptions();
            CheckerboardProvider.GetInstance().UpdateData(this._appEnv.AppSettings.Layout.Checkerboard);
            if(this._picBox.HasImageOpened)
            {
                this._picBox.RefreshImage();
            }
        }

        /// <summary>
        /// Updates with current layout.
        /// </summary>
        private void UpdateWithCurrentLayout()
        {
            // Extended buttons are applied before the layout that places them, then the main
            // window layout.
            this._layoutManager.ApplyExtendedButtons();
            this._layoutManager.ApplyLayout();
            this._layoutManager.ApplyMainWindowLayout();
        }

        /// <summary>
        /// Clears the action session.
        /// </summary>
        private void ClearActionSession(bool updateToolBox = true)
        {
            if(updateToolBox)
            {
                // Pushing the default button ends whatever interactive tool was active, such as a
                // region copy, a measurement or the painter.
                this._toolboxMng.PushDefaultButton();
            }
            this._mainToolbarControl.Reset();
        }

        /// <summary>
        /// Only the Unknown action keeps a format-painter session alive. Choosing any real tool
        /// ends it.
        /// </summary>
        private bool ShouldExitFormatPainterSession(ImageActionType actionType)
        {
            bool result = true;
            if(actionType == ImageActionType.Unknown)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// All handlers below report exceptions instead of letting them escape into the editor or
        /// toolbox that raised the event.
        /// </summary>
        private void _edtController_AskToUpdateUICommandStatus(object sender, EventArgs e)
        {
            try
            {
                this.UpdateControlStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AskToModifyShapeProperty(object sender, ShapeEventArgs e)
        {
            try
            {
                this.EditCurrentShapeProperties();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AfterCancelCreateShape(object sender, EventArgs e)
        {
            try
            {
                this.ClearActionSession();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AskToCopyImageRegion(object sender, AfterCreateSelectionBoxEventArgs e)
        {
            try
            {
                // The selection box is in floating-point image coordinates and is rounded to whole
                // pixels, for example (10.4, 20.6, 99.6, 50.2) becomes (10, 21, 100, 50).
                Rectangle rect = Rectangle.Round(e.SelectionBox);
                this._imgExporter.ExportImageToClipboard(rect, false);
                // The region is stored so that "copy last region" can repeat the same copy without
                // a new selection.
                this._picDoc.UpdateImageCopyRegion(rect);
                this.ClearActionSession();
                this._picBox.RefreshImage();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AskToCancelCopyImageRegion(object sender, EventArgs e)
        {
            try
            {
                this.ClearActionSession();
                this._picBox.RefreshImage();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AskToCancelSetLengthScale(object sender, EventArgs e)
        {
            try
            {
                this.ClearActionSession();
                this._picBox.RefreshImage();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _edtController_AskToExitFormatPainterSession(object sender, EventArgs e)
        {
            try
            {
                this.EditExitFormatPainterSession();
                this._picBox.RefreshImage();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _toolboxMng_SelectedButtonChanged(object sender, SelectedButtonChangedEventArgs e)
        {
            try
            {
                // The painter session is ended before the editor switches to the new action, so
                // the painter's cursor and state do not leak into it. False is passed so the
                // toolbox is not pushed again from inside its own change event.
                if(this._edtController.IsFormatPainterReady && ShouldExitFormatPainterSession(e.Data.ActionType))
                {
                    this.EditExitFormatPainterSession(false);
                }
                this._edtController.CurrentActionChanged(e.Data);
                this._mainImageControl.Focus();
                this.UpdateControlStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _mainPropertyControl_AskToClose(object sender, AskToCloseEventArgs e)
        {
            try
            {
                // Closing the panel from its own button is recorded in the layout settings, then
                // the main form is told to apply the visibility.
                this._appEnv.AppSettings.Layout.PropertyPanel.Visible = false;
                this.FireEvent_AskToSetPropertyPanelVisibility();
                this.UpdateControlStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _mainPropertyControl_AskToCloseOverview(object sender, EventArgs e)
        {
            try
            {
                this._appEnv.AppSettings.Layout.PropertyPanel.OverviewVisible = false;
                this.FireEvent_AskToSetPropertyPanelVisibility();
                this.UpdateControlStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Runs once a second, from the 1000 ms interval. The picture box is redrawn only when the
        /// editor reports a pending redraw.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                if(this._edtController.CheckNecessaryRedraw())
                {
                    this._picBox.RefreshImage();
                }
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }
}
