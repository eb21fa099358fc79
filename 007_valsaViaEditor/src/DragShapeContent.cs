using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Process, update, and render the shapes being dragged, especially
    /// the content inside the shapes, such as the filled images and patterns.
    /// </summary>
    internal class DragShapeContent
    {
        /// <summary>
        /// Start point of the drag; DeltaX/DeltaY are always measured from here, not from the
        /// previous move, so each offset is applied to the stored originals rather than
        /// accumulated.
        /// </summary>
        double _xStart;
        double _yStart;
        /// <summary>
        /// Previous move position, used only by IsMoved to detect whether the latest DragMove
        /// changed anything.
        /// </summary>
        double _xOld;
        double _yOld;
        double _xCur;
        double _yCur;
        bool _isDragging;
        IPicBox _picBox;
        ShapesCollection _shapes;
        /// <summary>
        /// Copies of each shape's fill settings taken at StartDrag. Offsets are computed from these
        /// copies and EndDrag or Cancel copies them back, so the shape's own settings never drift
        /// over many moves.
        /// </summary>
        Dictionary<IShape, StretchSettings> _originalStretchSettings;
        Dictionary<IShape, FillWithCurrentImageSettings> _originalFillWithCurrentImageSettings;

        /// <summary>
        /// Constructor with a specified picbox. The dragging state will be initialized to false by default.
        /// </summary>
        /// <param name="picBox">picbox, will only been used to construct ImageSpaceConverter to update
        /// node centers in transformed coordinates.</param>
        public DragShapeContent(IPicBox picBox)
        {
            // Kept only for its ImageSpaceConverter when drawing shape centers.
            _picBox = picBox;
            _isDragging = false;
            _originalStretchSettings = new Dictionary<IShape, StretchSettings>();
            _originalFillWithCurrentImageSettings = new Dictionary<IShape, FillWithCurrentImageSettings>();
        }

        /// <summary>
        /// Set the collection of shapes to be processed.
        /// </summary>
        /// <param name="shapes">shapes collection</param>
        public void SetShapes(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Start the dragging process on specified point.
        /// </summary>
        /// <param name="x">horizontal coordinate of the start point</param>
        /// <param name="y">vertical coordinate of the start point</param>
        public void StartDrag(double x, double y)
        {
            _xStart = x;
            _yStart = y;
            _xOld = x;
            _yOld = y;
            _xCur = x;
            _yCur = y;
            // Cleared before storing so shapes from an earlier drag are not restored or offset
            // again.
            _originalStretchSettings.Clear();
            _originalFillWithCurrentImageSettings.Clear();
            // Must run before _isDragging is set and before any DragMove, because the offset and
            // restore steps only touch shapes that have an entry in the two dictionaries.
            ShapeTraverse.ProcessShapes(
                _shapes,
                StoreFillContentForSimpleShape,
                StoreFillContentForGroupShape);
            _isDragging = true; // begin to drag
        }

        /// <summary>
        /// End the dragging process on specified point.
        /// </summary>
        /// <param name="x">horizontal coordinate of the end point</param>
        /// <param name="y">vertical coordinate of the end point</param>
        public void EndDrag(double x, double y)
        {
            _xCur = x;
            _yCur = y;
            // Restores the stored originals, so the fill ends where it started; the dictionaries
            // are kept, so a later Cancel restores the same values again.
            ShapeTraverse.ProcessShapes(
                _shapes,
                RestoreFillContentForSimpleShape,
                RestoreFillContentForGroupShape);
            _isDragging = false; // end the drag
        }

        /// <summary>
        /// Process the drag when the mouse moves
        /// </summary>
        /// <param name="btn">button of mouse</param>
        /// <param name="x">current x pos</param>
        /// <param name="y">current y pos</param>
        /// <returns>true indicates mouse moved, false for no move, bad parameter, not in dragging...</returns>
        public bool DragMove(MouseButtons btn, double x, double y)
        {
            // currently under drag-state?
            if (!_isDragging)
                return false;

            // validate button, only mouse left can be used for drag
            if (btn != MouseButtons.Left)
                return false;

            // Shift current to old before taking the new point so IsMoved compares this move with
            // the last one, not with the start.
            _xOld = _xCur;
            _yOld = _yCur;
            _xCur = x;
            _yCur = y;

            // With no change since the last move, the fills already hold the offset for this
            // point, so the traversal is skipped.
            if (IsMoved)
            {
                ShapeTraverse.ProcessShapes(
                    _shapes,
                    OffsetFillContentForSimpleShape,
                    OffsetFillContentForGroupShape);
            }

            return IsMoved;
        }

        /// <summary>
        /// This function can be called when the user desporately wants to
        /// end the drag process, and restore the content of shapes,
        /// but withouh refreshing timely indeed (EMF is immutable
        /// only new instance is ok, dept temporarily).
        /// </summary>
        public void Cancel()
        {
            // Same restore as EndDrag but without updating the current point, so DeltaX/DeltaY
            // keep the last drag values.
            ShapeTraverse.ProcessShapes(
                _shapes,
                RestoreFillContentForSimpleShape,
                RestoreFillContentForGroupShape);
            _isDragging = false;
        }

        /// <summary>
        /// Draw the shape' transformed center.
        /// </summary>
        /// <param name="g">graphics, for draw</param>
        public void DrawShapeCenters(Graphics g)
        {
            ShapeTraverse.ProcessShapes(
                _shapes,
                (IShape shape) =>
                {
                    DrawCenterForSimpleShape(g, shape);
                },
                (IShape shape) =>
                {
                    return DrawCenterForGroupShape(g, shape);
                });
        }

        /// <summary>
        /// Flag indicates whether it is in dragging stage or not.
        /// </summary>
        public bool IsDragging
        {
            get { return _isDragging; }
        }

        /// <summary>
        /// Flag indicates whether the drag was moved or not.
        /// </summary>
        public bool IsMoved
        {
            get
            {
                // temporarily considers the double res in screen pixel (not image pixel)
                // should be ok...
                if (!IsDragging)
                    return false;

                // A repeated mouse event at the same coordinates counts as no move.
                if (UtilValue.DoubleValueIdentical(_xCur, _xOld) &&
                    UtilValue.DoubleValueIdentical(_yCur, _yOld))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Drag delta horizontal distance
        /// </summary>
        public double DeltaX
        {
            // Total offset from the drag start, e.g. start (10, 20) and current (25, 14) gives
            // DeltaX 15 and DeltaY -6.
            get { return _xCur - _xStart; }
        }

        /// <summary>
        /// Drag delta vertical distance
        /// </summary>
        public double DeltaY
        {
            get { return _yCur - _yStart; }
        }

        /// <summary>
        /// Drag process starts with this horizontal x-coordinate
        /// </summary>
        public double StartX
        {
            get { return _xStart; }
        }

        /// <summary>
        /// Drag process starts with this vertical y-coordinate
        /// </summary>
        public double StartY
        {
            get { return _yStart; }
        }

        /// <summary>
        /// The last drag position (x-coordinate)
        /// </summary>
        public double CurrentX
        {
            get { return _xCur; }
        }

        /// <summary>
        /// The last drag position (y-coordinate)
        /// </summary>
        public double CurrentY
        {
            get { return _yCur; }
        }

        private void DrawCenterForSimpleShape(Graphics g, IShape shape)
        {
            if (shape != null)
            {
                // only applicable to shapes that has been stored setttings
                if (HasSettingsStored(shape))
                    EditorHelper.DrawShapeCenterCross(g, _picBox.ImageSpaceConverter, shape);
            }
        }

        /// <summary>
        /// The returned flag is passed to ShapeTraverse.ProcessShapes; it is true only when the
        /// group was handled at group level.
        /// </summary>
        private bool DrawCenterForGroupShape(Graphics g, IShape shape)
        {
            bool shouldContinue = false;

            if (shape != null)
            {
                if (HasSettingsStored(shape))
                {
                    if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                    {
                        DrawCenterForSimpleShape(g, shape);
                        shouldContinue = true;
                    }
                }
            }
            return shouldContinue;
        }

        // for dragging
        // xDelta, yDelta specified in image space, need to calculate correct offsets...
        // if settings is Centered, first convert it to offset type...
        // to simplify curr way, simply set it to AlignType::Offset
        // offset of the settings must be set to relative to its lefttop position
        // that means, we should offset all offsets (xy) (imageSize not be offsetted)
        // - calculate new pos for lefttop corner of image
        //      1, convert (rotationX, rotationY) to (localX, localY)
        //      2, offset local coord
        //      3, convert back to global coord
        // - offset it: newPos = oldPos + offset
        // - set to leftop corner
        private void ModifyOffset(StretchSettings settings, SizeF shapeSize, Size imageSize, double xDelta, double yDelta)
        {
            if (settings != null)
            {
                double x = settings.Offset.X;
                double y = settings.Offset.Y;
                // A centered image has no usable stored offset, so the top-left position is worked
                // out from the actual zoom first. Example: shape width 200, image width 100 at
                // factor 1.5 gives x = (200 - 150) / 2 = 25.
                if (settings.Align == AlignType.Centered)
                {
                    // reset to leftop posistion
                    double factorActual = UtilShape.CalcImageActualZoomFactor(settings, shapeSize, imageSize);
                    x = (shapeSize.Width - imageSize.Width * factorActual) / 2;
                    y = (shapeSize.Height - imageSize.Height * factorActual) / 2;
                }
                // Stored offset plus drag delta; the image size is left unchanged.
                settings.Offset.X = x + xDelta;
                settings.Offset.Y = y + yDelta;
                // Switched to explicit offset so the shifted position is used instead of
                // re-centering the image.
                settings.Align = AlignType.Offset;
                settings.StretchType = ImageStretchType.Strecth_NoCare;
            }
        }

        // offset focus (unit vector) for original specified with relative to unit view window
        // only offset "outer box" which is same to ShapeRect
        private void ModifyOffset(FillWithCurrentImageSettings settings, double xDelta, double yDelta)
        {
            if (settings != null)
            {
                // ZoomFactor is a percentage, so 200 becomes 2.
                double zoom = settings.ZoomFactor / 100;
                // Zero or negative zoom would divide by zero or invert the move, so the focus is
                // left unchanged.
                if (zoom > 0)
                {
                    // The focus moves opposite to the drag and is scaled by zoom. Example: zoom 2
                    // and xDelta 10 lower FocusX by 5, so the image content appears to stay in
                    // place while the shape moves.
                    settings.FocusX -= (xDelta / zoom);
                    settings.FocusY -= (yDelta / zoom);
                }
            }
        }

        private bool HasSettingsStored(IShape shape)
        {
            // local or global for shape (group level) depends on shape may have a UseObject fill?
            // no, because global changes shared by all, local changes for used object
            return
                _originalStretchSettings.ContainsKey(shape) ||
                _originalFillWithCurrentImageSettings.ContainsKey(shape);
        }

        private void CalcOffsetWithRotation(IShape shape, out double offsetX, out double offsetY)
        {
            offsetX = this.DeltaX;
            offsetY = this.DeltaY;

            // For a rotated shape the screen delta is projected into the shape's rotated frame, so
            // the fill follows the mouse in the shape's local axes.
            if (shape != null && shape.InRotation)
            {
                UtilTransform.ProjectOffsetOnRotatedObject(shape.Rotation, ref offsetX, ref offsetY);
            }
        }

        // for simple vector shapes, not composite shapes such as block, polygon, bezier, and multi-freehand
        // these simple shapes can only take following types as their fill:
        // image, and fill with current image
        // so note that we don't need process other types!
        private void OffsetFillContentForSimpleShape(IShape shape)
        {
            if (shape != null)
            {
                // Only image and current-image fills are shifted; every other fill type is
                // ignored.
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        this.OffsetFillImageForSimpleShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        this.OffsetFillWithCurrentImageForSimpleShape(shape);
                        break;
                }
            }
        }

        private void OffsetFillImageForSimpleShape(IShape shape)
        {
            // exit with settings for store
            if (_originalStretchSettings.ContainsKey(shape))
            {
                // copy back from stored for offsetting
                StretchSettings settings = new StretchSettings();
                settings.CopyFrom(_originalStretchSettings[shape]);
                double offsetX, offsetY;
                this.CalcOffsetWithRotation(shape, out offsetX, out offsetY);
                this.ModifyOffset(settings, shape.BodyBox.Size, shape.FillImageSize, offsetX, offsetY);
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(settings);
            }
        }

        private void OffsetFillWithCurrentImageForSimpleShape(IShape shape)
        {
            // exit with settings for store
            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                // copy back from stored for offsetting
                FillWithCurrentImageSettings settings = new FillWithCurrentImageSettings();
                settings.CopyFrom(_originalFillWithCurrentImageSettings[shape]);
                double offsetX, offsetY;
                this.CalcOffsetWithRotation(shape, out offsetX, out offsetY);
                this.ModifyOffset(settings, offsetX, offsetY);
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(settings);
            }
        }

        // offset fill contents for group level shapes (composite shapes)
        private bool OffsetFillContentForGroupShape(IShape shape)
        {
            bool shouldContinue = false;
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        shouldContinue = this.OffsetFillImageForGroupShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        shouldContinue = this.OffsetFillWithCurrentImageForGroupShape(shape);
                        break;
                }
            }
            return shouldContinue;
        }

        private bool OffsetFillImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            if (_originalStretchSettings.ContainsKey(shape))
            {
                if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                {
                    this.OffsetFillContentForSimpleShape(shape);
                    shouldContinue = true;
                }
            }
            return shouldContinue;
        }

        private bool OffsetFillWithCurrentImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                {
                    this.OffsetFillWithCurrentImageForSimpleShape(shape);
                    shouldContinue = true;
                }
            }

            return shouldContinue;
        }

        private void StoreFillContentForSimpleShape(IShape shape)
        {
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        this.StoreFillImageForSimpleShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        this.StoreFillWithCurrentImageForSimpleShape(shape);
                        break;
                }
            }
        }

        private void StoreFillImageForSimpleShape(IShape shape)
        {
            // A copy is stored, not the live settings object, so later offsets written to the
            // shape do not change the saved original.
            StretchSettings settings = new StretchSettings();
            settings.CopyFrom(shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings);

            // A shape met twice keeps its most recent copy instead of making Add throw.
            if (_originalStretchSettings.ContainsKey(shape))
                _originalStretchSettings[shape] = settings;
            else
                _originalStretchSettings.Add(shape, settings);
        }

        private void StoreFillWithCurrentImageForSimpleShape(IShape shape)
        {
            FillWithCurrentImageSettings settings = new FillWithCurrentImageSettings();
            settings.CopyFrom(shape.StyleSettings.FillSettings.FillWithCurrentImageSettings);

            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
                _originalFillWithCurrentImageSettings[shape] = settings;
            else
                _originalFillWithCurrentImageSettings.Add(shape, settings);
        }

        private bool StoreFillContentForGroupShape(IShape shape)
        {
            bool shouldContinue = false;
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        shouldContinue = this.StoreFillImageForGroupShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        shouldContinue = this.StoreFillWithCurrentImageForGroupShape(shape);
                        break;
                }
            }
            return shouldContinue;
        }

        private bool StoreFillImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            // Only actual groups that allow content panning and update at group level are stored;
            // otherwise false is returned so the traversal can handle the members instead.
            if (shape is ShapeGroup)
            {
                if (ShapeTraverseHelper.CanPanContent(shape))
                {
                    if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                    {
                        this.StoreFillContentForSimpleShape(shape);
                        shouldContinue = true;
                    }
                }
            }

            return shouldContinue;
        }

        private bool StoreFillWithCurrentImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            if (shape is ShapeGroup)
            {
                if (ShapeTraverseHelper.CanPanContent(shape))
                {
                    if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                    {
                        this.StoreFillWithCurrentImageForSimpleShape(shape);
                        shouldContinue = true;
                    }
                }
            }
            return shouldContinue;
        }

        private void RestoreFillContentForSimpleShape(IShape shape)
        {
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        this.RestoreFillImageForSimpleShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        this.RestoreFillWithCurrentImageForSimpleShape(shape);
                        break;
                }
            }
        }

        private void RestoreFillImageForSimpleShape(IShape shape)
        {
            if (_originalStretchSettings.ContainsKey(shape))
            {
                // The stored object is copied into the shape, not assigned, so the saved original
                // stays separate and can be restored again.
                StretchSettings settings = _originalStretchSettings[shape];
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(settings);
            }
        }

        private void RestoreFillWithCurrentImageForSimpleShape(IShape shape)
        {
            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings settings = _originalFillWithCurrentImageSettings[shape];
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(settings);
            }
        }

        private bool RestoreFillContentForGroupShape(IShape shape)
        {
            bool shouldContinue = false;
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.Image:
                        shouldContinue = this.RestoreFillImageForGroupShape(shape);
                        break;
                    case FillType.UseCurrentImage:
                        shouldContinue = this.RestoreFillWithCurrentImageForGroupShape(shape);
                        break;
                }
            }
            return shouldContinue;
        }

        private bool RestoreFillImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            // Only shapes that were stored at StartDrag are restored, and only then does the group
            // report that it was handled.
            if (_originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings settings = _originalStretchSettings[shape];
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(settings);
                shouldContinue = true;
            }
            return shouldContinue;
        }

        private bool RestoreFillWithCurrentImageForGroupShape(IShape shape)
        {
            bool shouldContinue = false;

            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings settings = _originalFillWithCurrentImageSettings[shape];
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(settings);
                shouldContinue = true;
            }

            return shouldContinue;
        }
    }
}
