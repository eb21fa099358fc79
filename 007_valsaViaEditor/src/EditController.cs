using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    public class EditController : IEditEventBroker, IEditController, IShapeProvider, IPropertyEventListener
    {
        private IPicBox _picBox;
        private IToolBoxManager _toolBox;
        private Document.Document _picDoc;
        private ImageActionInfo _currentActionInfo;
        private ShapeCreateController _createController;
        private ShapeModifyController _modifyController;
        private PasteController _pasteController;
        private SelectedShapes _selectedShapes;
        private CommandManager _commandManager;
        private IFileService _service;
        private IDialogFactory _dialogFactory;
        private IPositioningController _gridGuideController;
        private EditorFacadeSettings _settings;
        private SelectionBoxController _shapeSelectionController;
        private SelectionBoxController _genericSelectionController;
        private LockedShapeManager _lockedShapes;
        private AngularDimensionProvider _angularDimensionProvider;
        private Dictionary<ImageActionType, IEditEventHandler> _editEventHandlers;
        private bool _isDirty;

        public event CurrentEditObjectChangedEventHandler CurrentEditObjectChanged;

        public event AskToUpdateUICommandStatusEventHandler AskToUpdateUICommandStatus;

        public event AskToModifyShapePropertyEventHandler AskToModifyShapeProperty;

        public event EventHandler ContentChanged;

        public event EventHandler AfterCancelCreateShape;

        public event AfterCreateSectionBoxEventHandler AskToCopyImageRegion;

        public event EventHandler AskToCancelCopyImageRegion;

        public event EventHandler AskToCancelSetLengthScale;

        public event EventHandler AskToExitFormatPainterSession;

        #region Initializer
        /// <summary>
        /// Construct an edit controller.
        /// </summary>
        /// <param name="picBox">the picbox to show.</param>
        /// <param name="toolBox">the toolbox.</param>
        /// <param name="picDoc">the picture document.</param>
        /// <param name="service">file service.</param>
        /// <param name="dialogFactory">dialog factory.</param>
        /// <param name="settings">the settings.</param>
        /// <param name="gridGuideController">the grid guide controller.</param>
        /// <param name="configShapeProperties">the shape property configration.</param>
        public EditController(IPicBox picBox, IToolBoxManager toolBox, Document.Document picDoc,
            IFileService service, IDialogFactory dialogFactory, EditorFacadeSettings settings,
            IPositioningController gridGuideController,
            IConfigShapeProperties configShapeProperties)
        {
            _currentActionInfo = new ImageActionInfo();

            _service = service;
            _dialogFactory = dialogFactory;
            _selectedShapes = new SelectedShapes(picDoc);

            _shapeSelectionController = new SelectionBoxController(picBox.ImageSpaceConverter);
            _angularDimensionProvider = new AngularDimensionProvider(_selectedShapes);

            _genericSelectionController = new SelectionBoxController(picBox.ImageSpaceConverter);
            // The generic selection box has no fill and a solid red and yellow frame, which tells
            // it apart from the shape selection box.
            _genericSelectionController.SelectionBoxColor = Color.Transparent;
            _genericSelectionController.SelectionBoxFrameColor1 = Color.Red;
            _genericSelectionController.SelectionBoxFrameColor2 = Color.Yellow;
            _genericSelectionController.UseSolidLienForFrame = true;

            _lockedShapes = new LockedShapeManager();

            _picBox = picBox;
            _toolBox = toolBox;
            _picDoc = picDoc;
            _settings = settings;
            _gridGuideController = gridGuideController;

            // The property configuration must have this controller as its shape provider before
            // the factory is initialized with it.
            configShapeProperties.ShapeProvider = this;
            // The creator factory is a shared instance. It is initialized before the create
            // controller is built here.
            ShapeCreatorFactory.GetInstance().Init(picBox, picDoc, configShapeProperties, _settings);

            // Measurement text uses the unit setting present at construction.
            MeasurementInfoProvider.Init(picDoc, _settings.UnitSettings.LengthUnits);

            // subscribe to events from the picture box.
            _picBox.ControlMouseDown += PicBoxOnMouseDown;
            _picBox.ControlMouseMove += PicBoxOnMouseMove;
            _picBox.ControlMouseUp += PicBoxOnMouseUp;
            _picBox.ControlMouseDoubleClick += OnPicBoxMouseDoubleClick;
            _picBox.ControlMouseWheel += OnPicBoxMouseWheel;
            _picBox.ControlKeyDown += OnPicBoxKeyDown;
            _picBox.ControlKeyUp += OnPicBoxKeyUp;
            _picBox.AfterDrawImage += OnPicBoxAfterDrawImage;
            _picBox.CanvasChanged += OnPicBoxCanvasChanged;
            _picBox.ImageChanged += OnPicBoxImageChanged;

            // initialize controllers.
            _createController = new ShapeCreateController(picBox, _picDoc, this, _service, _dialogFactory,
                _settings.DrawingSettings, _gridGuideController);
            // The create controller can ask for deletion. This is handled by deleting the current
            // selection.
            _createController.AskToDeleteShape += OnCreateController_AskToDeleteShape;
            _modifyController = new ShapeModifyController(picBox, picDoc, _selectedShapes, this, _gridGuideController,
                _shapeSelectionController, _genericSelectionController, _lockedShapes, _settings);
            _modifyController.AskToDeleteShape += OnModifyController_AskToDeleteShape;
            _modifyController.AskToMoveShape += OnModifyController_AskToMoveShape;
            _modifyController.AskToMoveShapeMainBody += OnModifyController_AskToMoveShapeMainBody;
            _modifyController.AskToRotateShape += OnModifyController_AskToRotateShape;
            _modifyController.AskToResizeShape += OnModifyController_AskToResizeShape;
            _modifyController.AskToModifyShape += OnModifyController_AskToModifyShape;
            _modifyController.AskToDuplicateShape += OnModifyController_AskToDuplicateShape;
            _modifyController.AfterUnselectShape += OnModifyController_AfterUnselectShape;
            _modifyController.AskToDeleteVertex += OnModifyController_AskToDeleteVertex;
            _modifyController.AskToAddVertex += OnModifyController_AskToAddVertex;
            _modifyController.AskToZoomFillImage += OnModifyController_AskToZoomFillImage;
            _modifyController.AskToPanFillImage += OnModifyController_AskToPanFillImage;
            _modifyController.AskToChangeFontSize += OnModifyController_AskToChangeFontSize;
            _modifyController.AskToSplitShape += OnModifyController_AskToSplitShape;
            _modifyController.AskToFillShapeWithCurrentImage += OnModifyController_AskToFillShapeWithCurrentImage;
            _pasteController = new PasteController(_picBox, _picDoc, _selectedShapes, _settings);
            // The command manager holds the modify controller and lock manager, so commands can
            // update selection and locks on undo and redo.
            _commandManager = new CommandManager(_picBox, _picDoc, _modifyController, _lockedShapes);
            // Handler routing is ready only after both controllers exist.
            InitEditEventHandlers();
        }
        #endregion

        private void InitEditEventHandlers()
        {
            // Dictionary.Add throws on a duplicate key, so each action type must be listed once.
            // An action missing from this table gets no input at all.
            _editEventHandlers = new Dictionary<ImageActionType, IEditEventHandler>();
            // TransCoordOrigin and RotateCentralPoint are edit-time actions, so they go to the
            // modify controller.
            _editEventHandlers.Add(ImageActionType.Edit, _modifyController);
            _editEventHandlers.Add(ImageActionType.TransCoordOrigin, _modifyController);
            _editEventHandlers.Add(ImageActionType.RotateCentralPoint, _modifyController);
            // The toolbox's vertex tools edit the selected shape's points in the modify controller.
            _editEventHandlers.Add(ImageActionType.AddVertex, _modifyController);
            _editEventHandlers.Add(ImageActionType.DelVertex, _modifyController);

            // create shape from a drawing creator
            _editEventHandlers.Add(ImageActionType.DrawLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawLine2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawLine4, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSingleArrow, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSingleArrow2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSingleArrow4, _createController);
            _editEventHandlers.Add(ImageActionType.DrawDoubleArrow, _createController);
            _editEventHandlers.Add(ImageActionType.DrawDoubleArrow2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawDoubleArrow4, _createController);
            _editEventHandlers.Add(ImageActionType.DrawCustomLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawArc, _createController);
            _editEventHandlers.Add(ImageActionType.DrawArcArrow, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSpiralArc, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWholeSpiralArc, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSegment, _createController);
            _editEventHandlers.Add(ImageActionType.DrawPolyline, _createController);
            _editEventHandlers.Add(ImageActionType.DrawOpenPolyBezier, _createController);
            _editEventHandlers.Add(ImageActionType.DrawClosedPolyBezier, _createController);
            _editEventHandlers.Add(ImageActionType.DrawRectangle, _createController);
            _editEventHandlers.Add(ImageActionType.DrawRoundRectangle, _createController);
            _editEventHandlers.Add(ImageActionType.DrawPolygon, _createController);
            _editEventHandlers.Add(ImageActionType.DrawPloygon2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawClosedPolyline, _createController);
            _editEventHandlers.Add(ImageActionType.DrawEllipse, _createController);
            _editEventHandlers.Add(ImageActionType.DrawPie, _createController);
            _editEventHandlers.Add(ImageActionType.DrawInterLockingRings, _createController);
            _editEventHandlers.Add(ImageActionType.DrawText, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWaveLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawFenceLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawJaggedLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBrace, _createController);
            _editEventHandlers.Add(ImageActionType.DrawGradientCircle, _createController);
            _editEventHandlers.Add(ImageActionType.DrawFadingLine, _createController);
            _editEventHandlers.Add(ImageActionType.DrawSphere, _createController);
            _editEventHandlers.Add(ImageActionType.DrawRainbow, _createController);
            _editEventHandlers.Add(ImageActionType.DrawLinearDimension, _createController);
            _editEventHandlers.Add(ImageActionType.DrawOpticalDensity, _createController);
            _editEventHandlers.Add(ImageActionType.DrawOpticalDensity2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawOpticalDensity3, _createController);
            _editEventHandlers.Add(ImageActionType.DrawOpticalDensity4, _createController);
            _editEventHandlers.Add(ImageActionType.DrawAverageAreaDensity, _createController);
            _editEventHandlers.Add(ImageActionType.DrawThermalGradient1, _createController);
            _editEventHandlers.Add(ImageActionType.DrawThermalGradient2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawThermalGradient3, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBallStick, _createController);
            _editEventHandlers.Add(ImageActionType.DrawCuboid, _createController);
            _editEventHandlers.Add(ImageActionType.DrawMicroplate12, _createController);
            _editEventHandlers.Add(ImageActionType.DrawMicroplate24, _createController);
            _editEventHandlers.Add(ImageActionType.DrawMicroplate48, _createController);
            _editEventHandlers.Add(ImageActionType.DrawMicroplate96, _createController);
            _editEventHandlers.Add(ImageActionType.DrawMicroplate384, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWellplate12, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWellplate24, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWellplate48, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWellplate96, _createController);
            _editEventHandlers.Add(ImageActionType.DrawWellplate384, _createController);
            _editEventHandlers.Add(ImageActionType.DrawFlask, _createController);
            _editEventHandlers.Add(ImageActionType.DrawFlask2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBottle, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBottle3, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBottle4, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBottle6, _createController);
            _editEventHandlers.Add(ImageActionType.DrawBottle8, _createController);
            _editEventHandlers.Add(ImageActionType.DrawFermentor, _createController);
            _editEventHandlers.Add(ImageActionType.DrawCoilTubing, _createController);
            _editEventHandlers.Add(ImageActionType.DrawLabBench, _createController);
            _editEventHandlers.Add(ImageActionType.DrawLabBench2, _createController);
            _editEventHandlers.Add(ImageActionType.DrawIflaskPair, _createController);
            _editEventHandlers.Add(ImageActionType.DrawScaleBar, _createController);
            _editEventHandlers.Add(ImageActionType.Magnify, _createController);
            _editEventHandlers.Add(ImageActionType.MagnifyEllipse, _createController);
            _editEventHandlers.Add(ImageActionType.DrawAngularDimension, _createController);
        }

        /// <summary>
        /// Fires after a new graphic is created.
        /// </summary>
        /// <param name="shape">the shape created.</param>
        /// <param name="options">the shape creation options.</param>
        public void FireEventAfterCreateGraphic(IShape shape, CreateShapeOptions options = null)
        {
            try
            {
                // A length scale is never added as a shape. Only its scale info, and an optional
                // linear dimension, go into a single undoable command. This branch is checked
                // before the null-shape test.
                if ((options != null) && (options.ShapeType == ShapeType.LengthScale))
                {
                    ProcessCreatingLengthScale(shape, options);
                }
                else
                {
                    // A null shape means creation produced nothing. The view is redrawn to clear
                    // the preview, and no command, dirty flag or selection event follows.
                    if (shape != null)
                    {
                        // The create command must be recorded before the toolbox is reset. Pushing
                        // the default button changes the current action, and that also re-targets
                        // the handler lookup.
                        _commandManager.AddCommandCreateShape(shape);

                        if (!ShouldKeepCurrentActionAfterShapeCreation())
                        {
                            _toolBox.PushDefaultButton();
                        }

                        // Fire event AfterCreateShape
                        List<IShape> shapes = new List<IShape>();
                        shapes.Add(shape);
                        FireEventAfterSelectedShapesChanged(shapes);
                        // Redraw the picture after the shape creation is finished.
                        RedrawAndNotifyChange();
                    }
                    else
                    {
                        Redraw();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // This runs even after an exception was shown, so the toolbar state is refreshed on
            // both paths.
            FireEvent_AskUpdateUICommandStatus();
        }

        /// <summary>
        /// Fires when selected shapes has been changed.   
        /// </summary>
        public void FireEventAfterSelectedShapesChanged(List<IShape> shapes)
        {
            try
            {
                // notify current shape changed to the Forms layout.
                CurrentEditObjectChangedEventArgs args = new CurrentEditObjectChangedEventArgs(shapes);
                if (CurrentEditObjectChanged != null)
                {
                    CurrentEditObjectChanged(this, args);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void FireEventContentChanged()
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, new EventArgs());
            }
        }

        public void FireEventAskToModifyShapeProperty(IShape shape)
        {
            if ((AskToModifyShapeProperty != null) && (shape != null))
            {
                ShapeEventArgs args = CreateShapeEventArgs(shape);
                AskToModifyShapeProperty(this, args);
            }
        }

        public void FireEventAfterCancelCreateShape()
        {
            // de-select current shape.
            SelectNone();

            if (AfterCancelCreateShape != null)
            {
                AfterCancelCreateShape(this, new EventArgs());
            }
        }

        public void FireEventAskToCancelCopyImageRegion()
        {
            if (AskToCancelCopyImageRegion != null)
            {
                AskToCancelCopyImageRegion(this, new EventArgs());
            }
        }

        public void FireEventAskToCopyImageRegion(RectangleF region)
        {
            if (AskToCopyImageRegion != null)
            {
                AfterCreateSelectionBoxEventArgs arg = new AfterCreateSelectionBoxEventArgs(region);
                AskToCopyImageRegion(this, arg);
            }
        }

        public void FireEventAskToCancelSetLengthScale()
        {
            if (AskToCancelSetLengthScale != null)
            {
                AskToCancelSetLengthScale(this, new EventArgs());
            }
        }

        public void FireEventAskToExitFormatPainterSession()
        {
            try
            {
                if (AskToExitFormatPainterSession != null)
                {
                    EventArgs arg = new EventArgs();
                    AskToExitFormatPainterSession(this, arg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }        
        }

        /// <summary>
        /// Displays a warning message.
        /// </summary>
        /// <param name="msg">the warning mesaage to display.</param>
        public void ShowWarning(string msg)
        {
            UtilMsgBox.ShowWarningMsg(msg);
        }

        public void AskToApplyFormatPainter(List<IShape> shapes)
        {
            if (shapes != null)
            {
                // Pasting formatting is one command, so one undo restores every target.
                _commandManager.AddCommandPasteFormatting(shapes);
                RedrawAndNotifyChange();
            }

            // The format painter session ends even when no shapes were given. One apply always
            // closes the session.
            FireEventAskToExitFormatPainterSession();
        }

        #region Events from the picbox.
        /// <summary>
        /// Triggered when the user presses the mouse button.
        /// </summary>
        private void PicBoxOnMouseDown(object sender, MouseEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnMouseDown(sender, e);
                }

                // Mouse down, mouse up, double click and key down refresh the command status.
                // Move, wheel and key up do not.
                FireEvent_AskUpdateUICommandStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Triggered when the user moves the mouse across the picture box.
        /// </summary>
        private void PicBoxOnMouseMove(object sender, MouseEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnMouseMove(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Mouse-move errors are only logged, not shown. A dialog on every move would
                // repeat for each mouse event.
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Triggered when the user releases the mouse button.
        /// </summary>
        private void PicBoxOnMouseUp(object sender, MouseEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnMouseUp(sender, e);
                }

                FireEvent_AskUpdateUICommandStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Triggered when the user double-clicks the mouse. 
        /// </summary>
        private void OnPicBoxMouseDoubleClick(object sender, MouseEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnMouseDoubleClick(sender, e);
                }

                FireEvent_AskUpdateUICommandStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Triggered when mouse-wheel is on.
        /// </summary>
        private void OnPicBoxMouseWheel(object sender, ExtendedMouseEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnMouseWheel(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Triggered when the user presses a key in the picture box.
        /// </summary>
        private void OnPicBoxKeyDown(object sender, KeyEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                bool bCtrlDown = e.Control;
                bool bShiftDown = e.Shift;
                bool bProcessed = false;

                switch (e.KeyCode)
                {
                    case Keys.PageUp:
                        // Paging and Home/End scroll the view and are consumed here. The active
                        // handler never sees these keys.
                        ImageViewHelper.ScrollImagePageUp(_picBox, bCtrlDown, bShiftDown);
                        bProcessed = true;
                        break;
                    case Keys.PageDown:
                        ImageViewHelper.ScrollImagePageDown(_picBox, bCtrlDown, bShiftDown);
                        bProcessed = true;
                        break;
                    case Keys.Home:
                        _picBox.ScrollToLeftTop();
                        bProcessed = true;
                        break;
                    case Keys.End:
                        _picBox.ScrollToRightBottom();
                        bProcessed = true;
                        break;
                }

                if (!bProcessed)
                {
                    eventHandler = GetCurrentEventHandler();
                    if (eventHandler != null)
                    {
                        eventHandler.OnKeyDown(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // This runs even when the handler threw, so toolbar state follows every key press.
            FireEvent_AskUpdateUICommandStatus();
        }

        private void OnPicBoxKeyUp(object sender, KeyEventArgs e)
        {
            IEditEventHandler eventHandler = null;
            try
            {
                eventHandler = GetCurrentEventHandler();
                if (eventHandler != null)
                {
                    eventHandler.OnKeyUp(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnPicBoxCanvasChanged(object sender, EventArgs e)
        {
            try
            {
                // Canvas or image changes rebuild the filter resources that shapes take from the
                // picture.
                _picDoc.UpdateFilterResourceForShapes();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnPicBoxImageChanged(object sender, EventArgs e)
        {
            try
            {
                _picDoc.UpdateFilterResourceForShapes();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Triggered when current action has been changed by toolbox.
        /// </summary>
        /// <param name="actionInfo"></param>
        public void CurrentActionChanged(ImageActionInfo actionInfo)
        {
            try
            {
                // The action is copied, so later changes to the caller's object do not alter
                // routing.
                _currentActionInfo.CopyFrom(actionInfo);

                // process for _createController.
                _createController.SetCurrentCreator(actionInfo);

                // process for _modifyController.
                _modifyController.SetCurrentAction(actionInfo);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            FireEvent_AskUpdateUICommandStatus();
        }

        /// <summary>
        /// Triggered when the image needs to be updated.
        /// </summary>
        private void OnPicBoxAfterDrawImage(object sender, DrawImageEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                // why drawing edit mode is attached in this class not in ImageDoc
                // Because drawing edit mode is involv two classes, not only one class. e.g. only for creation mode,
                // the ShapeCreateController is used to create shape with/without confirming, shape can't be 
                // saved in ShapeCreateController and then be transfered to the ImageDoc. Contrast to the shape's
                // move, size where only manipulte the data inside of the ImageDoc. So here, the combining happens.
                UtilDrawing.SetHighQualityForGraphics(g);

                DrawDocumentContent(g, e.UseCurrentZoomFactor);

                // Creation previews and edit handles are drawn only at the screen zoom. Rendering
                // at native image size, for example for output, shows document content only.
                if (e.UseCurrentZoomFactor)
                {
                    _createController.Draw(g);
                    _modifyController.Draw(g);
                }

                // The draw order fixes the stacking. Document content comes first, then the
                // controller overlays, then the grid and guides, and the selection boxes go last
                // so they stay on top.
                _gridGuideController.Draw(g);

                _shapeSelectionController.Draw(g, false);
                // The size readout appears only in plain Edit mode with the default sub-action.
                _genericSelectionController.Draw(g, ShouldShowSizeForSelectionBox);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Clears the edit.
        /// </summary>
        public void Clear()
        {
            // Everything here is reset: the dirty flag, the action, the selection, the undo
            // history and the locks. Undo cannot cross into a previously loaded picture.
            _isDirty = false;
            _currentActionInfo.Clear();
            _modifyController.Clear();
            _selectedShapes.Clear();
            _commandManager.Clear();
            _lockedShapes.Clear();
        }

        /// <summary>
        /// Edit the specified layer from image doc in addition to the active layer of image doc.
        /// </summary>
        /// <param name="layerName">the name of the layer to edit.</param>
        public void SetEdit(string layerName)
        {
            // Switching layers clears the dirty flag, so edits made before the switch are no
            // longer reported as pending.
            _picDoc.SetActiveLayer(layerName);
            _isDirty = false;
            FireEvent_AskUpdateUICommandStatus();
        }

        /// <summary>
        /// Draws the edited pictures.
        /// </summary>
        public void DrawDocumentContent(Graphics g, bool bUseCurrentZoomFactor)
        {
            Layer layerCurrent = _picDoc.ActiveLayer;

            IImageSpaceConverter imageSpaceConverter;
            if (bUseCurrentZoomFactor)
            {
                imageSpaceConverter = _picBox.ImageSpaceConverter;
            }
            else
            {
                // Without the screen zoom, a converter at native image size is used. For an
                // 800x600 image, one image pixel maps to one drawing unit.
                imageSpaceConverter = new ImageSpaceConverter(_picBox.ImageSize.Width, _picBox.ImageSize.Height);
            }
            // The active layer is drawn above all other layers.
            _picDoc.DrawWithActiveLayerTopMost(g, imageSpaceConverter);
        }

        /// <summary>
        /// Cuts shapes that user selects, then record relevant datas in the command manager 
        /// for undo/redo operation.
        /// </summary>
        /// <remarks>All shapes data are still saved in the clipboard, 
        /// because we want to share the clipboard data between several valsaVia application session.</remarks>
        public void Cut()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                // Cut is a command so it can be undone. The paste controller is passed so the cut
                // shapes also reach the clipboard.
                _commandManager.AddCommandCut(shapes, _pasteController);
                // Null tells listeners that nothing is selected any more.
                FireEventAfterSelectedShapesChanged(null);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Copies shapes that user selects, then record relevant datas in the command manager 
        /// for undo/redo operation.
        /// </summary>
        /// <remarks>All shapes data are still saved in the clipboard,
        /// because we want to share the clipboard data between several valsaVia application session.</remarks>
        public void Copy()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                // Copy changes no document content, so it is not recorded and the picture is not
                // marked dirty.
                _pasteController.Copy(shapes);
                FireEvent_AskUpdateUICommandStatus();
            }
        }

        /// <summary>
        /// Pastes shapes.
        /// </summary>
        public bool Paste(ref string errMessage)
        {
            errMessage = String.Empty;
            // An empty clipboard gives null. That counts as success and changes nothing.
            List<IShape> shapes = _pasteController.GetShapesFromClipboard();
            // An item that could not be read comes as null (under Mono the clipboard can give no
            // image while it says it holds one); it is dropped, and with none left nothing is pasted.
            shapes?.RemoveAll(shape => shape == null);
            if (shapes != null && shapes.Count > 0)
            {
                // A scale bar is meaningful only with a defined image scale, so such a paste is
                // refused and the error text is returned.
                if (!_picDoc.HasDefinedScale && HasScaleBar(shapes))
                {
                    errMessage = Resources.EditController_ErrPasteScaleBar;
                    return false;
                }

                // The toolbox is reset after pasting, so the pasted shapes can be moved right away
                // in edit mode.
                _commandManager.AddCommandPaste(shapes);
                _toolBox.PushDefaultButton();
                RedrawAndNotifyChange();
                FireEventAfterSelectedShapesChanged(null);
            }

            return true;
        }

        /// <summary>
        /// Deletes the shapes that the user selects.
        /// </summary>
        public void DeleteSelection()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                // The delete command is recorded first, and then any shapes still held by an
                // active creator are dropped, so no stale creation state stays.
                _commandManager.AddCommandDeleteShape(shapes);
                TryDeleteShapesFromCreation();
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Lock the shapes.
        /// </summary>
        public void LockSelectedShapes()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandLockShapes(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Lock all shapes.
        /// </summary>
        public void LockAllShapes()
        {
            _commandManager.AddCommandLockAllShapes();
            RedrawAndNotifyChange();
        }

        /// <summary>
        /// Unlock all shapes.
        /// </summary>
        public void UnlockShapes()
        {
            _commandManager.AddCommandUnlockShapes();
            RedrawAndNotifyChange();
        }

        /// <summary>
        /// Selects all shapes.
        /// </summary>
        public void SelectAll()
        {
            _modifyController.SelectAllShapes();
        }

        /// <summary>
        /// Selects none.
        /// </summary>
        public void SelectNone()
        {
            _modifyController.Unselect();
        }

        /// <summary>
        /// Selects inversed shapes.
        /// </summary>
        public void SelectInverse()
        {
            _modifyController.SelectInverse();
        }

        /// <summary>
        /// Selects next shape.
        /// </summary>
        public void SelectNext()
        {
            _modifyController.SelectNext();
        }

        /// <summary>
        /// Selects the previous shape.
        /// </summary>
        public void SelectPrevious()
        {
            _modifyController.SelectPrevious();
        }

        /// <summary>
        /// Selects the first shape.
        /// </summary>
        public void SelectFirst()
        {
            _modifyController.SelectFirst();
        }

        /// <summary>
        /// Selects the last shape.
        /// </summary>
        public void SelectLast()
        {
            _modifyController.SelectLast();
        }

        /// <summary>
        /// Moves the shapes forward.
        /// </summary>
        public void MoveShapesForward()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandMoveForward(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Moves the shapes backward.
        /// </summary>
        public void MoveShapesBackward()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandMoveBackward(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Moves the shapes to the front.
        /// </summary>
        public void MoveShapesToFont()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandMoveToFront(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Moves the shapes to the back.
        /// </summary>
        public void MoveShapesToBack()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandMoveToBack(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Cancel the command.
        /// </summary>
        public void Undo()
        {
            try
            {
                _commandManager.Undo();

                // modifycontroller is the current editor
                if (GetCurrentEventHandler() == _modifyController)
                {
                    _modifyController.UpdateCurrentEditor();
                }

                RedrawAndNotifyChange();
                FireEventAfterSelectedShapesChanged(SelectedShapes);
            }
            finally
            {
                // ensure redraw is executed always, even when exception is raised
                Redraw();
            }
        }

        /// <summary>
        /// Redo the command.
        /// </summary>
        public void Redo()
        {
            try
            {
                _commandManager.Redo();

                // modifycontroller is the current editor
                if (GetCurrentEventHandler() == _modifyController)
                {
                    _modifyController.UpdateCurrentEditor();
                }

                RedrawAndNotifyChange();
                FireEventAfterSelectedShapesChanged(SelectedShapes);
            }
            finally
            {
                // ensure redraw is executed always, even when exception is raised
                Redraw();
            }
        }

        /// <summary>
        /// Finishes the current edit.
        /// </summary>
        /// <remarks>
        /// For example: finish creating a polygon when the user double-clicks on the picturebox.
        /// </remarks>
        public void FinishEdit()
        {
            // Finishing is passed on only when a vertex shape can be completed. Otherwise the call
            // does nothing.
            if (CanFinishCreatingVertexShape)
            {
                _createController.FinishOperation();
            }
        }

        /// <summary>
        /// Cancel the current edit.
        /// </summary>
        public void CancelEdit()
        {
            // Check for cancel event.
            if (GetCurrentEventHandler() == _createController)
            {
                _createController.CancelOperation();
            }
        }

        /// <summary>
        /// Align the shapes in the picture box.
        /// </summary>
        /// <param name="alignType">The align way for shapes.</param>
        public void AlignShapes(ObjectsAlignType alignType)
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandAlign(shapes, alignType);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Makes the shapes the same size according to the given option.
        /// </summary>
        public void MakeShapesSameSize(SameSizeOption option)
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandSameSize(shapes, option);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Centralize shapes horizontally, vertically or horizontally-and-vertically.
        /// </summary>
        public void CentralizeShapes(CentralizeOption option)
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandCentralizeShapes(shapes, option);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Makes equal space between shapes.
        /// </summary>
        public void MakeEqualSpace(EqualSpaceOption option)
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandEqualSpace(shapes, option);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Removes the horizontal space among the shapes.
        /// </summary>
        public void RemoveHorizontalSpace()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandRemoveHorizontalSpace(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Removes the vertical space among the shapes.
        /// </summary>
        public void RemoveVerticalSpace()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandRemoveVerticalSpace(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// Make the shapes to group.
        /// </summary>
        public void GroupSelectedShapes()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            // Grouping needs at least two shapes. A single shape or an empty selection is ignored.
            if ((shapes == null) || (shapes.Count <= 1))
            {
                return;
            }

            _commandManager.AddCommandGroupShapes(shapes);
            RedrawAndNotifyChange();
        }

        /// <summary>
        /// Make the shape to ungroup.
        /// </summary>
        public void UngroupSelectedShape()
        {
            // Ungrouping acts only when the single selected shape is a group. Any other selection
            // does nothing.
            ShapeGroup group = _selectedShapes.GetSelectedShape() as ShapeGroup;
            if (group != null)
            {
                _commandManager.AddCommandUngroupShapes(group);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// check if necessary to redraw the whole picture, because 
        /// custome tool is drawing using animation and should redraw once whole image is redrawed.
        /// </summary>
        public bool CheckNecessaryRedraw()
        {
            ShapeCreateController cc = GetCurrentEventHandler() as ShapeCreateController;
            // No opened image, or no active creator, means no full redraw is needed.
            if (!_picBox.HasImageOpened || (cc == null))
            {
                return false;
            }

            // Only custom tool creators animate, so other creators never ask for a redraw.
            CustomToolCreator creator = cc.CurrentCreator as CustomToolCreator;
            if (creator == null)
            {
                return false;
            }

            return creator.NeedRedraw();
        }

        /// <summary>
        /// get edit data for that current image, typically,these datas include locked shapes.
        /// </summary>
        public void GetEditDataFromImageDocument()
        {
            // The locked list is loaded from the active layer only.
            List<IShape> shapes = _picDoc.GetActiveLayerLockedShapes();

            // The locked set is cleared before locking, so it exactly mirrors the active layer and
            // does not merge with the previous image.
            _lockedShapes.Clear();
            _lockedShapes.LockShapes(shapes);
        }

        /// <summary>
        /// save edit data for that current image , typically,these datas include locked shapes.
        /// </summary>
        public void SaveEditDataToImageDocument()
        {
            List<IShape> shapes = new List<IShape>();

            // The lock manager is copied to a plain list, which the document then stores.
            foreach (IShape shape in _lockedShapes)
            {
                shapes.Add(shape);
            }

            // This writes to the active layer only. Other layers keep their own locked lists.
            _picDoc.SetActiveLayerLockedShapes(shapes);
        }

        /// <summary>
        /// change current text to upper case.
        /// </summary>
        public void ChangeCurrentTextToUpperCase()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandTextToUpperCase(shapes);
                // Listeners are refreshed before the redraw, so property panels show the new case.
                FireEventAfterSelectedShapesChanged(SelectedShapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// change current text to lower case.
        /// </summary>
        public void ChangeCurrentTextToLowerCase()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandTextToLowerCase(shapes);
                FireEventAfterSelectedShapesChanged(SelectedShapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// change current text to title case.
        /// </summary>
        public void ChangeCurrentTextToTitleCase()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandTextToTitleCase(shapes);
                FireEventAfterSelectedShapesChanged(SelectedShapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// change current text to sentence case.
        /// </summary>
        public void ChangeCurrentTextToSentenceCase()
        {
            ShapesCollection shapes = _selectedShapes.GetShapesCollection();
            if (shapes != null)
            {
                _commandManager.AddCommandTextToSentenceCase(shapes);
                FireEventAfterSelectedShapesChanged(SelectedShapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// copy properties of first shapes.
        /// </summary>
        public bool CopyFormatting()
        {
            // This copies from the current selection into the format painter container. The result
            // tells whether anything was copied.
            return FormatPainterHelper.CopyFormattingToContainer(_selectedShapes.SelecedShapes);
        }

        /// <summary>
        /// paste properties to selected shapes.
        /// </summary>
        public void PasteFormatting()
        {
            List<IShape> shapes = _selectedShapes.SelecedShapes;
            if (shapes != null)
            {
                _commandManager.AddCommandPasteFormatting(shapes);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// flip shapes after giving style
        /// </summary>
        public bool FlipShapes(FlipResult flip)
        {
            bool bFlipped = false;
            // Store order is used so the command applies and undoes the flip in document order.
            List<IShape> shapes = _selectedShapes.GetShapesListInStoreOrder();
            // Flipping is all or nothing. When the selection does not support it, nothing is
            // recorded and false is returned.
            if (ShapeTypeInfo.SupportFlip(shapes))
            {
                _commandManager.AddCommandFlipShape(shapes, flip);
                RedrawAndNotifyChange();
                bFlipped = true;
            }

            return bFlipped;
        }
        #region Public read-only property
        /// <summary>
        /// Gets the status of whether it has selected any shapes.
        /// </summary>
        public bool HasSelection
        {
            // A count of zero means no selection. Null is never returned here.
            get { return _selectedShapes.Count > 0; }
        }

        /// <summary>
        /// Gets the number of selected shaped.
        /// </summary>
        public int SelectedShapeCount
        {
            get { return _selectedShapes.Count; }
        }

        /// <summary>
        /// Gets the status of if it has copyied some shapes in the clipboard.
        /// </summary>
        public bool HasDataInClipboard
        {
            // Any recognized clipboard format counts, not only shapes.
            get { return !(_pasteController.GetClipboardDataType() == ClipboardDataType.Unknown); }
        }

        /// <summary>
        /// Gets the status of whether shapes support Flipping.
        /// </summary>
        public bool CanFlipOnSelectedShapes
        {
            get
            {
                // An empty selection answers false before the type check runs.
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportFlip(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        ///  Gets whether exists any shape supporting the shadow operation
        /// </summary>
        public bool SelectedShapesSupportShadow
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportShadow(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        ///  Gets whether the selected shapes support the formatting operation
        /// </summary>
        public bool SelectedShapesSupportFormatting
        {
            get
            {
                // Unlike the other support checks, this one has no empty-selection guard and
                // relies on the helper for that case.
                return ShapeTraverseHelper.SupportFormatting(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        ///  Gets whether the selected shapes support the grouping operation
        /// </summary>
        public bool SelectedShapesSupportGrouping
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportGrouping(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        ///  Gets whether exists any shape supporting the glow operation
        /// </summary>
        public bool SelectedShapesSupportGlow
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportGlow(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        /// Gets whether any shapes support a wavy line
        /// </summary>
        public bool SelectedShapesSupportWavyLine
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportWavyLine(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        /// Gets whether found shapes have a wavy line
        /// </summary>
        public bool FoundWavyLineInSelectedShapes
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.FoundWavyLine(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        /// Gets whether exists any shape supporting setting of rounded courner
        /// </summary>
        public bool SelectedShapesSupportRoundCorners
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportRoundCorners(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        /// Gets whether found shapes have a round corners
        /// </summary>
        public bool FoundRoundCornersInSelectedShapes
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.FoundRoundCorners(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        ///  Gets whether exists any shape containing text(mainbody/label text block)
        /// </summary>
        public bool SelectedShapesSupportText
        {
            get
            {
                if (_selectedShapes.Count <= 0)
                {
                    return false;
                }

                return ShapeTypeInfo.SupportText(_selectedShapes.SelecedShapes);
            }
        }

        /// <summary>
        /// Returns an instance that implements IICommandManager Interface  
        /// </summary>
        /// <remarks>Using this accessor only if you need to access to the command manager, otherwise use the new features newly added in EditController Class to access to command manager externally.
        /// </remarks>
        public ICommandManager CommandManager
        {
            get
            {
                return _commandManager;
            }
        }

        /// <summary>
        /// Gets a value indicating whether should display the size of the selection box.
        /// </summary>
        private bool ShouldShowSizeForSelectionBox
        {
            get
            {
                // The size readout appears only in plain editing, never during special
                // sub-actions.
                return (_currentActionInfo.ActionType == ImageActionType.Edit)
                    && (_currentActionInfo.SubActionType == SubActionType.Default);
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is applying format painter.
        /// </summary>
        public bool IsFormatPainterReady
        {
            get
            {
                // The format painter is ready only in Edit mode with the format painter
                // sub-action.
                return (_currentActionInfo != null && _currentActionInfo.ActionType == ImageActionType.Edit &&
                _currentActionInfo.SubActionType == SubActionType.FormatPainter);
            }
        }
        #endregion

        #region Private helper method or property.

        private void DrawActiveLayer(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            Layer layerCurrent = _picDoc.ActiveLayer;
            if (layerCurrent != null)
            {
                layerCurrent.Draw(g, imageSpaceConverter);
            }
        }

        /// <summary>
        /// gets current edit event handler.
        /// </summary>
        /// <returns>null represents there is no current edit.</returns>
        private IEditEventHandler GetCurrentEventHandler()
        {
            // Action types registered in the handler table receive input. Any other action goes to
            // the create controller when ShapeCreatorFactory made a creator for it (the toolbox's
            // drawing tools: Line, Rectangle, ...), else it yields null, and mouse and key events
            // are then dropped. Membership is tested first,
            // so an Edit action whose sub-action is one of the creator sub-actions still goes to
            // the create controller, even though the table maps Edit to the modify controller.
            IEditEventHandler eventHandler = null;
            ImageActionType actionType = _currentActionInfo.ActionType;
            if (_editEventHandlers.ContainsKey(actionType))
            {
                // This sends Edit to the create controller for angle bisector, parallel line,
                // vertical line, add text note and change text note. Every other Edit sub-action
                // stays with the modify controller.
                if (IsCreatorAction(_currentActionInfo))
                {
                    eventHandler = _createController;
                }
                else
                {
                    eventHandler = _editEventHandlers[actionType];
                }
            }
            else if (_createController.CurrentCreator != null)
            {
                eventHandler = _createController;
            }
            return eventHandler;
        }

        // check whether the action belongs to CreatorAction
        private bool IsCreatorAction(ImageActionInfo action)
        {
            // The sub-action is read from the controller's current action info, and the action
            // type from the argument. Every caller shown passes the current action info, so both
            // come from the same object.
            SubActionType subAction = _currentActionInfo.SubActionType;
            return (action != null)
                && (action.ActionType == ImageActionType.Edit && (subAction == SubActionType.DrawAngleBisector || subAction == SubActionType.DrawGraphicParallelLine || subAction == SubActionType.DrawGraphicVerticalLine ||
                    subAction == SubActionType.AddTextNote || subAction == SubActionType.ChangeTextNote));
        }

        /// <summary>
        /// Fire event: AskUpdateUICommandStatus
        /// </summary>
        private void FireEvent_AskUpdateUICommandStatus()
        {
            try
            {
                if (AskToUpdateUICommandStatus != null)
                {
                    EventArgs e = new EventArgs();
                    AskToUpdateUICommandStatus(this, e);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Redraw the picture in the pictureBox.
        /// </summary>
        private void Redraw()
        {
            _picBox.RefreshImage();
        }

        /// <summary>
        /// Update the properties for the current shape. 
        /// </summary>
        private void UpdateCurrentShapeProperty(StyleSettings settings)
        {
            IShape shape = CurrentShape;
            if ((shape == null) || (settings == null))
            {
                return;
            }

            shape.UpdateSettings(settings);
        }

        /// <summary>
        /// check if shape's size can be increased to show text
        /// </summary>
        private void CheckAutoSizeForText(IShape shape)
        {
            // A graphics object from the control is needed to measure text. It is disposed right
            // after the check.
            using (Graphics g = _picBox.CreateGraphicsFromControl())
            {
                UtilShape.CheckShapeAutoSizeForText(g, shape);
            }
        }

        /// <summary>
        /// check if shape's size can be increased to show text
        /// </summary>
        private void CheckAutoSizeForText(List<IShape> shapes)
        {
            if (shapes == null)
            {
                return;
            }

            using (Graphics g = _picBox.CreateGraphicsFromControl())
            {
                foreach (IShape shape in shapes)
                {
                    UtilShape.CheckShapeAutoSizeForText(g, shape);
                }
            }
        }

        /// <summary>
        /// redraw the picture, and set the dirty sign.
        /// </summary>
        private void RedrawAndNotifyChange()
        {
            // This is the shared path for committed changes: redraw, mark dirty, refresh command
            // status, then notify that content changed.
            Redraw();
            _isDirty = true;
            FireEvent_AskUpdateUICommandStatus();
            FireEventContentChanged();
        }

        /// <summary>
        /// Converts <see cref="IShape" /> to <see cref="ShapeEventArgs" />.
        /// </summary>
        /// <param name="shape">Source object.</param>
        /// <returns>Converted object.</returns>
        private ShapeEventArgs CreateShapeEventArgs(IShape shape)
        {
            ShapeEventArgs args = new ShapeEventArgs();
            // The event carries the shape's index in the document so listeners can locate it.
            int shapeIndex = _picDoc.GetShapeIndex(shape);
            args.SetData(shape, shapeIndex);
            return args;
        }

        private List<IShape> GetCopyOfSelectedShapes()
        {
            List<IShape> shapes = new List<IShape>();
            // The selected list is copied into a new list, so the caller may change it without
            // touching the selection.
            UtilCollections.CopyArray(SelectedShapes, shapes);
            return shapes;
        }

        private bool ShouldKeepCurrentActionAfterShapeCreation()
        {
            ImageActionType currentAction = _toolBox.CurrentAction;

            // Custom lines and scale bars always keep their tool after creation, whatever the
            // continuous-creation setting says.
            if ((currentAction == ImageActionType.DrawCustomLine) ||
                (currentAction == ImageActionType.DrawScaleBar))
            {
                return true;
            }
            else if (_settings.EditSettings.ContinuousCreation)
            {
                // This branch has a side effect. With continuous creation on, both controllers are
                // re-armed with the current action so the next shape can be drawn at once. Custom
                // lines and scale bars return earlier and are not re-armed here.
                _createController.SetCurrentCreator(_currentActionInfo);
                _modifyController.SetCurrentAction(_currentActionInfo);
                return true;
            }

            return false;
        }

        private bool HasScaleBar(List<IShape> shapes)
        {
            bool hasScaleBar = false;

            if (shapes != null)
            {
                foreach (IShape shape in shapes)
                {         
                    if (shape!=null && shape.Type==ShapeType.ScaleBar)
                    {
                        hasScaleBar = true;
                        break;
                    }
                }
            }
          
            return hasScaleBar;
        }

        private void TryDeleteShapesFromCreation()
        {
            if (GetCurrentEventHandler() == _createController)
            {
                _createController.DeleteShapesFromCreation();
            }
        }

        private void ProcessCreatingLengthScale(IShape shape, CreateShapeOptions options)
        {
            // The method returns silently when the shape is not a length scale. In that case
            // nothing is recorded, and the toolbox keeps its tool.
            ShapeLengthScale lengthScaleShape = shape as ShapeLengthScale;
            if (lengthScaleShape == null || options == null)
            {
                return;
            }

            ImageLengthScaleInfo scaleInfo = lengthScaleShape.ScaleInfo;

            ShapeLinearDimension linearDimensionShape = null;
            if (options.AutoCreateLinearDimension)
            {
                // The dimension's label shows the scale's distance in the user's length units. For
                // example, a scale of 50 units gets a label built from the value 50 and the
                // scale's unit id.
                linearDimensionShape = ShapeCreatorHelper.CreateLinearDimensionFromScale(lengthScaleShape, _settings.DrawingSettings);
                linearDimensionShape.LineLabel.Text = UnitValueDisplayer.ConstructDistanceText(scaleInfo.DistanceInUnits, _settings.UnitSettings.LengthUnits, scaleInfo.UnitID);
            }

            // The scale change and the optional dimension share one command, so one undo removes
            // both.
            _commandManager.AddCommandSetImageLengthScale(scaleInfo, linearDimensionShape);

            // Redraw the picture after the shape creation is finished.
            _toolBox.PushDefaultButton();
            RedrawAndNotifyChange();
        }

        #endregion

        /// <summary>
        /// Triggered when Datas in ShapePropertyControl has been changed.  
        /// </summary>
        /// <param name="settingsNew">new settings.</param>
        /// <param name="settingsOld">old settings.</param>
        /// <remarks>this function is call by event: ShapePropertyChanged.</remarks>
        public void OnDataChanged(ISettingBucket settingsNew, ISettingBucketMap settingsOld)
        {
            try
            {
                // A copy is taken so that later selection changes cannot alter the list the
                // command keeps for undo.
                List<IShape> shapesChanged = GetCopyOfSelectedShapes();

                if ((settingsNew != null) && (shapesChanged != null))
                {
                    // Only one specialized command is chosen, in the order shadow, glow, wavy
                    // line, round corners. A bucket holding both shadow and glow settings is
                    // recorded as a shadow change.
                    if (ShapePropertiesHelper.GetShadowSettingsFromBucket(settingsNew) != null)
                    {
                        _commandManager.AddCommandSetShapeShadow(shapesChanged, settingsNew, settingsOld);
                    }
                    else if (ShapePropertiesHelper.GetGlowSettingsFromBucket(settingsNew) != null)
                    {
                        _commandManager.AddCommandSetShapeGlow(shapesChanged, settingsNew, settingsOld);
                    }
                    else if (ShapePropertiesHelper.GetWavyLineSettingsFromBucket(settingsNew) != null)
                    {
                        _commandManager.AddCommandSetShapeWavyLine(shapesChanged, settingsNew, settingsOld);
                    }
                    else if (ShapePropertiesHelper.GetRoundCornersSettingsFromBucket(settingsNew) != null)
                    {
                        _commandManager.AddCommandSetShapeRoundCorners(shapesChanged, settingsNew, settingsOld);
                    }
                    else
                    {
                        _commandManager.AddCommandChangeSettings(shapesChanged, settingsNew, settingsOld);
                    }

                    // Fire event CurrentEditObjectChanged
                    FireEventAfterSelectedShapesChanged(SelectedShapes);

                    // these shapes have been settled down, should update editors' selections for new shapes.
                    _modifyController.UpdateCurrentEditor();

                    RedrawAndNotifyChange();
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
                List<IShape> shapes = SelectedShapes;
                if (shapes != null)
                {
                    // refresh the shape settings
                    ShapeSettingsHelper.UpdateShapesSettings(shapes, settingBucketOld);

                    // Fire event CurrentEditObjectChanged
                    FireEventAfterSelectedShapesChanged(shapes);

                    // these shapes have been settled down, should update editors' selections for new shapes.
                    _modifyController.UpdateCurrentEditor();

                    // Only a plain redraw is done here. Reverting a preview does not mark the
                    // picture dirty or raise a content change.
                    Redraw();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel)
        {
            if (settings == null)
            {
                return;
            }

            try
            {
                IEditEventHandler currentEventHandler = GetCurrentEventHandler();

                // for creating current shape.
                if (currentEventHandler == _createController)
                {
                    IShape shape = _createController.CurrentCreator.Shape;
                    if (shape != null)
                    {
                        // update shape settings.
                        ShapeSettingsHelper.UpdateShapeSettings(shape, settings, bGroupLevel);
                        Redraw();
                    }
                }

                // for current selected shapes.
                else if (currentEventHandler == _modifyController)
                {
                    List<IShape> shapesSelected = SelectedShapes;
                    if (shapesSelected != null)
                    {
                        // update shape settings transiently.
                        ShapeSettingsHelper.UpdateShapesSettings(shapesSelected, settings, bGroupLevel);

                        // these shapes have been settled down, should update editors' selections for new shapes.
                        _modifyController.UpdateCurrentEditor();

                        Redraw();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel)
        {
            // A null or empty map returns before any work is done, so no redraw happens.
            if ((settingBucket == null) || (settingBucket.Count <= 0))
            {
                return;
            }

            try
            {
                IEditEventHandler currentEventHandler = GetCurrentEventHandler();

                // for current selected shapes
                if (currentEventHandler == _modifyController)
                {
                    foreach(KeyValuePair<IShape,ISettingBucket> kvp in settingBucket)
                    {
                        // update shape settings transiently.
                        ShapeSettingsHelper.UpdateShapeSettings(kvp.Key, kvp.Value, bGroupLevel);

                        // check auto-size issue
                        CheckAutoSizeForText(kvp.Key);
                    }

                    // these shapes have been settled down, should update editors' selections for new shapes.
                    _modifyController.UpdateCurrentEditor();

                    Redraw();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld)
        {
            IShape shape = CurrentShape;
            // All three values are required. A missing old settings object means nothing can be
            // recorded for undo.
            if ((shape != null) && (settingsNew != null) && (settingsOld != null))
            {
                _commandManager.AddCommandChangeSettings(shape, settingsNew, settingsOld);
                RedrawAndNotifyChange();
            }
        }

        /// <summary>Transform current selected shape in preview</summary>
        /// <param name="data">datas to transform shape.</param>
        public void TransformSelectedShapeInPreview(ShapeSpatialData data)
        {
            // A preview needs a current shape. Without one the call is ignored and nothing is
            // redrawn.
            if ((CurrentShape != null) && (data != null))
            {
                _modifyController.TransformCurrentShapeInPreview(data);
                Redraw();
            }
        }

        public void CancelTranformSelectedShapeInPreview()
        {
            _modifyController.CancelTranformCurrentShapeInPreview();
            Redraw();
        }

        /// <summary>Transform current selcted shape and set dirty.</summary>        
        /// <param name="data">The new spatial data for the shape.</param>
        /// <param name="createNewCopy">Specify whether to created a copy or not</param>
        public void TransformSelectedShape(ShapeSpatialData data, bool createNewCopy)
        {
            IShape shape = CurrentShape;
            // The preview must be cancelled before the original spatial data is read. Otherwise
            // the "original" stored for undo would be the previewed geometry. The cancel also runs
            // when the data is null.
            _modifyController.CancelTranformCurrentShapeInPreview();
            if ((shape != null) && (data != null))
            {
                // With a copy, the source shape is left untouched and only the transformed clone
                // is added. Without a copy, the shape is transformed in place with its old
                // geometry kept for undo.
                if (createNewCopy)
                {
                    List<IShape> shapes = new List<IShape>();
                    IShape newShape = (IShape)((ICloneable)shape).Clone();
                    ShapeHelper.TransformShape(newShape, data);
                    // The clone's resources are rebuilt after the transform, so it draws with the
                    // new geometry.
                    newShape.UpdateResource();
                    shapes.Add(newShape);
                    _commandManager.AddCommandCopyTo(shapes);
                }
                else
                {
                    ShapeSpatialData originalShapeData = ShapeHelper.GetSpatialDataFromShape(shape);
                    _commandManager.AddCommandTransformShape(shape, data, originalShapeData);
                }

                RedrawAndNotifyChange();
            }
        }

        /// <summary>
        /// config image length scale for current image.
        /// </summary>
        public bool ConfigImageLengthScale()
        {
            bool hasChanged = false;

            ConfigLengthScale config = new ConfigLengthScale(_picDoc, _settings);

            ImageLengthScaleInfo scaleNew = new ImageLengthScaleInfo();
            // The dialog edits a copy, so cancelling leaves the document's scale unchanged.
            scaleNew.CopyFrom(_picDoc.ScaleInfo);

            // A command is recorded only when the dialog confirms, so undo can restore the
            // previous scale.
            if (config.ConfigForCurrentImage(scaleNew))
            {
                _commandManager.AddCommandSetImageLengthScale(scaleNew, null);
                RedrawAndNotifyChange();
                hasChanged = true;
            }

            return hasChanged;
        }

        /// <summary>
        /// show shape measurement.
        /// </summary>
        public bool ShowMeasurementForCurrentShape()
        {
            // Measurement is shown for exactly one selected shape of a type that supports it.
            if (SelectedShapeCount != 1 || CurrentShape == null || !ShapeTypeInfo.SupportMeasurement(CurrentShape))
            {
                return false;
            }

            using (FormShapeMeasurement dlg = _dialogFactory.CreateNewDialog("Dialog_ShapeMeasurement") as FormShapeMeasurement)
            {
                dlg.SetShape(CurrentShape);
                dlg.ShowDialog();
            }

            return true;
        }

        public bool CreateScaleBar()
        {
            bool hasCreated = false;

            // The scale bar is created directly. It then takes the normal creation path, so the
            // toolbox keeps the scale bar tool.
            IShape shape = _createController.CreateScaleBar();
            if (shape != null)
            {
                FireEventAfterCreateGraphic(shape);
                hasCreated = true;
            }
            return hasCreated;
        }

        /// <summary>
        /// Gets the current selected shape. May be null.
        /// </summary>
        public IShape CurrentShape
        {
            get
            {
                return _selectedShapes.GetSelectedShape();
            }
        }

        // Gets the selected shapes. May be null.
        public List<IShape> SelectedShapes
        {
            get
            {
                return _selectedShapes.SelecedShapes;
            }
        }

        public List<IShape> GetSelectedShapesInZOrder()
        {
            return _selectedShapes.GetShapesListInZOrder();
        }

        public IAngularDimensionProvider AngularDimensionProvider
        {
            get
            {
                return _angularDimensionProvider;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the picture is modified.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        /// <summary>
        /// Gets a value indicating whether there are locked shapes.
        /// </summary>
        public bool HasLockedShapes
        {
            get { return _lockedShapes.Count > 0; }
        }

        /// <summary>
        ///  Gets a value indicating whether has unlocked shapes.
        /// </summary>
        public bool HasUnlockedShapes
        {
            get
            {
                List<IShape> shapes = _modifyController.GetAllUnlockShapes();
                // A null list counts as no unlocked shapes.
                return (shapes == null ? 0 : shapes.Count) > 0;
            }
        }

        /// <summary>
        ///  Gets a value indicating whether whether exists any shape that located ouside the canvas
        /// </summary>
        public bool HasShapesOutsideCanvas
        {
            get
            {
                bool hasOutside = false;
                RectangleF rcCanvas = _picBox.CanvasBox;

                // Any shape whose extent is not wholly inside the canvas counts. An empty document
                // returns false.
                foreach (IShape shape in _picDoc)
                {
                    RectangleF rcShape = shape.Extent;
                    // Contains requires full enclosure, so a shape that only touches past an edge
                    // counts as outside.
                    if (!rcCanvas.Contains(rcShape))
                    {
                        hasOutside = true;
                        break;
                    }
                }

                return hasOutside;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the vertex shape is under creating.
        /// </summary>
        /// <remarks>
        /// it possibly removes a vertex in mouse-down event and possibly add a vertex in mouse-up event, but the state can keep the same all the while.
        /// so we introduce this property.
        /// </remarks>
        public bool IsCreatingVertexShape
        {
            get
            {
                // This returns false outside creation mode.
                if (GetCurrentEventHandler() != _createController)
                {
                    return false;
                }

                IShapeCreator shapeCreator = _createController.CurrentCreator;
                IVertexShapeCreator vertexCreator = shapeCreator as IVertexShapeCreator;
                if ((shapeCreator == null) || (vertexCreator == null))
                {
                    return false;
                }

                // Being a vertex creator is not enough. It must also be mid-creation. The state is
                // read here because vertices can be removed on mouse down and added on mouse up
                // while this state stays the same.
                return shapeCreator.IsEditing;
            }
        }

        /// <summary>
        /// Gets a value indicating whether show context menu when user right clicks in picture box.
        /// </summary>
        public bool AllowContextMenu
        {
            get
            {
                EditSettings editSettings = _settings.EditSettings;
                // While a vertex shape is being drawn and right click finishes creation, the
                // context menu is suppressed so the click ends the shape.
                if (IsCreatingVertexShape && editSettings.RightClickFinshCreation)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is creating a vertex shape and it is allowed to be finished.
        /// </summary>
        public bool CanFinishCreatingVertexShape
        {
            get
            {
                if (GetCurrentEventHandler() != _createController)
                {
                    return false;
                }

                IShapeCreator shapeCreator = _createController.CurrentCreator;
                IVertexShapeCreator vertexCreator = shapeCreator as IVertexShapeCreator;
                if ((shapeCreator == null) || (vertexCreator == null))
                {
                    return false;
                }

                bool isEditing = shapeCreator.IsEditing;

                // A vertex creator may be editing without having enough points yet. CanFinish
                // covers that case.
                return (isEditing && vertexCreator.CanFinish);
            }
        }
        #region IEditController Members

        /// <summary>
        /// create image shape for the given image data.
        /// </summary>
        public void CreateImageShape(string name, byte[] data, float x, float y)
        {
            ShapeImage imageShape = new ShapeImage();
            // The image data must be set before sizing, because the shape's size comes from the
            // image.
            imageShape.UpdateImageData(name, data);

            imageShape.UpdateSizeWithImage();
            float posX = x;
            float posY = y;
            // The given point becomes the shape's origin, in the units the caller used.
            imageShape.SetOrgiginPosition(posX, posY);

            // set to line outline type none.
            imageShape.StyleSettings.LineSettings.OutlineType = OutlineType.None;

            // Save it in command manager.            
            FireEventAfterCreateGraphic(imageShape);
        }

        public void FillCurrentShapeWithImage(string name, byte[] data)
        {
            // Selection order decides which shape the command treats first.
            List<IShape> selectedShapes = _selectedShapes.GetShapesListInSelectedOrder();
            // Fill images apply to every selected shape, in selection order. If any shape is
            // unsupported, per the helper, nothing changes.
            if ((selectedShapes == null) || (!ShapeTraverseHelper.SupportFillImage(selectedShapes)))
            {
                return;
            }

            _commandManager.AddCommandSetFillImage(selectedShapes, name, data);
            RedrawAndNotifyChange();
        }

        /// <summary>
        /// Add a new text shape at the given position of the picturebox.
        /// </summary>
        public void CreateTextShape(string strText, float x, float y)
        {
            // The helper builds the text shape at the given point using the current drawing
            // settings.
            ShapeText shape = CreateTextHelper.CreateTextShape(_picBox, strText, x, y, _settings.DrawingSettings);
            FireEventAfterCreateGraphic(shape);
        }

        public void SetTextForCurrentShape(string strText)
        {
            List<IShape> shapes = _selectedShapes.SelecedShapes;
            // Block text must be supported, per the helper, or the text is ignored.
            if (!ShapeTraverseHelper.SupportBlockText(shapes))
            {
                return;
            }

            _commandManager.AddCommandSetText(shapes, strText);

            // Fire event CurrentEditObjectChanged
            FireEventAfterSelectedShapesChanged(SelectedShapes);

            // these shapes have been settled down, should update editors' selections for new shapes.
            _modifyController.UpdateCurrentEditor();

            RedrawAndNotifyChange();
        }

        /// <summary>
        /// Sets the text of one shape through the text command, so the change can be undone and
        /// the document is marked changed.
        /// </summary>
        public void SetTextForShape(IShape shape, string strText)
        {
            _commandManager.AddCommandSetText(new List<IShape> { shape }, strText);
            _modifyController.UpdateCurrentEditor();
            RedrawAndNotifyChange();
        }

        public void InteractiveSplitCurrentShape(LineOrientation splitDirection, IDataSettings jaggedLine)
        {
            _modifyController.InteractiveSplitCurrentShape(splitDirection, jaggedLine);
        }

        public bool VerticalSplitCurrentShape(IDataSettings jaggedLine)
        {
            return _modifyController.VerticalSplitCurrentShape(jaggedLine);
        }

        public bool HorizontalSplitCurrentShape(IDataSettings jaggedLine)
        {
            return _modifyController.HorizontalSplitCurrentShape(jaggedLine);
        }

        public void CancelSplitCurrentShape()
        {
            _modifyController.CancelSplitCurrentShape();
        }

        public void UpdateSplitInfo(LineOrientation splitDirection, SplitResult splitResult, IDataSettings jaggedLine)
        {
            _modifyController.UpdateSplitInfo(splitDirection, splitResult, jaggedLine);
        }

        public bool FillWithCurrentImage()
        {
            List<IShape> shapes = _selectedShapes.SelecedShapes;
            // More than one selected shape is rejected, and so is a null list.
            if (shapes == null || shapes.Count > 1 || !ShapeTypeInfo.SupportFill(shapes))
            {
                return false;
            }

            _modifyController.FillWithCurrentImage();
            return true;
        }

        public bool UnsetShadowForSelectedShapes()
        {
            bool hasUnset = false;
            List<IShape> shapes = GetCopyOfSelectedShapes();

            // A shadow bucket is captured per shape before the unset, so undo restores each
            // shape's own shadow.
            if (shapes != null && shapes.Count > 0)
            {
                ISettingBucketMap settingBucketMap = ShapeSettingsHelper.GetShadowBucketMapForShapes(shapes);
                _commandManager.AddCommandUnsetShapeShadow(shapes, settingBucketMap);
                RedrawAndNotifyChange();
                hasUnset = true;
            }

            return hasUnset;
        }

        /// <summary>
        /// Close the current pullyline shape.
        /// </summary>
        public bool CloseShape()
        {
            ShapeLine lineShape = CurrentShape as ShapeLine;

            bool hasBeenClosed = false;
            // Closing applies only to a line shape that the helper accepts. Any other selection
            // returns false.
            if (ShapeStatusHelper.SupportCloseOperation(lineShape))
            {
                _commandManager.AddCommandCloseShape(lineShape);
                RedrawAndNotifyChange();

                FireEventAfterSelectedShapesChanged(SelectedShapes);
                hasBeenClosed = true;
            }
            return hasBeenClosed;
        }

        public bool ConnectPolylines()
        {
            bool hasBeenConnected = false;
            // Indexing the first two items relies on the connect check accepting only selections
            // with at least two shapes.
            List<IShape> sel=this.SelectedShapes;
            if (ShapeStatusHelper.SupportConnectingOperation(sel))
            {
                // The first and second selected shapes are connected in selection-list order.
                _commandManager.AddCommandConnectShapes(sel[0],sel[1]);
                RedrawAndNotifyChange();
                FireEventAfterSelectedShapesChanged(SelectedShapes);
                hasBeenConnected = true;
            }
            return hasBeenConnected;
        }

        private void OnModifyController_AskToDeleteShape(object sender, ShapeEventArgs e)
        {
            try
            {
                _commandManager.AddCommandDeleteShape(e.Shapes);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToMoveShape(object sender, MoveShapeEventArgs e)
        {
            try
            {
                // The deltas are in image coordinates, and all shapes move by the same amount.
                _commandManager.AddCommandMoveShape(e.Shapes, e.XDelta, e.YDelta);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToMoveShapeMainBody(object sender, MoveShapeMainBodyEventArgs e)
        {
            try
            {
                // Only the main body moves. Attached parts such as labels stay in place.
                _commandManager.AddCommandMoveShapeMainBody(e.Shape, e.XDelta, e.YDelta);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToRotateShape(object sender, RotateShapeEventArgs e)
        {
            try
            {
                // The rotation is a difference from the current angle, not an absolute angle.
                _commandManager.AddCommandRotateShape(e.Shapes, e.RotationDifference);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToResizeShape(object sender, ResizeShapeEventArgs e)
        {
            try
            {
                // Body boxes pair with the shapes, so each shape is resized to its own box.
                _commandManager.AddCommandResizeShape(e.Shapes, e.BodyBoxes);
                RedrawAndNotifyChange();

                // Fire event CurrentEditObjectChanged
                FireEventAfterSelectedShapesChanged(SelectedShapes);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToModifyShape(object sender, ModifyShapeEventArgs e)
        {
            try
            {
                // The modify data carries the shape-specific change. The command keeps it for
                // undo.
                _commandManager.AddCommandModifyShape(e.Shapes, e.Data);
                RedrawAndNotifyChange();

                // Fire event CurrentEditObjectChanged
                FireEventAfterSelectedShapesChanged(SelectedShapes);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToDuplicateShape(object sender, DuplicateShapeEventArgs e)
        {
            try
            {
                ShapesCollection shapes = e.Shapes;
                List<IShape> shapesArray = null;

                if (shapes != null)
                {
                    shapesArray = shapes.GetShapesListInZOrder();
                }

                if (shapesArray == null)
                {
                    return;
                }

                List<IShape> copiedShapes = new List<IShape>();

                // Shapes are cloned in Z order so duplicates keep the same stacking as the
                // originals. Null entries are skipped.
                foreach (IShape shape in shapesArray)     // all shapes are cloned
                {
                    if (shape != null)
                    {
                        IShape newShape = (IShape)((ICloneable)shape).Clone();
                        // The clones are offset by the drag delta so they land where the duplicate
                        // drag ended.
                        newShape.TranslateShape((float)e.XDelta, (float)e.YDelta);
                        copiedShapes.Add(newShape);
                    }
                }

                // All duplicates are added in one command, so one undo removes the whole set.
                _commandManager.AddCommandCopyTo(copiedShapes);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AfterUnselectShape(object sender, EventArgs e)
        {
            try
            {
                Redraw();
                // Deselecting marks the picture dirty, which can come from a pending edit being
                // settled on unselect.
                _isDirty = true;

                FireEvent_AskUpdateUICommandStatus();
                FireEventAfterSelectedShapesChanged(null);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToDeleteVertex(object sender, DeleteVertexEventArgs e)
        {
            try
            {
                // Vertex edits set the dirty flag and redraw, but raise no content-changed or
                // status event.
                _commandManager.AddCommandDeleteVertex(e.Shape, e.VertexIndex);

                // these shapes have been settled down, should update editors' selections for new shapes.
                _modifyController.UpdateCurrentEditor();

                _isDirty = true;
                Redraw();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToAddVertex(object sender, AddVertexEventArgs e)
        {
            try
            {
                _commandManager.AddCommandAddVertex(e.Shape, e.VertexIndex, e.X, e.Y);

                // these shapes have been settled down, should update editors' selections for new shapes.
                _modifyController.UpdateCurrentEditor();

                _isDirty = true;
                Redraw();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToZoomFillImage(object sender, AskToZoomFillImageEventArgs e)
        {
            try
            {
                // The zoom is a multiplier on the fill image's current scale. For example, 2
                // doubles it and 0.5 halves it.
                _commandManager.AddCommandZoomFillImage(e.Shapes, e.ZoomMultiplier);

                _isDirty = true;
                RedrawAndNotifyChange();

                // Fire event CurrentEditObjectChanged
                FireEventAfterSelectedShapesChanged(e.Shapes == null ? null : e.Shapes.GetShapesListInSelectionOrder());
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToPanFillImage(object sender, AskToPanFillImageEventArgs e)
        {
            try
            {
                // The pan moves only the fill image inside the shape, not the shape.
                _commandManager.AddCommandPanFillImage(e.Shapes, e.XDelta, e.YDelta);
                _isDirty = true;
                RedrawAndNotifyChange();

                // Fire event CurrentEditObjectChanged
                FireEventAfterSelectedShapesChanged(e.Shapes == null ? null : e.Shapes.GetShapesListInSelectionOrder());
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToChangeFontSize(object sender, ChangeFontSizeArgs e)
        {
            try
            {
                // The operation tells whether the font grows or shrinks. It is applied to all
                // shapes in one command.
                _commandManager.AddCommandChangeFontSize(e.Shapes, e.Operation);
                _isDirty = true;
                RedrawAndNotifyChange();

                // Fire event CurrentEditObjectChanged
                FireEventAfterSelectedShapesChanged(e.Shapes == null ? null : e.Shapes.GetShapesListInSelectionOrder());
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnCreateController_AskToDeleteShape(object sender, EventArgs e)
        {
            try
            {
                ShapesCollection shapes = _selectedShapes.GetShapesCollection();
                // The creator's delete request always acts on the current selection.
                _commandManager.AddCommandDeleteShape(shapes);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToSplitShape(object sender, SplitShapeArgs e)
        {
            try
            {
                // The split is one command, so undo restores the unsplit shape.
                _commandManager.AddCommandSplitShape(e.Shape, e.SplitShapeOperation);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnModifyController_AskToFillShapeWithCurrentImage(object sender, FillShapeWithCurrentImageArgs e)
        {
            try
            {
                // The fill uses the current picture, with the settings from the event.
                _commandManager.AddCommandFillShapeWithCurrentImage(e.Shape, e.FillWithCurrentImageSettings);
                RedrawAndNotifyChange();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }
}
