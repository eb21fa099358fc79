using System;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Keeps the zoom factor and the display position of a picture in a view, through one image
    /// space converter that the viewer and its drawers share.
    /// A zoom factor of zero or less asks for the full extent: the canvas is shown whole, at actual
    /// size when it fits the view and shrunk to fit otherwise. That request stays in force, so a
    /// new picture or a resized view is fitted again, until another factor is set.
    /// </summary>
    public class ImageZoomManager
    {
        private ImageSpaceConverter _imageSpaceConverter;

        /// <summary>
        /// The factor last asked for; below zero while the full extent is shown.
        /// </summary>
        private float _requestedZoomFactor = -1.0f;

        public ImageZoomManager()
        {
            _imageSpaceConverter = new ImageSpaceConverter();
        }

        #region properties

        public IImageSpaceConverter ImageSpaceConverter
        {
            get { return _imageSpaceConverter; }
        }

        public float ZoomFactor
        {
            get { return _imageSpaceConverter.ZoomFactor; }
        }

        /// <summary>
        /// True while the view shows the full extent of the canvas, as asked by a zoom factor of
        /// zero or less or by ZoomToFullExtent.
        /// </summary>
        public bool IsImageFullExtent
        {
            get { return _requestedZoomFactor <= 0; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Forgets the picture; the next one is shown at full extent.
        /// </summary>
        public void Clear()
        {
            _requestedZoomFactor = -1.0f;
            _imageSpaceConverter.UpdateImageSize(0, 0);
            _imageSpaceConverter.ZoomFactor = 1.0f;
            _imageSpaceConverter.SetDisplayPosition(0, 0);
        }

        public void UpdateViewSize(int width, int height)
        {
            _imageSpaceConverter.UpdateViewSize(width, height);
            ApplyRequestedZoom();
        }

        /// <summary>
        /// Takes the size of the picture and its canvas box (an empty box stands for the whole
        /// picture); the zoom asked for last is applied to them.
        /// </summary>
        public void UpdateSizeWithImage(Image img, Rectangle canvasBox)
        {
            int width = (img == null) ? 0 : img.Width;
            int height = (img == null) ? 0 : img.Height;
            _imageSpaceConverter.UpdateImageSize(width, height);
            _imageSpaceConverter.UpdateCanvas(canvasBox.X, canvasBox.Y, canvasBox.Width, canvasBox.Height);
            ApplyRequestedZoom();
        }

        /// <summary>
        /// A factor between Constants.MinZoomInFactor and Constants.MaxZoomInFactor, or one of zero
        /// or less for the full extent.
        /// </summary>
        public bool IsZoomInFactorValid(float zoomFactor)
        {
            if (zoomFactor <= 0)
            {
                return true;
            }
            // compared as float, the type of the factor, so that 0.01f itself counts as valid
            return zoomFactor >= (float)Constants.MinZoomInFactor && zoomFactor <= (float)Constants.MaxZoomInFactor;
        }

        /// <summary>
        /// Zooms about the center of the view; zero or less shows the full extent.
        /// </summary>
        public void SetZoomInFactor(float zoomFactor)
        {
            _requestedZoomFactor = zoomFactor;
            if (zoomFactor <= 0)
            {
                FitCanvasToView();
                return;
            }
            int viewWidth, viewHeight;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
            ZoomAround(zoomFactor, viewWidth / 2, viewHeight / 2);
        }

        /// <summary>
        /// Zooms so that the canvas point under the view point (xView, yView) stays there, as far
        /// as the placement rules allow.
        /// </summary>
        public void ZoomAndCenterAt(float zoomFactor, int xView, int yView)
        {
            _requestedZoomFactor = zoomFactor;
            if (zoomFactor <= 0)
            {
                FitCanvasToView();
                return;
            }
            ZoomAround(zoomFactor, xView, yView);
        }

        /// <summary>
        /// Zooms to a factor and puts the canvas at the given display position.
        /// </summary>
        public bool ZoomImage(float zoomFactor, int leftView, int topView)
        {
            if (zoomFactor <= 0 || IsZoomInFactorValid(zoomFactor) == false)
            {
                return false;
            }
            _requestedZoomFactor = zoomFactor;
            _imageSpaceConverter.ZoomFactor = zoomFactor;
            _imageSpaceConverter.SetDisplayPosition(leftView, topView);
            OptimizePosition();
            return true;
        }

        public void ZoomToFullExtent()
        {
            SetZoomInFactor(-1.0f);
        }

        /// <summary>
        /// Zooms the rectangle r, given in view coordinates, to fill the view.
        /// </summary>
        public bool ZoomToRectangle(Rectangle r, bool optimizePosition)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return false;
            }
            float left, top, right, bottom;
            _imageSpaceConverter.ViewToImage(r.Left, r.Top, out left, out top);
            _imageSpaceConverter.ViewToImage(r.Right, r.Bottom, out right, out bottom);
            return ZoomToImageExtents(RectangleF.FromLTRB(left, top, right, bottom), optimizePosition);
        }

        /// <summary>
        /// Zooms the rectangle r, given in image coordinates, to fill the view as far as the zoom
        /// limits allow, with its center in the center of the view.
        /// </summary>
        public bool ZoomToImageExtents(RectangleF r, bool optimizePosition)
        {
            int viewWidth, viewHeight;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
            if (r.Width <= 0 || r.Height <= 0 || viewWidth <= 0 || viewHeight <= 0)
            {
                return false;
            }

            double zoom = Math.Min(viewWidth / (double)r.Width, viewHeight / (double)r.Height);
            zoom = Math.Max(Constants.MinZoomInFactor, Math.Min(Constants.MaxZoomInFactor, zoom));
            _requestedZoomFactor = (float)zoom;
            _imageSpaceConverter.ZoomFactor = (float)zoom;

            // the center of r goes to the center of the view
            float xCanvas, yCanvas, xDisp, yDisp;
            _imageSpaceConverter.ImageToCanvas(r.X + r.Width / 2, r.Y + r.Height / 2, out xCanvas, out yCanvas);
            _imageSpaceConverter.CanvasToDisplay(xCanvas, yCanvas, out xDisp, out yDisp);
            _imageSpaceConverter.SetDisplayPosition((int)Math.Round(viewWidth / 2.0 - xDisp),
                                                    (int)Math.Round(viewHeight / 2.0 - yDisp));
            if (optimizePosition)
            {
                // a canvas smaller than the view is only kept inside it, so that the center of r
                // stays where it was put
                OptimizePosition(false);
            }
            return true;
        }

        /// <summary>
        /// Moves the canvas by a view distance. With limitToView a canvas larger than the view
        /// leaves no gap at its edges and a smaller one stays centered. Returns whether it moved.
        /// </summary>
        public bool PanImage(int deltaX, int deltaY, bool limitToView)
        {
            int left, top;
            _imageSpaceConverter.GetDisplayPosition(out left, out top);
            _imageSpaceConverter.SetDisplayPosition(left + deltaX, top + deltaY);
            if (limitToView)
            {
                OptimizePosition();
            }
            return IsDisplayPositionChanged(left, top);
        }

        /// <summary>
        /// Puts the canvas at a display position (the negated scroll offsets), within the
        /// placement rules. Returns whether it moved.
        /// </summary>
        public bool DisplayImageAt(int left, int top)
        {
            int leftOld, topOld;
            _imageSpaceConverter.GetDisplayPosition(out leftOld, out topOld);
            _imageSpaceConverter.SetDisplayPosition(left, top);
            OptimizePosition();
            return IsDisplayPositionChanged(leftOld, topOld);
        }

        #endregion

        #region helpers

        private bool IsDisplayPositionChanged(int leftOld, int topOld)
        {
            int left, top;
            _imageSpaceConverter.GetDisplayPosition(out left, out top);
            return left != leftOld || top != topOld;
        }

        private void ApplyRequestedZoom()
        {
            if (_requestedZoomFactor <= 0)
            {
                FitCanvasToView();
            }
            else
            {
                // setting the factor again makes the converter take the new canvas size
                _imageSpaceConverter.ZoomFactor = _imageSpaceConverter.ZoomFactor;
                OptimizePosition();
            }
        }

        private void ZoomAround(float zoomFactor, int xView, int yView)
        {
            float xCanvas, yCanvas, xDisp, yDisp;
            _imageSpaceConverter.ViewToCanvas(xView, yView, out xCanvas, out yCanvas);
            _imageSpaceConverter.ZoomFactor = zoomFactor;
            _imageSpaceConverter.CanvasToDisplay(xCanvas, yCanvas, out xDisp, out yDisp);
            _imageSpaceConverter.SetDisplayPosition((int)Math.Round(xView - xDisp), (int)Math.Round(yView - yDisp));
            OptimizePosition();
        }

        /// <summary>
        /// Actual size when the canvas fits the view, else the largest factor that fits it.
        /// </summary>
        private void FitCanvasToView()
        {
            int viewWidth, viewHeight, canvasWidth, canvasHeight;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
            _imageSpaceConverter.GetCanvasSize(out canvasWidth, out canvasHeight);

            double zoom = 1.0;
            if (viewWidth > 0 && viewHeight > 0 && canvasWidth > 0 && canvasHeight > 0)
            {
                zoom = Math.Min(1.0, Math.Min(viewWidth / (double)canvasWidth, viewHeight / (double)canvasHeight));
                zoom = Math.Max(Constants.MinZoomInFactor, zoom);
            }
            _imageSpaceConverter.ZoomFactor = (float)zoom;
            OptimizePosition();
        }

        private void OptimizePosition()
        {
            OptimizePosition(true);
        }

        /// <summary>
        /// On each axis a canvas larger than the view is kept from leaving a gap at either edge,
        /// and a smaller one is centered in the view (centerSmall) or kept inside it.
        /// </summary>
        private void OptimizePosition(bool centerSmall)
        {
            int viewWidth, viewHeight, displayWidth, displayHeight, left, top;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
            _imageSpaceConverter.GetDisplaySize(out displayWidth, out displayHeight);
            _imageSpaceConverter.GetDisplayPosition(out left, out top);

            left = OptimizeAxis(left, displayWidth, viewWidth, centerSmall);
            top = OptimizeAxis(top, displayHeight, viewHeight, centerSmall);
            _imageSpaceConverter.SetDisplayPosition(left, top);
        }

        private static int OptimizeAxis(int position, int displaySize, int viewSize, bool centerSmall)
        {
            if (displaySize <= viewSize)
            {
                if (centerSmall)
                {
                    return (viewSize - displaySize) / 2;
                }
                return Math.Min(viewSize - displaySize, Math.Max(0, position));
            }
            return Math.Max(viewSize - displaySize, Math.Min(0, position));
        }

        #endregion
    }
}
