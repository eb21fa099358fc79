/*
 * Keeps a table that maps each UICommandID to a CommandDef, which holds the action delegate from
 * the domain controller, a tooltip, and enabled and checked flags. The constructor fills this
 * table in a fixed order: InitCommands registers every id, then InitCommandTooltips and
 * InitCommandStatus index into it. Those two steps use the dictionary indexer, which throws
 * KeyNotFoundException for an id that was never registered. UpdateCommandStatus recomputes the
 * enabled and checked flags, and the undo and redo tooltips, from the current picture box, editor,
 * project, document, folder and settings state. DoAcion looks up an id and runs its delegate.
 * GetCommands hands out the same dictionary instance, so readers always see the flags from the
 * latest update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Editor;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Holds references to collaborators that are passed in or reached through them, and never
    /// creates or disposes any of them. The only state it builds itself is the command table.
    /// </summary>
    class AppCommandManager
    {
        /// <summary>
        /// Target of nearly every registered action delegate, and the source of the history count
        /// that controls FileClearHistory.
        /// </summary>
        private IDomainController _domainController;
        /// <summary>
        /// Each id appears at most once, because AddCommand uses Dictionary.Add, which throws
        /// ArgumentException on a duplicate key. Some entries carry a null action and exist only to
        /// hold flags and a tooltip.
        /// </summary>
        private Dictionary<UICommandID, CommandDef> _vCommands;
        /// <summary>
        /// Read for the ruler state, and used once in the constructor to reach the picture box.
        /// </summary>
        private MainImageControl _imageControl;
        /// <summary>
        /// Cached from imageControl.PicBoxControl when the object is built and never refreshed. It
        /// answers whether an image is open, which gates most commands.
        /// </summary>
        private IPicBox _picBox;
        /// <summary>
        /// Supplies per-document facts such as the shape count of the active layer, the defined
        /// scale, GPS data, the copied image region and the image rotation.
        /// </summary>
        private IPicDocument _picDoc;
        /// <summary>
        /// Main source of selection state: selected shapes, locked and unlocked shapes, dirty flag,
        /// and which effects the selection supports.
        /// </summary>
        private EditController _edtController;
        /// <summary>
        /// Only its grid and guide-line visibility are read, to set the checked state of ViewGrids
        /// and ViewGuideLines.
        /// </summary>
        private PositioningController _gridGuideController;
        /// <summary>
        /// Tells whether the document is a new file, whether it came from an IPDX file, and whether
        /// the image and the shape data are visible.
        /// </summary>
        private ImageProjectManager _projectManager;
        /// <summary>
        /// Gives the four availability flags for first, last, previous and next file navigation.
        /// </summary>
        private CurrentFolderFiles _currentFolderFiles;
        /// <summary>
        /// Taken from _edtController.CommandManager once in the constructor. It provides the undo
        /// and redo availability and the names shown in their tooltips.
        /// </summary>
        private ICommandManager _commandManager;
        /// <summary>
        /// Gives the settings-loaded flag and the application settings: the layout visibility and
        /// whether a screen capture operation has been defined.
        /// </summary>
        private AppEnvironment _appEnv;

        /// <summary>
        /// Both imageControl and edtController are dereferenced here, so a null for either throws
        /// before any command is registered.
        /// </summary>
        public AppCommandManager( AppEnvironment appEnv, 
            IDomainController domainController, 
            MainImageControl imageControl,
            EditController edtController, 
            PositioningController gridGuideController,
            ImageProjectManager projectManager,
            CurrentFolderFiles currentFolderFiles,
            IPicDocument picDoc)
        {
            _appEnv = appEnv;
            _domainController = domainController;

            _imageControl = imageControl;
            // The picture box is read once here. Replacing the control's PicBoxControl later is
            // not seen by this object.
            _picBox = imageControl.PicBoxControl;

            _edtController = edtController;
            _gridGuideController = gridGuideController;
            _projectManager = projectManager;
            _currentFolderFiles = currentFolderFiles;
            // The editor's command manager is captured at this point. Later reads of undo state
            // all go through this cached reference.
            _commandManager = _edtController.CommandManager;

            _picDoc = picDoc;

            // Must run before the next two calls, because they index _vCommands and need every id
            // they touch to be present already.
            this.InitCommands();
            // Static tooltips are set before status. The undo and redo tooltips set here are
            // replaced on every UpdateCommandStatus call.
            this.InitCommandTooltips();

            // Only the commands listed there are enabled here. Every other command keeps the
            // IsEnabled value that CommandDef gives it until UpdateCommandStatus is first called.
            this.InitCommandStatus();
        }

        /// <summary>
        /// Builds a new table and binds each id to a method group of _domainController. Each
        /// delegate is bound to the controller instance held at this moment, so _domainController
        /// must already be set. Ten ids (FileSend, FileSnapshot, EditOrder, EditAlign, EditSizing,
        /// EditCentralize, EditSpacing, EditGrouping, ImageFlip and ImageRotate) get a null action.
        /// For those ids DoAcion returns false, and UpdateCommandStatus always enables them.
        /// </summary>
        private void InitCommands()
        {
            // Creating the dictionary here means a second call would discard all earlier entries
            // along with their tooltips and flags.
            _vCommands = new Dictionary<UICommandID, CommandDef>();

            this.AddCommand(UICommandID.FileNew, _domainController.NewFile);
            this.AddCommand(UICommandID.FileOpen, _domainController.OpenFile);
            this.AddCommand(UICommandID.FileReopen, _domainController.ReopenFile);
            this.AddCommand(UICommandID.FileClose, _domainController.CloseFile);
            this.AddCommand(UICommandID.FileSave, _domainController.SaveFile);
            this.AddCommand(UICommandID.FileSaveAs, _domainController.SaveFileAs);
            this.AddCommand(UICommandID.FileExport, _domainController.ExportFile);
            this.AddCommand(UICommandID.FileExtractImageFile, _domainController.ExtractImageFile);

            // A null action gives an entry that carries only flags. DoAcion returns false for it
            // instead of invoking anything.
            this.AddCommand(UICommandID.FileSend, null);
            this.AddCommand(UICommandID.FileSendFTP, _domainController.SendFtp);
            this.AddCommand(UICommandID.FileSendWord, _domainController.SendWord);
            this.AddCommand(UICommandID.FileSendExcel, _domainController.SendExcel);
            this.AddCommand(UICommandID.FileSendPowerPoint, _domainController.SendPowerPoint);
            this.AddCommand(UICommandID.FileSendOutlook, _domainController.SendOutlook);
            this.AddCommand(UICommandID.FileSendExternalApp, _domainController.SendExternalApp);

            // These navigation actions are enabled later only when a saved document is open and
            // _currentFolderFiles reports that the matching move is possible.
            this.AddCommand(UICommandID.FileNavigateOpenFirstFile, _domainController.OpenFirstFileInCurrentFolder);
            this.AddCommand(UICommandID.FileNavigateOpenLastFile, _domainController.OpenLastFileInCurrentFolder);
            this.AddCommand(UICommandID.FileNavigateOpenPreviousFile, _domainController.OpenPreviousFileInCurrentFolder);
            this.AddCommand(UICommandID.FileNavigateOpenNextFile, _domainController.OpenNextFileInCurrentFolder);
            this.AddCommand(UICommandID.FileNavigateOpenContainingFolder, _domainController.OpenContainingFolder);

            // The screen capture actions do not need an open document. UpdateCommandStatus enables
            // all of them except RepeatLast unconditionally.
            this.AddCommand(UICommandID.FileScreenCaptureEntire, _domainController.CaptureEntireScreen);
            this.AddCommand(UICommandID.FileScreenCaptureRegion, _domainController.CaptureScreenRegion);
            this.AddCommand(UICommandID.FileScreenCaptureFixedRegion, _domainController.CaptureScreenFixedRegion);
            this.AddCommand(UICommandID.FileScreenCaptureWindow, _domainController.CaptureScreenWindow);
            this.AddCommand(UICommandID.FileScreenCaptureRegionToClipboard, _domainController.CaptureScreenRegionToClipboard);
            this.AddCommand(UICommandID.FileScreenCaptureDelayedCapture, _domainController.DelayedCapture);
            this.AddCommand(UICommandID.FileScreenCaptureRepeatLast, _domainController.CaptureScreenRepeatLast);

            this.AddCommand(UICommandID.FileSnapshot, null);
            this.AddCommand(UICommandID.FileCreateSnapshot, _domainController.CreateSnapshot);
            this.AddCommand(UICommandID.FileRestoreSnapshot, _domainController.RestoreSnapshot);

            this.AddCommand(UICommandID.FilePrint, _domainController.PrintFile);

            this.AddCommand(UICommandID.FileClearHistory, _domainController.ClearHistory);

            this.AddCommand(UICommandID.ViewZoomIn, _domainController.ZoomIn);
            this.AddCommand(UICommandID.ViewZoomOut, _domainController.ZoomOut);
            this.AddCommand(UICommandID.ViewZoom2ActualSize, _domainController.Zoom2ActualSize);
            this.AddCommand(UICommandID.ViewZoomTo200, _domainController.ZoomTo200Percent);
            this.AddCommand(UICommandID.ViewZoomTo400, _domainController.ZoomTo400Percent);
            this.AddCommand(UICommandID.ViewZoom2Selection, _domainController.ZoomToSelection);
            this.AddCommand(UICommandID.ViewZoom2Window, _domainController.Zoom2FullExt);
            this.AddCommand(UICommandID.ViewFullScreen, _domainController.Zoom2FullScreen);

            // This overload marks the entry as checkable. Seven View ids use it, and
            // UpdateCommandStatus sets IsChecked on each of them from panel, ruler, grid,
            // guide-line or visibility state.
            this.AddCommand(UICommandID.ViewProperties, true, _domainController.TogglePropertyPanelVisibility);
            this.AddCommand(UICommandID.ViewOverviewImage, true, _domainController.ToggleOverviewImageVisibility);
            this.AddCommand(UICommandID.ViewRuler, true, _domainController.ShowRuler);
            this.AddCommand(UICommandID.ViewGrids, true, _domainController.ShowGrids);
            this.AddCommand(UICommandID.ViewGuideLines, true, _domainController.ShowGuideLines);
            this.AddCommand(UICommandID.ViewImageVisible, true, _domainController.ToggleImageVisibility);
            this.AddCommand(UICommandID.ViewShapesVisible, true, _domainController.ToggleShapesVisibility);

            // The undo and redo entries get their tooltips rebuilt on every status update, from
            // the command manager's current undo or redo name.
            this.AddCommand(UICommandID.EditUndo, _domainController.UndoEdit);
            this.AddCommand(UICommandID.EditRedo, _domainController.RedoEdit);
            this.AddCommand(UICommandID.EditCut, _domainController.EditCutSelection);
            this.AddCommand(UICommandID.EditCopy, _domainController.EditCopyShape);
            this.AddCommand(UICommandID.EditPaste, _domainController.EditPaste);
            this.AddCommand(UICommandID.EditDelete, _domainController.EditDeleteSelection);
            this.AddCommand(UICommandID.EditSelectAll, _domainController.EditSelectAll);
            this.AddCommand(UICommandID.EditSelectNone, _domainController.EditSelectNone);
            this.AddCommand(UICommandID.EditSelectInverse, _domainController.EditSelectInverse);
            this.AddCommand(UICommandID.EditSelectNext, _domainController.EditSelectNext);
            this.AddCommand(UICommandID.EditSelectPrevious, _domainController.EditSelectPrevious);
            this.AddCommand(UICommandID.EditSelectFirst, _domainController.EditSelectFirst);
            this.AddCommand(UICommandID.EditSelectLast, _domainController.EditSelectLast);
            this.AddCommand(UICommandID.EditLock, _domainController.EditLock);
            this.AddCommand(UICommandID.EditLockAll, _domainController.EditLockAll);
            this.AddCommand(UICommandID.EditUnlock, _domainController.EditUnlock);
            this.AddCommand(UICommandID.EditProperties, _domainController.EditCurrentShapeProperties);
            this.AddCommand(UICommandID.EditSetFormatPainter, _domainController.EditEnterFormatPainterSession);
            this.AddCommand(UICommandID.EditFormattingCopy, _domainController.EditFormatCopy);
            this.AddCommand(UICommandID.EditFormattingPaste, _domainController.EditFormatPaste);
            this.AddCommand(UICommandID.EditTransformEach, _domainController.EditTransformShape);
            this.AddCommand(UICommandID.EditFillWithCurImage, _domainController.EditFillWithCurrentImage);
            this.AddCommand(UICommandID.EditSaveAsPicture, _domainController.EditSaveAsPicture);
            this.AddCommand(UICommandID.EditMeasureShape, _domainController.EditShowMeasurementForShape);

            // Null-action entry that holds state only. The four ordering commands after it are
            // each enabled by having a selection.
            this.AddCommand(UICommandID.EditOrder, null);
            this.AddCommand(UICommandID.EditMoveForward, _domainController.EditMoveForward);
            this.AddCommand(UICommandID.EditMoveBackward, _domainController.EditMoveBackward);
            this.AddCommand(UICommandID.EditMoveToFront, _domainController.EditMoveToFront);
            this.AddCommand(UICommandID.EditMoveToBack, _domainController.EditMoveToBack);
            this.AddCommand(UICommandID.EditSaveAsDefault, _domainController.EditSavePropertiesAsDefault);
            this.AddCommand(UICommandID.EditAddToToolbox, _domainController.EditAddToToolbox);
            this.AddCommand(UICommandID.EditAddAsWatermark, _domainController.EditAddAsWatermark);

            this.AddCommand(UICommandID.EditFinish, _domainController.EditFinishOperation);
            this.AddCommand(UICommandID.EditCancel, _domainController.EditCancelOperation);

            this.AddCommand(UICommandID.EditAlign, null);
            this.AddCommand(UICommandID.EditAlignLeft, _domainController.EditAlignLeft);
            this.AddCommand(UICommandID.EditAlignCenter, _domainController.EditAlignCenter);
            this.AddCommand(UICommandID.EditAlignRight, _domainController.EditAlignRight);
            this.AddCommand(UICommandID.EditAlignTop, _domainController.EditAlignTop);
            this.AddCommand(UICommandID.EditAlignMiddle, _domainController.EditAlignMiddle);
            this.AddCommand(UICommandID.EditAlignBottom, _domainController.EditAlignBottom);

            this.AddCommand(UICommandID.EditSizing, null);
            this.AddCommand(UICommandID.EditSizingSameSize, _domainController.EditSameSize);
            this.AddCommand(UICommandID.EditSizingSameWidth, _domainController.EditSameWidth);
            this.AddCommand(UICommandID.EditSizingSameHeight, _domainController.EditSameHeight);

            this.AddCommand(UICommandID.EditCentralize, null);
            this.AddCommand(UICommandID.EditCentralizeHorizontal, _domainController.EditCentralizeHorizontal);
            this.AddCommand(UICommandID.EditCentralizeVertical, _domainController.EditCentralizeVertical);

            this.AddCommand(UICommandID.EditSpacing, null);
            this.AddCommand(UICommandID.EditSpacingHorizontalEqualSpace, _domainController.EditSpacingEqualHorizontalSpace);
            this.AddCommand(UICommandID.EditSpacingVerticalEqualSpace, _domainController.EditSpacingEqualVerticalSpace);
            this.AddCommand(UICommandID.EditSpacingNoHorizontalSpace, _domainController.EditSpacingRemoveHorizontalSpace);
            this.AddCommand(UICommandID.EditSpacingNoVerticalSpace, _domainController.EditSpacingRemoveVerticalSpace);

            this.AddCommand(UICommandID.EditGrouping, null);
            this.AddCommand(UICommandID.EditGroup, _domainController.EditGroup);
            this.AddCommand(UICommandID.EditUngroup, _domainController.EditUngroup);

            this.AddCommand(UICommandID.EditHorizontalSplit, _domainController.EditHorizontalSplit);
            this.AddCommand(UICommandID.EditVerticalSplit, _domainController.EditVerticalSplit);
            this.AddCommand(UICommandID.EditSplit, _domainController.EditSplit);

            this.AddCommand(UICommandID.EditSetShadow, _domainController.EditSetShadow);
            this.AddCommand(UICommandID.EditUnsetShadow, _domainController.EditUnsetShadow);

            this.AddCommand(UICommandID.EditXFlip, _domainController.EditXFlip);
            this.AddCommand(UICommandID.EditYFlip, _domainController.EditYFlip);
            this.AddCommand(UICommandID.EditXYFlip, _domainController.EditXYFlip);

            this.AddCommand(UICommandID.EditCloseShape, _domainController.EditCloseShape);
            this.AddCommand(UICommandID.EditConnectShapes, _domainController.EditConnectShapes);

            this.AddCommand(UICommandID.TextToUpperCase, _domainController.TextToUpperCase);
            this.AddCommand(UICommandID.TextToLowerCase, _domainController.TextToLowerCase);
            this.AddCommand(UICommandID.TextToTitleCase, _domainController.TextToTitleCase);
            this.AddCommand(UICommandID.TextToSentenceCase, _domainController.TextToSentenceCase);

            this.AddCommand(UICommandID.TextFind, _domainController.FindText);
            this.AddCommand(UICommandID.TextReplace, _domainController.ReplaceText);
            this.AddCommand(UICommandID.TextFindInFiles, _domainController.FindTextInFiles);

            // The shadow effect shares its enabling rule with EditSetShadow. Wavy line and round
            // corners are made mutually exclusive in UpdateCommandStatus.
            this.AddCommand(UICommandID.EffectsShadow, _domainController.EffectsSetShadow);
            this.AddCommand(UICommandID.EffectsGlow, _domainController.EffectsSetGlow);
            this.AddCommand(UICommandID.EffectsWavyLine, _domainController.EffectsSetWavyLine);
            this.AddCommand(UICommandID.EffectsRoundCorners, _domainController.EffectsSetRoundCorners);

            this.AddCommand(UICommandID.ImageInfo, _domainController.ShowImageInformation);
            this.AddCommand(UICommandID.ImageCopyWhole, _domainController.CopyWholeImageToClipboard);
            this.AddCommand(UICommandID.ImageCopyRegion, _domainController.CopyImageRegionToClipboard);
            this.AddCommand(UICommandID.ImageCopyRepeatLastRegion, _domainController.CopyLastImageRegionToClipboard);
            this.AddCommand(UICommandID.ImageShowOnMap, _domainController.ShowImagePositionOnMap);

            this.AddCommand(UICommandID.ImageConfigCanvas, _domainController.ConfigCanvas);
            this.AddCommand(UICommandID.ImageAutoSizeCanvas, _domainController.AutoSizeCanvas);

            this.AddCommand(UICommandID.ImageFlip, null);
            this.AddCommand(UICommandID.ImageHorizontalFlip, _domainController.FlipImageHorizontally);
            this.AddCommand(UICommandID.ImageVerticalFlip, _domainController.FlipImageVertically);
            this.AddCommand(UICommandID.ImageNoFlip, _domainController.FlipImageNoFlip);

            this.AddCommand(UICommandID.ImageRotate, null);
            this.AddCommand(UICommandID.ImageRotateRight90, _domainController.RotateImageRight90);
            this.AddCommand(UICommandID.ImageRotateLeft90, _domainController.RotateImageLeft90);
            this.AddCommand(UICommandID.ImageRotate180, _domainController.RotateImage180);
            this.AddCommand(UICommandID.ImageRotateArbitraryAngle, _domainController.RotateImageByArbitraryAngle);
            this.AddCommand(UICommandID.ImageRotateNoRotation, _domainController.RotateImageNoRotation);

            this.AddCommand(UICommandID.ImageSlice, _domainController.SliceImage);
            this.AddCommand(UICommandID.ImageGridOverlay, _domainController.ConfigImageGridOverlay);

            this.AddCommand(UICommandID.ImageBrightnessContrast, _domainController.AjustImageBrightnessContrast);
            this.AddCommand(UICommandID.ImageHueSaturation, _domainController.AjustImageHueSaturation);
            this.AddCommand(UICommandID.ImageGrayscale, _domainController.MakeGrayscaleImage);
            this.AddCommand(UICommandID.ImageSepia, _domainController.MakeSepiaImage);
            this.AddCommand(UICommandID.ImageEmboss, _domainController.ApplyEmbossToImage);
            this.AddCommand(UICommandID.ImageInvertColor, _domainController.InvertImageColor);
            this.AddCommand(UICommandID.ImageReplaceColor, _domainController.ReplaceImageColor);

            // A scale defined through this command is what HasDefinedScale later reports. That
            // flag gates shape measurement, the scale bar, and distance and area measurement.
            this.AddCommand(UICommandID.ImageMeasurementDefineScale, _domainController.DefineLengthScaleOnImage);
            this.AddCommand(UICommandID.ImageMeasurementScaleInfo, _domainController.ConfigImageLengthScale);
            this.AddCommand(UICommandID.ImageMeasurementAddScaleBar, _domainController.AddScaleBar);

            this.AddCommand(UICommandID.ImageMeasureDistance, _domainController.MeasureImageDistance);
            this.AddCommand(UICommandID.ImageMeasureArea, _domainController.MeasureImageArea);
            this.AddCommand(UICommandID.ImageMeasurePixels, _domainController.MeasureImageDistanceInPixels);
            this.AddCommand(UICommandID.ImageMeasureDPI, _domainController.MeasureImageDistanceWithDPI);

            this.AddCommand(UICommandID.ToolOptions, _domainController.ConfigOptions);
            this.AddCommand(UICommandID.ToolConfigNumberStamps, _domainController.ConfigNumberStamps);
            this.AddCommand(UICommandID.ToolConfigLetterStamps, _domainController.ConfigLetterStamps);
            this.AddCommand(UICommandID.ToolConfigColorPalettes, _domainController.ConfigColorPalettes);
            this.AddCommand(UICommandID.ToolImportSettings, _domainController.ImportSettings);
            this.AddCommand(UICommandID.ToolExportSettings, _domainController.ExportSettings);
            this.AddCommand(UICommandID.ToolResetSettings, _domainController.ResetSettings);
            this.AddCommand(UICommandID.ToolCustomDrawItems, _domainController.ConfigCustomToolItems);
            this.AddCommand(UICommandID.ToolGradients, _domainController.ConfigGradients);
            this.AddCommand(UICommandID.ToolDash, _domainController.ConfigLineDashes);
            this.AddCommand(UICommandID.ToolArrowHeads, _domainController.ConfigLineArrowHeads);
            this.AddCommand(UICommandID.ToolBullets, _domainController.ConfigBullets);
            this.AddCommand(UICommandID.ToolLineStyles, _domainController.ConfigLineStyles);

            // The watermark and batch conversion commands are enabled only after _appEnv reports
            // that all settings are loaded.
            this.AddCommand(UICommandID.ToolWatermarkManagement, _domainController.ManageWatermarks);
            this.AddCommand(UICommandID.ToolWatermarkBatchOperation, _domainController.BatchWatermark);
            this.AddCommand(UICommandID.ToolWatermarkForCurrentImage, _domainController.SetWatermarkForCurrentImage);
            this.AddCommand(UICommandID.ToolBatchConversion, _domainController.BatchImageConversion);

            this.AddCommand(UICommandID.ToolScreenPickColor, _domainController.PickColorOnScreen);
            this.AddCommand(UICommandID.ToolScreenMeasureDistance, _domainController.MeasureScreenDistance);
            this.AddCommand(UICommandID.ToolScreenMeasureAngle, _domainController.MeasureAngleOnScreen);
            this.AddCommand(UICommandID.ToolScreenMagnifier, _domainController.MagnifyScreen);

            // The help commands are enabled once in InitCommandStatus and are never touched by
            // UpdateCommandStatus.
            this.AddCommand(UICommandID.HelpContents, _domainController.ShowHelpContents);
            this.AddCommand(UICommandID.HelpAbout, _domainController.ShowHelpAbout);
            this.AddCommand(UICommandID.HelpCheckUpdates, _domainController.CheckSoftwareUpdates);
        }

        /// <summary>
        /// Assigns static tooltip text from the Domain resources to a subset of the commands.
        /// Commands not listed keep whatever tooltip CommandDef starts with. Each id used here must
        /// already be registered, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void InitCommandTooltips()
        {
            _vCommands[UICommandID.FileNew].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipNew;
            _vCommands[UICommandID.FileOpen].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipOpen;
            _vCommands[UICommandID.FileSave].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipSave;
            _vCommands[UICommandID.FileExport].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipExport;
            _vCommands[UICommandID.FilePrint].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipPrint;

            _vCommands[UICommandID.FileNavigateOpenPreviousFile].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipOpenPreviousFile;
            _vCommands[UICommandID.FileNavigateOpenNextFile].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipOpenNextFile;

            _vCommands[UICommandID.EditCut].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipCut;
            _vCommands[UICommandID.EditCopy].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipCopy;
            _vCommands[UICommandID.EditPaste].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipPaste;
            // Initial undo and redo tooltips. They last only until the first UpdateCommandStatus
            // call, which overwrites both with ConstructToolTip results.
            _vCommands[UICommandID.EditUndo].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipUndo;
            _vCommands[UICommandID.EditRedo].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipRedo;
            _vCommands[UICommandID.EditProperties].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipProperties;

            _vCommands[UICommandID.EditSetFormatPainter].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipFormatPainter;
            _vCommands[UICommandID.EditXFlip].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipXFlip;
            _vCommands[UICommandID.EditYFlip].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipYFlip;
            _vCommands[UICommandID.EditMeasureShape].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipMeasureShape;

            _vCommands[UICommandID.EditSizingSameWidth].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipSizingSameWidth;
            _vCommands[UICommandID.EditSizingSameHeight].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipSizingSameHeight;
            _vCommands[UICommandID.EditSizingSameSize].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipSizingSameSize;
            _vCommands[UICommandID.EditCentralizeHorizontal].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipCentralizeHorizontal;
            _vCommands[UICommandID.EditCentralizeVertical].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipCentralizeVertical;

            _vCommands[UICommandID.EditAlignLeft].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignLeft;
            _vCommands[UICommandID.EditAlignCenter].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignCenter;
            _vCommands[UICommandID.EditAlignRight].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignRight;
            _vCommands[UICommandID.EditAlignTop].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignTop;
            _vCommands[UICommandID.EditAlignMiddle].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignMiddle;
            _vCommands[UICommandID.EditAlignBottom].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipAlignBottom;

            _vCommands[UICommandID.EditSetShadow].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipSetShadow;
            _vCommands[UICommandID.EditUnsetShadow].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipUnsetShadow;

            _vCommands[UICommandID.ViewZoomIn].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipZoomIn;
            _vCommands[UICommandID.ViewZoomOut].Tooltip = Domain.Properties.Resources.AppCommandManager_TooltipZoomOut;
        }

        /// <summary>
        /// Enables the commands that make sense with no document open: new, open, panel and ruler
        /// toggles, configuration tools, screen tools and help. Of these, UpdateCommandStatus never
        /// reassigns IsEnabled for FileNew, FileOpen, ViewProperties, ViewOverviewImage, ViewRuler,
        /// the Tool configuration ids, the screen tools or help, so the true set here stays in
        /// effect.
        /// </summary>
        private void InitCommandStatus()
        {
            _vCommands[UICommandID.FileNew].IsEnabled = true;
            _vCommands[UICommandID.FileOpen].IsEnabled = true;

            _vCommands[UICommandID.ViewProperties].IsEnabled = true;
            _vCommands[UICommandID.ViewOverviewImage].IsEnabled = true;
            _vCommands[UICommandID.ViewRuler].IsEnabled = true;

            _vCommands[UICommandID.ToolOptions].IsEnabled = true;
            _vCommands[UICommandID.ToolConfigNumberStamps].IsEnabled = true;
            _vCommands[UICommandID.ToolConfigLetterStamps].IsEnabled = true;
            _vCommands[UICommandID.ToolConfigColorPalettes].IsEnabled = true;
            _vCommands[UICommandID.ToolImportSettings].IsEnabled = true;
            _vCommands[UICommandID.ToolExportSettings].IsEnabled = true;
            _vCommands[UICommandID.ToolResetSettings].IsEnabled = true;            
            _vCommands[UICommandID.ToolCustomDrawItems].IsEnabled = true;
            _vCommands[UICommandID.ToolGradients].IsEnabled = true;
            _vCommands[UICommandID.ToolDash].IsEnabled = true;
            _vCommands[UICommandID.ToolArrowHeads].IsEnabled = true;
            _vCommands[UICommandID.ToolBullets].IsEnabled = true;
            _vCommands[UICommandID.ToolLineStyles].IsEnabled = true;

            _vCommands[UICommandID.ToolScreenPickColor].IsEnabled = true;
            _vCommands[UICommandID.ToolScreenMeasureDistance].IsEnabled = true;
            _vCommands[UICommandID.ToolScreenMeasureAngle].IsEnabled = true;
            _vCommands[UICommandID.ToolScreenMagnifier].IsEnabled = true;

            _vCommands[UICommandID.HelpContents].IsEnabled = true;
            _vCommands[UICommandID.HelpAbout].IsEnabled = true;
            _vCommands[UICommandID.HelpCheckUpdates].IsEnabled = true;
        }

        /// <summary>
        /// Runs the action bound to an id and returns its bool result. It returns false for an id
        /// that is not registered, a null entry, or an entry whose action is null. IsEnabled is not
        /// consulted, so a caller that must respect disabled state has to check the flag from
        /// GetCommands first.
        /// </summary>
        public bool DoAcion(UICommandID idCommand)
        {
            // An id that was never added returns false instead of letting the indexer throw
            // KeyNotFoundException.
            if (!_vCommands.ContainsKey(idCommand))
            {
                return false;
            }

            CommandDef cmdDef = _vCommands[idCommand];

            // This is the branch where the ten flag-only entries end, because their actions were
            // registered as null.
            if (cmdDef == null || cmdDef.Action == null)
            {
                return false;
            }

            // The delegate's own bool result is passed straight back. Any exception it throws
            // reaches the caller unchanged.
            return cmdDef.Action();
        }

        /// <summary>
        /// Reads the relevant state into locals first, then assigns IsEnabled, IsChecked and the
        /// undo and redo tooltips for the commands. Most conditions start with bDocOpened, so with
        /// no image open nearly all document commands turn off. Some editor properties, such as the
        /// glow and round-corner support, are read again inline rather than from the locals. Every
        /// id indexed here must be registered, or KeyNotFoundException is thrown.
        /// </summary>
        public void UpdateCommandStatus()
        {
            bool bDocOpened = _picBox.HasImageOpened;
            bool bDirty = _edtController.IsDirty;
            bool bNewFile = _projectManager.IsNewFile;
            bool bHasSel = _edtController.HasSelection;
            bool bHasLockedShape = _edtController.HasLockedShapes;
            bool bHasUnlockedShape = _edtController.HasUnlockedShapes;
            // Both the count and the more-than-one flag are kept. For example, with one shape
            // selected bMultiSels is false, so the align and same-size commands are off while the
            // centralize commands, which only need a selection, stay on.
            bool bMultiSels = _edtController.SelectedShapeCount > 1;
            int iSelShpNum = _edtController.SelectedShapeCount;
            // Gives a real type only when exactly one non-null shape is selected. This is what
            // limits Ungroup to a single selected group.
            ShapeType shpSelType = GetCurrentSelectedShapeType();
            // Counts only the shapes in the active layer. With zero shapes, find and replace are
            // disabled even though a document is open.
            int iShapesInCurLayer = _picDoc.ActiveLayerShapeCount;
            bool bFlipEnabled = _edtController.CanFlipOnSelectedShapes;
            bool bSettingsLoaded = _appEnv.AllSettingsLoaded;
            IShape ssShape = _edtController.CurrentShape;
            bool bImageVisible = _projectManager.IsImageVisible;
            bool bShapesVisible = _projectManager.IsShapesDataVisible;
            bool bHasDefinedScale = _picDoc.HasDefinedScale;
            bool bShpsSupportText = _edtController.SelectedShapesSupportText;
            bool bShpsSupportShadow = _edtController.SelectedShapesSupportShadow;
            bool bShpsSupportGrouping = _edtController.SelectedShapesSupportGrouping;
            bool bShpsSupportFormatting = _edtController.SelectedShapesSupportFormatting;
            // Flip support is judged over the whole selected list, while split support further
            // down is judged on CurrentShape alone.
            bool supportFlip = ShapeTypeInfo.SupportFlip(_edtController.SelectedShapes);
            bool supportSplit = ShapeTypeInfo.SupportSplit(_edtController.CurrentShape);
            bool bImageRegionCopied = _picDoc.HasImageCopyRegionDefined;
            bool dataFromIPDX = _projectManager.IsIPDXFile;
            // Short-circuit evaluation means IPDXFileInfo is read only when the data came from an
            // IPDX file. The flag is true only for such a file that has no image file, and it
            // disables the image flip, rotate and replace-color commands.
            bool bIPDXWithoutImage = dataFromIPDX && !_projectManager.IPDXFileInfo.HasImageFile;
            // ImageSettings is read only when an image is open. For example, a rotation of 90
            // gives true and enables ImageRotateNoRotation, while a rotation that UtilValue.IsZero
            // accepts gives false.
            bool bImageRotated = bDocOpened && !UtilValue.IsZero(_picDoc.ImageSettings.Rotation);

            bool bNavigateOpenFirstFileAvailable, bNavigateOpenLastFileAvailable,
                bNavigateOpenPreviousFileAvailable, bNavigateOpenNextFileAvailable;

            // The folder-file object reports all four navigation availabilities at once through
            // out parameters, and each one is combined with the document checks below.
            _currentFolderFiles.GetNavigationStatus(out bNavigateOpenFirstFileAvailable, out bNavigateOpenLastFileAvailable,
                out bNavigateOpenPreviousFileAvailable, out bNavigateOpenNextFileAvailable);

            // Reopen needs an open document that is not a new file, so an unsaved new document
            // cannot be reopened.
            _vCommands[UICommandID.FileReopen].IsEnabled = bDocOpened && !bNewFile;
            _vCommands[UICommandID.FileClose].IsEnabled = bDocOpened;
            // Save is enabled for an open document that is either dirty or new. For example, a
            // freshly created clean document can be saved, while an opened file with no edits
            // cannot.
            _vCommands[UICommandID.FileSave].IsEnabled = bDocOpened && (bDirty || bNewFile);
            _vCommands[UICommandID.FileSaveAs].IsEnabled = bDocOpened;
            _vCommands[UICommandID.FileExport].IsEnabled = bDocOpened;
            // Extracting the image needs an open, non-new document from an IPDX file whose info
            // reports an image file. The dataFromIPDX test comes before IPDXFileInfo is
            // dereferenced, so a document that is not IPDX never reads IPDXFileInfo.
            _vCommands[UICommandID.FileExtractImageFile].IsEnabled = bDocOpened && !bNewFile
                && dataFromIPDX && _projectManager.IPDXFileInfo.HasImageFile;
            _vCommands[UICommandID.FilePrint].IsEnabled = bDocOpened;

            // The FileSend entry itself is always enabled. Each send target below is then gated by
            // an open document and, for four of them, by the matching availability flag from
            // OfficeHelper.
            _vCommands[UICommandID.FileSend].IsEnabled = true;
            _vCommands[UICommandID.FileSendFTP].IsEnabled = bDocOpened;
            _vCommands[UICommandID.FileSendWord].IsEnabled = bDocOpened && OfficeHelper.IsWordAvailable;
            _vCommands[UICommandID.FileSendExcel].IsEnabled = bDocOpened && OfficeHelper.IsExcelAvailable;
            _vCommands[UICommandID.FileSendPowerPoint].IsEnabled = bDocOpened && OfficeHelper.IsPowerPointAvailable;
            _vCommands[UICommandID.FileSendOutlook].IsEnabled = bDocOpened && OfficeHelper.IsOutlookAvailable;
            _vCommands[UICommandID.FileSendExternalApp].IsEnabled = bDocOpened;

            // Navigation needs an open, non-new document plus the folder's flag for that
            // direction. For example, on the last file of a folder, Next and Last may report
            // unavailable while First and Previous stay on.
            _vCommands[UICommandID.FileNavigateOpenFirstFile].IsEnabled = bDocOpened && !bNewFile
                && bNavigateOpenFirstFileAvailable;
            _vCommands[UICommandID.FileNavigateOpenLastFile].IsEnabled = bDocOpened && !bNewFile
                && bNavigateOpenLastFileAvailable;
            _vCommands[UICommandID.FileNavigateOpenPreviousFile].IsEnabled = bDocOpened && !bNewFile
                && bNavigateOpenPreviousFileAvailable;
            _vCommands[UICommandID.FileNavigateOpenNextFile].IsEnabled = bDocOpened && !bNewFile
                && bNavigateOpenNextFileAvailable;
            _vCommands[UICommandID.FileNavigateOpenContainingFolder].IsEnabled = bDocOpened && !bNewFile;

            _vCommands[UICommandID.FileScreenCaptureEntire].IsEnabled = true;
            _vCommands[UICommandID.FileScreenCaptureRegion].IsEnabled = true;
            _vCommands[UICommandID.FileScreenCaptureFixedRegion].IsEnabled = true;
            _vCommands[UICommandID.FileScreenCaptureWindow].IsEnabled = true;
            _vCommands[UICommandID.FileScreenCaptureRegionToClipboard].IsEnabled = true;
            _vCommands[UICommandID.FileScreenCaptureDelayedCapture].IsEnabled = true;
            // RepeatLast depends only on the application settings recording an earlier capture
            // operation, not on any document.
            _vCommands[UICommandID.FileScreenCaptureRepeatLast].IsEnabled = _appEnv.AppSettings.HasScreenCaptureOperationDefined;

            _vCommands[UICommandID.FileSnapshot].IsEnabled = true;
            _vCommands[UICommandID.FileCreateSnapshot].IsEnabled = bDocOpened;
            _vCommands[UICommandID.FileRestoreSnapshot].IsEnabled = bDocOpened;

            // Clearing history is possible only while the history file manager holds at least one
            // entry. A count of zero disables it.
            _vCommands[UICommandID.FileClearHistory].IsEnabled = _domainController.HistoryFileManager.Count > 0;

            _vCommands[UICommandID.EditCut].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditCopy].IsEnabled = bDocOpened && bHasSel;
            // Paste is enabled regardless of document or selection state.
            _vCommands[UICommandID.EditPaste].IsEnabled = true;
            _vCommands[UICommandID.EditDelete].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditUndo].IsEnabled = bDocOpened;

            _vCommands[UICommandID.EditProperties].IsEnabled = bDocOpened && bHasSel;
            // The format painter and format copy need a selection whose shapes support formatting.
            _vCommands[UICommandID.EditSetFormatPainter].IsEnabled = bDocOpened && bHasSel && bShpsSupportFormatting;
            _vCommands[UICommandID.EditFormattingCopy].IsEnabled = bDocOpened && bHasSel && bShpsSupportFormatting;
            // Paste also requires FormatPainterDataContainer.HasData, which is static state read
            // across documents, so it turns on only after some format has been copied.
            _vCommands[UICommandID.EditFormattingPaste].IsEnabled = bDocOpened && bHasSel && bShpsSupportFormatting && FormatPainterDataContainer.HasData;
            // Transform needs exactly one selected shape, and that shape (CurrentShape) must
            // support rotation.
            _vCommands[UICommandID.EditTransformEach].IsEnabled = bDocOpened && bHasSel && !bMultiSels && ShapeTypeInfo.SupportRotation(ssShape);
            // Fill needs a single selection, and fill support is checked on the selected shape
            // list.
            _vCommands[UICommandID.EditFillWithCurImage].IsEnabled = bDocOpened && bHasSel && !bMultiSels && ShapeTypeInfo.SupportFill(_edtController.SelectedShapes);
            _vCommands[UICommandID.EditSaveAsPicture].IsEnabled = bDocOpened && bHasSel;
            // Measuring a shape needs a scale defined on the document, a single selection and a
            // shape type that supports measurement. Without a scale it stays off even with a
            // suitable shape.
            _vCommands[UICommandID.EditMeasureShape].IsEnabled = bDocOpened && bHasDefinedScale && bHasSel && !bMultiSels && ShapeTypeInfo.SupportMeasurement(ssShape);

            // The selection commands need at least one unlocked shape. Next and Previous
            // additionally need an existing selection to move from.
            _vCommands[UICommandID.EditSelectAll].IsEnabled = bDocOpened && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectNone].IsEnabled = bDocOpened && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectInverse].IsEnabled = bDocOpened && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectNext].IsEnabled = bDocOpened && bHasSel && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectPrevious].IsEnabled = bDocOpened && bHasSel && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectFirst].IsEnabled = bDocOpened && bHasUnlockedShape;
            _vCommands[UICommandID.EditSelectLast].IsEnabled = bDocOpened && bHasUnlockedShape;

            // The lock commands are disabled while the shape data is hidden. Lock needs a
            // selection, LockAll needs an unlocked shape, and Unlock needs a locked one.
            _vCommands[UICommandID.EditLock].IsEnabled = bDocOpened && bHasSel && bShapesVisible;
            _vCommands[UICommandID.EditLockAll].IsEnabled = bDocOpened && bHasUnlockedShape && bShapesVisible;
            _vCommands[UICommandID.EditUnlock].IsEnabled = bDocOpened && bHasLockedShape && bShapesVisible;

            _vCommands[UICommandID.EditOrder].IsEnabled = true;
            _vCommands[UICommandID.EditMoveForward].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditMoveBackward].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditMoveToBack].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditMoveToFront].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditSaveAsDefault].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditAddToToolbox].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditAddAsWatermark].IsEnabled = bDocOpened && bHasSel;

            // Finish and Cancel apply only while a vertex shape is being created and shapes are
            // visible. Finish also needs the editor to report that the shape can be completed.
            _vCommands[UICommandID.EditFinish].IsEnabled = bDocOpened && _edtController.IsCreatingVertexShape 
                && _edtController.CanFinishCreatingVertexShape && bShapesVisible;
            _vCommands[UICommandID.EditCancel].IsEnabled = bDocOpened && _edtController.IsCreatingVertexShape && bShapesVisible;

            _vCommands[UICommandID.EditAlign].IsEnabled = true;
            // Aligning needs at least two selected shapes, since bMultiSels means a count above
            // one.
            _vCommands[UICommandID.EditAlignLeft].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditAlignCenter].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditAlignRight].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditAlignTop].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditAlignMiddle].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditAlignBottom].IsEnabled = bDocOpened && bMultiSels;

            _vCommands[UICommandID.EditSizing].IsEnabled = true;
            _vCommands[UICommandID.EditSizingSameWidth].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditSizingSameHeight].IsEnabled = bDocOpened && bMultiSels;
            _vCommands[UICommandID.EditSizingSameSize].IsEnabled = bDocOpened && bMultiSels;

            _vCommands[UICommandID.EditCentralize].IsEnabled = true;
            _vCommands[UICommandID.EditCentralizeHorizontal].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.EditCentralizeVertical].IsEnabled = bDocOpened && bHasSel;

            _vCommands[UICommandID.EditSpacing].IsEnabled = true;
            // Equal spacing needs three or more selected shapes, while removing space needs two.
            // For example, with two shapes selected, only the two no-space commands are on.
            _vCommands[UICommandID.EditSpacingHorizontalEqualSpace].IsEnabled = bDocOpened && iSelShpNum >= 3;
            _vCommands[UICommandID.EditSpacingVerticalEqualSpace].IsEnabled = bDocOpened && iSelShpNum >= 3;
            _vCommands[UICommandID.EditSpacingNoHorizontalSpace].IsEnabled = bDocOpened && iSelShpNum >= 2;
            _vCommands[UICommandID.EditSpacingNoVerticalSpace].IsEnabled = bDocOpened && iSelShpNum >= 2;

            _vCommands[UICommandID.EditGrouping].IsEnabled = true;
            // Grouping needs several selected shapes that all support grouping. Ungroup needs
            // exactly one selected shape whose type is Group.
            _vCommands[UICommandID.EditGroup].IsEnabled = bDocOpened && bMultiSels && bShpsSupportGrouping;
            _vCommands[UICommandID.EditUngroup].IsEnabled = bDocOpened && shpSelType == ShapeType.Group;

            // Split ignores bHasSel. With zero selected shapes, !bMultiSels is true and the result
            // rests entirely on what SupportSplit returns for CurrentShape.
            _vCommands[UICommandID.EditSplit].IsEnabled = bDocOpened && supportSplit && !bMultiSels;
            _vCommands[UICommandID.EditHorizontalSplit].IsEnabled = bDocOpened && supportSplit && !bMultiSels;
            _vCommands[UICommandID.EditVerticalSplit].IsEnabled = bDocOpened && supportSplit && !bMultiSels;

            // Whether the selection can be closed or connected is decided entirely by
            // ShapeStatusHelper from the selected shape list.
            _vCommands[UICommandID.EditCloseShape].IsEnabled = bDocOpened && ShapeStatusHelper.SupportCloseOperation(_edtController.SelectedShapes);
            _vCommands[UICommandID.EditConnectShapes].IsEnabled = bDocOpened && ShapeStatusHelper.SupportConnectingOperation(_edtController.SelectedShapes);

            // Undo and redo follow the command manager's stacks and are turned off while the shape
            // data is hidden.
            _vCommands[UICommandID.EditUndo].IsEnabled = bDocOpened && _commandManager.HasUndo && bShapesVisible;
            _vCommands[UICommandID.EditRedo].IsEnabled = bDocOpened && _commandManager.HasRedo && bShapesVisible;

            // Rebuilt on every update so the tooltip names the operation that would be undone. For
            // example, an empty CurrentUndoName leaves just the resource text.
            _vCommands[UICommandID.EditUndo].Tooltip = ConstructToolTip(Domain.Properties.Resources.AppCommandManager_Undo, 
                _commandManager.CurrentUndoName);
            _vCommands[UICommandID.EditRedo].Tooltip = ConstructToolTip(Domain.Properties.Resources.AppCommandManager_Redo,
                _commandManager.CurrentRedoName);

            // Set and unset shadow share the same rule: an open document, a selection, and shadow
            // support across the selected shapes.
            _vCommands[UICommandID.EditSetShadow].IsEnabled = bDocOpened && bHasSel && bShpsSupportShadow;
            _vCommands[UICommandID.EditUnsetShadow].IsEnabled = bDocOpened && bHasSel && bShpsSupportShadow;

            _vCommands[UICommandID.EditXFlip].IsEnabled = bDocOpened && bHasSel && supportFlip;
            _vCommands[UICommandID.EditYFlip].IsEnabled = bDocOpened && bHasSel && supportFlip;
            _vCommands[UICommandID.EditXYFlip].IsEnabled = bDocOpened && bHasSel && supportFlip;

            _vCommands[UICommandID.TextToUpperCase].IsEnabled = bDocOpened && bHasSel && bShpsSupportText;
            _vCommands[UICommandID.TextToLowerCase].IsEnabled = bDocOpened && bHasSel && bShpsSupportText;
            _vCommands[UICommandID.TextToTitleCase].IsEnabled = bDocOpened && bHasSel && bShpsSupportText;
            _vCommands[UICommandID.TextToSentenceCase].IsEnabled = bDocOpened && bHasSel && bShpsSupportText;

            _vCommands[UICommandID.TextFind].IsEnabled = bDocOpened && iShapesInCurLayer > 0;
            _vCommands[UICommandID.TextReplace].IsEnabled = bDocOpened && iShapesInCurLayer > 0;
            _vCommands[UICommandID.TextFindInFiles].IsEnabled = true;

            _vCommands[UICommandID.EffectsShadow].IsEnabled = bDocOpened && bHasSel && _edtController.SelectedShapesSupportShadow;
            _vCommands[UICommandID.EffectsGlow].IsEnabled = bDocOpened && bHasSel && _edtController.SelectedShapesSupportGlow;
            // Wavy line and round corners exclude each other. Wavy line is off if any selected
            // shape already has round corners, and round corners is off if any has a wavy line.
            _vCommands[UICommandID.EffectsWavyLine].IsEnabled = bDocOpened && bHasSel && _edtController.SelectedShapesSupportWavyLine && !_edtController.FoundRoundCornersInSelectedShapes;
            _vCommands[UICommandID.EffectsRoundCorners].IsEnabled = bDocOpened && bHasSel && _edtController.SelectedShapesSupportRoundCorners && !_edtController.FoundWavyLineInSelectedShapes;

            _vCommands[UICommandID.ViewZoomIn].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewZoomOut].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewZoom2Window].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewZoom2ActualSize].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewZoomTo200].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewZoomTo400].IsEnabled = bDocOpened;
            // Zoom to selection alone needs a selection. The other zoom commands need only an open
            // image.
            _vCommands[UICommandID.ViewZoom2Selection].IsEnabled = bDocOpened && bHasSel;
            _vCommands[UICommandID.ViewFullScreen].IsEnabled = bDocOpened;

            // The checked state comes from the layout settings. The overview counts as checked
            // only when the property panel is visible too, because it is shown inside that panel.
            _vCommands[UICommandID.ViewProperties].IsChecked = _appEnv.AppSettings.Layout.PropertyPanel.Visible;
            _vCommands[UICommandID.ViewOverviewImage].IsChecked = _appEnv.AppSettings.Layout.PropertyPanel.Visible
                && _appEnv.AppSettings.Layout.PropertyPanel.OverviewVisible;
            _vCommands[UICommandID.ViewRuler].IsChecked = _imageControl.RulerVisible;
            // Grids and guide lines are enabled only with a document, but their checked state
            // mirrors the controller even when no document is open.
            _vCommands[UICommandID.ViewGrids].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewGrids].IsChecked = _gridGuideController.GridVisible;
            _vCommands[UICommandID.ViewGuideLines].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewGuideLines].IsChecked = _gridGuideController.GuideLineVisible;
            _vCommands[UICommandID.ViewImageVisible].IsEnabled = bDocOpened;
            // With no document open, the image and shapes toggles read as unchecked whatever the
            // project manager reports.
            _vCommands[UICommandID.ViewImageVisible].IsChecked = bDocOpened && bImageVisible;
            _vCommands[UICommandID.ViewShapesVisible].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ViewShapesVisible].IsChecked = bDocOpened && bShapesVisible;

            // Image information is withheld for a new file and given only for a document that is
            // not new.
            _vCommands[UICommandID.ImageInfo].IsEnabled = bDocOpened && !bNewFile;
            _vCommands[UICommandID.ImageCopyWhole].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageCopyRegion].IsEnabled = bDocOpened;
            // Repeating the last region copy needs the document to have a copy region defined from
            // an earlier ImageCopyRegion.
            _vCommands[UICommandID.ImageCopyRepeatLastRegion].IsEnabled = bDocOpened && bImageRegionCopied;
            // Showing the position on a map needs GPS data in the document.
            _vCommands[UICommandID.ImageShowOnMap].IsEnabled = bDocOpened && _picDoc.HasGPSData;

            _vCommands[UICommandID.ImageConfigCanvas].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageAutoSizeCanvas].IsEnabled = bDocOpened;

            _vCommands[UICommandID.ImageFlip].IsEnabled = true;
            // The image flip commands are off for an IPDX file with no image file, since there is
            // no bitmap to flip.
            _vCommands[UICommandID.ImageHorizontalFlip].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            _vCommands[UICommandID.ImageVerticalFlip].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            _vCommands[UICommandID.ImageNoFlip].IsEnabled = bDocOpened && !bIPDXWithoutImage;

            _vCommands[UICommandID.ImageRotate].IsEnabled = true;
            _vCommands[UICommandID.ImageRotateRight90].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            _vCommands[UICommandID.ImageRotateLeft90].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            _vCommands[UICommandID.ImageRotate180].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            _vCommands[UICommandID.ImageRotateArbitraryAngle].IsEnabled = bDocOpened && !bIPDXWithoutImage;
            // NoRotation is on only when the image currently carries a non-zero rotation, as
            // computed in bImageRotated.
            _vCommands[UICommandID.ImageRotateNoRotation].IsEnabled = bDocOpened && !bIPDXWithoutImage && bImageRotated;

            _vCommands[UICommandID.ImageSlice].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageGridOverlay].IsEnabled = bDocOpened;

            _vCommands[UICommandID.ImageBrightnessContrast].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageHueSaturation].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageGrayscale].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageSepia].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageEmboss].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageInvertColor].IsEnabled = bDocOpened;
            // Unlike the other colour adjustments, replacing a colour is also blocked for an IPDX
            // file with no image file.
            _vCommands[UICommandID.ImageReplaceColor].IsEnabled = bDocOpened && !bIPDXWithoutImage;

            _vCommands[UICommandID.ImageMeasurementDefineScale].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageMeasurementScaleInfo].IsEnabled = bDocOpened;
            // Adding a scale bar needs visible shapes and a defined scale. Defining the scale and
            // viewing its info need only an open document.
            _vCommands[UICommandID.ImageMeasurementAddScaleBar].IsEnabled = bDocOpened && bShapesVisible && bHasDefinedScale;

            // Distance and area measurement need a defined scale, while the pixel and DPI
            // measurements work without one.
            _vCommands[UICommandID.ImageMeasureDistance].IsEnabled = bDocOpened && bHasDefinedScale;
            _vCommands[UICommandID.ImageMeasureArea].IsEnabled = bDocOpened && bHasDefinedScale;
            _vCommands[UICommandID.ImageMeasurePixels].IsEnabled = bDocOpened;
            _vCommands[UICommandID.ImageMeasureDPI].IsEnabled = bDocOpened;

            // The watermark and batch tools wait for the settings to load. Applying a watermark to
            // the current image also needs an open document.
            _vCommands[UICommandID.ToolWatermarkManagement].IsEnabled = bSettingsLoaded;
            _vCommands[UICommandID.ToolWatermarkBatchOperation].IsEnabled = bSettingsLoaded;
            _vCommands[UICommandID.ToolWatermarkForCurrentImage].IsEnabled = bDocOpened && bSettingsLoaded;
            _vCommands[UICommandID.ToolBatchConversion].IsEnabled = bSettingsLoaded;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see every later status update and
        /// any change they make alters this manager's table.
        /// </summary>
        public Dictionary<UICommandID, CommandDef> GetCommands()
        {
            return _vCommands;
        }

        /// <summary>
        /// Wraps the action in a CommandDef built with the one-argument constructor. A repeated id
        /// makes Dictionary.Add throw ArgumentException, which during construction aborts building
        /// this manager.
        /// </summary>
        private void AddCommand(UICommandID idCommand, SimpleAction action)
        {
            CommandDef ccDef = new CommandDef(action);

            _vCommands.Add(idCommand, ccDef);
        }

        /// <summary>
        /// Same as the other overload, but passes isCheckable through so the entry can carry a
        /// checked state.
        /// </summary>
        private void AddCommand(UICommandID idCommand, bool isCheckable, SimpleAction action)
        {
            CommandDef ccDef = new CommandDef(isCheckable, action);

            _vCommands.Add(idCommand, ccDef);
        }

        /// <summary>
        /// Joins a label and an operation name with " - ", or returns the label alone when the name
        /// is exactly string.Empty. For example, ("Undo", "Move") gives "Undo - Move". A null name
        /// is not equal to string.Empty, so it takes the formatting branch, where string.Format
        /// writes null as nothing.
        /// </summary>
        private string ConstructToolTip(string strFirst, string strSecond)
        {
            string strTooltip;

            if (strSecond == string.Empty)
            {
                strTooltip = strFirst;
            }
            else
            {
                strTooltip = string.Format("{0} - {1}", strFirst, strSecond);
            }

            return strTooltip;
        }

        /// <summary>
        /// Returns the type of the single selected shape, or Undefined when there is no list, an
        /// empty list, several shapes, or a null first entry. For example, two selected shapes give
        /// Undefined even if both are groups.
        /// </summary>
        private ShapeType GetCurrentSelectedShapeType()
        {
            List<IShape> vShapes = _edtController.SelectedShapes;
            // A null selection list is treated as a count of zero, so it falls into the Undefined
            // branch below.
            int shpCount = vShapes == null ? 0 : vShapes.Count;

            // Requires exactly one selected shape. Counts of zero and above one both return
            // Undefined.
            if (shpCount <= 0 || shpCount > 1)
            {
                return ShapeType.Undefined;
            }

            if (vShapes[0] == null)
            {
                return ShapeType.Undefined;
            }

            // The shape's Type value is converted to ShapeType by an explicit cast, so any value
            // it holds is passed through unchanged.
            return (ShapeType)vShapes[0].Type;
        }
    }
}
