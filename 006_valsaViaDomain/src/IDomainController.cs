using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The controller of the domain logic, decouples the infrastructure UI(view) from the domain logic
    /// </summary>
    public interface IDomainController : System.IDisposable,  IConfigure
    {
        /// <summary>
        /// Fired when the control status is asked to be updated
        /// </summary>
        event System.EventHandler AskToUpdateControlStatus;

        /// <summary>
        /// Fired when title is changed
        /// </summary>
        event System.EventHandler TitleChanged;

        /// <summary>
        /// Fired when the visibility of the properties panel is asked to change
        /// </summary>
        event System.EventHandler AskToSetPropertyPanelVisibility;

        /// <summary>
        /// Fired when the history file list item is changed
        /// </summary>
        event System.EventHandler HistoryFileListChanged;

        /// <summary>
        /// Fired when the command shortcut bindings should be re-read and applied to the UI.
        /// </summary>
        event System.EventHandler AskToUpdateShortcuts;
        
        #region Properties

        /// <summary>
        /// Gets the product name
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Gets a value indicating whether it has an image opened
        /// </summary>
        bool HasImageOpened { get; }

        /// <summary>
        /// Gets a value indicating whether main context menu is able to popup
        /// </summary>
        bool MainContextMenuAllowed { get; }

        /// <summary>
        /// Gets file of the current image
        /// </summary>
        string CurrentImageFile { get; }

        /// <summary>
        /// Gets the namager of the history file
        /// </summary>
        IHistoryFileManager HistoryFileManager { get; }

        /// <summary>
        /// Gets the layout settings
        /// </summary>
        Interface.Layout LayoutSettings { get; }
        
        /// <summary> 
        /// Gets or sets Current cultural info name, which should be in correct ISO 639-1 format
        /// </summary>
        string CurrentCultureCode { get; set;}

	    /// <summary>
	    /// Gets or sets The unit used in rulers display
	    /// </summary>
	    DisplayUnit CurrentRulerUnit { get; set; }

        /// <summary>
        /// Gets the edit controller
        /// </summary>
        IEditController EditController { get; }

        /// <summary>
        /// Gets or sets the application icon
        /// </summary>
        Icon ApplicationIcon { get; set; }

        /// <summary>
        /// Gets the extent of current image
        /// </summary>
        RectangleF CurrentImageExtent { get; }

        /// <summary>
        /// Gets the external app for editors to edit image
        /// </summary>
        ExternalApp ExternalApp { get; }
        #endregion

        #region Functions

        #region File
        /// <summary>
        /// Creates a new image and a new file
        /// </summary>
        /// <returns>Whether a new image and a new file are created successfully</returns>
        bool NewFile();

        /// <summary>
        /// Opens a file
        /// </summary>
        /// <returns>Whether the the file is opened successfully</returns>
        bool OpenFile();

        /// <summary>
        /// Reopen the file
        /// </summary>
        /// <returns>Whether the the file is re-opened successfully</returns>
        bool ReopenFile();

        /// <summary>
        /// Closes a file
        /// </summary>
        /// <returns>Whether the the file is closed successfully</returns>
        bool CloseFile();

        /// <summary>
        /// Saves a file
        /// </summary>
        /// <returns>Whether the the file is saved successfully</returns>
        bool SaveFile();

        /// <summary>
        /// Saves a file as new name or format
        /// </summary>
        /// <returns>Whether the the file is saved as new name or format successfully</returns>
        bool SaveFileAs();

        /// <summary>
        /// Exports a file as new name or image format
        /// </summary>
        /// <returns>Whether the the file is saved as new name or format successfully</returns>
        bool ExportFile();

        /// <summary>
        /// Exports an image region to file
        /// </summary>
        /// <returns>Whether the image region is exported successfully</returns>
        bool ExtractImageFile();

        /// <summary>
        /// Sends the image to an FTP site
        /// </summary>
        /// <returns>Whether the image is sent to an FTP site successfully</returns>
        bool SendFtp();

        /// <summary>
        /// Sends CurrentImageFile to MS Office Word
        /// </summary>
        /// <returns>Whether the CurrentImageFile to MS Office Word successfully</returns>
        bool SendWord();

        /// <summary>
        /// Sends CurrentImageFile to MS Office Excel
        /// </summary>
        /// <returns>Whether the CurrentImageFile to MS Office Excel successfully</returns>
        bool SendExcel();

        /// <summary>
        /// Sends CurrentImageFile to MS Office PowerPoint
        /// </summary>
        /// <returns>Whether the CurrentImageFile to MS Office PowerPoint successfully</returns>
        bool SendPowerPoint();

        /// <summary>
        /// Sends CurrentImageFile to MS Office Outlook
        /// </summary>
        /// <returns>Whether the CurrentImageFile to MS Office Outlook successfully</returns>
        bool SendOutlook();

        /// <summary>
        /// Sends CurrentImageFile to external application
        /// </summary>
        /// <returns>Whether the CurrentImageFile to external application successfully</returns>
        bool SendExternalApp();

        /// <summary>
        /// Opens the 1st image file in current folder
        /// </summary>
        /// <returns>Whether the the 1st file is opened successfully</returns>
        bool OpenFirstFileInCurrentFolder();

        /// <summary>
        /// Opens the last image file in current folder
        /// </summary>
        /// <returns>Whether the the last file is opened successfully</returns>
        bool OpenLastFileInCurrentFolder();

        /// <summary>
        /// Opens the previous image file in current folder
        /// </summary>
        /// <returns>Whether the the previous file of current image file is opened successfully</returns>
        bool OpenPreviousFileInCurrentFolder();

        /// <summary>
        /// Opens the next image file in current folder
        /// </summary>
        /// <returns>Whether the the next file of current image file is opened successfully</returns>
        bool OpenNextFileInCurrentFolder();

        /// <summary>
        /// Opens the folder of current image file
        /// </summary>
        /// <returns>Whether the folder is opened successfully</returns>
        bool OpenContainingFolder();

        /// <summary>
        /// Captures the entire screen
        /// </summary>
        /// <returns>Whether the entire screen is captured successfully</returns>
        bool CaptureEntireScreen();

        /// <summary>
        /// Captures a region of the screen
        /// </summary>
        /// <returns>Whether the a region of the screen is captured successfully</returns>
        bool CaptureScreenRegion();

        /// <summary>
        /// Captures a fixed region of the screen
        /// </summary>
        /// <returns>Whether the a region of the screen is captured successfully</returns>
        bool CaptureScreenFixedRegion();
        
        /// <summary>
        /// Captures a window of the screen
        /// </summary>
        /// <returns>Whether a window of the screen is captured successfully</returns>
        bool CaptureScreenWindow();

        /// <summary>
        /// Captures a region of the screen to clipbord
        /// </summary>
        /// <returns>Whether the a region of the screen is captured successfully</returns>
        bool CaptureScreenRegionToClipboard();

        /// <summary>
        /// Delayed capture of the screen
        /// </summary>
        /// <returns></returns>
        bool DelayedCapture();

        /// <summary>
        /// Capture screen region using rectangle of last time
        /// </summary>
        /// <returns></returns>
        bool CaptureScreenRepeatLast();

        /// <summary>
        /// Prints the current image file
        /// </summary>
        /// <returns>Whether the the current image file is printed successfully</returns>
        bool PrintFile();

        /// <summary>
        /// Creates a snapshot of current image
        /// </summary>
        /// <returns>Whether the the snapshot is created successfully</returns>
        bool CreateSnapshot();

        /// <summary>
        /// Restores to a snapshot of current image to current image
        /// </summary>
        /// <returns>Whether the the snapshot is restored successfully</returns>
        bool RestoreSnapshot();

        /// <summary>
        /// Clears the history file list
        /// </summary>
        /// <returns>Whether the the history file list is cleared successfully</returns>
        bool ClearHistory();
        #endregion

        #region View
        /// <summary>
        /// Zoom image in
        /// </summary>
        /// <returns>Whether the image is zoom in successfully</returns>
        bool ZoomIn();

        /// <summary>
        /// Zoom image out
        /// </summary>
        /// <returns>Whether the image is zoon out successfully</returns>
        bool ZoomOut();

        /// <summary>
        /// Zoom image to its actual size
        /// </summary>
        /// <returns>Whether the image is zoom to its actual size</returns>
        bool Zoom2ActualSize();
        
        /// <summary>
        /// Zoom the image to 200%
        /// </summary>
        /// <returns></returns>
        bool ZoomTo200Percent();

        /// <summary>
        /// Zoom the image to 400%
        /// </summary>
        /// <returns></returns>
        bool ZoomTo400Percent();

        /// <summary>
        /// Zoom the image to its selection content
        /// </summary>
        /// <returns>Whether the image is zoom to its selection content</returns>
        bool ZoomToSelection();

        /// <summary>
        /// Zoom the image to its whole extent
        /// </summary>
        /// <returns>Whether the image is zoom to its whole extent</returns>
        bool Zoom2FullExt();
        
        /// <summary>
        /// Zoom the image to fill whole screen
        /// </summary>
        /// <returns>Whether the image is zoom to fill whole screen</returns>
        bool Zoom2FullScreen();

        /// <summary>
        /// Toggles the visibility of the properties panel
        /// </summary>
        /// <returns>Whether the visibility of the properties panel is toggled successfully</returns>
        bool TogglePropertyPanelVisibility();

        /// <summary>
        /// Toggles the visibility of the overview image 
        /// </summary>
        /// <returns>Whether the visibility of the overview image is toggled successfully</returns>
        bool ToggleOverviewImageVisibility();

        /// <summary>
        /// Shows/Hides ruler
        /// </summary>
        /// <returns>Whether ruler is shown/hided successfully</returns>
        bool ShowRuler();

        /// <summary>
        /// Shows/Hides grids
        /// </summary>
        /// <returns>Whether grids is shown/hided successfully</returns>
        bool ShowGrids();

        /// <summary>
        /// Shows/Hides guide lines
        /// </summary>
        /// <returns>Whether guide lines is shown/hided successfully</returns>
        bool ShowGuideLines();

        /// <summary>
        /// Shows/Hides images
        /// </summary>
        /// <returns>Whether images is shown/hided successfully</returns>
        bool ToggleImageVisibility();

        /// <summary>
        /// Shows/Hides shapes
        /// </summary>
        /// <returns>Whether the shapes is shown/hided successfully</returns>
        bool ToggleShapesVisibility();
        #endregion

        #region Edit
        /// <summary>
        /// Undo an edit
        /// </summary>
        /// <returns>Whether the edit is undoed successfully</returns>
        bool UndoEdit();

        /// <summary>
        /// Redo an edit
        /// </summary>
        /// <returns>Whether the edit is redoed successfully</returns>
        bool RedoEdit();

        /// <summary>
        /// Cuts selection to clipboard
        /// </summary>
        /// <returns>Whether the selection is cutted successfully</returns>
        bool EditCutSelection();

        /// <summary>
        /// Copies selections to clipboard
        /// </summary>
        /// <returns>Whether the selections is copied successfully</returns>
        bool EditCopyShape();

        /// <summary>
        /// Paste shape from clipboard
        /// </summary>
        /// <returns>Whether the shape is pasted successfully</returns>
        bool EditPaste();

        /// <summary>
        /// Deletes selection
        /// </summary>
        /// <returns>Whether the selection is deleted successfully</returns>
        bool EditDeleteSelection();

        /// <summary>
        /// Selects all the shapes
        /// </summary>
        /// <returns>Whether the shape is selected successfully</returns>
        bool EditSelectAll();

        /// <summary>
        /// Selects none
        /// </summary>
        /// <returns>Whether none is selected successfully</returns>
        bool EditSelectNone();

        /// <summary>
        /// Selects the inverse of current selection 
        /// </summary>
        /// <returns>Whether the inverse of current selection is selected successfully</returns>
        bool EditSelectInverse();
        
        /// <summary>
        /// Selects the next shape
        /// </summary>
        /// <returns>Whether the next is selected successfully</returns>
        bool EditSelectNext();
        
        /// <summary>
        /// Selects the previous shape
        /// </summary>
        /// <returns>Whether the previous is selected successfully</returns>
        bool EditSelectPrevious();
        
        /// <summary>
        /// Selects the 1st shape
        /// </summary>
        /// <returns>Whether the first is selected successfully</returns>
        bool EditSelectFirst();

        /// <summary>
        /// Selects the last shape
        /// </summary>
        /// <returns>Whether the last  is selected successfully</returns>
        bool EditSelectLast();

        /// <summary>
        /// Locks the selected shape(s)
        /// </summary>
        /// <returns>Whether the selected shape(s) is locked successfully</returns>
        bool EditLock();

        /// <summary>
        /// Locks all the shapes
        /// </summary>
        /// <returns>Whether the all shapes is locked successfully</returns>
        bool EditLockAll();

        /// <summary>
        /// Unlocks all the shapes
        /// </summary>
        /// <returns>Whether the all shapes are unlocked successfully</returns>
        bool EditUnlock();

        /// <summary>
        /// Modifies the properties of currently selected shape
        /// </summary>
        /// <returns>Whether the properties of currently selected shape is modified successfully</returns>
        bool EditCurrentShapeProperties();

        /// <summary>
        /// Transforms a shape
        /// </summary>
        /// <returns>Whether the shape is transformed successfully</returns>
        bool EditTransformShape();

        /// <summary>
        /// Fills the fill properties with CurrentImageFile 
        /// </summary>
        /// <returns>Whether the fill properties is filled with CurrentImageFile successfully</returns>
        bool EditFillWithCurrentImage();

        /// <summary>
        /// Saves current image region as new image(picture) file
        /// </summary>
        /// <returns>Whether current image region is saved as new image(picture) file successfully</returns>
        bool EditSaveAsPicture();

        /// <summary>
        /// Enters into format painter session
        /// </summary>
        /// <returns></returns>
        bool EditEnterFormatPainterSession();

        /// <summary>
        /// Exit from format painter session 
        /// </summary>
        /// <returns></returns>
        bool EditExitFormatPainterSession(bool updateToolbox = true);

        /// <summary>
        /// Starts format copy operation
        /// </summary>
        /// <returns></returns>
        bool EditFormatCopy();

        /// <summary>
        /// Starts format paste operation
        /// </summary>
        /// <returns></returns>
        bool EditFormatPaste();

        /// <summary>
        /// Moves the selection one level forward
        /// </summary>
        /// <returns>Whether the selection is moved forward successfully</returns>
        bool EditMoveForward();

        /// <summary>
        /// Moves the selection one level backward
        /// </summary>
        /// <returns>Whether the selection is moved backward successfully</returns>
        bool EditMoveBackward();
        
        /// <summary>
        /// Moves the selection to front
        /// </summary>
        /// <returns>Whether the selection is moved to front successfully</returns>
        bool EditMoveToFront();
        
        /// <summary>
        /// Moves the selection to back
        /// </summary>
        /// <returns>Whether the selection is moved to back successfully</returns>
        bool EditMoveToBack();

        /// <summary>
        /// Saves the properties of currently selected shape as default properties
        /// </summary>
        /// <returns>Whether the properties of currently selected shape is saved as default properties</returns>
        bool EditSavePropertiesAsDefault();

        /// <summary>
        /// Save the selected shapes as custom toolbox
        /// </summary>
        /// <returns>Whether the selected shapes are saved as custom toolbox successfully</returns>
        bool EditAddToToolbox();

        /// <summary>
        /// Save the selected shapes as watermark
        /// </summary>
        /// <returns>Whether the selected shapes are saved as watermark successfully</returns>
        bool EditAddAsWatermark();

        /// <summary>
        /// Shows measurement result for a shape
        /// </summary>
        /// <returns>measurement result for a shape is shown successfully</returns>
        bool EditShowMeasurementForShape();

        /// <summary>
        /// Completes the shape operation currently in progress.
        /// </summary>
        bool EditFinishOperation();
        /// <summary>
        /// Abandons the shape operation currently in progress.
        /// </summary>
        bool EditCancelOperation();

        /// <summary>
        /// Aligns the selected shapes by their left edges.
        /// </summary>
        bool EditAlignLeft();
        /// <summary>
        /// Aligns the selected shapes on their horizontal centers.
        /// </summary>
        bool EditAlignCenter();
        /// <summary>
        /// Aligns the selected shapes by their right edges.
        /// </summary>
        bool EditAlignRight();
        /// <summary>
        /// Aligns the selected shapes by their top edges.
        /// </summary>
        bool EditAlignTop();
        /// <summary>
        /// Aligns the selected shapes on their vertical middles.
        /// </summary>
        bool EditAlignMiddle();
        /// <summary>
        /// Aligns the selected shapes by their bottom edges.
        /// </summary>
        bool EditAlignBottom();
        /// <summary>
        /// Gives the selected shapes the same width.
        /// </summary>
        bool EditSameWidth();
        /// <summary>
        /// Gives the selected shapes the same height.
        /// </summary>
        bool EditSameHeight();
        /// <summary>
        /// Gives the selected shapes the same width and height.
        /// </summary>
        bool EditSameSize();
        /// <summary>
        /// Centers the selection horizontally.
        /// </summary>
        bool EditCentralizeHorizontal();
        /// <summary>
        /// Centers the selection vertically.
        /// </summary>
        bool EditCentralizeVertical();
        /// <summary>
        /// Spreads the selected shapes with equal horizontal gaps.
        /// </summary>
        bool EditSpacingEqualHorizontalSpace();
        /// <summary>
        /// Spreads the selected shapes with equal vertical gaps.
        /// </summary>
        bool EditSpacingEqualVerticalSpace();
        /// <summary>
        /// Removes the horizontal gaps between the selected shapes.
        /// </summary>
        bool EditSpacingRemoveHorizontalSpace();
        /// <summary>
        /// Removes the vertical gaps between the selected shapes.
        /// </summary>
        bool EditSpacingRemoveVerticalSpace();

        /// <summary>
        /// Groups the selected shapes into one.
        /// </summary>
        bool EditGroup();
        /// <summary>
        /// Splits a selected group back into its shapes.
        /// </summary>
        bool EditUngroup();

        /// <summary>
        /// Splits the selected shape.
        /// </summary>
        bool EditSplit();
        /// <summary>
        /// Splits the selected shape horizontally.
        /// </summary>
        bool EditHorizontalSplit();
        /// <summary>
        /// Splits the selected shape vertically.
        /// </summary>
        bool EditVerticalSplit();

        /// <summary>
        /// Turns on the shadow for the selected shapes.
        /// </summary>
        bool EditSetShadow();
        /// <summary>
        /// Turns off the shadow for the selected shapes.
        /// </summary>
        bool EditUnsetShadow();

        /// <summary>
        /// Closes the selected shape.
        /// </summary>
        bool EditCloseShape();
        /// <summary>
        /// Connects the selected shapes.
        /// </summary>
        bool EditConnectShapes();

        /// <summary>
        /// Flips the selected shapes along the X axis.
        /// </summary>
        bool EditXFlip();
        /// <summary>
        /// Flips the selected shapes along the Y axis.
        /// </summary>
        bool EditYFlip();
        /// <summary>
        /// Flips the selected shapes along both axes.
        /// </summary>
        bool EditXYFlip();
        #endregion

        #region Effects
        /// <summary>
        /// Sets shadow effect for selected shapes
        /// </summary>
        /// <returns></returns>
        bool EffectsSetShadow();

        /// <summary>
        /// Sets glow effect for selected shapes
        /// </summary>
        /// <returns></returns>
        bool EffectsSetGlow();

        /// <summary>
        /// Sets wavy line effect for selected shapes
        /// </summary>
        /// <returns></returns>
        bool EffectsSetWavyLine();

        /// <summary>
        /// Sets round corners effect
        /// </summary>
        /// <returns></returns>
        bool EffectsSetRoundCorners();

        #endregion 

        #region Text
        /// <summary>
        /// text to upper case
        /// </summary>
        /// <returns></returns>
        bool TextToUpperCase();

        /// <summary>
        /// text to lower case
        /// </summary>
        /// <returns></returns>
        bool TextToLowerCase();

        /// <summary>
        /// text to title case
        /// </summary>
        /// <returns></returns>
        bool TextToTitleCase();

        /// <summary>
        /// text to sentence case
        /// </summary>
        /// <returns></returns>
        bool TextToSentenceCase();

        /// <summary>
        /// Find texts in current image
        /// </summary>
        /// <returns></returns>
        bool FindText();

        /// <summary>
        /// Replace text(s) in current image
        /// </summary>
        /// <returns></returns>
        bool ReplaceText();

        /// <summary>
        /// Find texts in current folder
        /// </summary>
        /// <returns></returns>
        bool FindTextInFiles();
        #endregion

        #region Image
        /// <summary>
        /// Shows image information
        /// </summary>
        /// <returns>image information is shown successfully</returns>
        bool ShowImageInformation();

        /// <summary>
        /// Copies the whole image to clipboard
        /// </summary>
        /// <returns>The whole image is copied to clipboard successfully</returns>
        bool CopyWholeImageToClipboard();

        /// <summary>
        /// Copies an image region to clipboard
        /// </summary>
        /// <returns>The image region is copied to clipboard successfully</returns>
        bool CopyImageRegionToClipboard();
        
        /// <summary>
        /// Last copied image region to clipboard
        /// </summary>
        /// <returns>The last copied image region is copied to clipboard successfully</returns>
        bool CopyLastImageRegionToClipboard();

        /// <summary>
        /// Show image position on map
        /// </summary>
        /// <returns></returns>
        bool ShowImagePositionOnMap();

        /// <summary>
        /// Configs the size of current image
        /// </summary>
        /// <returns></returns>
        bool ConfigCanvas();

        /// <summary>
        /// Automatically sizes the size of current image
        /// </summary>
        /// <returns></returns>
        bool AutoSizeCanvas();
                
        /// <summary>
        /// FlipImageHorizontally current image
        /// </summary>
        /// <returns></returns>
        bool FlipImageHorizontally();

        /// <summary>
        /// FlipImageVertically current image
        /// </summary>
        /// <returns></returns>
        bool FlipImageVertically();

        /// <summary>
        /// FlipImageNoFlip current image
        /// </summary>
        /// <returns></returns>
        bool FlipImageNoFlip();

        /// <summary>
        /// RotateImageRight90 current image
        /// </summary>
        /// <returns></returns>
        bool RotateImageRight90();

        /// <summary>
        /// RotateImageLeft90 current image
        /// </summary>
        /// <returns></returns>
        bool RotateImageLeft90();

        /// <summary>
        /// RotateImage180 current image
        /// </summary>
        /// <returns></returns>
        bool RotateImage180();

        /// <summary>
        /// Rotate image by arbitrary angle
        /// </summary>
        /// <returns></returns>
        bool RotateImageByArbitraryAngle();

        /// <summary>
        /// RotateImageNoRotation current image
        /// </summary>
        /// <returns></returns>
        bool RotateImageNoRotation();

        /// <summary>
        /// slice current image
        /// </summary>
        /// <returns></returns>
        bool SliceImage();

        /// <summary>
        /// Configs the grid overlay of current image
        /// </summary>
        /// <returns></returns>
        bool ConfigImageGridOverlay();

        /// <summary>
        /// Ajusts the brightness and contrast of current image
        /// </summary>
        /// <returns></returns>
        bool AjustImageBrightnessContrast();

        /// <summary>
        /// Ajusts the hue and saturation of current image
        /// </summary>
        /// <returns></returns>
        bool AjustImageHueSaturation();

        /// <summary>
        /// Makes current image grayscale in its color
        /// </summary>
        /// <returns></returns>
        bool MakeGrayscaleImage();

        /// <summary>
        /// Makes current image sepia in its color
        /// </summary>
        /// <returns></returns>
        bool MakeSepiaImage();
        
        /// <summary>
        /// Applies emboss effect on current image
        /// </summary>
        /// <returns></returns>
        bool ApplyEmbossToImage();

        /// <summary>
        /// Inverts current image's color
        /// </summary>
        /// <returns></returns>
        bool InvertImageColor();

        /// <summary>
        /// Replaces current image's color
        /// </summary>
        /// <returns></returns>
        bool ReplaceImageColor();

        /// <summary>
        /// 定义当前图像长度刻度
        /// </summary>
        /// <returns></returns>
        bool DefineLengthScaleOnImage();
        
        /// <summary>
        /// 配置当前图像长度标尺
        /// </summary>
        /// <returns></returns>
        bool ConfigImageLengthScale();

        /// <summary>
        /// 添加当前图像长度比例尺
        /// </summary>
        /// <returns></returns>
        bool AddScaleBar();

        /// <summary>
        /// 测量当前图像距离
        /// </summary>
        /// <returns></returns>
        bool MeasureImageDistance();

        /// <summary>
        /// 测量当前图像面积 
        /// </summary>
        /// <returns></returns>
        bool MeasureImageArea();

        /// <summary>
        /// 测量当前图像像素距离
        /// </summary>
        /// <returns></returns>
        bool MeasureImageDistanceInPixels();

        /// <summary>
        /// 测量当前图像像素距离（基于DPI）
        /// </summary>
        /// <returns></returns>
        bool MeasureImageDistanceWithDPI();
        #endregion

        #region Config
        /// <summary>
        /// Configs program's options
        /// </summary>
        /// <returns>The program's options are configed successfully</returns>
        bool ConfigOptions();

        /// <summary>
        /// Imports settings from an xml file
        /// </summary>
        /// <returns>The settings file are imported successfully</returns>
        bool ImportSettings();
        
        /// <summary>
        /// Export settings to an xml file
        /// </summary>
        /// <returns>The settings file are exported successfully</returns>
        bool ExportSettings();

        /// <summary>
        /// Resets settings to factory's default 
        /// </summary>
        /// <returns>The settings is reset successfully</returns>
        bool ResetSettings();

        /// <summary>
        /// Configs custom tool items
        /// </summary>
        /// <returns>The custom tool items are configed successfully</returns>
        bool ConfigCustomToolItems();

        /// <summary>
        /// Configs the gradient colors
        /// </summary>
        /// <returns>The gradient colors is configed successfully</returns>
        bool ConfigGradients();

        /// <summary>
        /// Configs the line dashes
        /// </summary>
        /// <returns>The line dashes are configed successfully</returns>
        bool ConfigLineDashes();

        /// <summary>
        /// Configs the line arrow heads 
        /// </summary>
        /// <returns>The line arrow heads are configed successfully</returns>
        bool ConfigLineArrowHeads();

        /// <summary>
        /// Configs the line styles
        /// </summary>
        /// <returns></returns>
        bool ConfigLineStyles();

        /// <summary>
        /// Configs the marker styles
        /// </summary>
        /// <returns></returns>
        bool ConfigMarkerStyles();

        /// <summary>
        /// Configs number stamps
        /// </summary>
        /// <returns></returns>
        bool ConfigNumberStamps();

        /// <summary>
        /// Configs letter stamps
        /// </summary>
        /// <returns></returns>
        bool ConfigLetterStamps();

        /// <summary>
        /// Configs Bullets
        /// </summary>
        /// <returns></returns>
        bool ConfigBullets();

        /// <summary>
        /// Manages watermarks
        /// </summary>
        /// <returns></returns>
        bool ManageWatermarks();

        /// <summary>
        /// Batch watermarks
        /// </summary>
        /// <returns></returns>
        bool BatchWatermark();

        /// <summary>
        /// Batch image conversion
        /// </summary>
        /// <returns></returns>
        bool BatchImageConversion();

        /// <summary>
        /// Sets watermark for current image
        /// </summary>
        /// <returns></returns>
        bool SetWatermarkForCurrentImage();

        

        #endregion

        #region Tools
        /// <summary>
        /// Measure distance on screen
        /// </summary>
        /// <returns></returns>
        bool MeasureScreenDistance();

        /// <summary>
        /// Measure angle on screen
        /// </summary>
        /// <returns></returns>
        bool MeasureAngleOnScreen();

        /// <summary>
        /// Magnify screen
        /// </summary>
        /// <returns></returns>
        bool MagnifyScreen();

        /// <summary>
        /// Pick color from screen
        /// </summary>
        /// <returns></returns>
        bool PickColorOnScreen();
        #endregion

        #region Help
        /// <summary>
        /// Shows the help for this program
        /// </summary>
        /// <returns>The help for this program is shown successfully</returns>
        bool ShowHelpContents();

        /// <summary>
        /// Shows the information about this program
        /// </summary>
        /// <returns>The information about this program is shown successfully</returns>
        bool ShowHelpAbout();

        /// <summary>
        /// Checks whether there are software updates
        /// </summary>
        /// <returns>There are software updates</returns>
        bool CheckSoftwareUpdates();
        #endregion

        /// <summary>
        /// Executes a command
        /// </summary>
        /// <param name="idCommand">The ID of the command to execute</param>
        /// <returns>Whether the command is executed successfully</returns>
        bool DoAction(UICommandID idCommand);

        /// <summary>
        /// Gets a snapshot indicating available commands 
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.Dictionary<UICommandID, CommandDef> GetCommands();

        /// <summary>
        /// Updates control status 
        /// </summary>
        void UpdateControlStatus();

        #region Load data from local file or URI
        /// <summary>
        /// Opens one file
        /// </summary>
        /// <returns>whether OpenFile operation is successful</returns>
        bool OpenFile(string file);

        /// <summary>
        /// Loads an image from file
        /// </summary>
        /// <param name="file">file path</param>
        /// <returns></returns>
        bool LoadImage(string file);
        
        /// <summary>
        /// Loads image from data
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        bool LoadImage(Bitmap bmp, System.IO.Stream stream, string imageName);
        
        /// <summary>
        /// Loads image from captured screen bitmap
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        bool LoadScreenCaptureBitmap(Bitmap bmp);
        #endregion

        /// <summary>
        /// Check unsaved contents to save, usually called when user prepare for file-critical operation, 
        /// such as change folder, create new file / open file / close / application exit etc.
        /// </summary>
        /// <returns></returns>
        bool CheckSave();

        /// <summary>
        /// Check unsaved contents to save, usually called when user prepare for file-critical operation, 
        /// such as change folder, create new file / open file / close / application exit etc.
        /// </summary>
        /// <param name="strMsg">tip message, if null, use default message</param>
        /// <returns></returns>
        bool CheckSave(string strMsg);

        /// <summary>
        /// Initializes program UI controls
        /// </summary>
        void InitUIControls();

        /// <summary>
        /// Updates controls layout
        /// </summary>
		void UpdateControlsLayout();

        /// <summary>
        /// Updates extended buttons
        /// </summary>
        void UpdateExtendedButtons();

        /// <summary>
        /// Updates controls with arrow heads
        /// </summary>
        void UpdateControlWithArrowHeads();

        /// <summary>
        /// Saves layout status on close operation
        /// </summary>
        void SaveLayout();

        /// <summary>
        /// Zooms the view so the given rectangle of the image fills it.
        /// </summary>
        void ZoomImageToExtent(RectangleF r);

        /// <summary>
        /// Opens the configuration of global hotkeys.
        /// </summary>
        bool ConfigGlobalHotkeys();
        /// <summary>
        /// Sets the given shortcut list as the default bindings.
        /// </summary>
        void SetDefaultShortcuts(List<CommandShortcutDef> vShortcuts);
        /// <summary>
        /// Returns the current shortcut bindings.
        /// </summary>
        List<CommandShortcutDef> GetShortcuts();

        #endregion
    }
}
