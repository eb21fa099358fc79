/*
 * Turns mouse, wheel and keyboard input on the picture box into shape selection, dragging, vertex
 * editing, fill-image zoom and pan, shape splitting and image-region copying, but only while the
 * document shows its shapes. Input is routed by priority: an active shape splitter or focus
 * controller comes first, then whatever drag is in progress, then the EditStatus chosen by
 * SetCurrentAction. The selection lives in the shared SelectedShapes object. Each selection change
 * rebuilds a ShapeEditor through ShapeEditorFactory and registers it with DragShape, so the
 * selection, the editor and the drag helper must change together. Edits are requested, not
 * applied: this class and the helpers it passes itself to call the public FireEvent_ methods,
 * which raise Ask* events for subscribers to carry out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Document;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Controls shape modification opertaion
    /// 1. Select/Unselect shapes
    /// 2. Drag Shape control points
    /// 3. Drag Shape outline
    /// 4. Zoom Fill Content
    /// 5. Pan Fill content
    /// 6. Common keyboard shortcuts for selection
    /// </summary>
    public class ShapeModifyController : IEditEventHandler, IShapeEditNotifier
    {
        /// <summary>
        /// Hit-tests shapes at a point or inside a rectangle. It is built from the locked-shape
        /// manager and the edit settings, and bound to the document and picture box in the
        /// constructor.
        /// </summary>
        private ShapeChooser _shapeChooser;
        private Document.Document _doc;
        private IPicBox _picBox;
        /// <summary>
        /// Mode derived from the current action by SetCurrentAction. OnMouseDown, OnKeyDown and
        /// DetermineCursor switch on it, and Inactive matches none of their cases.
        /// </summary>
        private EditStatus _status;
        private SelectedShapes _selectedShapes;
        /// <summary>
        /// Tracks dragging of the selected shapes or their control points. It holds the editor that
        /// CreateShapeEditor registers or clears.
        /// </summary>
        private DragShape _dragShape;
        /// <summary>
        /// Tracks dragging of the fill image inside the selected shapes. EndDragging turns its
        /// DeltaX and DeltaY into a pan request.
        /// </summary>
        private DragShapeContent _dragShapeContent;
        private IEditEventBroker _eventBroker;
        /// <summary>
        /// Editor for the current selection. It is null when nothing is selected, so each use first
        /// checks it.
        /// </summary>
        private ShapeEditor _shapeEditor;
        private GuideLineEditor _guideLineEditor;
        private IPositioningController _gridGuideController;
        /// <summary>
        /// Rubber-band box for choosing shapes; OnAskToSelectObjects handles its completion.
        /// </summary>
        private SelectionBoxController _shapeSelectionBoxController;
        /// <summary>
        /// Rubber-band box used in ActiveToDragRegion mode; its completion becomes a request to
        /// copy the boxed image region.
        /// </summary>
        private SelectionBoxController _genericSelectionBoxController;
        private ShapeMover _shapeMover;
        private VertexEditor _vertexEditor;
        /// <summary>
        /// Filled through CopyFrom in SetCurrentAction and emptied by Clear, but never reassigned
        /// after construction, so it is not null in this class.
        /// </summary>
        private ImageActionInfo _currentActionInfo;
        private LockedShapeManager _lockedShapes;
        private EditorFacadeSettings _settings;
        private SelectShapeController _selectShapeController;
        /// <summary>
        /// Previews a spatial transform of the selected shapes; Draw paints it only while InPreview
        /// is set.
        /// </summary>
        private ShapeTransformer _transformer;
        /// <summary>
        /// While active, it takes every mouse-down and, outside other drags, the mouse moves, so
        /// the user can place a split line; Draw paints that line.
        /// </summary>
        private ShapeSplitter _shapeSplitter;
        /// <summary>
        /// While active, it takes mouse down, move and wheel, so the user can pick the focus area
        /// used to fill a shape with the current image.
        /// </summary>
        private ImageFocusController _focusController;

        /// <summary>
        /// Requests raised by this class and its helpers, with subscribers applying the change.
        /// Single-shape requests also carry the shape's index from _doc.GetShapeIndex.
        /// </summary>
        public event AskToDeleteShapeEventHandler AskToDeleteShape;
        public event AskToMoveShapeEventHandler AskToMoveShape;
        public event AskToMoveShapeMainBodyEventHandler AskToMoveShapeMainBody;
        public event AskToRotateShapeEventHandler AskToRotateShape;
        public event AskToResizeShapeEventHandler AskToResizeShape;
        public event AskToModifyShapeEventHandler AskToModifyShape;
        public event AskToDuplicateShapeEventHandler AskToDuplicateShape;
        public event AskToDeleteVertexEventHandler AskToDeleteVertex;
        public event AskToAddVertexEventHandler AskToAddVertex;
        public event AskToZoomFillImageEventHandler AskToZoomFillImage;
        public event AskToPanFillImageEventHandler AskToPanFillImage;
        public event EventHandler AfterUnselectShape;
        public event AskToChangeFontSizeEventHandler AskToChangeFontSize;
        public event AskToSplitShapeEventHandler AskToSplitShape;
        public event AskToFillShapeWithCurrentImage AskToFillShapeWithCurrentImage;

        /// <summary>
        /// Subscribes to the picture box and to both selection box controllers, then builds the
        /// helpers. ShapeMover, VertexEditor, ShapeSplitter and ImageFocusController receive this
        /// instance, so they can reach its FireEvent_ methods.
        /// </summary>
        public ShapeModifyController(IPicBox picBox, Document.Document doc, SelectedShapes selectedShapes, IEditEventBroker eventBroker, 
                     IPositioningController gridGuideController, SelectionBoxController shapeSelectionController, SelectionBoxController genericSelectionController,
                     LockedShapeManager lockedShapes, EditorFacadeSettings settings)
        {
            // The status switches in the input handlers and DetermineCursor do nothing until
            // SetCurrentAction picks an edit status.
            _status = EditStatus.Inactive;

            _currentActionInfo = new ImageActionInfo();

            _picBox = picBox;
            // Keeps the editor's rotation control point in step with the view whenever the picture
            // box extent changes.
            _picBox.ExtentChanged += this.OnPicBox_ExtentChanged; ;

            _doc = doc;
            _selectedShapes = selectedShapes;

            _eventBroker = eventBroker;
            _gridGuideController = gridGuideController;

            _shapeSelectionBoxController = shapeSelectionController;
            _shapeSelectionBoxController.AfterCreateSelectionBox += this.OnAskToSelectObjects;

            _genericSelectionBoxController = genericSelectionController;
            _genericSelectionBoxController.AfterCreateSelectionBox += this.OnAfterCreateGenericSelectionBox;

            _lockedShapes = lockedShapes;

            _selectShapeController = new SelectShapeController(doc, selectedShapes, lockedShapes);

            _settings = settings;
            _shapeChooser = new ShapeChooser(_lockedShapes, _settings.EditSettings);
            _shapeChooser.Init(doc, picBox);


            _shapeMover = new ShapeMover(this, picBox, gridGuideController);

            _dragShape = new DragShape(picBox);
            _dragShapeContent = new DragShapeContent(picBox);

            _guideLineEditor = new GuideLineEditor(_picBox.ImageSpaceConverter, gridGuideController);
            _vertexEditor = new VertexEditor(this, _picBox.ImageSpaceConverter, selectedShapes, _settings.EditSettings);

            _transformer = new ShapeTransformer(_picBox.ImageSpaceConverter, selectedShapes);

            _shapeSplitter = new ShapeSplitter(this, _picBox.ImageSpaceConverter, selectedShapes);

            _focusController = new ImageFocusController(this, selectedShapes);

            // Initialises the shared factory that CreateShapeEditor later asks for editors.
            ShapeEditorFactory.GetInstance().Init(_picBox, _settings);
        }



        #region Mouse and Keyboard Events

        /// <summary>
        /// Only a drag that is in progress gets finished; a button release with no drag does
        /// nothing.
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (IsInEditMode && IsDragging())
            {
                EndDragging(e.X, e.Y);
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            IShape shape = null;
            bool bMultiple = false;
            ShapeControlPoint shapeControlPoint = null;
            float xImage, yImage;

            // The conversion happens before the edit-mode check, so the coordinates are ready for
            // every branch below.
            _picBox.FromViewToImage(e.X, e.Y, out xImage, out yImage);

            if (!this.IsInEditMode)
            {
                return;
            }


            // The splitter and the focus controller take precedence over the edit status, so a
            // click never changes the selection while one of them is active.
            if (this._shapeSplitter.IsActive)
            {
                this._shapeSplitter.MouseDown(xImage, yImage);
                return;
            }
            if (this._focusController.IsActive)
            {
                this._focusController.MouseDown(xImage, yImage);
                return;
            }

            switch (_status)
            {
                case EditStatus.Active:
                    {
                        // Guide lines are tested before shapes, so a guide line lying over a shape
                        // wins the click.
                        if (_guideLineEditor.HitTestGuideLines(xImage, yImage))
                        {
                            _guideLineEditor.StartDragging(xImage, yImage);
                        }
                        else // Shift Key is the multiple selection key
                        {
                            bMultiple = UtilKeyboard.IsShiftKeyPressed(); 

                            // A hit on a control point or on the frame of the current editor keeps
                            // the selection as it is, so a multi-selection can be dragged by its
                            // handles. Only a click elsewhere goes through SelectShape.
                            if (HitTestControlPoint(xImage, yImage, out shapeControlPoint) || HitTestFrame(xImage, yImage))
                            {
                                shape = _selectedShapes.GetSelectedShape();  
                            }
                            else
                            {
                                shape = SelectShape(xImage, yImage, bMultiple); 
                            }

                            // shape is null for a click on empty space and also for a Shift-click
                            // that removed a shape from the selection. In both cases a rubber-band
                            // box starts, unless painter mode is on.
                            if (shape == null)  
                            {
                                if (this.IsFormatPainterReady)
                                {
                                    // Click on a blank area while in painter mode, exit the painter
                                    _eventBroker.FireEventAskToExitFormatPainterSession();
                                }
                                else
                                {
                                    _shapeSelectionBoxController.StartDragging(xImage, yImage, e.X, e.Y);
                                }
                            }
                            else if (this.IsFormatPainterReady && ShapeTraverseHelper.SupportFormatting(_selectedShapes.SelecedShapes))
                            {
                                _eventBroker.AskToApplyFormatPainter(_selectedShapes.SelecedShapes);
                            }
                            else
                            {
                                // While the drag-fill-content key is held, the fill image of every
                                // selected shape is panned instead of the shapes being moved.
                                if (EditorKeyboard.IsDragFillContentKeyPressed)
                                {
                                    _dragShapeContent.SetShapes(_selectedShapes.GetShapesCollection());
                                    _dragShapeContent.StartDrag(xImage, yImage);
                                }
                                else
                                {
                                    _shapeEditor.StartDragging(xImage, yImage, _picBox.ImageSpaceConverter.ViewWidth, _picBox.ImageSpaceConverter.ViewHeight);
                                }
                            }
                            // Raised after every Active-mode click that missed the guide lines,
                            // including clicks that left the selection unchanged.
                            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
                        }
                    }
                    break;

                case EditStatus.EditVertex:
                    {
                        // The pending action type tells the vertex editor whether this click adds
                        // or deletes a vertex.
                        _vertexEditor.ClickAt(_currentActionInfo.ActionType, xImage, yImage);
                    }
                    break;

                case EditStatus.ActiveToDragRegion:
                    {
                        // In image-copy mode every click starts a rubber-band box; its result is
                        // sent out as a copy request.
                        _genericSelectionBoxController.StartDragging(xImage, yImage, e.X, e.Y);
                    }
                    break;
            }
        }

        /// <summary>
        /// Exactly one handler gets the move, in this order: guide-line drag, shape selection box,
        /// region box, shape drag, content drag, then splitter and focus controller. The cursor is
        /// recomputed on every move, but the image is repainted only when that handler reports a
        /// change.
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor;
            float xImage, yImage;
            bool bRefreshImage = false;


            if (!this.IsInEditMode)
            {
                return;
            }


            _picBox.FromViewToImage(e.X, e.Y, out xImage, out yImage);
            if (_guideLineEditor.IsDragging)
            {
                bRefreshImage = _guideLineEditor.DragMove(e.Button, xImage, yImage);
            }
            else if (_shapeSelectionBoxController.IsDragging)
            {
                bRefreshImage = _shapeSelectionBoxController.DragMove(Control.ModifierKeys, e.Button, xImage, yImage, e.X, e.Y);
            }
            else if (_genericSelectionBoxController.IsDragging)
            {
                bRefreshImage = _genericSelectionBoxController.DragMove(Control.ModifierKeys, e.Button, xImage, yImage, e.X, e.Y);
            }
            else if (_dragShape.IsDragging && _shapeEditor != null)
            {
                bRefreshImage = _shapeEditor.DragMove(Control.ModifierKeys, e.Button, xImage, yImage);
            }
            else if (_dragShapeContent.IsDragging)
            {
                bRefreshImage = _dragShapeContent.DragMove(e.Button, xImage, yImage);
            }
            else if (this._shapeSplitter.IsActive)
            {
                bRefreshImage = this._shapeSplitter.MouseMove(xImage, yImage);
            }
            else if (this._focusController.IsActive)
            {
                bRefreshImage = this._focusController.MouseMove(xImage, yImage);
            }

            cursor = DetermineCursor(e.X, e.Y);
            SetCursor(cursor);
            if (bRefreshImage)
            {            
                _picBox.RefreshImage();
            }
        }

        /// <summary>
        /// The mouse-down before a double-click has already updated the selection, so the
        /// properties request uses the selected shape without a new hit test.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            IShape shape;

            if (!this.IsInEditMode)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                shape = this.CurrentSelectedShape;

                _eventBroker.FireEventAskToModifyShapeProperty(shape);
            }
        }

        /// <summary>
        /// The wheel zooms fill content only while the zoom-fill-content key is held; otherwise the
        /// event is left alone.
        /// </summary>
        public void OnMouseWheel(object sender, ExtendedMouseEventArgs e)
        {
            double zoomMultiplier;

            if (!this.IsInEditMode)
            {
                return;
            }

            if (!EditorKeyboard.IsZoomFillContentKeyPressed)
            {
                return;
            }

            // Zoom in/out the current fill focus area
            if (this._focusController.IsActive)
            {
                zoomMultiplier = this.CalcZoomMultiplier(e.Delta);
                this._focusController.MultiplyZoomFactor(zoomMultiplier);
                e.Handled = true;
                this._picBox.RefreshImage();
            }
            // Zoom in/out the fill image of a shape
            else if (ShapeTraverseHelper.CanZoomInContent(_selectedShapes.SelecedShapes))
            {
                zoomMultiplier = CalcZoomMultiplier(e.Delta);
                FireEvent_AskToZoomFillImage(_selectedShapes.GetShapesCollection(), zoomMultiplier);
                e.Handled = true;
            }
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Shape, guide-line and fill-content drags count here. Together with an active
            // splitter or focus controller, they limit the keyboard to Escape, which cancels them.
            bool bIsDragging = _dragShape.IsDragging || _guideLineEditor.IsDragging || _dragShapeContent.IsDragging;
            bool bControl = e.Control;


            if (!this.IsInEditMode)
            {
                return;
            }

            if (bIsDragging || this._shapeSplitter.IsActive || this._focusController.IsActive)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    CancelEdit();
                }
                return;
            }


            // Without an opened image none of the shortcuts below apply.
            if (!_picBox.HasImageOpened)
            {
                return;
            }

            if (_guideLineEditor.IsDragging)
            {
                return;
            }

            switch (_status)
            {
                case EditStatus.Active:
                    {
                        // Both the single shape and the collection are read up front, because each
                        // key below works on one or the other.
                        IShape shape = _selectedShapes.GetSelectedShape();
                        ShapesCollection shapesCollection = _selectedShapes.GetShapesCollection();

                        switch (e.KeyCode)
                        {
                            case Keys.Delete:
                                FireEvent_AskToDeleteShape(shapesCollection);
                                break;

                            case Keys.Enter: // Modify shape properties
                                _eventBroker.FireEventAskToModifyShapeProperty(shape);
                                break;

                            // Escape leaves painter mode and clears the selection in one press.
                            case Keys.Escape:
                                {
                                    if (this.IsFormatPainterReady)
                                    {
                                        _eventBroker.FireEventAskToExitFormatPainterSession();
                                    }
                                    Unselect();
                                }
                                break;

                            // The Control state goes to the mover as a flag with each arrow key.
                            case Keys.Up:
                                _shapeMover.MoveShapeUp(shapesCollection, bControl);
                                break;

                            case Keys.Down:
                                _shapeMover.MoveShapeDown(shapesCollection, bControl);
                                break;

                            case Keys.Left:
                                _shapeMover.MoveShapeLeft(shapesCollection, bControl);
                                break;

                            case Keys.Right:
                                _shapeMover.MoveShapeRight(shapesCollection, bControl);
                                break;

                            // Tab moves the selection to the next shape, the same as calling
                            // SelectNext.
                            case Keys.Tab:
                                SelectNext();
                                break;


                            // Font size shortcuts: Ctrl+[ grows and Ctrl+] shrinks the font, while
                            // Ctrl+Shift+comma and Ctrl+Shift+period step it one down or up. The
                            // same keys without these modifiers do nothing.
                            case Keys.OemOpenBrackets:
                                if (e.Control)
                                {
                                    FireEvent_AskToChangeFontSize(shapesCollection, ChangeFontSizeOperation.GrowFont);
                                }
                                break;

                            case Keys.OemCloseBrackets:
                                if (e.Control)
                                {
                                    FireEvent_AskToChangeFontSize(shapesCollection, ChangeFontSizeOperation.ShrinkFont);
                                }
                                break;

                            case Keys.Oemcomma:
                                if (e.Control && e.Shift)
                                {
                                    FireEvent_AskToChangeFontSize(shapesCollection, ChangeFontSizeOperation.DecrementOne);
                                }
                                break;

                            case Keys.OemPeriod:
                                if (e.Control && e.Shift)
                                {
                                    FireEvent_AskToChangeFontSize(shapesCollection, ChangeFontSizeOperation.IncrementOne);
                                }
                                break;

                        }
                    }
                    break;

                case EditStatus.ActiveToDragRegion:

                    switch (e.KeyCode)
                    {
                        // Escape ends a region-copy drag and tells the broker that the copy was
                        // cancelled.
                        case Keys.Escape:
                            CancelCopyImageRegion();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Key releases need no handling here, because modifier keys are read live through
        /// UtilKeyboard, EditorKeyboard and Control.ModifierKeys where they matter.
        /// </summary>
        public void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

        #endregion


        #region Draw

        /// <summary>
        /// Paints overlays bottom to top: the selection editor, then the drag preview, the
        /// fill-content centres, the transform preview and finally the split line.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (_shapeEditor != null)
            {
                _shapeEditor.DrawShapeEdited(g);
            }

            if (_dragShape.IsDragging && _shapeEditor != null)
            {
                _shapeEditor.DrawShapeDragged(g);
            }

            if (_dragShapeContent.IsDragging)
            {
                _dragShapeContent.DrawShapeCenters(g);
            }

            if (_transformer.InPreview)
            {
                _transformer.Draw(g);
            }

            if (this._shapeSplitter.IsActive)
            {
                this._shapeSplitter.Draw(g);
            }
        }

        /// <summary>
        /// Calls Update on the existing editor instead of recreating it; with no selection nothing
        /// happens.
        /// </summary>
        public void UpdateCurrentEditor()
        {
            if (this._shapeEditor != null)
            {
                this._shapeEditor.Update();
            }
        }


        public Graphics CreateGraphicsFromControl()
        {
            return _picBox.CreateGraphicsFromControl();
        }

        #endregion

        #region Properties

        public IShape CurrentSelectedShape
        {
            get
            {
                return _selectedShapes.GetSelectedShape();
            }
        }

        /// <summary>
        /// Editing works only while the document shows its shapes. With shapes hidden, the input
        /// handlers return early and the cursor stays the default one.
        /// </summary>
        private bool IsInEditMode
        {
            get
            {
                return _doc.ShapesVisible;
            }
        }


        /// <summary>
        /// Painter mode means the current action is Editing with the PickPropertyDisplayStyle
        /// sub-action. In it, a click on a shape applies a style and a click on empty space, or
        /// Escape, ends the session.
        /// </summary>
        private bool IsFormatPainterReady
        {
            get
            {
                if (_currentActionInfo == null)
                {
                    return false;
                }
                return _currentActionInfo.ActionType == ImageActionType.Editing &&
                       _currentActionInfo.SubActionType == SubActionType.PickPropertyDisplayStyle;
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Drops the editor, the stored action and any transform preview, split or focus pick. The
        /// SelectedShapes content and _status are left as they are.
        /// </summary>
        public void Clear()
        {
            _shapeEditor = null;

            _currentActionInfo.Clear();

            _transformer.Clear();
            _shapeSplitter.Clear();
            _focusController.Clear();
        }

        /// <summary>
        /// Null means unselect. When the editor already belongs to this shape it is only updated,
        /// keeping it; otherwise a new one is built.
        /// </summary>
        public void SetSelectedShape(IShape shape)
        {
            if (shape == null)
            {
                this.Unselect();
                return;
            }

            _selectedShapes.SetSelection(shape);
            if (_shapeEditor != null && _shapeEditor.Shape == shape)
            {
                _shapeEditor.Update();
            }
            else
            {
                CreateShapeEditor(shape);
            }
        }

        /// <summary>
        /// The multi-shape form of SetSelectedShape. Null or empty input unselects, and
        /// HasSameShapes decides whether the current editor can be kept.
        /// </summary>
        public void SetSelectedShapes(ShapesCollection shapes)
        {
            if (shapes == null || shapes.Count <= 0)
            {
                this.Unselect();
                return;
            }

            _selectedShapes.SetSelection(shapes);

            if (_shapeEditor != null && _shapeEditor.HasSameShapes(shapes))
            {
                _shapeEditor.Update();
            }
            else
            {
                CreateShapeEditor(shapes);
            }
        }

        /// <summary>
        /// Builds a ShapesCollection that records each shape's document index, selects it, and,
        /// when asked, scrolls the view so the shapes are visible.
        /// </summary>
        public void SetSelectedShapes(List<IShape> shapes, bool shapesInView = false)
        {
            ShapesCollection shapesCollection = new ShapesCollection();
            Dictionary<int, int> orderIndexStore;
            

            orderIndexStore = this.DetermineShapeStoreOrder(shapes);
            shapesCollection.SetData(shapes, orderIndexStore);
            SetSelectedShapes(shapesCollection);

            if (shapesInView)
            {
                ImageViewHelper.ScrollShapesInView(_picBox, shapes);
            }
        }

        /// <summary>
        /// SelectShapeController produces the list before the edit-mode check. An empty result
        /// keeps the current selection; otherwise the list replaces it and listeners are told.
        /// </summary>
        public void SelectAllShapes()
        {
            List<IShape> shapes = _selectShapeController.SelectAllShapes();

            if (shapes == null || shapes.Count <= 0)
            {
                return;
            }

            if (!IsInEditMode)
            {
                return;
            }

            this.SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        /// <summary>
        /// Records whether anything was selected before clearing, so AfterUnselectShape is raised
        /// only when a selection actually went away. An open shape selection box is cancelled as
        /// well.
        /// </summary>
        public void Unselect()
        {
            bool currentSelectionRendered;


            // Unselect shapes
            currentSelectionRendered = _selectedShapes.HasSelection;


            _shapeSelectionBoxController.CancelDragging();
            _selectedShapes.Clear();

            _shapeEditor = null;

            if (currentSelectionRendered)
            {
                FireEvent_AfterUnselect();
            }
        }

        public void AskToCopyImageRegion(RectangleF region)
        {
            _eventBroker.FireEventAskToCopyImageRegion(region);
        }

        /// <summary>
        /// Each Select method here lets SelectShapeController compute the new list and then
        /// replaces the selection with it. An empty list clears the selection, and listeners are
        /// notified either way.
        /// </summary>
        public void SelectInverse()
        {
            List<IShape> shapes;

            if (!IsInEditMode)
            {
                return;
            }

            shapes = _selectShapeController.SelectInverse();

            SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        /// <summary>
        /// Also reached through the Tab key in OnKeyDown.
        /// </summary>
        public void SelectNext()
        {
            List<IShape> shapes;

            if (!IsInEditMode)
            {
                return;
            }

            shapes = _selectShapeController.SelectNext();

            SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        public void SelectPrevious()
        {
            List<IShape> shapes;

            if (!IsInEditMode)
            {
                return;
            }

            shapes = _selectShapeController.SelectPrevious();

            SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        public void SelectFirst()
        {
            List<IShape> shapes;

            if (!IsInEditMode)
            {
                return;
            }

            shapes = _selectShapeController.SelectFirst();

            SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        public void SelectLast()
        {
            List<IShape> shapes;

            if (!IsInEditMode)
            {
                return;
            }

            shapes = _selectShapeController.SelectLast();

            SelectShapes(shapes, false, true);

            _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
        }

        /// <summary>
        /// Copies the action and maps it to a status. Editing becomes Active, or ActiveToDragRegion
        /// for the ImageCopy sub-action; AddVertex and DeleteVertex become EditVertex; any other
        /// action makes the controller Inactive. The selection and editor are not touched.
        /// </summary>
        public void SetCurrentAction(ImageActionInfo actionInfo)
        {
            _currentActionInfo.CopyFrom(actionInfo);
            switch (_currentActionInfo.ActionType)
            {
                case ImageActionType.Editing:
                    _status = GetEditStatusFromSubActionType(_currentActionInfo.SubActionType);
                    break;
                case ImageActionType.AddVertex:
                case ImageActionType.DeleteVertex:
                    _status = EditStatus.EditVertex;
                    break;
                default:
                    _status = EditStatus.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Only the active layer is scanned. With no document, layer or shapes, the result is an
        /// empty list rather than null.
        /// </summary>
        public List<IShape> GetAllUnlockShapes()
        {
            List<IShape> shapes = new List<IShape>();

            if (_doc == null || _doc.ActiveLayer == null || _doc.ActiveLayer.ShapesCount <= 0)
            {
                return shapes;
            }

            foreach (IShape s in _doc.ActiveLayer.Shapes)
            {
                if (!_lockedShapes.IsShapeLocked(s))
                {
                    shapes.Add(s);
                }
            }

            return shapes;
        }

        /// <summary>
        /// Forwarded to ShapeTransformer; while its preview is on, Draw paints it.
        /// </summary>
        public void TransformCurrentShapeInPreview(ShapeSpatialData data)
        {
            this._transformer.Preview(data);
        }

        public void CancelTranformCurrentShapeInPreview()
        {
            this._transformer.Cancel();
        }

        /// <summary>
        /// Returns whether the splitter accepted the request, and repaints only then. From that
        /// point mouse input goes to the splitter until it is cleared.
        /// </summary>
        public bool InteractiveSplitCurrentShape(LineOrientation splitDirection, IDataSettings jaggedLine)
        {
            bool bRet = this._shapeSplitter.StartSplitShape(splitDirection, jaggedLine as JaggedLineData);
            if (bRet)
            {
                this._picBox.RefreshImage();
            }
            return bRet;
        }

        /// <summary>
        /// After a successful vertical split, the mouse pointer is moved onto the centre of the
        /// splitter's start line, then the image is repainted.
        /// </summary>
        public bool VerticalSplitCurrentShape(IDataSettings jaggedLine)
        {
            bool bRet;
            bRet = this._shapeSplitter.VerticalSplitShape(jaggedLine as JaggedLineData);
            if (bRet)
            {
                MoveCursorForShapeSplitter();
                this._picBox.RefreshImage();
            }
            return bRet;
        }

        /// <summary>
        /// The horizontal form of VerticalSplitCurrentShape, with the same pointer move and repaint
        /// on success.
        /// </summary>
        public bool HorizontalSplitCurrentShape(IDataSettings jaggedLine)
        {
            bool bRet;
            bRet = this._shapeSplitter.HorizontalSplitShape(jaggedLine as JaggedLineData);
            if (bRet)
            {
                MoveCursorForShapeSplitter();
                this._picBox.RefreshImage();
            }
            return bRet;
        }

        /// <summary>
        /// Ends any split in progress and repaints to remove its line.
        /// </summary>
        public void CancelSplitCurrentShape()
        {
            this._shapeSplitter.Clear();
            this._picBox.RefreshImage();
        }

        /// <summary>
        /// Passes new direction, result and line settings to the splitter and repaints so the
        /// preview matches them.
        /// </summary>
        public void UpdateSplitInfo(LineOrientation splitDirection, SplitResult splitResult, IDataSettings jaggedLine)
        {
            this._shapeSplitter.UpdateSplitInfo(splitDirection, splitResult, jaggedLine as JaggedLineData);
            this._picBox.RefreshImage();
        }

        /// <summary>
        /// Starts the focus pick on the first selected shape; with no selection it does nothing.
        /// Afterwards mouse down, move and wheel go to the focus controller until it is cleared.
        /// </summary>
        public void FillWithCurrentImage()
        {
            IShape currentShape = (_selectedShapes.Count > 0) ? _selectedShapes.SelecedShapes[0] : null;

            if (currentShape != null)
            {
                _focusController.StartDeterminingFocus(currentShape);
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// return   null          : don't select any shape
        ///          not null      : shape is selected
        /// </summary>
        private IShape SelectShape(float xImage, float yImage, bool bMultiSelection)
        {
            bool bChanged = false;
            IShape shape = null;
            IShape selectingShape = null;

            // Shift toggles the shape that was hit. A plain click on an unselected shape replaces
            // the selection, on a selected one keeps it, and on empty space clears it. For
            // example, with A and B selected, a plain click on B returns B and leaves both
            // selected, while a Shift-click on B leaves only A and returns null.
            shape = _shapeChooser.ChooseShape(xImage, yImage);

            // Clicking empty place
            if (shape == null)
            {
                // A Shift-click on empty space leaves the selection untouched.
                if (!bMultiSelection)
                {
                    // Clicking on empty area,
                    // Remove current selection.
                    bChanged = _selectedShapes.Clear();
                }
            }
            else
            {
                if (bMultiSelection)  // Shift key is pressed to add/remove shapes to current selection
                {
                    // Add or remove
                    if (_selectedShapes.ContainsShape(shape))
                    {
                        _selectedShapes.RemoveShape(shape);
                    }
                    else
                    {
                        _selectedShapes.AddShape(shape);
                        selectingShape = shape;
                    }

                    bChanged = true;    // so editor will be refreshed
                }
                else
                {
                    // Replace with a new selection or keep current selection?
                    if (_selectedShapes.ContainsShape(shape))
                    {
                        // Reduce redundant rendering, but rebuild a missing editor
                        bChanged = (_shapeEditor == null);
                    }
                    else
                    {
                        _selectedShapes.SetSelection(shape);
                        bChanged = true;    // so editor will be refreshed
                    }

                    selectingShape = shape;
                }
            }

            // Change editor
            if (bChanged)
            {
                // The editor is rebuilt from the whole selection, not only from the clicked shape.
                CreateShapeEditor(_selectedShapes.GetShapesCollection());
                _picBox.RefreshImage();
            }

            // The returned shape may be the one in current selection
            return selectingShape;
        }

        /// <summary>
        /// Empty input clears the selection and drops the editor, even when bMultiSelection is set.
        /// Otherwise Shift merges through XCombineSelection and a plain call goes through
        /// SetSelection with bReplaceCurrent. The editor is rebuilt and the image repainted only
        /// when the selection reports a change.
        /// </summary>
        private void SelectShapes(List<IShape> shapes, bool bMultiSelection, bool bReplaceCurrent = false)
        {
            bool changed = false;

            if (shapes == null || shapes.Count <= 0)
            {
                changed = _selectedShapes.Clear();
                _shapeEditor = null;
            }
            else
            {    
                if (bMultiSelection)
                {
                    changed = _selectedShapes.XCombineSelection(shapes);
                }
                else
                {
                    changed = _selectedShapes.SetSelection(shapes, bReplaceCurrent);
                }
                
                if (changed)
                {
                    CreateShapeEditor(this._selectedShapes.GetShapesCollection());
                }
            }

            if (changed)
            {
                _picBox.RefreshImage();
            }
        }


        /// <summary>
        /// Returns the selected shape's position in the active layer, or -1 when there is no layer,
        /// the layer has fewer than two shapes, or nothing is selected.
        /// </summary>
        private int GetCurrentShapeIndex()
        {
            IShape shape = null;
            Layer layer = _doc.ActiveLayer;
            
            if (layer == null || layer.ShapesCount <= 1)
            {
                return -1;
            }

            shape = _selectedShapes.GetSelectedShape();
            if (shape == null)
            {
                return -1;
            }

            return layer.FindShape(shape);
        }

        /// <summary>
        /// Selects the shape at a layer position and ignores positions that yield no shape. The
        /// editor is rebuilt even when the selection did not change, but the image is repainted
        /// only when it did.
        /// </summary>
        private void SelectShapeByIndex(int index)
        {
            IShape shape;
            Layer layer = _doc.ActiveLayer;
            bool changed;

            if (layer == null)
            {
                return;
            }

            shape = layer.GetShape(index);
            if (shape == null)
            {
                return;
            }

            changed = _selectedShapes.SetSelection(shape);
            CreateShapeEditor(shape);

            if (changed)
            {
                _picBox.RefreshImage();
            }
        }

        /// <summary>
        /// Without an active layer, the position counts as unlocked.
        /// </summary>
        private bool IsShapeLocked(int index)
        {
            IShape shape;
            Layer layer = _doc.ActiveLayer;

            if (layer == null)
            {
                return false;
            }

            shape = layer.GetShape(index);

            return _lockedShapes.IsShapeLocked(shape);
        }

        /// <summary>
        /// Both overloads ask the factory for an editor for the shape or shapes, connect it to the
        /// drag helper and grid guides, and register it with DragShape. Null or empty input clears
        /// both, so DragShape never keeps an editor this class has dropped.
        /// </summary>
        private void CreateShapeEditor(IShape shape)
        {
            if (shape == null)
            {
                _shapeEditor = null;
                _dragShape.ClearShapeEditor();
                return;
            }

            _shapeEditor = ShapeEditorFactory.GetInstance().CreateShapeEditor(shape, this);
            _shapeEditor.Init(_dragShape, _gridGuideController);
            _dragShape.SetShapeEditor(_shapeEditor);
        }

        private void CreateShapeEditor(ShapesCollection shapes)
        {
            if (shapes == null || shapes.Count <= 0)
            {
                _shapeEditor = null;
                _dragShape.ClearShapeEditor();
                return;
            }

            _shapeEditor = ShapeEditorFactory.GetInstance().CreateShapeEditor(shapes, this);
            _shapeEditor.Init(_dragShape, _gridGuideController);
            _dragShape.SetShapeEditor(_shapeEditor);
        }

        private void SetCursor(Cursor cursor)
        {
            _picBox.CurrentCursor = cursor;
        }

        /// <summary>
        /// A drag in progress decides the cursor first. Otherwise a running split or focus pick
        /// shows a cross, and the edit statuses show what a click at this point would do.
        /// </summary>
        private Cursor DetermineCursor(int xMouse, int yMouse)
        {
            Cursor cursor;
            EditCursorType editCursorType;
            float xImage, yImage;

            if (!this.IsInEditMode)
            {
                return CursorFactory.GetInstance().GetCursor(EditCursorType.Default);
            }


            editCursorType = EditCursorType.Default;

            // Must check dragging first!!!
            if (IsDragging())
            {
                // While dragging, the pointer may cross other shapes or handles; checking the drag
                // first keeps the cursor of the operation under way.
                editCursorType = DetermineDraggingCursor();
            }
            else if (this._shapeSplitter.IsActive || this._focusController.IsActive)
            {
                editCursorType = EditCursorType.Cross;
            }
            else
            {
                _picBox.FromViewToImage(xMouse, yMouse, out xImage, out yImage);

                switch (_status)
                {
                    case EditStatus.Active:
                    case EditStatus.Editing:
                        editCursorType = DetermineEditCursorType(xImage, yImage);
                        break;

                    case EditStatus.EditVertex:
                        editCursorType = DetermineCursorTypeForVertexEditor(xImage, yImage);
                        break;

                    case EditStatus.ActiveToDragRegion:
                        editCursorType = EditCursorType.Cross;
                        break;
                }
            }

            // Set Cursor 
            cursor = CursorFactory.GetInstance().GetCursor(editCursorType);

            return cursor;
        }

        /// <summary>
        /// Tests in the same order as OnMouseDown—guide line, control point, selection frame, then
        /// any shape under the pointer—so the cursor matches the action a click would take.
        /// </summary>
        private EditCursorType DetermineEditCursorType(float xImage, float yImage)
        {
            IShape shape = null;
            EditCursorType editCursorType = EditCursorType.Default;
            ShapeControlPoint shapeControlPoint = null;

            if (_guideLineEditor.HitTestGuideLines(xImage, yImage))
            {
                editCursorType = _guideLineEditor.GetCurrentCursor();
            }
            else if (HitTestControlPoint(xImage, yImage, out shapeControlPoint))
            {
                editCursorType = DetermineCursorTypeForShape(shapeControlPoint);
            }
            else if (HitTestFrame(xImage, yImage))
            {
                editCursorType = EditCursorType.SizeAll;
            }
            else
            {
                shape = _shapeChooser.ChooseShape(xImage, yImage);
                editCursorType = DetermineCursorTypeForShape(shape);
            }

            return editCursorType;
        }

        /// <summary>
        /// HitTestShapeVertex returns a vertex index, and any value of 0 or more is a hit. Without
        /// a hit the cursor stays Default.
        /// </summary>
        private EditCursorType DetermineCursorTypeForVertexEditor(float xImage, float yImage)
        {
            EditCursorType editCursorType = EditCursorType.Default;

            switch (_currentActionInfo.ActionType)
            {
                case ImageActionType.AddVertex:
                    if (_vertexEditor.HitTestShapeLine(xImage, yImage))
                    {
                        editCursorType = EditCursorType.AddVertex;
                    }
                    break;

                case ImageActionType.DeleteVertex:
                    if (_vertexEditor.HitTestShapeVertex(xImage, yImage) >= 0)
                    {
                        editCursorType = EditCursorType.Delete;
                    }
                    break;
            }

            return editCursorType;
        }

        /// <summary>
        /// For a control-point drag, the cursor follows the control point type adjusted for the
        /// shape's rotation. Body and content drags show SizeAll, a shape selection box shows
        /// Default and a region box shows a cross.
        /// </summary>
        private EditCursorType DetermineDraggingCursor()
        {
            ControlPoint currentControlPoint;
            EditCursorType editCursorType = EditCursorType.Default;

            if (_dragShape.IsDragging)
            {
                currentControlPoint = (_shapeEditor == null) ? null : _shapeEditor.CurrentControlPoint;

                editCursorType = EditCursorType.SizeAll;
                if (_dragShape.DragOperation == DragOperation.MoveControlPoint)
                {
                    if (currentControlPoint != null)
                    {
                        IShape shape = _shapeEditor.Shape;
                        editCursorType = this.DetermineCursorTypeForCotnrolPoint(shape, currentControlPoint);
                    }
                }
            }
            else if (_dragShapeContent.IsDragging)
            {
                editCursorType = EditCursorType.SizeAll;
            }
            else if (_guideLineEditor.IsDragging)
            {
                editCursorType = _guideLineEditor.GetCurrentCursor();
            }
            else if (_shapeSelectionBoxController.IsDragging)
            {
                editCursorType = EditCursorType.Default;
            }
            else if (_genericSelectionBoxController.IsDragging)
            {
                editCursorType = EditCursorType.Cross;
            }

            return editCursorType;
        }

        /// <summary>
        /// A null shape gives Default and a null control point gives SizeAll; otherwise the factory
        /// picks a cursor from the point type and the shape rotation.
        /// </summary>
        private EditCursorType DetermineCursorTypeForCotnrolPoint(IShape shape, ControlPoint ptControl)
        {
            if (shape == null)
            {
                return EditCursorType.Default;
            }
            if (ptControl == null)
            {
                return EditCursorType.SizeAll;
            }

            return CursorFactory.GetInstance().GetCursorTypeForControlPoint(ptControl.Type, shape.Rotation);
        }

        /// <summary>
        /// Used when the pointer is over a shape with no handle hit. If the editor still has a
        /// current control point, its cursor is kept; otherwise painter mode shows the painter
        /// cursor and other modes show SizeAll.
        /// </summary>
        private EditCursorType DetermineCursorTypeForShape(IShape shape)
        {
            ControlPoint cp = null;

            if (shape == null)
            {
                return EditCursorType.Default;
            }

            if (_shapeEditor != null)
            {
                cp = _shapeEditor.CurrentControlPoint;
            }

            if (cp == null)
            {
                if (this.IsFormatPainterReady)
                {
                    return EditCursorType.Painter;
                }
                return EditCursorType.SizeAll;
            }
            else
            {
                return CursorFactory.GetInstance().GetCursorTypeForControlPoint(cp.Type, shape.Rotation);
            }
        }

        /// <summary>
        /// A hit on the editor that has a shape but no specific control point counts as a body hit
        /// and shows SizeAll.
        /// </summary>
        private EditCursorType DetermineCursorTypeForShape(ShapeControlPoint shapeControlPoint)
        {
            if (shapeControlPoint == null || shapeControlPoint.Shape == null)
            {
                return EditCursorType.Default;
            }
            if (shapeControlPoint.ControlPoint == null)
            {
                return EditCursorType.SizeAll;
            }

            IShape shape = shapeControlPoint.Shape;
            ControlPoint cp = shapeControlPoint.ControlPoint;
            return CursorFactory.GetInstance().GetCursorTypeForControlPoint(cp.Type, shape.Rotation);
        }

        // xView, yView: View Coordinates
        private void EndDragging(int x, int y)
        {
            // Finishes the one drag that is running, checking in the same order as OnMouseMove,
            // and then always repaints.
            float xImage, yImage;
            _picBox.FromViewToImage(x, y, out xImage, out yImage);

            if (_guideLineEditor.IsDragging)
            {
                _guideLineEditor.FinishDragging(xImage, yImage);
            }
            else if (_shapeSelectionBoxController.IsDragging)
            {
                _shapeSelectionBoxController.FinishDragging(xImage, yImage, x, y);
            }
            else if (_genericSelectionBoxController.IsDragging)
            {
                _genericSelectionBoxController.FinishDragging(xImage, yImage, x, y);
            }
            else if (_shapeEditor != null && _dragShape.IsDragging)
            {
                _shapeEditor.FinishDragging(xImage, yImage);
                // Content changed is reported after every finished shape drag.
                _eventBroker.FireEventContentChanged();
            }
            else if (_dragShapeContent.IsDragging)
            {
                _dragShapeContent.EndDrag(xImage, yImage);
                // A press and release at the same point gives DeltaX = DeltaY = 0, so no pan
                // request or content change is raised.
                if (!UtilValue.DoubleValueIdentical(_dragShapeContent.DeltaX, 0) || 
                    !UtilValue.DoubleValueIdentical(_dragShapeContent.DeltaY, 0))
                {
                    FireEvent_AskToPanFillImage(_selectedShapes.GetShapesCollection(), _dragShapeContent.DeltaX, _dragShapeContent.DeltaY);
                    _eventBroker.FireEventContentChanged();
                }
            }

            _picBox.RefreshImage();
        }

        /// <summary>
        /// Converts a view-space offset by converting both the view origin and the offset point and
        /// subtracting, so any translation between the spaces cancels. If view (0,0) maps to image
        /// (100,50) and view (10,0) to image (120,50), the result is (20,0).
        /// </summary>
        private void ConvertOffsetViewToImage(float xDeltaView, float yDeltaView, out float xDeltaImage, out float yDeltaImage)
        {
            float xOriginImage = 0, yOriginImage = 0;

            float xDeltaImage2 = 0, yDeltaImage2 = 0;

            _picBox.ImageSpaceConverter.ViewToImage(0, 0, out xOriginImage, out yOriginImage);
            _picBox.ImageSpaceConverter.ViewToImage(xDeltaView, yDeltaView, out xDeltaImage2, out yDeltaImage2);

            xDeltaImage = xDeltaImage2 - xOriginImage;
            yDeltaImage = yDeltaImage2 - yOriginImage;
        }

        private bool HitTestControlPoint(float xImage, float yImage, out ShapeControlPoint shapeControlPoint)
        {
            bool bHit = false;


            // Set first, because an out parameter needs a value on every path, including hidden
            // shapes or a missing editor.
            shapeControlPoint = null;

            if (IsInEditMode && _shapeEditor != null)
            {
                shapeControlPoint = _shapeEditor.ChooseControlPoint(xImage, yImage);
                bHit = (shapeControlPoint != null);
            }
            return bHit;
        }

        private bool HitTestFrame(float xImage, float yImage)
        {
            bool bHit = false;

            // Only shapes with a body box have a frame to grab; for any other shape the test never
            // hits.
            if (IsInEditMode && _shapeEditor != null && _shapeEditor.Shape.HasBodyBox)
            {
                bHit = _shapeEditor.IsPointOnBodyFrame(xImage, yImage);
            }

            return bHit;
        }

        /// <summary>
        /// Cancels every running shape, guide-line and content drag, split and focus pick, sets the
        /// default arrow cursor and repaints. The selection is kept.
        /// </summary>
        private void CancelEdit()
        {
            if (_guideLineEditor.IsDragging)
            {
                _guideLineEditor.CancelDragging();
                
            }
            if (_shapeEditor != null && _dragShape.IsDragging)
            {
                _shapeEditor.Cancel();
            }
            if (_dragShapeContent.IsDragging)
            {
                _dragShapeContent.Cancel();
            }
            if (this._shapeSplitter.IsActive)
            {
                this._shapeSplitter.Clear();
            }
            if (this._focusController.IsActive)
            {
                this._focusController.Clear();
            }

            SetCursor(Cursors.Default);

            _picBox.RefreshImage();
        }

        /// <summary>
        /// Packs a shape and its document index into event arguments.
        /// </summary>
        private ShapeEventArgs CreateShapeEventArgs(IShape shape)
        {
            ShapeEventArgs e = new ShapeEventArgs();
            int index = _doc.GetShapeIndex(shape);
            e.SetData(shape, index);
            return e;
        }

        /// <summary>
        /// Maps each list position to that shape's document index. For a list [C, A], where A is at
        /// index 0 and C at index 4 in the document, the result is {0: 4, 1: 0}. A null list gives
        /// an empty map.
        /// </summary>
        Dictionary<int, int> DetermineShapeStoreOrder(List<IShape> shapes)
        {
            Dictionary<int, int> map = new Dictionary<int, int>();
            int index = 0;


            if (shapes == null)
            {
                return map;
            }

            foreach (IShape s in shapes)
            {
                int order = _doc.GetShapeIndex(s);

                map.Add(index, order);
                index++;
            }

            return map;
        }

        private bool IsDragging()
        {
            // Shape and content drags count only in edit mode, while guide-line drags and both
            // selection box drags count regardless of it.
            return ((IsInEditMode &&
                     ((_dragShape.IsDragging) ||
                      (_dragShapeContent.IsDragging))) ||
                    _guideLineEditor.IsDragging || 
                    _shapeSelectionBoxController.IsDragging || this._genericSelectionBoxController.IsDragging);
        }

        private EditStatus GetEditStatusFromSubActionType(SubActionType subAction)
        {
            // Only the ImageCopy sub-action changes the mode; every other sub-action edits shapes
            // normally.
            EditStatus status = EditStatus.Active; // Default Value

            switch (subAction)
            {
                case SubActionType.ImageCopy:
                    status = EditStatus.ActiveToDragRegion;
                    break;
            }

            return status;
        }


        private void CancelCopyImageRegion()
        {
            // Stops the region box and notifies the broker that the copy was cancelled.
            this._genericSelectionBoxController.CancelDragging();
            _eventBroker.FireEventAskToCancelCopyImageRegion();
        }

        private void MoveCursorForShapeSplitter()
        {
            // Converts the split start line centre from image to view to screen coordinates and
            // moves the system mouse pointer there.
            PointF startLineCenterImage = _shapeSplitter.StartLineCenter;
            int xScreen, yScreen;
            
            float xView, yView;
            this._picBox.ImageSpaceConverter.ImageToView(startLineCenterImage.X, startLineCenterImage.Y, out xView, out yView);
            this._picBox.FromViewToScreen(xView, yView, out xScreen, out yScreen);
            Cursor.Position = new Point(xScreen, yScreen);
        }

        private double CalcZoomMultiplier(double mouseWheelDelta)
        {
            // Any positive wheel delta zooms by 1.2, and any other delta, including 0, by 0.8. One
            // notch up and then one down therefore gives 1.2 × 0.8 = 0.96.
            return (mouseWheelDelta > 0) ? 1.2f : 0.8f;
        }
        #endregion


        #region Event Handler

        void OnPicBox_ExtentChanged(object sender, ExtentChangedEventArgs e)
        {
            // Exceptions are shown through LogHelper, so they do not propagate back into the
            // picture box that raised the event.
            try
            {
                if (this._shapeEditor != null)
                {
                    this._shapeEditor.UpdateRotationControlPoint();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Select multiple shapes
        /// </summary>
        private void OnAskToSelectObjects(object sender, AfterCreateSelectionBoxEventArgs e)
        {
            // On completion of a rubber-band box, the shapes inside the rectangle are combined
            // with the selection while Shift is held and set otherwise. A box that catches no
            // shape clears the selection even with Shift.
            try
            {
                RectangleF regionSelection = e.SelectionBox;
                List<IShape> shapes = _shapeChooser.ChooseShapesWithRect(regionSelection);
                bool bMultiSelection = UtilKeyboard.IsShiftKeyPressed();

                SelectShapes(shapes, bMultiSelection, false);

                _eventBroker.FireEventAfterSelectedShapesChanged(_selectedShapes.SelecedShapes);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnAfterCreateGenericSelectionBox(object sender, AfterCreateSelectionBoxEventArgs e)
        {
            try
            {
                // Forwards the finished box as a copy request through the broker; errors are shown
                // instead of thrown.
                RectangleF selectionBoxRect = e.SelectionBox;
                
                this.AskToCopyImageRegion(selectionBoxRect);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region Fire Events

        /// <summary>
        /// Fire event - Ask to delete shapes
        /// </summary>
        private void FireEvent_AskToDeleteShape(ShapesCollection shapes)
        {
            ShapeEventArgs e;

            // The event is raised only when someone listens and a collection is given.
            if (AskToDeleteShape != null && shapes != null)
            {
                e = new ShapeEventArgs();
                e.Shapes = shapes;
                AskToDeleteShape(this, e);
            }
        }

        /// <summary>
        /// Fire event - AfterUnselectShape
        /// </summary>
        private void FireEvent_AfterUnselect()
        {
            // Raised only from Unselect, and only when a selection existed.
            if (AfterUnselectShape != null)
            {
                AfterUnselectShape(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fire event - Ask to change font size
        /// </summary>
        private void FireEvent_AskToChangeFontSize(ShapesCollection shapes, ChangeFontSizeOperation operation)
        {
            ChangeFontSizeArgs e;

            // The operation tells subscribers whether to grow, shrink or step the font size by
            // one.
            if (AskToChangeFontSize != null && shapes != null)
            {
                e = new ChangeFontSizeArgs();
                e.Operation = operation;
                e.Shapes = shapes;

                AskToChangeFontSize(this, e);
            }
        }

        #endregion

        #region ShapeMover.FireEvent
        /// <summary>
        /// Public, so helpers given this instance can raise requests. Each single-shape variant
        /// looks up the shape's document index and does nothing without a subscriber or a shape.
        /// </summary>
        public void FireEvent_AskToMoveShape(IShape shape, double xDelta, double yDelta)
        {
            MoveShapeEventArgs e;

            if (AskToMoveShape != null && shape != null)
            {
                e = new MoveShapeEventArgs();
                e.SetData(shape, this._doc.GetShapeIndex(shape));
                e.XDelta = xDelta;
                e.YDelta = yDelta;
                AskToMoveShape(this, e);
            }
        }

        public void FireEvent_AskToMoveShapeMainBody(IShape shape, double xDelta, double yDelta)
        {
            MoveShapeMainBodyEventArgs e;

            // Built the same way as a move request, but raised through AskToMoveShapeMainBody.
            if (AskToMoveShapeMainBody != null && shape != null)
            {
                e = new MoveShapeMainBodyEventArgs();
                e.SetData(shape, this._doc.GetShapeIndex(shape));
                e.XDelta = xDelta;
                e.YDelta = yDelta;
                AskToMoveShapeMainBody(this, e);
            }

        }

        public void FireEvent_AskToDuplicateShape(IShape shape, double xDelta, double yDelta)
        {
            DuplicateShapeEventArgs e;

            if (AskToDuplicateShape != null && shape != null)
            {
                e = new DuplicateShapeEventArgs();
                e.SetData(shape, this._doc.GetShapeIndex(shape));
                e.XDelta = xDelta;
                e.YDelta = yDelta;
                AskToDuplicateShape(this, e);
            }
        }

        public void FireEvent_AskToRotateShape(IShape shape, double rotationDiff)
        {
            RotateShapeEventArgs e;

            if (AskToRotateShape != null && shape != null)
            {
                e = new RotateShapeEventArgs();
                e.SetData(shape, _doc.GetShapeIndex(shape));
                e.RotationDifference = rotationDiff;
                AskToRotateShape(this, e);
            }
        }

        public void FireEvent_AskToResizeShape(IShape shape, BoxResizeData data)
        {
            ResizeShapeEventArgs e;

            if (AskToResizeShape != null && shape != null)
            {
                e = new ResizeShapeEventArgs();
                e.SetData(shape, _doc.GetShapeIndex(shape), data);
                AskToResizeShape(this, e);
            }
        }

        public void FireEvent_AskToModifyShape(IShape shape, ShapeDataItem data)
        {
            ModifyShapeEventArgs e;

            if (AskToModifyShape != null && shape != null)
            {
                e = new ModifyShapeEventArgs();
                e.SetData(shape, _doc.GetShapeIndex(shape));
                e.Data = data;
                AskToModifyShape(this, e);
            }
        }


        public void FireEvent_AskToDeleteVertex(IShape shape, int indexVertex)
        {
            DeleteVertexEventArgs e;

            // Negative vertex indices raise nothing.
            if (AskToDeleteVertex != null &&
                shape != null && indexVertex >= 0)
            {
                int indexShape = _doc.GetShapeIndex(shape);
                e = new DeleteVertexEventArgs(shape, indexShape, indexVertex);
                AskToDeleteVertex(this, e);
            }
        }

        public void FireEvent_AskToAddVertex(IShape shape, int indexVertex, double x, double y)
        {
            if (AskToAddVertex != null && shape != null)
            {
                int indexShape = _doc.GetShapeIndex(shape);
                AddVertexEventArgs e = new AddVertexEventArgs(shape, indexShape, indexVertex, x, y);
                AskToAddVertex(this, e);
            }
        }

        public void FireEvent_AskToMoveShapes(ShapesCollection shapes, double xDelta, double yDelta)
        {
            MoveShapeEventArgs e;

            // The multi-shape variants put the whole collection in Shapes instead of one shape and
            // index. This move request also needs at least one shape.
            if (AskToMoveShape != null &&
                shapes != null &&
                shapes.Count > 0)
            {
                e = new MoveShapeEventArgs();
                e.Shapes = shapes;
                e.XDelta = xDelta;
                e.YDelta = yDelta;
                AskToMoveShape(this, e);
            }

        }

        public void FireEvent_AskToDuplicateShapes(ShapesCollection shapes, double xDelta, double yDelta)
        {
            DuplicateShapeEventArgs e;

            if (AskToDuplicateShape != null && shapes != null)
            {
                e = new DuplicateShapeEventArgs();
                e.Shapes = shapes;
                e.XDelta = xDelta;
                e.YDelta = yDelta;
                AskToDuplicateShape(this, e);
            }
        }


        public void FireEvent_AskToRotateShapes(ShapesCollection shapes, double rotationDiff)
        {
            RotateShapeEventArgs e;

            if (AskToRotateShape != null && shapes != null)
            {
                e = new RotateShapeEventArgs();
                e.Shapes = shapes;
                e.RotationDifference = rotationDiff;
                AskToRotateShape(this, e);
            }
        }

        public void FireEvent_AskToResizeShapes(ShapesCollection shapes,  Dictionary<IShape, BoxResizeData> vBoxes)
        {
            ResizeShapeEventArgs e;

            if (AskToResizeShape != null && shapes != null)
            {
                e = new ResizeShapeEventArgs();
                // Each shape's resize box is taken from the dictionary, keyed by shape.
                e.SetData(shapes, vBoxes);
                AskToResizeShape(this, e);
            }
        }

        public void FireEvent_AskToModifyShapes(ShapesCollection shapes, ShapeDataItem data)
        {
            ModifyShapeEventArgs e;

            if (AskToModifyShape != null && shapes != null)
            {
                e = new ModifyShapeEventArgs();
                e.Shapes = shapes;
                e.Data = data;
               AskToModifyShape(this, e);
            }
        }

        public void FireEvent_AskToZoomFillImage(ShapesCollection shapes, double zoomMultiplier)
        {
            // 10.	Mouse wheeling zoom the fill image (increase size and show only part of the image in drawing area)
            AskToZoomFillImageEventArgs e = new AskToZoomFillImageEventArgs(zoomMultiplier);

            e.Shapes = shapes;
            AskToZoomFillImage(this, e);
        }

        public void FireEvent_AskToPanFillImage(ShapesCollection shapes, double xDelta, double yDelta)
        {
            // 11.	Drag fill image redistribute the region showed in drawing area(View part)
            AskToPanFillImageEventArgs e = new AskToPanFillImageEventArgs(xDelta, yDelta);

            e.Shapes = shapes;
            this.AskToPanFillImage(this, e);
        }

        public void FireEvent_AskToSplitShape(IShape shape, SplitShapeOperation data)
        {
            SplitShapeArgs e;

            if (AskToSplitShape != null && shape != null  && data != null)
            {
                e = new SplitShapeArgs();
                // Split and fill requests set index 0 and copy the operation data into the event's
                // own object.
                e.SetData(shape, 0);

                e.SplitShapeOperation.CopyFrom(data);
                AskToSplitShape(this, e);
            }
        }

        public void FireEvent_AskToFillWithCurrentImage(IShape shape, FillWithCurrentImageSettings data) 
        {
            FillShapeWithCurrentImageArgs e;

            if (AskToFillShapeWithCurrentImage != null && shape != null && data != null)
            {
                e = new FillShapeWithCurrentImageArgs();
                e.SetData(shape, 0);

                e.FillWithCurrentImageSettings.CopyFrom(data);
                AskToFillShapeWithCurrentImage(this, e);
            }
        }

        #endregion
    }
}
