/*
 * Immutable event data for a cursor move. The constructor stores the canvas coordinates and the
 * out-of-boundary flag, and the read-only properties return them unchanged.
 */
using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Cursor position in canvas (image) coordinates, and whether it lies outside the canvas.
    /// </summary>
    public class ImageCursorMoveEventArgs : EventArgs
    {
        private int _xCanvas;
        private int _yCanvas;
        /// <summary>
        /// Coordinates are stored as given, with no clamping, so they may fall outside the canvas
        /// when this flag is true.
        /// </summary>
        private bool _isOutOfBoundary;

        public ImageCursorMoveEventArgs(int xCanvas, int yCanvas, bool isOutOfBoundary)
        {
            _xCanvas = xCanvas;
            _yCanvas = yCanvas;
            _isOutOfBoundary = isOutOfBoundary;
        }

        public int XCanvas
        {
            get { return _xCanvas; }
        }

        public int YCanvas
        {
            get { return _yCanvas; }
        }

        public bool IsOutOfBoundary
        {
            get { return _isOutOfBoundary; }
        }
    }
}
