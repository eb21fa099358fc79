/*
 * Temporarily switches a shape's fill to the current-image mode so the user can pick a focus point
 * by moving the mouse, then reports the chosen settings through the notifier.
 * StartDeterminingFocus saves the shape's fill type and settings and makes a working copy.
 * MouseMove and MultiplyZoomFactor edit the working copy and push it onto the shape for a live
 * preview. MouseDown restores the saved settings, records the click as the focus, fires the
 * request and deactivates; Clear restores without firing. The shape therefore keeps only its
 * original settings after either path, and applying the choice is left to the event's handler.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class ImageFocusController
    {
        IShapeEditNotifier _shapeEditNotifier;
        SelectedShapes _selectedShapes;
        IShape _currentShape;
        bool _isActive;

        /// <summary>
        /// Both settings objects are created once and refilled with CopyFrom; the shape's own
        /// settings object is also written through CopyFrom rather than replaced.
        /// </summary>
        FillWithCurrentImageSettings _originalData;
        FillWithCurrentImageSettings _currentData;
        /// <summary>
        /// Fill type to put back on the shape when the preview ends.
        /// </summary>
        FillType _originalFillType = FillType.Solid;

        public ImageFocusController(IShapeEditNotifier shapeEditNotifier, SelectedShapes selectedShapes)
        {
            this._shapeEditNotifier = shapeEditNotifier;
            this._selectedShapes = selectedShapes;
            this._originalData = new FillWithCurrentImageSettings();
            this._currentData = new FillWithCurrentImageSettings();
        }

        /// <summary>
        /// For a null shape this returns false and leaves the controller inactive; the current
        /// shape is still reset to null.
        /// </summary>
        public bool StartDeterminingFocus(IShape shape)
        {
            bool retval = false;
            _currentShape = shape;
            if (_currentShape != null)
            {
                _originalFillType = _currentShape.StyleSettings.FillSettings.FillType;
                _originalData.CopyFrom(_currentShape.StyleSettings.FillSettings.FillWithCurrentImageSettings);
                _currentData.CopyFrom(_currentShape.StyleSettings.FillSettings.FillWithCurrentImageSettings);

                _currentShape.StyleSettings.FillSettings.FillType = FillType.WithCurrentImage;
                _isActive = true;
                retval = true;
            }
            return retval;
        }

        public void Clear()
        {
            if (_isActive)
            {
                RestoreShapeSettings();
            }
            _isActive = false;
        }

        /// <summary>
        /// Scales the working zoom and pushes it to the shape, so a factor of 2.0 times a
        /// multiplier of 1.5 gives 3.0.
        /// </summary>
        public void MultiplyZoomFactor(double zoomMultiplier)
        {
            _currentData.ZoomFactor *= zoomMultiplier;
            _currentShape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(_currentData);
        }

        /// <summary>
        /// Returns false while inactive, so callers can tell whether the move was used for the
        /// focus preview.
        /// </summary>
        public bool MouseMove(float xImage, float yImage)
        {
            if (!_isActive)
            {
                return false;
            }

            _currentData.FocusX = xImage;
            _currentData.FocusY = yImage;

            _currentShape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(_currentData);

            return true;
        }

        public void MouseDown(double xImage, double yImage)
        {
            if (!_isActive)
            {
                return;
            }

            // The original settings are restored before the event fires, so the handler sees the
            // shape as it was before the preview while the chosen values travel in _currentData.
            RestoreShapeSettings();

            _currentData.FocusX = (double)xImage;
            _currentData.FocusY = (double)yImage;

            AskToFillShapeWithCurImage();

            _isActive = false;
        }

        /// <summary>
        /// Setting this to false ends the mode without the restore that Clear performs.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
            }
        }

        private void AskToFillShapeWithCurImage()
        {
            _shapeEditNotifier.FireEvent_AskToFillWithCurrentImage(_currentShape, _currentData);
        }

        private void RestoreShapeSettings()
        {
            if (_currentShape != null)
            {
                _currentShape.StyleSettings.FillSettings.FillType = _originalFillType;
                _currentShape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(_originalData);
            }
        }
    }
}
