/*
 * Edits a selection of several shapes by giving each shape its own real editor and keeping shapes
 * and editors together in a MultiShapesManager. SetShape or SetShapes loads the selection,
 * rebuilds one editor per shape, takes the last shape as the active one (_shape) and refreshes
 * every editor's control points. Drawing, hit testing and control point moves are passed on to the
 * per-shape editors. While a frame, rotation or whole-body drag is under way, it is previewed on
 * throwaway copies of every shape, with the change worked out from the active shape. It is then
 * committed as a single collection-wide request to _editNotifier. Single-shape notifications
 * coming back from the child editors are dropped here, except modify, which is rewrapped as a
 * request for the whole collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editor for selected shape that consists of multiple shapes.
    /// This is a pretend shape editor, not a real one.
    /// Members and their derived classes, manage the real shape editors.
    /// </summary>
    internal class MultiShapesEditor : ShapeEditor, IShapeEditNotifier
    {
        /// <summary>
        /// Holds the selected shapes and the editor created for each of them; it is created once in
        /// the constructor and reused for every later selection.
        /// </summary>
        private MultiShapesManager _multiShapesManager = null;

        public MultiShapesEditor()
        {
            _multiShapesManager = new MultiShapesManager();
        }

        /// <summary>
        /// Must run before SetShape or SetShapes, because SetupEditors hands the _dragShape and
        /// _gridGuideController stored by base.Init to each editor it creates.
        /// </summary>
        public override void Init(DragShape dragShape, IPositioningController gridGuideController)
        {
            base.Init(dragShape, gridGuideController);
            _multiShapesManager.InitEditors(dragShape, gridGuideController);
        }

        /// <summary>
        /// Sets the converter fields directly rather than calling the base method, and passes the
        /// same converter on to the shape part chooser and to the manager.
        /// </summary>
        public override void SetSpaceConverter(IImageSpaceConverter imageSpaceConverter)
        {
            _imageSpaceConverter = imageSpaceConverter;
            _shapePartChooser.Init(imageSpaceConverter);
            _multiShapesManager.Init(_imageSpaceConverter);
        }

        /// <summary>
        /// The order matters: editors must exist before DetermineActiveShape and
        /// UpdateControlPoints, and UpdateControlPoints works only on the editors that SetupEditors
        /// just built.
        /// </summary>
        public override void SetShape(IShape shape)
        {
            _multiShapesManager.SetShape(shape);
            SetupEditors();
            DetermineActiveShape();
            UpdateControlPoints();
        }

        public override void SetShapes(ShapesCollection shapes)
        {
            _multiShapesManager.SetShapes(shapes);
            SetupEditors();
            DetermineActiveShape();
            UpdateControlPoints();
        }

        /// <summary>
        /// Each shape is drawn by its own editor in section order; the normalization flag is copied
        /// first so every editor draws in the same mode as this one.
        /// </summary>
        public override void DrawShapeEdited(Graphics g)
        {
            List<IShape> shapes = this._multiShapesManager.GetShapesInSectionOrder();
            foreach (IShape shape in shapes)
            {
                ShapeEditor editor = _multiShapesManager.GetEditorForShape(shape);
                if (editor != null)
                {
                    editor.InNormalization = InNormalization;
                    editor.DrawShapeEdited(g);
                }
            }
        }

        /// <summary>
        /// Nothing is previewed until the drag has actually moved. A whole-body move is checked
        /// first and a frame or rotation handle next; any other handle is drawn by the active
        /// shape's editor alone.
        /// </summary>
        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
            {
                return;
            }
            var dragOperation = this._dragShape.DragOperation;
            if (dragOperation == DragOperation.MoveWhole)
            {
                DrawShapeDraggedForMoveWhole(g);
            }
            else if (base.IsFrameControlPoint(_currentControlPoint.Type))
            {
                DrawShapeDraggedForFrame(g, this._currentControlPoint.Type, _dragShape.CurrentX, this._dragShape.CurrentY);
            }
            else if (_currentControlPoint.Type == ControlPointType.Rotation)
            {
                DrawShapeDraggedForRotation(g);
            }
            else
            {
                DrawShapeDragged(g, this._shape);
            }
        }

        /// <summary>
        /// Each editor moves its own shape by the same delta, so the selection keeps its relative
        /// layout.
        /// </summary>
        public override void MoveShape(float deltaX, float deltaY)
        {
            foreach (ShapeEditor editor in _multiShapesManager.GetShapeEditors())
            {
                editor.MoveShape(deltaX, deltaY);
            }
        }

        public override void UpdateControlPoints()
        {
            foreach (ShapeEditor editor in _multiShapesManager.GetShapeEditors())
            {
                editor.UpdateControlPoints();
            }
        }

        /// <summary>
        /// Every editor's current point is cleared first, so at most one editor holds a current
        /// point afterwards. Shapes are tried in the manager's enumeration order and the first hit
        /// wins. That shape becomes the active one and its editor keeps the point; with no hit the
        /// result is null and _shape is left unchanged.
        /// </summary>
        public override ShapeControlPoint ChooseControlPoint(float xImage, float yImage)
        {
            _currentControlPoint = null;
            ShapeControlPoint shapeCtrlPt = null;

            this.ResetCurrentControlPointForEditors();

            foreach (IShape shape in _multiShapesManager)
            {
                var editor = _multiShapesManager.GetEditor(shape);
                if (editor != null)
                {
                    shapeCtrlPt = editor.ChooseControlPoint(xImage, yImage);
                    if (shapeCtrlPt != null)
                    {
                        this._shape = shape;
                        this._currentControlPoint = shapeCtrlPt.ControlPoint;
                        editor.CurrentControlPoint = this._currentControlPoint;
                        break;
                    }
                }
            }
            return shapeCtrlPt;
        }

        /// <summary>
        /// Walks the section order from its last entry back to its first and returns true at the
        /// first editor that reports a hit.
        /// </summary>
        public override bool IsPointOnBodyFrame(float xImage, float yImage)
        {
            var shapes = _multiShapesManager.GetShapesInSectionOrder();
            int count = shapes.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                IShape shape = shapes[i];
                ShapeEditor editor = _multiShapesManager.GetEditorForShape(shape);
                if (editor != null)
                {
                    if (editor.IsPointOnBodyFrame(xImage, yImage))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only the active shape's editor decides; with no editor for it the answer is false.
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            bool normalizable = false;
            ShapeEditor editor = this._multiShapesManager.GetEditorForShape(this._shape);
            if (editor != null)
            {
                normalizable = editor.IsCurrentControlPointNormalizable();
            }
            return normalizable;
        }

        /// <summary>
        /// The outputs start as the input position, so with no editor for the active shape the
        /// point stays unconstrained.
        /// </summary>
        public override void ConstrainCurrentControlPoint(
            float xImagePos, float yImagePos,
            out float xImagePosNew, out float yImagePosNew)
        {
            ShapeEditor editor = this._multiShapesManager.GetEditorForShape(this._shape);
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;
            if (editor != null)
            {
                editor.ConstrainCurrentControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
            }
        }

        public override bool HasSameShapes(ShapesCollection shapes)
        {
            return _multiShapesManager.HasSameShapes(shapes);
        }

        #region MoveFunction Related

        /// <summary>
        /// The new position is read from the drag state, not passed in; a null active shape or
        /// control point makes this a no-op.
        /// </summary>
        protected override void MoveControlPoint(ControlPoint ptControl)
        {
            if (_shape == null || ptControl == null)
            {
                return;
            }

            float xNew = _dragShape.CurrentX;
            float yNew = _dragShape.CurrentY;

            if (IsFrameControlPoint(ptControl.Type))
            {
                MoveFrameControlPointTo(ptControl.Type, xNew, yNew);
            }
            else if (ptControl.Type == ControlPointType.Rotation)
            {
                MoveRotationControlPoint(xNew, yNew);
            }
            else
            {
                MoveCustomControlPoint(ptControl, xNew, yNew);
            }
        }

        /// <summary>
        /// All shapes are resized by the same relative change, derived from the active shape's
        /// handle, and sent as one request with a box per shape.
        /// </summary>
        protected override void MoveFrameControlPointTo(ControlPointType type, float xNew, float yNew)
        {
            ShapesCollection shapes = _multiShapesManager.GetShapes();
            Dictionary<IShape, BoxResizeData> boxes = CalcBodyBoxesForShapes(shapes, type, xNew, yNew);
            _editNotifier.FireEvent_AskToResizeShapes(shapes, boxes);
        }

        /// <summary>
        /// A whole-body move uses the offset worked out for the active shape for every shape; with
        /// Ctrl held the selection is duplicated at that offset instead of moved.
        /// </summary>
        protected override void ModifyShape(Keys keys, DragOperation dragOperation)
        {
            float xOffsetToMove, yOffsetToMove;
            ShapesCollection shapes = _multiShapesManager.GetShapes();
            if (shapes == null || _shape == null)
            {
                return;
            }

            switch (dragOperation)
            {
                case DragOperation.MoveWhole:
                    DetermineDeltaToMoveShape(_shape, out xOffsetToMove, out yOffsetToMove);
                    if (UtilKeyboard.IsCtrlKeyPressed(keys))
                    {
                        _editNotifier.FireEvent_AskToDuplicateShapes(shapes, xOffsetToMove, yOffsetToMove);
                    }
                    else
                    {
                        _editNotifier.FireEvent_AskToMoveShapes(shapes, xOffsetToMove, yOffsetToMove);
                    }
                    break;

                case DragOperation.MoveControlPoint:
                    MoveControlPoint(_currentControlPoint);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The last shape in the manager's order becomes active; an empty selection leaves _shape
        /// as it was.
        /// </summary>
        private void DetermineActiveShape()
        {
            int nCount = _multiShapesManager.ShapeCount;
            if (nCount > 0)
            {
                _shape = _multiShapesManager.GetShape(nCount - 1);
            }
        }

        /// <summary>
        /// Used for handles that are neither frame nor rotation ones; only the given shape's editor
        /// draws, and a shape without an editor draws nothing.
        /// </summary>
        private void DrawShapeDragged(Graphics g, IShape shape)
        {
            ShapeEditor shapeEditor = this._multiShapesManager.GetEditorForShape(shape);
            if (shapeEditor == null)
            {
                return;
            }

            shapeEditor.InNormalization = this.InNormalization;
            shapeEditor.DrawShapeDragged(g);
        }

        /// <summary>
        /// The angle change is computed once from the active shape and added to a copy of every
        /// shape. The real shapes are never altered, and each copy is disposed after it is drawn.
        /// </summary>
        private void DrawShapeDraggedForRotation(Graphics g)
        {
            double rotationDiff = CalcRotationDeltaForShape(this._shape);
            List<IShape> shapes = this._multiShapesManager.GetShapesInReverseStoreOrder();
            foreach (IShape shape in shapes)
            {
                using (IShape shapeDummy = CreateShapeCopy(shape))
                {
                    if (shapeDummy != null)
                    {
                        shapeDummy.Rotation = shapeDummy.Rotation + rotationDiff;
                        shapeDummy.Draw(g, this._imageSpaceConverter);
                    }
                }
            }
        }

        /// <summary>
        /// Each copy is translated by the offset taken from the active shape, so the preview shows
        /// the whole selection moving together.
        /// </summary>
        private void DrawShapeDraggedForMoveWhole(Graphics g)
        {
            float xOffsetToMove = 0;
            float yOffsetToMove = 0;
            DetermineDeltaToMoveShape(_shape, out xOffsetToMove, out yOffsetToMove);
            List<IShape> shapes = this._multiShapesManager.GetShapesInReverseStoreOrder();
            foreach (IShape shape in shapes)
            {
                using (IShape shapeDummy = CreateShapeCopy(shape))
                {
                    if (shapeDummy != null)
                    {
                        shapeDummy.TranslateShape(xOffsetToMove, yOffsetToMove);
                        shapeDummy.Draw(g, this._imageSpaceConverter);
                    }
                }
            }
        }

        /// <summary>
        /// Copies of shapes that have a computed box are resized to it and flipped as needed, while
        /// any shape without a box is drawn unchanged.
        /// </summary>
        private void DrawShapeDraggedForFrame(Graphics g, ControlPointType controlPointType, float xNew, float yNew)
        {
            Dictionary<IShape, BoxResizeData> boxes = CalcBodyBoxesForShapes(_multiShapesManager.GetShapes(), controlPointType, xNew, yNew);
            List<IShape> shapes = this._multiShapesManager.GetShapesInReverseStoreOrder();
            foreach (IShape shape in shapes)
            {
                if (shape != null)
                {
                    if (boxes.ContainsKey(shape))
                    {
                        BoxResizeData bxResize = boxes[shape];
                        RectangleF boxResize = bxResize.Box;

                        using (IShape shapeDummy = CreateShapeCopy(shape))
                        {
                            if (shapeDummy != null)
                            {
                                ShapeDataUpdater.UpdateShapeWithBodyBox(shapeDummy, boxResize);
                                UtilEditShape.FlipApplicableShape(shapeDummy, bxResize.Flip);
                                shapeDummy.Draw(g, this._imageSpaceConverter);
                            }
                        }
                    }
                    else
                    {
                        shape.Draw(g, this._imageSpaceConverter);
                    }
                }
            }
        }

        /// <summary>
        /// The active shape's change is expressed as ratios of its own body box, then applied to
        /// each shape's body box. The flip is still worked out per shape from that shape's own box
        /// and the pointer. A shape listed twice would make Dictionary.Add throw.
        /// </summary>
        private Dictionary<IShape, BoxResizeData> CalcBodyBoxesForShapes(ShapesCollection shapes, ControlPointType controlPointType, float xNew, float yNew)
        {
            Dictionary<IShape, BoxResizeData> boxes = new Dictionary<IShape, BoxResizeData>();
            double leftChange = 0, topChange = 0, widthChange = 0, heightChange = 0;
            // leftChange, topChange, widthChange and heightChange come from the active shape only;
            // every other shape reuses them.
            CalcBodyBoxChangeForShape(this._shape, controlPointType, xNew, yNew, out leftChange, out topChange, out widthChange, out heightChange);
            foreach (IShape shape in shapes)
            {
                if (shape != null)
                {
                    // Null entries are skipped and get no box.
                    FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(shape.BodyBox, controlPointType, xNew, yNew);
                    RectangleF box = UtilGraphic.ResizeRectangle(shape.BodyBox, leftChange, topChange, widthChange, heightChange);
                    // A rotated shape's resized box is passed to AdjustCenterForShape with the
                    // shape's rotation and old center before being stored.
                    if (shape.InRotation)
                    {
                        base.AdjustCenterForShape(ref box, shape.Rotation, shape.Center);
                    }
                    boxes.Add(shape, new BoxResizeData(box, flip));
                }
            }
            return boxes;
        }

        /// <summary>
        /// Returns the angle the active shape's editor computes for the current drag position minus
        /// the shape's present rotation. It is 0 when there is no shape or editor.
        /// </summary>
        private double CalcRotationDeltaForShape(IShape shape)
        {
            var editor = this._multiShapesManager.GetEditorForShape(shape);
            if (shape == null || editor == null)
            {
                return 0;
            }

            editor.InNormalization = InNormalization;
            return editor.CalcShapeRotation(this._dragShape.CurrentX, this._dragShape.CurrentY) - shape.Rotation;
        }

        /// <summary>
        /// Same as the other overload, but for an explicit position instead of the drag state's
        /// current one.
        /// </summary>
        private double CalcRotationDeltaForShape(IShape shape, float xNew, float yNew)
        {
            var editor = this._multiShapesManager.GetEditorForShape(shape);
            if (shape == null || editor == null)
            {
                return 0;
            }

            editor.InNormalization = InNormalization;
            return editor.CalcShapeRotation(xNew, yNew) - shape.Rotation;
        }

        /// <summary>
        /// Editors from an earlier selection are cleared first. Each new editor gets this object as
        /// its notifier, which is how child editors' requests arrive at the IShapeEditNotifier
        /// methods below.
        /// </summary>
        private void SetupEditors()
        {
            ShapeEditorFactory factory = ShapeEditorFactory.GetInstance();
            this._multiShapesManager.ClearEditors();
            foreach (IShape shape in this._multiShapesManager)
            {
                ShapeEditor editor = factory.CreateShapeEditor(shape, this);
                editor.Init(this._dragShape, this._gridGuideController);
                this._multiShapesManager.SetEditorForShape(shape, editor);
            }
        }

        /// <summary>
        /// The delta is taken from the active shape and applied to the whole collection through
        /// this object's own forwarding method.
        /// </summary>
        private void MoveRotationControlPoint(float xNew, float yNew)
        {
            double rotationDiff = CalcRotationDeltaForShape(this._shape, xNew, yNew);
            this.FireEvent_AskToRotateShapes(this._multiShapesManager.Shapes, rotationDiff);
        }

        /// <summary>
        /// Only the active shape's own custom handle moves; other shapes in the selection are not
        /// touched.
        /// </summary>
        private void MoveCustomControlPoint(ControlPoint ptControl, float xNew, float yNew)
        {
            ShapeEditor editor = this._multiShapesManager.GetEditor(this._shape);
            if (editor != null)
            {
                editor.MoveCustomControlPointToNewPos(ptControl, xNew, yNew);
            }
        }

        /// <summary>
        /// The defaults (no offset, scale 1) leave an axis unchanged when the body box has zero
        /// size on it. Example: a box at X 100 with width 50, dragged to X 90 with width 60, gives
        /// leftChange -10/50 = -0.2 and widthChange 60/50 = 1.2.
        /// </summary>
        private void CalcBodyBoxChangeForShape(IShape shape, ControlPointType type, float xNew, float yNew,
            out double leftChange, out double topChange, out double widthChange, out double heightChange)
        {
            leftChange = 0; topChange = 0; widthChange = 1; heightChange = 1;
            RectangleF bodyBox = shape.BodyBox;
            RectangleF bodyBoxTo = CalcBodyBoxForShape(shape, type, xNew, yNew);

            if (bodyBox.Width > 0)
            {
                leftChange = (bodyBoxTo.X - bodyBox.X) / bodyBox.Width;
                widthChange = bodyBoxTo.Width / bodyBox.Width;
            }

            if (bodyBox.Height > 0)
            {
                topChange = (bodyBoxTo.Y - bodyBox.Y) / bodyBox.Height;
                heightChange = bodyBoxTo.Height / bodyBox.Height;
            }
        }

        /// <summary>
        /// For a rotated shape the pointer is first passed through RotatePointInImageCoord with the
        /// shape's rotation and center. It is then snapped by the grid guide controller, and only
        /// the side or corner named by type is moved to it.
        /// </summary>
        private RectangleF CalcBodyBoxForShape(IShape shape, ControlPointType type, float xNew, float yNew)
        {
            double rotation = shape.Rotation;
            PointF center = shape.Center;
            if (shape.InRotation)
            {
                this.RotatePointInImageCoord(rotation, center, ref xNew, ref yNew);
            }
            this._gridGuideController.GetSuggestedPosition(shape, ref xNew, ref yNew);
            RectangleF boxTo = shape.BodyBox;
            MoveRectanglePointTo(type, xNew, yNew, ref boxTo);
            return boxTo;
        }

        private void ResetCurrentControlPointForEditors()
        {
            foreach (IShape shape in _multiShapesManager)
            {
                var editor = _multiShapesManager.GetEditor(shape);
                if (editor != null)
                {
                    editor.CurrentControlPoint = null;
                }
            }
        }

        /// <summary>
        /// Special shapes get a dummy from SpecialShapeHelper; others are cloned, which throws
        /// InvalidCastException if the shape does not implement ICloneable. The copy gets this
        /// editor's picture box and is owned by the caller, who disposes it.
        /// </summary>
        private IShape CreateShapeCopy(IShape shape)
        {
            IShape dummyShape = null;
            if (shape == null)
            {
                return null;
            }

            if (SpecialShapeHelper.IsSpecialShape(shape))
            {
                dummyShape = SpecialShapeHelper.CreateDummyShape(shape);
            }
            else
            {
                dummyShape = (IShape)((ICloneable)shape).Clone();
            }

            if (dummyShape != null)
            {
                dummyShape.PicBox = this._picBox;
            }
            return dummyShape;
        }

        #region IShapeEditNotifier

        /// <summary>
        /// A child editor calling this has no effect; the collection-wide request is fired by this
        /// editor instead.
        /// </summary>
        public void FireEvent_AskToMoveShape(IShape shape, double xDelta, double yDelta)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        public void FireEvent_AskToMoveShapeMainBody(IShape shape, double xDelta, double yDelta)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        public void FireEvent_AskToDuplicateShape(IShape shape, double xDelta, double yDelta)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        public void FireEvent_AskToRotateShape(IShape shape, double rotation)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        public void FireEvent_AskToResizeShape(IShape shape, BoxResizeData data)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        /// <summary>
        /// The shape that asked is marked as the collection's current shape, so the receiver knows
        /// which member the property change came from.
        /// </summary>
        public void FireEvent_AskToModifyShape(IShape shape, ShapeDataItem data)
        {
            ShapesCollection shapes = _multiShapesManager.GetShapes();
            shapes.CurrentShape = shape;
            _editNotifier.FireEvent_AskToModifyShapes(shapes, data);
        }

        public void FireEvent_AskToDeleteVertex(IShape shape, int indexVertex)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        public void FireEvent_AskToAddVertex(IShape shape, int indexPosition, double x, double y)
        {
            // Use multiple version for single shape
            // Logically what can be done using single shape involvement
            // can be done with using shape collection possibly
        }

        /// <summary>
        /// Forwards the request to this editor's own notifier unchanged; the other collection-wide
        /// methods below do the same.
        /// </summary>
        public void FireEvent_AskToMoveShapes(ShapesCollection shapes, double xDelta, double yDelta)
        {
            _editNotifier.FireEvent_AskToMoveShapes(shapes, xDelta, yDelta);
        }

        public void FireEvent_AskToDuplicateShapes(ShapesCollection shapes, double xDelta, double yDelta)
        {
            _editNotifier.FireEvent_AskToDuplicateShapes(shapes, xDelta, yDelta);
        }

        public void FireEvent_AskToRotateShapes(ShapesCollection shapes, double rotationDiff)
        {
            _editNotifier.FireEvent_AskToRotateShapes(shapes, rotationDiff);
        }

        public void FireEvent_AskToResizeShapes(ShapesCollection shapes, Dictionary<IShape, BoxResizeData> vBoxes)
        {
            _editNotifier.FireEvent_AskToResizeShapes(shapes, vBoxes);
        }

        public void FireEvent_AskToModifyShapes(ShapesCollection shapes, ShapeDataItem data)
        {
            _editNotifier.FireEvent_AskToModifyShapes(shapes, data);
        }

        /// <summary>
        /// Zoom and pan of the fill image are ignored for a multi-shape selection.
        /// </summary>
        public void FireEvent_AskToZoomFillImage(ShapesCollection shapes, double zoomMultiplier)
        {
        }

        public void FireEvent_AskToPanFillImage(ShapesCollection shapes, double xDelta, double yDelta)
        {
        }

        public void FireEvent_AskToSplitShape(IShape shape, SplitShapeOperation data)
        {
            // split is basically single shape operation
        }

        public void FireEvent_AskToFillWithCurrentImage(IShape shape, FillWithCurrentImageSettings data)
        {
            // single
        }
        
        #endregion
    }
}
