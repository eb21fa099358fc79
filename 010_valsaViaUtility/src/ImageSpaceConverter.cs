/*
 * Converts points between four spaces: image pixels, a canvas sub-rectangle of the image, zoomed
 * display coordinates, and view coordinates offset by the display position. The forward chain is
 * image to canvas (subtract canvas origin), canvas to display (multiply by zoom), display to view
 * (add display position); the reverse chain undoes each step in opposite order. Display sizes are
 * cached and recomputed by UpdateStatus when image size, zoom or margins change; changing only the
 * canvas or view size does not recompute them.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImageSpaceConverter : IImageSpaceConverter
    {
        // data members
        private int _widthImage;
        private int _heightImage;

        private int _widthView;
        private int _heightView;

        /// <summary>
        /// Zoomed full-image size plus margins; read through DisplayWidth and DisplayHeight.
        /// </summary>
        private int _widthImageDisplay;
        private int _heightImageDisplay;

        /// <summary>
        /// Zoomed canvas size plus margins; read through GetDisplaySize.
        /// </summary>
        private int _widthCanvasDisplay;
        private int _heightCanvasDisplay;

        /// <summary>
        /// Offset of the displayed canvas within the view, added by DisplayToView and subtracted by
        /// ViewToDisplay.
        /// </summary>
        private int _leftCanvasDisp;
        private int _topCanvasDisp;

        /// <summary>
        /// Margins enlarge the cached display sizes but take no part in any point conversion.
        /// </summary>
        private int _marginLeft = 0;
        private int _marginTop = 0;
        private int _marginRight = 0;
        private int _marginBottom = 0;

        /// <summary>
        /// Canvas rectangle in image pixels; ImageToCanvas subtracts its origin and CanvasToImage
        /// adds it back.
        /// </summary>
        private int _leftCanvas;
        private int _topCanvas;
        private int _widthCanvas;
        private int _heightCanvas;

        /// <summary>
        /// Zoom multiplies the display-bound conversions and divides the reverse ones; a zero zoom
        /// makes the reverse ones yield infinity or NaN rather than throwing.
        /// </summary>
        private float _zoomFactor = 1.0f;


        public ImageSpaceConverter()
        {
        }

        /// <summary>
        /// Leaves the canvas at zero origin and size and the canvas display size unset, so
        /// UpdateImageSize is still needed before canvas values mean anything.
        /// </summary>
        public ImageSpaceConverter(int widthImage, int heightImage)
        {
            _widthImage = widthImage;
            _heightImage = heightImage;
            _widthView = widthImage;
            _heightView = heightImage;
            _widthImageDisplay = widthImage;

            _heightImageDisplay = heightImage;
        }

        public void CanvasToDisplay(float xImg, float yImg, out float xDisp, out float yDisp)
        {
            // Scales by zoom only, with the display origin at the canvas's top-left; e.g. canvas
            // (10, 4) at zoom 2 gives display (20, 8).
            xDisp = xImg * _zoomFactor;
            yDisp = yImg * _zoomFactor;
        }

        public void ImageToView(float xImg, float yImg, out float xView, out float yView)
        {
            // Example with canvas origin (100, 50), zoom 2 and display position (30, 10): image
            // (110, 60) becomes canvas (10, 10), display (20, 20), then view (50, 30).
            float xDisp = 0;
            float yDisp = 0;

            float xCanvas, yCanvas;
            ImageToCanvas(xImg, yImg, out xCanvas, out yCanvas);
            CanvasToDisplay(xCanvas, yCanvas, out xDisp, out yDisp);
            DisplayToView(xDisp, yDisp, out xView, out yView);
        }

        public void ImageToCanvas(float xImg, float yImg, out float xCanvas, out float yCanvas)
        {
            // It will not clip the region not inside the active canvas
            xCanvas = xImg - _leftCanvas;
            yCanvas = yImg - _topCanvas;
        }

        public void ViewToImage(float xView, float yView, out float xImg, out float yImg)
        {
            // Exact inverse of ImageToView; with the same settings, view (50, 30) returns to image
            // (110, 60).
            float xDisp = 0;
            float yDisp = 0;
            float xCanvas = 0;
            float yCanvas = 0;

            ViewToDisplay(xView, yView, out xDisp, out yDisp);
            DisplayToCanvas(xDisp, yDisp, out xCanvas, out yCanvas);
            CanvasToImage(xCanvas, yCanvas, out xImg, out yImg);
        }

        public void ViewToCanvas(float xView, float yView, out float xCanvas, out float yCanvas)
        {
            float xDisp, yDisp;
            ViewToDisplay(xView, yView, out xDisp, out yDisp);
            DisplayToCanvas(xDisp, yDisp, out xCanvas, out yCanvas);
        }

        public void CanvasToImage(float xCanvas, float yCanvas, out float xImg, out float yImg)
        {
            xImg = xCanvas + _leftCanvas;
            yImg = yCanvas + _topCanvas;
        }

        public void CanvasToView(float xCanvas, float yCanvas, out float xView, out float yView)
        {
            float xDisp, yDisp;
            CanvasToDisplay(xCanvas, yCanvas, out xDisp, out yDisp);
            DisplayToView(xDisp, yDisp, out xView, out yView);
        }

        public double DistanceViewToImage(double f)
        {
            // Distances ignore both origins and only scale; e.g. 10 view pixels at zoom 2 are 5
            // image pixels.
            return f / _zoomFactor;
        }

        public double DistanceImageToView(double f)
        {
            return f * _zoomFactor;
        }

        public void UpdateViewSize(int width, int height)
        {
            // Stored for GetViewSize and the View properties; no conversion reads it.
            _widthView = width;
            _heightView = height;
        }

        public void GetViewSize(out int width, out int height)
        {
            width = _widthView;
            height = _heightView;
        }

        public void UpdateImageSize(int width, int height)
        {
            _widthImage = width;
            _heightImage = height;

            // Resets the canvas to cover the whole image, dropping any earlier UpdateCanvas
            // rectangle.
            _leftCanvas = 0;
            _topCanvas = 0;
            _widthCanvas = width;
            _heightCanvas = height;

            UpdateStatus();
        }

        public void UpdateCanvas(int left, int top, int width, int height)
        {
            _leftCanvas = left;
            _topCanvas = top;
            _widthCanvas = width;
            _heightCanvas = height;

            // A non-positive width or height falls back to the full image; e.g. (5, 5, 0, 40)
            // becomes (0, 0, image width, image height). Display sizes are not recomputed here.
            if (_widthCanvas <= 0 || _heightCanvas <= 0)
            {
                _leftCanvas = 0;
                _topCanvas = 0;
                _widthCanvas = _widthImage;
                _heightCanvas = _heightImage;
            }
        }

        public void SetDisplayPosition(int left, int top)
        {
            _leftCanvasDisp = left;
            _topCanvasDisp = top;
        }

        public void GetDisplayPosition(out int left, out int top)
        {
            left = _leftCanvasDisp;
            top = _topCanvasDisp;
        }

        public void GetDisplaySize(out int width, out int height)
        {
            width = _widthCanvasDisplay;
            height = _heightCanvasDisplay;
        }

        public void GetImageSize(out int width, out int height)
        {
            width = _widthImage;
            height = _heightImage;
        }

        public void GetCanvasSize(out int width, out int height)
        {
            width = _widthCanvas;
            height = _heightCanvas;
        }

        public void GetCanvas(out int left, out int top, out int width, out int height)
        {
            left = _leftCanvas;
            top = _topCanvas;
            width = _widthCanvas;
            height = _heightCanvas;
        }

        // attribute
        public float ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }
            set
            {
                _zoomFactor = value;
                // Recomputing keeps DisplayWidth, DisplayHeight and GetDisplaySize in step with
                // the new zoom.
                UpdateStatus();
            }
        }

        public int ViewWidth
        {
            get
            {
                return _widthView;
            }
            set
            {
                _widthView = value;
            }
        }

        public int ViewHeight
        {
            get
            {
                return _heightView;
            }
            set
            {
                _heightView = value;
            }
        }

        public int ImageWidth
        {
            get
            {
                return _widthImage;
            }
        }

        public int ImageHeight
        {
            get
            {
                return _heightImage;
            }
        }

        public int CanvasWidth
        {
            get
            {
                return _widthCanvas;
            }
        }

        public int CanvasHeight
        {
            get
            {
                return _heightCanvas;
            }
        }

        /// <summary>
        /// Full-image display size, unlike GetDisplaySize, which reports the canvas display size.
        /// </summary>
        public int DisplayWidth
        {
            get
            {
                return _widthImageDisplay;
            }
        }

        public int DisplayHeight
        {
            get
            {
                return _heightImageDisplay;
            }
        }

        public Padding ImageMargin
        {
            get
            {
                // Returns a new Padding built from the four stored margins; setting it recomputes
                // the display sizes.
                return new Padding(_marginLeft, _marginTop, _marginRight, _marginBottom);
            }
            set
            {
                _marginLeft = value.Left;
                _marginTop = value.Top;
                _marginRight = value.Right;
                _marginBottom = value.Bottom;
                UpdateStatus();
            }
        }

        // other methods
        public void CopyFrom(IImageSpaceConverter data)
        {
            // Order matters: UpdateImageSize resets the canvas to the full image, so the canvas is
            // copied after it, and margins and zoom are set afterwards so UpdateStatus runs with
            // the copied canvas. A null source changes nothing.
            if (data != null)
            {
                UpdateImageSize(data.ImageWidth, data.ImageHeight);
                UpdateViewSize(data.ViewWidth, data.ViewHeight);

                int left, top, width, height;
                data.GetCanvas(out left, out top, out width, out height);
                UpdateCanvas(left, top, width, height);

                ImageMargin = data.ImageMargin;
                ZoomFactor = data.ZoomFactor;

                data.GetDisplayPosition(out left, out top);
                SetDisplayPosition(left, top);
            }
        }

        private void UpdateStatus()
        {
            // Adding 0.5 before truncating rounds non-negative sizes to nearest; e.g. 101 pixels
            // at zoom 1.5 is 151.5, becoming 152, and margins of 10 and 10 make 172. Margins are
            // added after scaling, so they are not zoomed.
            _widthImageDisplay = (int)(_widthImage * _zoomFactor + 0.5) + _marginLeft + _marginRight;
            _heightImageDisplay = (int)(_heightImage * _zoomFactor + 0.5) + _marginTop + _marginBottom;
            _widthCanvasDisplay = (int)(_widthCanvas * _zoomFactor + 0.5) + _marginLeft + _marginRight;
            _heightCanvasDisplay = (int)(_heightCanvas * _zoomFactor + 0.5) + _marginTop + _marginBottom;
        }

        public void DisplayToView(float xDisp, float yDisp, out float xView, out float yView)
        {
            xView = xDisp + _leftCanvasDisp;
            yView = yDisp + _topCanvasDisp;
        }

        public void ViewToDisplay(float xView, float yView, out float xDisp, out float yDisp)
        {
            xDisp = xView - _leftCanvasDisp;
            yDisp = yView - _topCanvasDisp;
        }

        public void DisplayToCanvas(float xDisp, float yDisp, out float xCanvas, out float yCanvas)
        {
            // Dividing by zoom undoes CanvasToDisplay; e.g. display (20, 8) at zoom 2 gives canvas
            // (10, 4).
            xCanvas = xDisp / _zoomFactor;
            yCanvas = yDisp / _zoomFactor;
        }

    }
}
