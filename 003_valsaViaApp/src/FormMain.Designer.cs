namespace valsaVia.App
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.Panel _panelToolBar;
        private System.Windows.Forms.Panel _panelStatus;
        private System.Windows.Forms.Panel _panelToolbox;
        private Domain.MainToolboxControl _mainToolboxControl;
        private System.Windows.Forms.ToolStripStatusLabel _toolStripStatusLabelSize;
        private System.Windows.Forms.ToolStripStatusLabel _toolStripStatusLabelFileSize;
        private System.Windows.Forms.ToolStripStatusLabel _toolStripStatusLabelPos;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileRecent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileExport;
        private System.Windows.Forms.Panel _panelMain;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel _panelProperties;
        private System.Windows.Forms.ToolStripMenuItem _menuItemView;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewProperties;
        private Domain.MainPropertyControl _mainPropertyControl;
        private System.Windows.Forms.MenuStrip _menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileClose;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSave;
        private System.Windows.Forms.ToolStripSeparator _menuItemFileSep0;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFilePrint;
        private System.Windows.Forms.ToolStripSeparator _menuItemFileSep1;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditUndo;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditRedo;
        private System.Windows.Forms.ToolStripSeparator _menuItemEditSep0;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditCut;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditCopy;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditPaste;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsOptions;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelpContents;
        private System.Windows.Forms.ToolStripSeparator _menuItemHelpSep0;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewRuler;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsLanguage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsCustomToolItems;
        private System.Windows.Forms.ToolStripSeparator _menuItemToolsSeparator;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNew;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewZoomIn;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewZoomOut;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewFitWindow;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewActualSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewFullScreen;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditDelete;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageInfo;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCopy;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCanvas;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSend;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendFTP;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageFlip;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageFlipH;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageFlipV;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageNoFlip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageInvertColors;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStyles;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStylesGradients;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewGrids;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewGuideLines;
        private Domain.MainImageControl _mainImageControl;
        private Domain.MainStatusBarControl _mainStatusbarControl;
        private Domain.MainToolbarControl _mainToolbarControl;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStylesDash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlign;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignLeft;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignCenter;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignRight;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignTop;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignMiddle;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditAlignBottom;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditGrouping;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditGroup;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditUngroup;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditMakeSameSize;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSameWidth;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSameHeight;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSameSize;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditCenter;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditCenterHorizontal;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditCenterVertical;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSpacing;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSpacingtHorizontalEqualSpace;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSpacingVerticalEqualSpace;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditOrder;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditMoveForward;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditMoveToFront;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditMoveBackward;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditMoveToBack;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSpacingNoHorizontalSpace;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSpacingNoVerticalSpace;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCapture;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureEntire;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureRegion;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureFixedRegion;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRotate;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRotateRight90;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRotateLeft90;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRotate180;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageShowOnMap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditLockShapes;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditLock;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditLockAll;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditUnlock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditProperties;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelect;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectNone;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectInverse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectNext;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectPrevious;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectFirst;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSelectLast;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSaveAsPicture;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageBrightnessContrast;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageGrayscale;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageSepia;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageHueSaturation;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEffects;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEffectsShadow;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSnapshot;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileCreateSnapshot;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileRestoreSnapshot;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEffectsGlow;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageEmboss;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsWatermark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsWatermarkManage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsWatermarkBatch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsWatermarkCurrentImage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureRegionToClipboard;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureRepeatLast;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCopies;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCopyRegion;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsScreen;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsScreenPickColor;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsScreenMeasureDist;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsScreenMeasureAngle;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsScreenMagnifier;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureDistance;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureDelayedCapture;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsBatchConversion;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCanvasConfig;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsImportExportSettings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsImportSettings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsExportSettings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsResetSettings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureSetScale;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureScaleInfo;
        private System.Windows.Forms.ToolStripMenuItem _menuItemText;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextCase;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextCaseTitle;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextCaseSentence;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextCaseUpper;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextCaseLower;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextFind;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextReplace;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendExternalApp;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureAddScaleBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileScreenCaptureWindow;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsConfigStamps;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditTransform;
        private System.Windows.Forms.NotifyIcon _notifyIconMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasure;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditTransformEach;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStylesArrowHeads;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsNumberStamps;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelpCheckUpdates;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsLetterStamps;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendWord;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendExcel;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendPowerPoint;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSendOutlook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewVisible;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewVisibleShapes;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewVisibleImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasurePixels;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureDPI;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewRulerUnit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageCanvasAutoSize;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEffectsWavyLine;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSplit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSplitVertical;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSplitHorizontal;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditSplitWithOptions;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigate;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigatePrevious;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigateNext;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigateFirst;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigateLast;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileReopen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileNavigateOpenContainingFolder;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsConfigPalettes;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageSlice;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageGrid;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageNoRotation;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFillWithCurImage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRepeatLastRegion;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageRotateArbitrary;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEffectsRoundCorners;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStylesBullets;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewZoomTo200;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewZoomTo400;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewZoomToSelection;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileExtractImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem _menuItemTextFindInFiles;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageMeasureArea;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewOverviewImage;
        private System.Windows.Forms.ToolStripMenuItem _menuItemToolsStylesLines;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFormattings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFormattingsCopy;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFormattingsPaste;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImageReplaceColors;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFlip;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFlipX;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFlipY;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditFlipXY;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditConnect;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditClosePolyline;
        private System.Windows.Forms.ToolStripMenuItem _menuItemEditConnectPolylines;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_domainController != null)
                {
                    _domainController.Dispose();
                    _domainController = null;
                }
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this._menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewFitWindow = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewActualSize = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewZoomTo200 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewZoomTo400 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewZoomToSelection = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemViewProperties = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewOverviewImage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewRuler = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewRulerUnit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewGrids = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewGuideLines = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewVisible = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewVisibleShapes = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewVisibleImage = new System.Windows.Forms.ToolStripMenuItem();
            this._panelToolBar = new System.Windows.Forms.Panel();
            this._mainToolbarControl = new valsaVia.Domain.MainToolbarControl();
            this._menuStripMain = new System.Windows.Forms.MenuStrip();
            this._menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileReopen = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileExtractImage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSend = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSendFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFileSendWord = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSendExcel = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSendPowerPoint = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSendOutlook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFileSendExternalApp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNavigate = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNavigatePrevious = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNavigateNext = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNavigateFirst = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileNavigateLast = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFileNavigateOpenContainingFolder = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCapture = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureEntire = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureRegion = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureFixedRegion = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureWindow = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureRegionToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureDelayedCapture = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileScreenCaptureRepeatLast = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileCreateSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileRestoreSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSep0 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSep0 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemEditSelect = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectInverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemEditSelectNext = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectFirst = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSelectLast = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditLockShapes = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditLock = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditLockAll = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemEditAlign = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditMakeSameSize = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSameWidth = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSameHeight = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSameSize = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditCenter = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditCenterHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditCenterVertical = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSpacingtHorizontalEqualSpace = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSpacingVerticalEqualSpace = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSpacingNoHorizontalSpace = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSpacingNoVerticalSpace = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditOrder = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditMoveForward = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditMoveToFront = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditMoveBackward = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditMoveToBack = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditGrouping = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditGroup = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditUngroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemEditProperties = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditTransform = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditTransformEach = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFlipX = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFlipY = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFlipXY = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSplit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSplitVertical = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSplitHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSplitWithOptions = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditConnect = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditClosePolyline = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditConnectPolylines = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFillWithCurImage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditSaveAsPicture = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFormattings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFormattingsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFormattingsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemText = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextCase = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextCaseUpper = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextCaseLower = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextCaseTitle = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextCaseSentence = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemTextFind = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextReplace = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTextFindInFiles = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEffects = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEffectsShadow = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEffectsGlow = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEffectsWavyLine = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEffectsRoundCorners = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageInfo = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageCopies = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageCopyRegion = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRepeatLastRegion = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageShowOnMap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemImageCanvas = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageCanvasConfig = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageCanvasAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageFlipH = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageFlipV = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageNoFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRotate = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRotateLeft90 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRotateRight90 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRotate180 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageRotateArbitrary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemImageNoRotation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemImageBrightnessContrast = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageHueSaturation = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageGrayscale = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageSepia = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageEmboss = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageInvertColors = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageReplaceColors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemImageMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasureSetScale = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasureScaleInfo = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasureAddScaleBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemImageMeasureDistance = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasurePixels = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasureDPI = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageMeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageGrid = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemImageSlice = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsCustomToolItems = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStyles = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStylesGradients = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStylesDash = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStylesLines = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStylesArrowHeads = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsStylesBullets = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsConfigStamps = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsNumberStamps = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsLetterStamps = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsConfigPalettes = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsImportExportSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsImportSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsExportSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsResetSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemToolsScreen = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsScreenPickColor = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsScreenMeasureDist = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsScreenMeasureAngle = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsScreenMagnifier = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsWatermark = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsWatermarkManage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsWatermarkBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemToolsWatermarkCurrentImage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsBatchConversion = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemToolsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemToolsLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelpSep0 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelpCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this._panelStatus = new System.Windows.Forms.Panel();
            this._mainStatusbarControl = new valsaVia.Domain.MainStatusBarControl();
            this._panelToolbox = new System.Windows.Forms.Panel();
            this._mainToolboxControl = new valsaVia.Domain.MainToolboxControl();
            this._panelMain = new System.Windows.Forms.Panel();
            this._mainImageControl = new valsaVia.Domain.MainImageControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this._panelProperties = new System.Windows.Forms.Panel();
            this._mainPropertyControl = new valsaVia.Domain.MainPropertyControl();
            this._toolStripStatusLabelFileSize = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStripStatusLabelSize = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStripStatusLabelPos = new System.Windows.Forms.ToolStripStatusLabel();
            this._notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this._panelToolBar.SuspendLayout();
            this._menuStripMain.SuspendLayout();
            this._panelStatus.SuspendLayout();
            this._panelToolbox.SuspendLayout();
            this._panelMain.SuspendLayout();
            this._panelProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // _menuItemFileExport
            // 
            resources.ApplyResources(this._menuItemFileExport, "_menuItemFileExport");
            this._menuItemFileExport.Image = valsaVia.App.Properties.Resources.cd;
            this._menuItemFileExport.Name = "_menuItemFileExport";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // _menuItemFileRecent
            // 
            resources.ApplyResources(this._menuItemFileRecent, "_menuItemFileRecent");
            this._menuItemFileRecent.Name = "_menuItemFileRecent";
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // _menuItemView
            // 
            resources.ApplyResources(this._menuItemView, "_menuItemView");
            this._menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemViewZoomIn,
            this._menuItemViewZoomOut,
            this._menuItemViewFitWindow,
            this._menuItemViewActualSize,
            this._menuItemViewZoomTo200,
            this._menuItemViewZoomTo400,
            this._menuItemViewZoomToSelection,
            this._menuItemViewFullScreen,
            this.toolStripSeparator2,
            this._menuItemViewProperties,
            this._menuItemViewOverviewImage,
            this._menuItemViewRuler,
            this._menuItemViewRulerUnit,
            this._menuItemViewGrids,
            this._menuItemViewGuideLines,
            this._menuItemViewVisible});
            this._menuItemView.Name = "_menuItemView";
            // 
            // _menuItemViewZoomIn
            // 
            resources.ApplyResources(this._menuItemViewZoomIn, "_menuItemViewZoomIn");
            this._menuItemViewZoomIn.Image = valsaVia.App.Properties.Resources.ZoomIn;
            this._menuItemViewZoomIn.Name = "_menuItemViewZoomIn";
            // 
            // _menuItemViewZoomOut
            // 
            resources.ApplyResources(this._menuItemViewZoomOut, "_menuItemViewZoomOut");
            this._menuItemViewZoomOut.Image = valsaVia.App.Properties.Resources.ZoomOut;
            this._menuItemViewZoomOut.Name = "_menuItemViewZoomOut";
            // 
            // _menuItemViewFitWindow
            // 
            resources.ApplyResources(this._menuItemViewFitWindow, "_menuItemViewFitWindow");
            this._menuItemViewFitWindow.Image = valsaVia.App.Properties.Resources.Zoom2Fit;
            this._menuItemViewFitWindow.Name = "_menuItemViewFitWindow";
            // 
            // _menuItemViewActualSize
            // 
            resources.ApplyResources(this._menuItemViewActualSize, "_menuItemViewActualSize");
            this._menuItemViewActualSize.Image = valsaVia.App.Properties.Resources.Zoom2Actual;
            this._menuItemViewActualSize.Name = "_menuItemViewActualSize";
            // 
            // _menuItemViewZoomTo200
            // 
            resources.ApplyResources(this._menuItemViewZoomTo200, "_menuItemViewZoomTo200");
            this._menuItemViewZoomTo200.Name = "_menuItemViewZoomTo200";
            // 
            // _menuItemViewZoomTo400
            // 
            resources.ApplyResources(this._menuItemViewZoomTo400, "_menuItemViewZoomTo400");
            this._menuItemViewZoomTo400.Name = "_menuItemViewZoomTo400";
            // 
            // _menuItemViewZoomToSelection
            // 
            resources.ApplyResources(this._menuItemViewZoomToSelection, "_menuItemViewZoomToSelection");
            this._menuItemViewZoomToSelection.Name = "_menuItemViewZoomToSelection";
            // 
            // _menuItemViewFullScreen
            // 
            resources.ApplyResources(this._menuItemViewFullScreen, "_menuItemViewFullScreen");
            this._menuItemViewFullScreen.Image = valsaVia.App.Properties.Resources.monitor;
            this._menuItemViewFullScreen.Name = "_menuItemViewFullScreen";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // _menuItemViewProperties
            // 
            resources.ApplyResources(this._menuItemViewProperties, "_menuItemViewProperties");
            this._menuItemViewProperties.Name = "_menuItemViewProperties";
            // 
            // _menuItemViewOverviewImage
            // 
            resources.ApplyResources(this._menuItemViewOverviewImage, "_menuItemViewOverviewImage");
            this._menuItemViewOverviewImage.Name = "_menuItemViewOverviewImage";
            // 
            // _menuItemViewRuler
            // 
            resources.ApplyResources(this._menuItemViewRuler, "_menuItemViewRuler");
            this._menuItemViewRuler.Name = "_menuItemViewRuler";
            // 
            // _menuItemViewRulerUnit
            // 
            resources.ApplyResources(this._menuItemViewRulerUnit, "_menuItemViewRulerUnit");
            this._menuItemViewRulerUnit.Name = "_menuItemViewRulerUnit";
            // 
            // _menuItemViewGrids
            // 
            resources.ApplyResources(this._menuItemViewGrids, "_menuItemViewGrids");
            this._menuItemViewGrids.Name = "_menuItemViewGrids";
            // 
            // _menuItemViewGuideLines
            // 
            resources.ApplyResources(this._menuItemViewGuideLines, "_menuItemViewGuideLines");
            this._menuItemViewGuideLines.Name = "_menuItemViewGuideLines";
            // 
            // _menuItemViewVisible
            // 
            resources.ApplyResources(this._menuItemViewVisible, "_menuItemViewVisible");
            this._menuItemViewVisible.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemViewVisibleShapes,
            this._menuItemViewVisibleImage});
            this._menuItemViewVisible.Image = valsaVia.App.Properties.Resources.Visible;
            this._menuItemViewVisible.Name = "_menuItemViewVisible";
            // 
            // _menuItemViewVisibleShapes
            // 
            resources.ApplyResources(this._menuItemViewVisibleShapes, "_menuItemViewVisibleShapes");
            this._menuItemViewVisibleShapes.Name = "_menuItemViewVisibleShapes";
            // 
            // _menuItemViewVisibleImage
            // 
            resources.ApplyResources(this._menuItemViewVisibleImage, "_menuItemViewVisibleImage");
            this._menuItemViewVisibleImage.Name = "_menuItemViewVisibleImage";
            // 
            // _panelToolBar
            // 
            resources.ApplyResources(this._panelToolBar, "_panelToolBar");
            this._panelToolBar.Controls.Add(this._mainToolbarControl);
            this._panelToolBar.Controls.Add(this._menuStripMain);
            this._panelToolBar.Name = "_panelToolBar";
            // 
            // _mainToolbarControl
            // 
            resources.ApplyResources(this._mainToolbarControl, "_mainToolbarControl");
            this._mainToolbarControl.Name = "_mainToolbarControl";
            // 
            // _menuStripMain
            // 
            resources.ApplyResources(this._menuStripMain, "_menuStripMain");
            this._menuStripMain.BackColor = System.Drawing.SystemColors.Control;
            this._menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFile,
            this._menuItemView,
            this._menuItemEdit,
            this._menuItemText,
            this._menuItemEffects,
            this._menuItemImage,
            this._menuItemTools,
            this._menuItemHelp});
            this._menuStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this._menuStripMain.Name = "_menuStripMain";
            this._menuStripMain.ShowItemToolTips = true;
            // 
            // _menuItemFile
            // 
            resources.ApplyResources(this._menuItemFile, "_menuItemFile");
            this._menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileNew,
            this._menuItemFileOpen,
            this._menuItemFileReopen,
            this._menuItemFileClose,
            this._menuItemFileSave,
            this._menuItemFileSaveAs,
            this._menuItemFileExtractImage,
            this._menuItemFileExport,
            this._menuItemFileSend,
            this._menuItemFileNavigate,
            this._menuItemFileScreenCapture,
            this._menuItemFileSnapshot,
            this._menuItemFileSep0,
            this._menuItemFilePrint,
            this._menuItemFileSep1,
            this._menuItemFileRecent,
            this._menuItemFileExit});
            this._menuItemFile.Name = "_menuItemFile";
            // 
            // _menuItemFileNew
            // 
            resources.ApplyResources(this._menuItemFileNew, "_menuItemFileNew");
            this._menuItemFileNew.Image = valsaVia.App.Properties.Resources.document_new;
            this._menuItemFileNew.Name = "_menuItemFileNew";
            // 
            // _menuItemFileOpen
            // 
            resources.ApplyResources(this._menuItemFileOpen, "_menuItemFileOpen");
            this._menuItemFileOpen.Image = valsaVia.App.Properties.Resources.folder;
            this._menuItemFileOpen.Name = "_menuItemFileOpen";
            // 
            // _menuItemFileReopen
            // 
            resources.ApplyResources(this._menuItemFileReopen, "_menuItemFileReopen");
            this._menuItemFileReopen.Image = valsaVia.App.Properties.Resources.folder_refresh;
            this._menuItemFileReopen.Name = "_menuItemFileReopen";
            // 
            // _menuItemFileClose
            // 
            resources.ApplyResources(this._menuItemFileClose, "_menuItemFileClose");
            this._menuItemFileClose.Name = "_menuItemFileClose";
            // 
            // _menuItemFileSave
            // 
            resources.ApplyResources(this._menuItemFileSave, "_menuItemFileSave");
            this._menuItemFileSave.Name = "_menuItemFileSave";
            // 
            // _menuItemFileSaveAs
            // 
            resources.ApplyResources(this._menuItemFileSaveAs, "_menuItemFileSaveAs");
            this._menuItemFileSaveAs.Image = valsaVia.App.Properties.Resources.save_as;
            this._menuItemFileSaveAs.Name = "_menuItemFileSaveAs";
            // 
            // _menuItemFileExtractImage
            // 
            resources.ApplyResources(this._menuItemFileExtractImage, "_menuItemFileExtractImage");
            this._menuItemFileExtractImage.Name = "_menuItemFileExtractImage";
            // 
            // _menuItemFileSend
            // 
            resources.ApplyResources(this._menuItemFileSend, "_menuItemFileSend");
            this._menuItemFileSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileSendFTP,
            this.toolStripSeparator10,
            this._menuItemFileSendWord,
            this._menuItemFileSendExcel,
            this._menuItemFileSendPowerPoint,
            this._menuItemFileSendOutlook,
            this.toolStripSeparator11,
            this._menuItemFileSendExternalApp});
            this._menuItemFileSend.Image = valsaVia.App.Properties.Resources.send_to;
            this._menuItemFileSend.Name = "_menuItemFileSend";
            // 
            // _menuItemFileSendFTP
            // 
            resources.ApplyResources(this._menuItemFileSendFTP, "_menuItemFileSendFTP");
            this._menuItemFileSendFTP.Image = valsaVia.App.Properties.Resources.upload;
            this._menuItemFileSendFTP.Name = "_menuItemFileSendFTP";
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // _menuItemFileSendWord
            // 
            resources.ApplyResources(this._menuItemFileSendWord, "_menuItemFileSendWord");
            this._menuItemFileSendWord.Image = valsaVia.App.Properties.Resources.OfficeWord;
            this._menuItemFileSendWord.Name = "_menuItemFileSendWord";
            // 
            // _menuItemFileSendExcel
            // 
            resources.ApplyResources(this._menuItemFileSendExcel, "_menuItemFileSendExcel");
            this._menuItemFileSendExcel.Image = valsaVia.App.Properties.Resources.OfficeExcel;
            this._menuItemFileSendExcel.Name = "_menuItemFileSendExcel";
            // 
            // _menuItemFileSendPowerPoint
            // 
            resources.ApplyResources(this._menuItemFileSendPowerPoint, "_menuItemFileSendPowerPoint");
            this._menuItemFileSendPowerPoint.Image = valsaVia.App.Properties.Resources.OfficePowerPoint;
            this._menuItemFileSendPowerPoint.Name = "_menuItemFileSendPowerPoint";
            // 
            // _menuItemFileSendOutlook
            // 
            resources.ApplyResources(this._menuItemFileSendOutlook, "_menuItemFileSendOutlook");
            this._menuItemFileSendOutlook.Image = valsaVia.App.Properties.Resources.OfficeOutlook;
            this._menuItemFileSendOutlook.Name = "_menuItemFileSendOutlook";
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // _menuItemFileSendExternalApp
            // 
            resources.ApplyResources(this._menuItemFileSendExternalApp, "_menuItemFileSendExternalApp");
            this._menuItemFileSendExternalApp.Image = valsaVia.App.Properties.Resources.application_terminal;
            this._menuItemFileSendExternalApp.Name = "_menuItemFileSendExternalApp";
            // 
            // _menuItemFileNavigate
            // 
            resources.ApplyResources(this._menuItemFileNavigate, "_menuItemFileNavigate");
            this._menuItemFileNavigate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileNavigatePrevious,
            this._menuItemFileNavigateNext,
            this._menuItemFileNavigateFirst,
            this._menuItemFileNavigateLast,
            this.toolStripSeparator14,
            this._menuItemFileNavigateOpenContainingFolder});
            this._menuItemFileNavigate.Image = valsaVia.App.Properties.Resources.arrow_circle_right;
            this._menuItemFileNavigate.Name = "_menuItemFileNavigate";
            // 
            // _menuItemFileNavigatePrevious
            // 
            resources.ApplyResources(this._menuItemFileNavigatePrevious, "_menuItemFileNavigatePrevious");
            this._menuItemFileNavigatePrevious.Image = valsaVia.App.Properties.Resources.arrow_go_left;
            this._menuItemFileNavigatePrevious.Name = "_menuItemFileNavigatePrevious";
            // 
            // _menuItemFileNavigateNext
            // 
            resources.ApplyResources(this._menuItemFileNavigateNext, "_menuItemFileNavigateNext");
            this._menuItemFileNavigateNext.Image = valsaVia.App.Properties.Resources.arrow_go_right;
            this._menuItemFileNavigateNext.Name = "_menuItemFileNavigateNext";
            // 
            // _menuItemFileNavigateFirst
            // 
            resources.ApplyResources(this._menuItemFileNavigateFirst, "_menuItemFileNavigateFirst");
            this._menuItemFileNavigateFirst.Image = valsaVia.App.Properties.Resources.step_backward;
            this._menuItemFileNavigateFirst.Name = "_menuItemFileNavigateFirst";
            // 
            // _menuItemFileNavigateLast
            // 
            resources.ApplyResources(this._menuItemFileNavigateLast, "_menuItemFileNavigateLast");
            this._menuItemFileNavigateLast.Image = valsaVia.App.Properties.Resources.step_foreward;
            this._menuItemFileNavigateLast.Name = "_menuItemFileNavigateLast";
            // 
            // toolStripSeparator14
            // 
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // _menuItemFileNavigateOpenContainingFolder
            // 
            resources.ApplyResources(this._menuItemFileNavigateOpenContainingFolder, "_menuItemFileNavigateOpenContainingFolder");
            this._menuItemFileNavigateOpenContainingFolder.Image = valsaVia.App.Properties.Resources.folder_window;
            this._menuItemFileNavigateOpenContainingFolder.Name = "_menuItemFileNavigateOpenContainingFolder";
            // 
            // _menuItemFileScreenCapture
            // 
            resources.ApplyResources(this._menuItemFileScreenCapture, "_menuItemFileScreenCapture");
            this._menuItemFileScreenCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileScreenCaptureEntire,
            this._menuItemFileScreenCaptureRegion,
            this._menuItemFileScreenCaptureFixedRegion,
            this._menuItemFileScreenCaptureWindow,
            this._menuItemFileScreenCaptureRegionToClipboard,
            this._menuItemFileScreenCaptureDelayedCapture,
            this._menuItemFileScreenCaptureRepeatLast});
            this._menuItemFileScreenCapture.Image = valsaVia.App.Properties.Resources.monitor2;
            this._menuItemFileScreenCapture.Name = "_menuItemFileScreenCapture";
            // 
            // _menuItemFileScreenCaptureEntire
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureEntire, "_menuItemFileScreenCaptureEntire");
            this._menuItemFileScreenCaptureEntire.Image = valsaVia.App.Properties.Resources.monitor2;
            this._menuItemFileScreenCaptureEntire.Name = "_menuItemFileScreenCaptureEntire";
            // 
            // _menuItemFileScreenCaptureRegion
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureRegion, "_menuItemFileScreenCaptureRegion");
            this._menuItemFileScreenCaptureRegion.Image = valsaVia.App.Properties.Resources.select_rect;
            this._menuItemFileScreenCaptureRegion.Name = "_menuItemFileScreenCaptureRegion";
            // 
            // _menuItemFileScreenCaptureFixedRegion
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureFixedRegion, "_menuItemFileScreenCaptureFixedRegion");
            this._menuItemFileScreenCaptureFixedRegion.Image = valsaVia.App.Properties.Resources.grid;
            this._menuItemFileScreenCaptureFixedRegion.Name = "_menuItemFileScreenCaptureFixedRegion";
            // 
            // _menuItemFileScreenCaptureWindow
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureWindow, "_menuItemFileScreenCaptureWindow");
            this._menuItemFileScreenCaptureWindow.Image = valsaVia.App.Properties.Resources.monitor_window;
            this._menuItemFileScreenCaptureWindow.Name = "_menuItemFileScreenCaptureWindow";
            // 
            // _menuItemFileScreenCaptureRegionToClipboard
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureRegionToClipboard, "_menuItemFileScreenCaptureRegionToClipboard");
            this._menuItemFileScreenCaptureRegionToClipboard.Image = valsaVia.App.Properties.Resources.clipboard_into;
            this._menuItemFileScreenCaptureRegionToClipboard.Name = "_menuItemFileScreenCaptureRegionToClipboard";
            // 
            // _menuItemFileScreenCaptureDelayedCapture
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureDelayedCapture, "_menuItemFileScreenCaptureDelayedCapture");
            this._menuItemFileScreenCaptureDelayedCapture.Image = valsaVia.App.Properties.Resources.stopwatch;
            this._menuItemFileScreenCaptureDelayedCapture.Name = "_menuItemFileScreenCaptureDelayedCapture";
            // 
            // _menuItemFileScreenCaptureRepeatLast
            // 
            resources.ApplyResources(this._menuItemFileScreenCaptureRepeatLast, "_menuItemFileScreenCaptureRepeatLast");
            this._menuItemFileScreenCaptureRepeatLast.Image = valsaVia.App.Properties.Resources.arrow_repeat;
            this._menuItemFileScreenCaptureRepeatLast.Name = "_menuItemFileScreenCaptureRepeatLast";
            // 
            // _menuItemFileSnapshot
            // 
            resources.ApplyResources(this._menuItemFileSnapshot, "_menuItemFileSnapshot");
            this._menuItemFileSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileCreateSnapshot,
            this._menuItemFileRestoreSnapshot});
            this._menuItemFileSnapshot.Image = valsaVia.App.Properties.Resources.camera;
            this._menuItemFileSnapshot.Name = "_menuItemFileSnapshot";
            // 
            // _menuItemFileCreateSnapshot
            // 
            resources.ApplyResources(this._menuItemFileCreateSnapshot, "_menuItemFileCreateSnapshot");
            this._menuItemFileCreateSnapshot.Name = "_menuItemFileCreateSnapshot";
            // 
            // _menuItemFileRestoreSnapshot
            // 
            resources.ApplyResources(this._menuItemFileRestoreSnapshot, "_menuItemFileRestoreSnapshot");
            this._menuItemFileRestoreSnapshot.Name = "_menuItemFileRestoreSnapshot";
            // 
            // _menuItemFileSep0
            // 
            resources.ApplyResources(this._menuItemFileSep0, "_menuItemFileSep0");
            this._menuItemFileSep0.Name = "_menuItemFileSep0";
            // 
            // _menuItemFilePrint
            // 
            resources.ApplyResources(this._menuItemFilePrint, "_menuItemFilePrint");
            this._menuItemFilePrint.Name = "_menuItemFilePrint";
            // 
            // _menuItemFileSep1
            // 
            resources.ApplyResources(this._menuItemFileSep1, "_menuItemFileSep1");
            this._menuItemFileSep1.Name = "_menuItemFileSep1";
            // 
            // _menuItemFileExit
            // 
            resources.ApplyResources(this._menuItemFileExit, "_menuItemFileExit");
            this._menuItemFileExit.Name = "_menuItemFileExit";
            this._menuItemFileExit.Click += new System.EventHandler(this.OnMenuItemFileExit_Click);
            // 
            // _menuItemEdit
            // 
            resources.ApplyResources(this._menuItemEdit, "_menuItemEdit");
            this._menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditUndo,
            this._menuItemEditRedo,
            this._menuItemEditSep0,
            this._menuItemEditCut,
            this._menuItemEditCopy,
            this._menuItemEditPaste,
            this._menuItemEditDelete,
            this.toolStripSeparator4,
            this._menuItemEditSelect,
            this._menuItemEditLockShapes,
            this.toolStripSeparator1,
            this._menuItemEditAlign,
            this._menuItemEditMakeSameSize,
            this._menuItemEditCenter,
            this._menuItemEditSpacing,
            this._menuItemEditOrder,
            this._menuItemEditGrouping,
            this.toolStripSeparator5,
            this._menuItemEditProperties,
            this._menuItemEditTransform,
            this._menuItemEditFlip,
            this._menuItemEditSplit,
            this._menuItemEditConnect,
            this._menuItemEditFillWithCurImage,
            this._menuItemEditSaveAsPicture,
            this._menuItemEditFormattings});
            this._menuItemEdit.Name = "_menuItemEdit";
            // 
            // _menuItemEditUndo
            // 
            resources.ApplyResources(this._menuItemEditUndo, "_menuItemEditUndo");
            this._menuItemEditUndo.Name = "_menuItemEditUndo";
            // 
            // _menuItemEditRedo
            // 
            resources.ApplyResources(this._menuItemEditRedo, "_menuItemEditRedo");
            this._menuItemEditRedo.Name = "_menuItemEditRedo";
            // 
            // _menuItemEditSep0
            // 
            resources.ApplyResources(this._menuItemEditSep0, "_menuItemEditSep0");
            this._menuItemEditSep0.Name = "_menuItemEditSep0";
            // 
            // _menuItemEditCut
            // 
            resources.ApplyResources(this._menuItemEditCut, "_menuItemEditCut");
            this._menuItemEditCut.Name = "_menuItemEditCut";
            // 
            // _menuItemEditCopy
            // 
            resources.ApplyResources(this._menuItemEditCopy, "_menuItemEditCopy");
            this._menuItemEditCopy.Name = "_menuItemEditCopy";
            // 
            // _menuItemEditPaste
            // 
            resources.ApplyResources(this._menuItemEditPaste, "_menuItemEditPaste");
            this._menuItemEditPaste.Name = "_menuItemEditPaste";
            // 
            // _menuItemEditDelete
            // 
            resources.ApplyResources(this._menuItemEditDelete, "_menuItemEditDelete");
            this._menuItemEditDelete.Name = "_menuItemEditDelete";
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // _menuItemEditSelect
            // 
            resources.ApplyResources(this._menuItemEditSelect, "_menuItemEditSelect");
            this._menuItemEditSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditSelectAll,
            this._menuItemEditSelectNone,
            this._menuItemEditSelectInverse,
            this.toolStripSeparator6,
            this._menuItemEditSelectNext,
            this._menuItemEditSelectPrevious,
            this._menuItemEditSelectFirst,
            this._menuItemEditSelectLast});
            this._menuItemEditSelect.Image = valsaVia.App.Properties.Resources.element_selection;
            this._menuItemEditSelect.Name = "_menuItemEditSelect";
            // 
            // _menuItemEditSelectAll
            // 
            resources.ApplyResources(this._menuItemEditSelectAll, "_menuItemEditSelectAll");
            this._menuItemEditSelectAll.Image = valsaVia.App.Properties.Resources.elements_selection;
            this._menuItemEditSelectAll.Name = "_menuItemEditSelectAll";
            // 
            // _menuItemEditSelectNone
            // 
            resources.ApplyResources(this._menuItemEditSelectNone, "_menuItemEditSelectNone");
            this._menuItemEditSelectNone.Image = valsaVia.App.Properties.Resources.element_selection_delete;
            this._menuItemEditSelectNone.Name = "_menuItemEditSelectNone";
            // 
            // _menuItemEditSelectInverse
            // 
            resources.ApplyResources(this._menuItemEditSelectInverse, "_menuItemEditSelectInverse");
            this._menuItemEditSelectInverse.Image = valsaVia.App.Properties.Resources.element_into;
            this._menuItemEditSelectInverse.Name = "_menuItemEditSelectInverse";
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // _menuItemEditSelectNext
            // 
            resources.ApplyResources(this._menuItemEditSelectNext, "_menuItemEditSelectNext");
            this._menuItemEditSelectNext.Image = valsaVia.App.Properties.Resources.element_next;
            this._menuItemEditSelectNext.Name = "_menuItemEditSelectNext";
            // 
            // _menuItemEditSelectPrevious
            // 
            resources.ApplyResources(this._menuItemEditSelectPrevious, "_menuItemEditSelectPrevious");
            this._menuItemEditSelectPrevious.Image = valsaVia.App.Properties.Resources.element_previous;
            this._menuItemEditSelectPrevious.Name = "_menuItemEditSelectPrevious";
            // 
            // _menuItemEditSelectFirst
            // 
            resources.ApplyResources(this._menuItemEditSelectFirst, "_menuItemEditSelectFirst");
            this._menuItemEditSelectFirst.Image = valsaVia.App.Properties.Resources.element_down;
            this._menuItemEditSelectFirst.Name = "_menuItemEditSelectFirst";
            // 
            // _menuItemEditSelectLast
            // 
            resources.ApplyResources(this._menuItemEditSelectLast, "_menuItemEditSelectLast");
            this._menuItemEditSelectLast.Image = valsaVia.App.Properties.Resources.element_up;
            this._menuItemEditSelectLast.Name = "_menuItemEditSelectLast";
            // 
            // _menuItemEditLockShapes
            // 
            resources.ApplyResources(this._menuItemEditLockShapes, "_menuItemEditLockShapes");
            this._menuItemEditLockShapes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditLock,
            this._menuItemEditLockAll,
            this._menuItemEditUnlock});
            this._menuItemEditLockShapes.Image = valsaVia.App.Properties.Resources.lock_edit;
            this._menuItemEditLockShapes.Name = "_menuItemEditLockShapes";
            // 
            // _menuItemEditLock
            // 
            resources.ApplyResources(this._menuItemEditLock, "_menuItemEditLock");
            this._menuItemEditLock.Image = valsaVia.App.Properties.Resources.lock1;
            this._menuItemEditLock.Name = "_menuItemEditLock";
            // 
            // _menuItemEditLockAll
            // 
            resources.ApplyResources(this._menuItemEditLockAll, "_menuItemEditLockAll");
            this._menuItemEditLockAll.Image = valsaVia.App.Properties.Resources.lock_all;
            this._menuItemEditLockAll.Name = "_menuItemEditLockAll";
            // 
            // _menuItemEditUnlock
            // 
            resources.ApplyResources(this._menuItemEditUnlock, "_menuItemEditUnlock");
            this._menuItemEditUnlock.Image = valsaVia.App.Properties.Resources.lock_open;
            this._menuItemEditUnlock.Name = "_menuItemEditUnlock";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // _menuItemEditAlign
            // 
            resources.ApplyResources(this._menuItemEditAlign, "_menuItemEditAlign");
            this._menuItemEditAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditAlignLeft,
            this._menuItemEditAlignCenter,
            this._menuItemEditAlignRight,
            this._menuItemEditAlignTop,
            this._menuItemEditAlignMiddle,
            this._menuItemEditAlignBottom});
            this._menuItemEditAlign.Image = valsaVia.App.Properties.Resources.shape_align_left;
            this._menuItemEditAlign.Name = "_menuItemEditAlign";
            // 
            // _menuItemEditAlignLeft
            // 
            resources.ApplyResources(this._menuItemEditAlignLeft, "_menuItemEditAlignLeft");
            this._menuItemEditAlignLeft.Image = valsaVia.App.Properties.Resources.shape_align_left;
            this._menuItemEditAlignLeft.Name = "_menuItemEditAlignLeft";
            // 
            // _menuItemEditAlignCenter
            // 
            resources.ApplyResources(this._menuItemEditAlignCenter, "_menuItemEditAlignCenter");
            this._menuItemEditAlignCenter.Image = valsaVia.App.Properties.Resources.shape_align_center;
            this._menuItemEditAlignCenter.Name = "_menuItemEditAlignCenter";
            // 
            // _menuItemEditAlignRight
            // 
            resources.ApplyResources(this._menuItemEditAlignRight, "_menuItemEditAlignRight");
            this._menuItemEditAlignRight.Image = valsaVia.App.Properties.Resources.shape_align_right;
            this._menuItemEditAlignRight.Name = "_menuItemEditAlignRight";
            // 
            // _menuItemEditAlignTop
            // 
            resources.ApplyResources(this._menuItemEditAlignTop, "_menuItemEditAlignTop");
            this._menuItemEditAlignTop.Image = valsaVia.App.Properties.Resources.shape_align_top;
            this._menuItemEditAlignTop.Name = "_menuItemEditAlignTop";
            // 
            // _menuItemEditAlignMiddle
            // 
            resources.ApplyResources(this._menuItemEditAlignMiddle, "_menuItemEditAlignMiddle");
            this._menuItemEditAlignMiddle.Image = valsaVia.App.Properties.Resources.shape_align_middle;
            this._menuItemEditAlignMiddle.Name = "_menuItemEditAlignMiddle";
            // 
            // _menuItemEditAlignBottom
            // 
            resources.ApplyResources(this._menuItemEditAlignBottom, "_menuItemEditAlignBottom");
            this._menuItemEditAlignBottom.Image = valsaVia.App.Properties.Resources.shape_align_bottom;
            this._menuItemEditAlignBottom.Name = "_menuItemEditAlignBottom";
            // 
            // _menuItemEditMakeSameSize
            // 
            resources.ApplyResources(this._menuItemEditMakeSameSize, "_menuItemEditMakeSameSize");
            this._menuItemEditMakeSameSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditSameWidth,
            this._menuItemEditSameHeight,
            this._menuItemEditSameSize});
            this._menuItemEditMakeSameSize.Image = valsaVia.App.Properties.Resources.shape_samesize_horizontal;
            this._menuItemEditMakeSameSize.Name = "_menuItemEditMakeSameSize";
            // 
            // _menuItemEditSameWidth
            // 
            resources.ApplyResources(this._menuItemEditSameWidth, "_menuItemEditSameWidth");
            this._menuItemEditSameWidth.Image = valsaVia.App.Properties.Resources.shape_samesize_horizontal;
            this._menuItemEditSameWidth.Name = "_menuItemEditSameWidth";
            // 
            // _menuItemEditSameHeight
            // 
            resources.ApplyResources(this._menuItemEditSameHeight, "_menuItemEditSameHeight");
            this._menuItemEditSameHeight.Image = valsaVia.App.Properties.Resources.shape_samesize_vertical;
            this._menuItemEditSameHeight.Name = "_menuItemEditSameHeight";
            // 
            // _menuItemEditSameSize
            // 
            resources.ApplyResources(this._menuItemEditSameSize, "_menuItemEditSameSize");
            this._menuItemEditSameSize.Image = valsaVia.App.Properties.Resources.shape_samesize;
            this._menuItemEditSameSize.Name = "_menuItemEditSameSize";
            // 
            // _menuItemEditCenter
            // 
            resources.ApplyResources(this._menuItemEditCenter, "_menuItemEditCenter");
            this._menuItemEditCenter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditCenterHorizontal,
            this._menuItemEditCenterVertical});
            this._menuItemEditCenter.Image = valsaVia.App.Properties.Resources.shape_center_horizontal;
            this._menuItemEditCenter.Name = "_menuItemEditCenter";
            // 
            // _menuItemEditCenterHorizontal
            // 
            resources.ApplyResources(this._menuItemEditCenterHorizontal, "_menuItemEditCenterHorizontal");
            this._menuItemEditCenterHorizontal.Image = valsaVia.App.Properties.Resources.shape_center_horizontal;
            this._menuItemEditCenterHorizontal.Name = "_menuItemEditCenterHorizontal";
            // 
            // _menuItemEditCenterVertical
            // 
            resources.ApplyResources(this._menuItemEditCenterVertical, "_menuItemEditCenterVertical");
            this._menuItemEditCenterVertical.Image = valsaVia.App.Properties.Resources.shape_center_vertical;
            this._menuItemEditCenterVertical.Name = "_menuItemEditCenterVertical";
            // 
            // _menuItemEditSpacing
            // 
            resources.ApplyResources(this._menuItemEditSpacing, "_menuItemEditSpacing");
            this._menuItemEditSpacing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditSpacingtHorizontalEqualSpace,
            this._menuItemEditSpacingVerticalEqualSpace,
            this._menuItemEditSpacingNoHorizontalSpace,
            this._menuItemEditSpacingNoVerticalSpace});
            this._menuItemEditSpacing.Image = valsaVia.App.Properties.Resources.shape_spacing_horizontal;
            this._menuItemEditSpacing.Name = "_menuItemEditSpacing";
            // 
            // _menuItemEditSpacingtHorizontalEqualSpace
            // 
            resources.ApplyResources(this._menuItemEditSpacingtHorizontalEqualSpace, "_menuItemEditSpacingtHorizontalEqualSpace");
            this._menuItemEditSpacingtHorizontalEqualSpace.Image = valsaVia.App.Properties.Resources.shape_spacing_horizontal;
            this._menuItemEditSpacingtHorizontalEqualSpace.Name = "_menuItemEditSpacingtHorizontalEqualSpace";
            // 
            // _menuItemEditSpacingVerticalEqualSpace
            // 
            resources.ApplyResources(this._menuItemEditSpacingVerticalEqualSpace, "_menuItemEditSpacingVerticalEqualSpace");
            this._menuItemEditSpacingVerticalEqualSpace.Image = valsaVia.App.Properties.Resources.shape_spacing_vertical;
            this._menuItemEditSpacingVerticalEqualSpace.Name = "_menuItemEditSpacingVerticalEqualSpace";
            // 
            // _menuItemEditSpacingNoHorizontalSpace
            // 
            resources.ApplyResources(this._menuItemEditSpacingNoHorizontalSpace, "_menuItemEditSpacingNoHorizontalSpace");
            this._menuItemEditSpacingNoHorizontalSpace.Image = valsaVia.App.Properties.Resources.RemoveHorizontalSpace;
            this._menuItemEditSpacingNoHorizontalSpace.Name = "_menuItemEditSpacingNoHorizontalSpace";
            // 
            // _menuItemEditSpacingNoVerticalSpace
            // 
            resources.ApplyResources(this._menuItemEditSpacingNoVerticalSpace, "_menuItemEditSpacingNoVerticalSpace");
            this._menuItemEditSpacingNoVerticalSpace.Image = valsaVia.App.Properties.Resources.RemoveVerticalSpace;
            this._menuItemEditSpacingNoVerticalSpace.Name = "_menuItemEditSpacingNoVerticalSpace";
            // 
            // _menuItemEditOrder
            // 
            resources.ApplyResources(this._menuItemEditOrder, "_menuItemEditOrder");
            this._menuItemEditOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditMoveForward,
            this._menuItemEditMoveToFront,
            this._menuItemEditMoveBackward,
            this._menuItemEditMoveToBack});
            this._menuItemEditOrder.Image = valsaVia.App.Properties.Resources.shape_move_forwards;
            this._menuItemEditOrder.Name = "_menuItemEditOrder";
            // 
            // _menuItemEditMoveForward
            // 
            resources.ApplyResources(this._menuItemEditMoveForward, "_menuItemEditMoveForward");
            this._menuItemEditMoveForward.Image = valsaVia.App.Properties.Resources.shape_move_forwards;
            this._menuItemEditMoveForward.Name = "_menuItemEditMoveForward";
            // 
            // _menuItemEditMoveToFront
            // 
            resources.ApplyResources(this._menuItemEditMoveToFront, "_menuItemEditMoveToFront");
            this._menuItemEditMoveToFront.Image = valsaVia.App.Properties.Resources.shape_move_front;
            this._menuItemEditMoveToFront.Name = "_menuItemEditMoveToFront";
            // 
            // _menuItemEditMoveBackward
            // 
            resources.ApplyResources(this._menuItemEditMoveBackward, "_menuItemEditMoveBackward");
            this._menuItemEditMoveBackward.Image = valsaVia.App.Properties.Resources.shape_move_backwards;
            this._menuItemEditMoveBackward.Name = "_menuItemEditMoveBackward";
            // 
            // _menuItemEditMoveToBack
            // 
            resources.ApplyResources(this._menuItemEditMoveToBack, "_menuItemEditMoveToBack");
            this._menuItemEditMoveToBack.Image = valsaVia.App.Properties.Resources.shape_move_back;
            this._menuItemEditMoveToBack.Name = "_menuItemEditMoveToBack";
            // 
            // _menuItemEditGrouping
            // 
            resources.ApplyResources(this._menuItemEditGrouping, "_menuItemEditGrouping");
            this._menuItemEditGrouping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditGroup,
            this._menuItemEditUngroup});
            this._menuItemEditGrouping.Image = valsaVia.App.Properties.Resources.shape_group;
            this._menuItemEditGrouping.Name = "_menuItemEditGrouping";
            // 
            // _menuItemEditGroup
            // 
            resources.ApplyResources(this._menuItemEditGroup, "_menuItemEditGroup");
            this._menuItemEditGroup.Image = valsaVia.App.Properties.Resources.shape_group;
            this._menuItemEditGroup.Name = "_menuItemEditGroup";
            // 
            // _menuItemEditUngroup
            // 
            resources.ApplyResources(this._menuItemEditUngroup, "_menuItemEditUngroup");
            this._menuItemEditUngroup.Image = valsaVia.App.Properties.Resources.shape_ungroup;
            this._menuItemEditUngroup.Name = "_menuItemEditUngroup";
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // _menuItemEditProperties
            // 
            resources.ApplyResources(this._menuItemEditProperties, "_menuItemEditProperties");
            this._menuItemEditProperties.Image = valsaVia.App.Properties.Resources.edit;
            this._menuItemEditProperties.Name = "_menuItemEditProperties";
            // 
            // _menuItemEditTransform
            // 
            resources.ApplyResources(this._menuItemEditTransform, "_menuItemEditTransform");
            this._menuItemEditTransform.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditTransformEach});
            this._menuItemEditTransform.Name = "_menuItemEditTransform";
            // 
            // _menuItemEditTransformEach
            // 
            resources.ApplyResources(this._menuItemEditTransformEach, "_menuItemEditTransformEach");
            this._menuItemEditTransformEach.Name = "_menuItemEditTransformEach";
            // 
            // _menuItemEditFlip
            // 
            resources.ApplyResources(this._menuItemEditFlip, "_menuItemEditFlip");
            this._menuItemEditFlip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditFlipX,
            this._menuItemEditFlipY,
            this._menuItemEditFlipXY});
            this._menuItemEditFlip.Image = valsaVia.App.Properties.Resources.flip_horizontal;
            this._menuItemEditFlip.Name = "_menuItemEditFlip";
            // 
            // _menuItemEditFlipX
            // 
            resources.ApplyResources(this._menuItemEditFlipX, "_menuItemEditFlipX");
            this._menuItemEditFlipX.Image = valsaVia.App.Properties.Resources.flip_horizontal;
            this._menuItemEditFlipX.Name = "_menuItemEditFlipX";
            // 
            // _menuItemEditFlipY
            // 
            resources.ApplyResources(this._menuItemEditFlipY, "_menuItemEditFlipY");
            this._menuItemEditFlipY.Image = valsaVia.App.Properties.Resources.flip_vertical;
            this._menuItemEditFlipY.Name = "_menuItemEditFlipY";
            // 
            // _menuItemEditFlipXY
            // 
            resources.ApplyResources(this._menuItemEditFlipXY, "_menuItemEditFlipXY");
            this._menuItemEditFlipXY.Name = "_menuItemEditFlipXY";
            // 
            // _menuItemEditSplit
            // 
            resources.ApplyResources(this._menuItemEditSplit, "_menuItemEditSplit");
            this._menuItemEditSplit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditSplitVertical,
            this._menuItemEditSplitHorizontal,
            this._menuItemEditSplitWithOptions});
            this._menuItemEditSplit.Name = "_menuItemEditSplit";
            // 
            // _menuItemEditSplitVertical
            // 
            resources.ApplyResources(this._menuItemEditSplitVertical, "_menuItemEditSplitVertical");
            this._menuItemEditSplitVertical.Image = valsaVia.App.Properties.Resources.vertical_split;
            this._menuItemEditSplitVertical.Name = "_menuItemEditSplitVertical";
            // 
            // _menuItemEditSplitHorizontal
            // 
            resources.ApplyResources(this._menuItemEditSplitHorizontal, "_menuItemEditSplitHorizontal");
            this._menuItemEditSplitHorizontal.Image = valsaVia.App.Properties.Resources.horizontal_split;
            this._menuItemEditSplitHorizontal.Name = "_menuItemEditSplitHorizontal";
            // 
            // _menuItemEditSplitWithOptions
            // 
            resources.ApplyResources(this._menuItemEditSplitWithOptions, "_menuItemEditSplitWithOptions");
            this._menuItemEditSplitWithOptions.Name = "_menuItemEditSplitWithOptions";
            // 
            // _menuItemEditConnect
            // 
            resources.ApplyResources(this._menuItemEditConnect, "_menuItemEditConnect");
            this._menuItemEditConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditClosePolyline,
            this._menuItemEditConnectPolylines});
            this._menuItemEditConnect.Name = "_menuItemEditConnect";
            // 
            // _menuItemEditClosePolyline
            // 
            resources.ApplyResources(this._menuItemEditClosePolyline, "_menuItemEditClosePolyline");
            this._menuItemEditClosePolyline.Name = "_menuItemEditClosePolyline";
            // 
            // _menuItemEditConnectPolylines
            // 
            resources.ApplyResources(this._menuItemEditConnectPolylines, "_menuItemEditConnectPolylines");
            this._menuItemEditConnectPolylines.Name = "_menuItemEditConnectPolylines";
            // 
            // _menuItemEditFillWithCurImage
            // 
            resources.ApplyResources(this._menuItemEditFillWithCurImage, "_menuItemEditFillWithCurImage");
            this._menuItemEditFillWithCurImage.Image = valsaVia.App.Properties.Resources.FillWithImage;
            this._menuItemEditFillWithCurImage.Name = "_menuItemEditFillWithCurImage";
            // 
            // _menuItemEditSaveAsPicture
            // 
            resources.ApplyResources(this._menuItemEditSaveAsPicture, "_menuItemEditSaveAsPicture");
            this._menuItemEditSaveAsPicture.Image = valsaVia.App.Properties.Resources.page_save;
            this._menuItemEditSaveAsPicture.Name = "_menuItemEditSaveAsPicture";
            // 
            // _menuItemEditFormattings
            // 
            resources.ApplyResources(this._menuItemEditFormattings, "_menuItemEditFormattings");
            this._menuItemEditFormattings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEditFormattingsCopy,
            this._menuItemEditFormattingsPaste});
            this._menuItemEditFormattings.Name = "_menuItemEditFormattings";
            // 
            // _menuItemEditFormattingsCopy
            // 
            resources.ApplyResources(this._menuItemEditFormattingsCopy, "_menuItemEditFormattingsCopy");
            this._menuItemEditFormattingsCopy.Name = "_menuItemEditFormattingsCopy";
            // 
            // _menuItemEditFormattingsPaste
            // 
            resources.ApplyResources(this._menuItemEditFormattingsPaste, "_menuItemEditFormattingsPaste");
            this._menuItemEditFormattingsPaste.Name = "_menuItemEditFormattingsPaste";
            // 
            // _menuItemText
            // 
            resources.ApplyResources(this._menuItemText, "_menuItemText");
            this._menuItemText.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemTextCase,
            this.toolStripSeparator15,
            this._menuItemTextFind,
            this._menuItemTextReplace,
            this._menuItemTextFindInFiles});
            this._menuItemText.Name = "_menuItemText";
            // 
            // _menuItemTextCase
            // 
            resources.ApplyResources(this._menuItemTextCase, "_menuItemTextCase");
            this._menuItemTextCase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemTextCaseUpper,
            this._menuItemTextCaseLower,
            this._menuItemTextCaseTitle,
            this._menuItemTextCaseSentence});
            this._menuItemTextCase.Image = valsaVia.App.Properties.Resources.TextCase;
            this._menuItemTextCase.Name = "_menuItemTextCase";
            // 
            // _menuItemTextCaseUpper
            // 
            resources.ApplyResources(this._menuItemTextCaseUpper, "_menuItemTextCaseUpper");
            this._menuItemTextCaseUpper.Name = "_menuItemTextCaseUpper";
            // 
            // _menuItemTextCaseLower
            // 
            resources.ApplyResources(this._menuItemTextCaseLower, "_menuItemTextCaseLower");
            this._menuItemTextCaseLower.Name = "_menuItemTextCaseLower";
            // 
            // _menuItemTextCaseTitle
            // 
            resources.ApplyResources(this._menuItemTextCaseTitle, "_menuItemTextCaseTitle");
            this._menuItemTextCaseTitle.Name = "_menuItemTextCaseTitle";
            // 
            // _menuItemTextCaseSentence
            // 
            resources.ApplyResources(this._menuItemTextCaseSentence, "_menuItemTextCaseSentence");
            this._menuItemTextCaseSentence.Name = "_menuItemTextCaseSentence";
            // 
            // toolStripSeparator15
            // 
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // _menuItemTextFind
            // 
            resources.ApplyResources(this._menuItemTextFind, "_menuItemTextFind");
            this._menuItemTextFind.Name = "_menuItemTextFind";
            // 
            // _menuItemTextReplace
            // 
            resources.ApplyResources(this._menuItemTextReplace, "_menuItemTextReplace");
            this._menuItemTextReplace.Name = "_menuItemTextReplace";
            // 
            // _menuItemTextFindInFiles
            // 
            resources.ApplyResources(this._menuItemTextFindInFiles, "_menuItemTextFindInFiles");
            this._menuItemTextFindInFiles.Name = "_menuItemTextFindInFiles";
            // 
            // _menuItemEffects
            // 
            resources.ApplyResources(this._menuItemEffects, "_menuItemEffects");
            this._menuItemEffects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemEffectsShadow,
            this._menuItemEffectsGlow,
            this._menuItemEffectsWavyLine,
            this._menuItemEffectsRoundCorners});
            this._menuItemEffects.Name = "_menuItemEffects";
            // 
            // _menuItemEffectsShadow
            // 
            resources.ApplyResources(this._menuItemEffectsShadow, "_menuItemEffectsShadow");
            this._menuItemEffectsShadow.Image = valsaVia.App.Properties.Resources.Shadow;
            this._menuItemEffectsShadow.Name = "_menuItemEffectsShadow";
            // 
            // _menuItemEffectsGlow
            // 
            resources.ApplyResources(this._menuItemEffectsGlow, "_menuItemEffectsGlow");
            this._menuItemEffectsGlow.Image = valsaVia.App.Properties.Resources.glow;
            this._menuItemEffectsGlow.Name = "_menuItemEffectsGlow";
            // 
            // _menuItemEffectsWavyLine
            // 
            resources.ApplyResources(this._menuItemEffectsWavyLine, "_menuItemEffectsWavyLine");
            this._menuItemEffectsWavyLine.Image = valsaVia.App.Properties.Resources.wave;
            this._menuItemEffectsWavyLine.Name = "_menuItemEffectsWavyLine";
            // 
            // _menuItemEffectsRoundCorners
            // 
            resources.ApplyResources(this._menuItemEffectsRoundCorners, "_menuItemEffectsRoundCorners");
            this._menuItemEffectsRoundCorners.Image = valsaVia.App.Properties.Resources.RoundCorner;
            this._menuItemEffectsRoundCorners.Name = "_menuItemEffectsRoundCorners";
            // 
            // _menuItemImage
            // 
            resources.ApplyResources(this._menuItemImage, "_menuItemImage");
            this._menuItemImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageInfo,
            this._menuItemImageCopies,
            this._menuItemImageShowOnMap,
            this.toolStripSeparator3,
            this._menuItemImageCanvas,
            this._menuItemImageFlip,
            this._menuItemImageRotate,
            this.toolStripSeparator7,
            this._menuItemImageBrightnessContrast,
            this._menuItemImageHueSaturation,
            this._menuItemImageGrayscale,
            this._menuItemImageSepia,
            this._menuItemImageEmboss,
            this._menuItemImageInvertColors,
            this._menuItemImageReplaceColors,
            this.toolStripSeparator12,
            this._menuItemImageMeasure,
            this._menuItemImageGrid,
            this._menuItemImageSlice});
            this._menuItemImage.Name = "_menuItemImage";
            // 
            // _menuItemImageInfo
            // 
            resources.ApplyResources(this._menuItemImageInfo, "_menuItemImageInfo");
            this._menuItemImageInfo.Image = valsaVia.App.Properties.Resources.information2;
            this._menuItemImageInfo.Name = "_menuItemImageInfo";
            // 
            // _menuItemImageCopies
            // 
            resources.ApplyResources(this._menuItemImageCopies, "_menuItemImageCopies");
            this._menuItemImageCopies.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageCopy,
            this._menuItemImageCopyRegion,
            this._menuItemImageRepeatLastRegion});
            this._menuItemImageCopies.Image = valsaVia.App.Properties.Resources.clipboard;
            this._menuItemImageCopies.Name = "_menuItemImageCopies";
            // 
            // _menuItemImageCopy
            // 
            resources.ApplyResources(this._menuItemImageCopy, "_menuItemImageCopy");
            this._menuItemImageCopy.Image = valsaVia.App.Properties.Resources.clipboard_add;
            this._menuItemImageCopy.Name = "_menuItemImageCopy";
            // 
            // _menuItemImageCopyRegion
            // 
            resources.ApplyResources(this._menuItemImageCopyRegion, "_menuItemImageCopyRegion");
            this._menuItemImageCopyRegion.Image = valsaVia.App.Properties.Resources.select_image;
            this._menuItemImageCopyRegion.Name = "_menuItemImageCopyRegion";
            // 
            // _menuItemImageRepeatLastRegion
            // 
            resources.ApplyResources(this._menuItemImageRepeatLastRegion, "_menuItemImageRepeatLastRegion");
            this._menuItemImageRepeatLastRegion.Image = valsaVia.App.Properties.Resources.arrow_repeat;
            this._menuItemImageRepeatLastRegion.Name = "_menuItemImageRepeatLastRegion";
            // 
            // _menuItemImageShowOnMap
            // 
            resources.ApplyResources(this._menuItemImageShowOnMap, "_menuItemImageShowOnMap");
            this._menuItemImageShowOnMap.Image = valsaVia.App.Properties.Resources.map;
            this._menuItemImageShowOnMap.Name = "_menuItemImageShowOnMap";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // _menuItemImageCanvas
            // 
            resources.ApplyResources(this._menuItemImageCanvas, "_menuItemImageCanvas");
            this._menuItemImageCanvas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageCanvasConfig,
            this._menuItemImageCanvasAutoSize});
            this._menuItemImageCanvas.Image = valsaVia.App.Properties.Resources.canvas_size;
            this._menuItemImageCanvas.Name = "_menuItemImageCanvas";
            // 
            // _menuItemImageCanvasConfig
            // 
            resources.ApplyResources(this._menuItemImageCanvasConfig, "_menuItemImageCanvasConfig");
            this._menuItemImageCanvasConfig.Image = valsaVia.App.Properties.Resources.canvas_size;
            this._menuItemImageCanvasConfig.Name = "_menuItemImageCanvasConfig";
            // 
            // _menuItemImageCanvasAutoSize
            // 
            resources.ApplyResources(this._menuItemImageCanvasAutoSize, "_menuItemImageCanvasAutoSize");
            this._menuItemImageCanvasAutoSize.Name = "_menuItemImageCanvasAutoSize";
            // 
            // _menuItemImageFlip
            // 
            resources.ApplyResources(this._menuItemImageFlip, "_menuItemImageFlip");
            this._menuItemImageFlip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageFlipH,
            this._menuItemImageFlipV,
            this._menuItemImageNoFlip});
            this._menuItemImageFlip.Image = valsaVia.App.Properties.Resources.shape_flip_horizontal;
            this._menuItemImageFlip.Name = "_menuItemImageFlip";
            // 
            // _menuItemImageFlipH
            // 
            resources.ApplyResources(this._menuItemImageFlipH, "_menuItemImageFlipH");
            this._menuItemImageFlipH.Image = valsaVia.App.Properties.Resources.shape_flip_horizontal;
            this._menuItemImageFlipH.Name = "_menuItemImageFlipH";
            // 
            // _menuItemImageFlipV
            // 
            resources.ApplyResources(this._menuItemImageFlipV, "_menuItemImageFlipV");
            this._menuItemImageFlipV.Image = valsaVia.App.Properties.Resources.shape_flip_vertical;
            this._menuItemImageFlipV.Name = "_menuItemImageFlipV";
            // 
            // _menuItemImageNoFlip
            // 
            resources.ApplyResources(this._menuItemImageNoFlip, "_menuItemImageNoFlip");
            this._menuItemImageNoFlip.Name = "_menuItemImageNoFlip";
            // 
            // _menuItemImageRotate
            // 
            resources.ApplyResources(this._menuItemImageRotate, "_menuItemImageRotate");
            this._menuItemImageRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageRotateLeft90,
            this._menuItemImageRotateRight90,
            this._menuItemImageRotate180,
            this._menuItemImageRotateArbitrary,
            this.toolStripSeparator16,
            this._menuItemImageNoRotation});
            this._menuItemImageRotate.Image = valsaVia.App.Properties.Resources.rotate_left90;
            this._menuItemImageRotate.Name = "_menuItemImageRotate";
            // 
            // _menuItemImageRotateLeft90
            // 
            resources.ApplyResources(this._menuItemImageRotateLeft90, "_menuItemImageRotateLeft90");
            this._menuItemImageRotateLeft90.Image = valsaVia.App.Properties.Resources.rotate_left90;
            this._menuItemImageRotateLeft90.Name = "_menuItemImageRotateLeft90";
            // 
            // _menuItemImageRotateRight90
            // 
            resources.ApplyResources(this._menuItemImageRotateRight90, "_menuItemImageRotateRight90");
            this._menuItemImageRotateRight90.Image = valsaVia.App.Properties.Resources.rotate_right90;
            this._menuItemImageRotateRight90.Name = "_menuItemImageRotateRight90";
            // 
            // _menuItemImageRotate180
            // 
            resources.ApplyResources(this._menuItemImageRotate180, "_menuItemImageRotate180");
            this._menuItemImageRotate180.Image = valsaVia.App.Properties.Resources.rotate180;
            this._menuItemImageRotate180.Name = "_menuItemImageRotate180";
            // 
            // _menuItemImageRotateArbitrary
            // 
            resources.ApplyResources(this._menuItemImageRotateArbitrary, "_menuItemImageRotateArbitrary");
            this._menuItemImageRotateArbitrary.Image = valsaVia.App.Properties.Resources.rotate;
            this._menuItemImageRotateArbitrary.Name = "_menuItemImageRotateArbitrary";
            // 
            // toolStripSeparator16
            // 
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // _menuItemImageNoRotation
            // 
            resources.ApplyResources(this._menuItemImageNoRotation, "_menuItemImageNoRotation");
            this._menuItemImageNoRotation.Name = "_menuItemImageNoRotation";
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // _menuItemImageBrightnessContrast
            // 
            resources.ApplyResources(this._menuItemImageBrightnessContrast, "_menuItemImageBrightnessContrast");
            this._menuItemImageBrightnessContrast.Image = valsaVia.App.Properties.Resources.contrast;
            this._menuItemImageBrightnessContrast.Name = "_menuItemImageBrightnessContrast";
            // 
            // _menuItemImageHueSaturation
            // 
            resources.ApplyResources(this._menuItemImageHueSaturation, "_menuItemImageHueSaturation");
            this._menuItemImageHueSaturation.Image = valsaVia.App.Properties.Resources.hue_saturation;
            this._menuItemImageHueSaturation.Name = "_menuItemImageHueSaturation";
            // 
            // _menuItemImageGrayscale
            // 
            resources.ApplyResources(this._menuItemImageGrayscale, "_menuItemImageGrayscale");
            this._menuItemImageGrayscale.Image = valsaVia.App.Properties.Resources.color_gradient;
            this._menuItemImageGrayscale.Name = "_menuItemImageGrayscale";
            // 
            // _menuItemImageSepia
            // 
            resources.ApplyResources(this._menuItemImageSepia, "_menuItemImageSepia");
            this._menuItemImageSepia.Image = valsaVia.App.Properties.Resources.color_sepia;
            this._menuItemImageSepia.Name = "_menuItemImageSepia";
            // 
            // _menuItemImageEmboss
            // 
            resources.ApplyResources(this._menuItemImageEmboss, "_menuItemImageEmboss");
            this._menuItemImageEmboss.Image = valsaVia.App.Properties.Resources.Emboss;
            this._menuItemImageEmboss.Name = "_menuItemImageEmboss";
            // 
            // _menuItemImageInvertColors
            // 
            resources.ApplyResources(this._menuItemImageInvertColors, "_menuItemImageInvertColors");
            this._menuItemImageInvertColors.Image = valsaVia.App.Properties.Resources.InvertColor;
            this._menuItemImageInvertColors.Name = "_menuItemImageInvertColors";
            // 
            // _menuItemImageReplaceColors
            // 
            resources.ApplyResources(this._menuItemImageReplaceColors, "_menuItemImageReplaceColors");
            this._menuItemImageReplaceColors.Image = valsaVia.App.Properties.Resources.ReplaceColors;
            this._menuItemImageReplaceColors.Name = "_menuItemImageReplaceColors";
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // _menuItemImageMeasure
            // 
            resources.ApplyResources(this._menuItemImageMeasure, "_menuItemImageMeasure");
            this._menuItemImageMeasure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemImageMeasureSetScale,
            this._menuItemImageMeasureScaleInfo,
            this._menuItemImageMeasureAddScaleBar,
            this.toolStripSeparator13,
            this._menuItemImageMeasureDistance,
            this._menuItemImageMeasurePixels,
            this._menuItemImageMeasureDPI,
            this._menuItemImageMeasureArea});
            this._menuItemImageMeasure.Image = valsaVia.App.Properties.Resources.scalebar;
            this._menuItemImageMeasure.Name = "_menuItemImageMeasure";
            // 
            // _menuItemImageMeasureSetScale
            // 
            resources.ApplyResources(this._menuItemImageMeasureSetScale, "_menuItemImageMeasureSetScale");
            this._menuItemImageMeasureSetScale.Image = valsaVia.App.Properties.Resources.measure_set_scale;
            this._menuItemImageMeasureSetScale.Name = "_menuItemImageMeasureSetScale";
            // 
            // _menuItemImageMeasureScaleInfo
            // 
            resources.ApplyResources(this._menuItemImageMeasureScaleInfo, "_menuItemImageMeasureScaleInfo");
            this._menuItemImageMeasureScaleInfo.Image = valsaVia.App.Properties.Resources.scale_info;
            this._menuItemImageMeasureScaleInfo.Name = "_menuItemImageMeasureScaleInfo";
            // 
            // _menuItemImageMeasureAddScaleBar
            // 
            resources.ApplyResources(this._menuItemImageMeasureAddScaleBar, "_menuItemImageMeasureAddScaleBar");
            this._menuItemImageMeasureAddScaleBar.Image = valsaVia.App.Properties.Resources.scalebar;
            this._menuItemImageMeasureAddScaleBar.Name = "_menuItemImageMeasureAddScaleBar";
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // _menuItemImageMeasureDistance
            // 
            resources.ApplyResources(this._menuItemImageMeasureDistance, "_menuItemImageMeasureDistance");
            this._menuItemImageMeasureDistance.Image = valsaVia.App.Properties.Resources.measure_distance;
            this._menuItemImageMeasureDistance.Name = "_menuItemImageMeasureDistance";
            // 
            // _menuItemImageMeasurePixels
            // 
            resources.ApplyResources(this._menuItemImageMeasurePixels, "_menuItemImageMeasurePixels");
            this._menuItemImageMeasurePixels.Image = valsaVia.App.Properties.Resources.measure_distance_px;
            this._menuItemImageMeasurePixels.Name = "_menuItemImageMeasurePixels";
            // 
            // _menuItemImageMeasureDPI
            // 
            resources.ApplyResources(this._menuItemImageMeasureDPI, "_menuItemImageMeasureDPI");
            this._menuItemImageMeasureDPI.Image = valsaVia.App.Properties.Resources.measure_distance_dpi;
            this._menuItemImageMeasureDPI.Name = "_menuItemImageMeasureDPI";
            // 
            // _menuItemImageMeasureArea
            // 
            resources.ApplyResources(this._menuItemImageMeasureArea, "_menuItemImageMeasureArea");
            this._menuItemImageMeasureArea.Image = valsaVia.App.Properties.Resources.measure_area;
            this._menuItemImageMeasureArea.Name = "_menuItemImageMeasureArea";
            // 
            // _menuItemImageGrid
            // 
            resources.ApplyResources(this._menuItemImageGrid, "_menuItemImageGrid");
            this._menuItemImageGrid.Image = valsaVia.App.Properties.Resources.grid_overlay;
            this._menuItemImageGrid.Name = "_menuItemImageGrid";
            // 
            // _menuItemImageSlice
            // 
            resources.ApplyResources(this._menuItemImageSlice, "_menuItemImageSlice");
            this._menuItemImageSlice.Image = valsaVia.App.Properties.Resources.slice_image;
            this._menuItemImageSlice.Name = "_menuItemImageSlice";
            // 
            // _menuItemTools
            // 
            resources.ApplyResources(this._menuItemTools, "_menuItemTools");
            this._menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsCustomToolItems,
            this._menuItemToolsStyles,
            this._menuItemToolsOptions,
            this._menuItemToolsConfigStamps,
            this._menuItemToolsConfigPalettes,
            this._menuItemToolsImportExportSettings,
            this.toolStripSeparator8,
            this._menuItemToolsScreen,
            this._menuItemToolsWatermark,
            this._menuItemToolsBatchConversion,
            this._menuItemToolsSeparator,
            this._menuItemToolsLanguage});
            this._menuItemTools.Name = "_menuItemTools";
            // 
            // _menuItemToolsCustomToolItems
            // 
            resources.ApplyResources(this._menuItemToolsCustomToolItems, "_menuItemToolsCustomToolItems");
            this._menuItemToolsCustomToolItems.Image = valsaVia.App.Properties.Resources.toolbox;
            this._menuItemToolsCustomToolItems.Name = "_menuItemToolsCustomToolItems";
            // 
            // _menuItemToolsStyles
            // 
            resources.ApplyResources(this._menuItemToolsStyles, "_menuItemToolsStyles");
            this._menuItemToolsStyles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsStylesGradients,
            this._menuItemToolsStylesDash,
            this._menuItemToolsStylesLines,
            this._menuItemToolsStylesArrowHeads,
            this._menuItemToolsStylesBullets});
            this._menuItemToolsStyles.Image = valsaVia.App.Properties.Resources.skins;
            this._menuItemToolsStyles.Name = "_menuItemToolsStyles";
            // 
            // _menuItemToolsStylesGradients
            // 
            resources.ApplyResources(this._menuItemToolsStylesGradients, "_menuItemToolsStylesGradients");
            this._menuItemToolsStylesGradients.Image = valsaVia.App.Properties.Resources.Rainbow;
            this._menuItemToolsStylesGradients.Name = "_menuItemToolsStylesGradients";
            // 
            // _menuItemToolsStylesDash
            // 
            resources.ApplyResources(this._menuItemToolsStylesDash, "_menuItemToolsStylesDash");
            this._menuItemToolsStylesDash.Image = valsaVia.App.Properties.Resources.LineDash;
            this._menuItemToolsStylesDash.Name = "_menuItemToolsStylesDash";
            // 
            // _menuItemToolsStylesLines
            // 
            resources.ApplyResources(this._menuItemToolsStylesLines, "_menuItemToolsStylesLines");
            this._menuItemToolsStylesLines.Image = valsaVia.App.Properties.Resources.LineStyle;
            this._menuItemToolsStylesLines.Name = "_menuItemToolsStylesLines";
            // 
            // _menuItemToolsStylesArrowHeads
            // 
            resources.ApplyResources(this._menuItemToolsStylesArrowHeads, "_menuItemToolsStylesArrowHeads");
            this._menuItemToolsStylesArrowHeads.Image = valsaVia.App.Properties.Resources.LineArrow;
            this._menuItemToolsStylesArrowHeads.Name = "_menuItemToolsStylesArrowHeads";
            // 
            // _menuItemToolsStylesBullets
            // 
            resources.ApplyResources(this._menuItemToolsStylesBullets, "_menuItemToolsStylesBullets");
            this._menuItemToolsStylesBullets.Image = valsaVia.App.Properties.Resources.BulletedList;
            this._menuItemToolsStylesBullets.Name = "_menuItemToolsStylesBullets";
            // 
            // _menuItemToolsOptions
            // 
            resources.ApplyResources(this._menuItemToolsOptions, "_menuItemToolsOptions");
            this._menuItemToolsOptions.Image = valsaVia.App.Properties.Resources.gear;
            this._menuItemToolsOptions.Name = "_menuItemToolsOptions";
            // 
            // _menuItemToolsConfigStamps
            // 
            resources.ApplyResources(this._menuItemToolsConfigStamps, "_menuItemToolsConfigStamps");
            this._menuItemToolsConfigStamps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsNumberStamps,
            this._menuItemToolsLetterStamps});
            this._menuItemToolsConfigStamps.Image = valsaVia.App.Properties.Resources.rubberstamp;
            this._menuItemToolsConfigStamps.Name = "_menuItemToolsConfigStamps";
            // 
            // _menuItemToolsNumberStamps
            // 
            resources.ApplyResources(this._menuItemToolsNumberStamps, "_menuItemToolsNumberStamps");
            this._menuItemToolsNumberStamps.Image = valsaVia.App.Properties.Resources.NumberStamp;
            this._menuItemToolsNumberStamps.Name = "_menuItemToolsNumberStamps";
            // 
            // _menuItemToolsLetterStamps
            // 
            resources.ApplyResources(this._menuItemToolsLetterStamps, "_menuItemToolsLetterStamps");
            this._menuItemToolsLetterStamps.Image = valsaVia.App.Properties.Resources.LetterStamp;
            this._menuItemToolsLetterStamps.Name = "_menuItemToolsLetterStamps";
            // 
            // _menuItemToolsConfigPalettes
            // 
            resources.ApplyResources(this._menuItemToolsConfigPalettes, "_menuItemToolsConfigPalettes");
            this._menuItemToolsConfigPalettes.Image = valsaVia.App.Properties.Resources.palette;
            this._menuItemToolsConfigPalettes.Name = "_menuItemToolsConfigPalettes";
            // 
            // _menuItemToolsImportExportSettings
            // 
            resources.ApplyResources(this._menuItemToolsImportExportSettings, "_menuItemToolsImportExportSettings");
            this._menuItemToolsImportExportSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsImportSettings,
            this._menuItemToolsExportSettings,
            this._menuItemToolsResetSettings});
            this._menuItemToolsImportExportSettings.Image = valsaVia.App.Properties.Resources.documents_exchange;
            this._menuItemToolsImportExportSettings.Name = "_menuItemToolsImportExportSettings";
            // 
            // _menuItemToolsImportSettings
            // 
            resources.ApplyResources(this._menuItemToolsImportSettings, "_menuItemToolsImportSettings");
            this._menuItemToolsImportSettings.Image = valsaVia.App.Properties.Resources.document_into;
            this._menuItemToolsImportSettings.Name = "_menuItemToolsImportSettings";
            // 
            // _menuItemToolsExportSettings
            // 
            resources.ApplyResources(this._menuItemToolsExportSettings, "_menuItemToolsExportSettings");
            this._menuItemToolsExportSettings.Image = valsaVia.App.Properties.Resources.document_out;
            this._menuItemToolsExportSettings.Name = "_menuItemToolsExportSettings";
            // 
            // _menuItemToolsResetSettings
            // 
            resources.ApplyResources(this._menuItemToolsResetSettings, "_menuItemToolsResetSettings");
            this._menuItemToolsResetSettings.Image = valsaVia.App.Properties.Resources.documents_exchange;
            this._menuItemToolsResetSettings.Name = "_menuItemToolsResetSettings";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // _menuItemToolsScreen
            // 
            resources.ApplyResources(this._menuItemToolsScreen, "_menuItemToolsScreen");
            this._menuItemToolsScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsScreenPickColor,
            this._menuItemToolsScreenMeasureDist,
            this._menuItemToolsScreenMeasureAngle,
            this._menuItemToolsScreenMagnifier});
            this._menuItemToolsScreen.Image = valsaVia.App.Properties.Resources.monitor2;
            this._menuItemToolsScreen.Name = "_menuItemToolsScreen";
            // 
            // _menuItemToolsScreenPickColor
            // 
            resources.ApplyResources(this._menuItemToolsScreenPickColor, "_menuItemToolsScreenPickColor");
            this._menuItemToolsScreenPickColor.Image = valsaVia.App.Properties.Resources.color_picker16;
            this._menuItemToolsScreenPickColor.Name = "_menuItemToolsScreenPickColor";
            // 
            // _menuItemToolsScreenMeasureDist
            // 
            resources.ApplyResources(this._menuItemToolsScreenMeasureDist, "_menuItemToolsScreenMeasureDist");
            this._menuItemToolsScreenMeasureDist.Image = valsaVia.App.Properties.Resources.measure;
            this._menuItemToolsScreenMeasureDist.Name = "_menuItemToolsScreenMeasureDist";
            // 
            // _menuItemToolsScreenMeasureAngle
            // 
            resources.ApplyResources(this._menuItemToolsScreenMeasureAngle, "_menuItemToolsScreenMeasureAngle");
            this._menuItemToolsScreenMeasureAngle.Image = valsaVia.App.Properties.Resources.measure_angle;
            this._menuItemToolsScreenMeasureAngle.Name = "_menuItemToolsScreenMeasureAngle";
            // 
            // _menuItemToolsScreenMagnifier
            // 
            resources.ApplyResources(this._menuItemToolsScreenMagnifier, "_menuItemToolsScreenMagnifier");
            this._menuItemToolsScreenMagnifier.Image = valsaVia.App.Properties.Resources.Zoom;
            this._menuItemToolsScreenMagnifier.Name = "_menuItemToolsScreenMagnifier";
            // 
            // _menuItemToolsWatermark
            // 
            resources.ApplyResources(this._menuItemToolsWatermark, "_menuItemToolsWatermark");
            this._menuItemToolsWatermark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemToolsWatermarkManage,
            this._menuItemToolsWatermarkBatch,
            this.toolStripSeparator9,
            this._menuItemToolsWatermarkCurrentImage});
            this._menuItemToolsWatermark.Image = valsaVia.App.Properties.Resources.copyright;
            this._menuItemToolsWatermark.Name = "_menuItemToolsWatermark";
            // 
            // _menuItemToolsWatermarkManage
            // 
            resources.ApplyResources(this._menuItemToolsWatermarkManage, "_menuItemToolsWatermarkManage");
            this._menuItemToolsWatermarkManage.Image = valsaVia.App.Properties.Resources.copyright;
            this._menuItemToolsWatermarkManage.Name = "_menuItemToolsWatermarkManage";
            // 
            // _menuItemToolsWatermarkBatch
            // 
            resources.ApplyResources(this._menuItemToolsWatermarkBatch, "_menuItemToolsWatermarkBatch");
            this._menuItemToolsWatermarkBatch.Image = valsaVia.App.Properties.Resources.flash_yellow;
            this._menuItemToolsWatermarkBatch.Name = "_menuItemToolsWatermarkBatch";
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // _menuItemToolsWatermarkCurrentImage
            // 
            resources.ApplyResources(this._menuItemToolsWatermarkCurrentImage, "_menuItemToolsWatermarkCurrentImage");
            this._menuItemToolsWatermarkCurrentImage.Name = "_menuItemToolsWatermarkCurrentImage";
            // 
            // _menuItemToolsBatchConversion
            // 
            resources.ApplyResources(this._menuItemToolsBatchConversion, "_menuItemToolsBatchConversion");
            this._menuItemToolsBatchConversion.Image = valsaVia.App.Properties.Resources.pictures;
            this._menuItemToolsBatchConversion.Name = "_menuItemToolsBatchConversion";
            // 
            // _menuItemToolsSeparator
            // 
            resources.ApplyResources(this._menuItemToolsSeparator, "_menuItemToolsSeparator");
            this._menuItemToolsSeparator.Name = "_menuItemToolsSeparator";
            // 
            // _menuItemToolsLanguage
            // 
            resources.ApplyResources(this._menuItemToolsLanguage, "_menuItemToolsLanguage");
            this._menuItemToolsLanguage.Image = valsaVia.App.Properties.Resources.wen;
            this._menuItemToolsLanguage.Name = "_menuItemToolsLanguage";
            // 
            // _menuItemHelp
            // 
            resources.ApplyResources(this._menuItemHelp, "_menuItemHelp");
            this._menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemHelpContents,
            this._menuItemHelpSep0,
            this._menuItemHelpAbout,
            this._menuItemHelpCheckUpdates});
            this._menuItemHelp.Name = "_menuItemHelp";
            // 
            // _menuItemHelpContents
            // 
            resources.ApplyResources(this._menuItemHelpContents, "_menuItemHelpContents");
            this._menuItemHelpContents.Name = "_menuItemHelpContents";
            // 
            // _menuItemHelpSep0
            // 
            resources.ApplyResources(this._menuItemHelpSep0, "_menuItemHelpSep0");
            this._menuItemHelpSep0.Name = "_menuItemHelpSep0";
            // 
            // _menuItemHelpAbout
            // 
            resources.ApplyResources(this._menuItemHelpAbout, "_menuItemHelpAbout");
            this._menuItemHelpAbout.Name = "_menuItemHelpAbout";
            // 
            // _menuItemHelpCheckUpdates
            // 
            resources.ApplyResources(this._menuItemHelpCheckUpdates, "_menuItemHelpCheckUpdates");
            this._menuItemHelpCheckUpdates.Image = valsaVia.App.Properties.Resources.box_software;
            this._menuItemHelpCheckUpdates.Name = "_menuItemHelpCheckUpdates";
            // 
            // _panelStatus
            // 
            resources.ApplyResources(this._panelStatus, "_panelStatus");
            this._panelStatus.Controls.Add(this._mainStatusbarControl);
            this._panelStatus.Name = "_panelStatus";
            // 
            // _mainStatusbarControl
            // 
            resources.ApplyResources(this._mainStatusbarControl, "_mainStatusbarControl");
            this._mainStatusbarControl.Name = "_mainStatusbarControl";
            // 
            // _panelToolbox
            // 
            resources.ApplyResources(this._panelToolbox, "_panelToolbox");
            this._panelToolbox.Controls.Add(this._mainToolboxControl);
            this._panelToolbox.Name = "_panelToolbox";
            // 
            // _mainToolboxControl
            // 
            resources.ApplyResources(this._mainToolboxControl, "_mainToolboxControl");
            this._mainToolboxControl.Name = "_mainToolboxControl";
            // 
            // _panelMain
            // 
            resources.ApplyResources(this._panelMain, "_panelMain");
            this._panelMain.Controls.Add(this._mainImageControl);
            this._panelMain.Controls.Add(this.splitter1);
            this._panelMain.Controls.Add(this._panelProperties);
            this._panelMain.Name = "_panelMain";
            // 
            // _mainImageControl
            // 
            resources.ApplyResources(this._mainImageControl, "_mainImageControl");
            this._mainImageControl.BackColor = System.Drawing.Color.DarkGray;
            this._mainImageControl.Name = "_mainImageControl";
            this._mainImageControl.RulerVisible = true;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // _panelProperties
            // 
            resources.ApplyResources(this._panelProperties, "_panelProperties");
            this._panelProperties.Controls.Add(this._mainPropertyControl);
            this._panelProperties.Name = "_panelProperties";
            // 
            // _mainPropertyControl
            // 
            resources.ApplyResources(this._mainPropertyControl, "_mainPropertyControl");
            this._mainPropertyControl.BackColor = System.Drawing.Color.DarkGray;
            this._mainPropertyControl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._mainPropertyControl.Name = "_mainPropertyControl";
            this._mainPropertyControl.OverviewBoxHeight = 92;
            this._mainPropertyControl.OverviewVisible = true;
            // 
            // _toolStripStatusLabelFileSize
            // 
            resources.ApplyResources(this._toolStripStatusLabelFileSize, "_toolStripStatusLabelFileSize");
            this._toolStripStatusLabelFileSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this._toolStripStatusLabelFileSize.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
            this._toolStripStatusLabelFileSize.Name = "_toolStripStatusLabelFileSize";
            // 
            // _toolStripStatusLabelSize
            // 
            resources.ApplyResources(this._toolStripStatusLabelSize, "_toolStripStatusLabelSize");
            this._toolStripStatusLabelSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this._toolStripStatusLabelSize.Margin = new System.Windows.Forms.Padding(4, 3, 0, 2);
            this._toolStripStatusLabelSize.Name = "_toolStripStatusLabelSize";
            // 
            // _toolStripStatusLabelPos
            // 
            resources.ApplyResources(this._toolStripStatusLabelPos, "_toolStripStatusLabelPos");
            this._toolStripStatusLabelPos.Margin = new System.Windows.Forms.Padding(4, 3, 0, 2);
            this._toolStripStatusLabelPos.Name = "_toolStripStatusLabelPos";
            // 
            // _notifyIconMain
            // 
            resources.ApplyResources(this._notifyIconMain, "_notifyIconMain");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelMain);
            this.Controls.Add(this._panelToolbox);
            this.Controls.Add(this._panelStatus);
            this.Controls.Add(this._panelToolBar);
            this.MainMenuStrip = this._menuStripMain;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FormMain_Layout);
            this._panelToolBar.ResumeLayout(false);
            this._panelToolBar.PerformLayout();
            this._menuStripMain.ResumeLayout(false);
            this._menuStripMain.PerformLayout();
            this._panelStatus.ResumeLayout(false);
            this._panelToolbox.ResumeLayout(false);
            this._panelMain.ResumeLayout(false);
            this._panelProperties.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
