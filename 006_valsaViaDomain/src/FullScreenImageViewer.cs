/*
 * Shows the opened image fitted to a full-screen client area and lets callers zoom and pan it. The
 * zoom manager holds the zoom and pan state and owns the image-space converter, which is shared by
 * the displayer and by the document's own drawing, so every zoom change reaches both.
 * InitClientExtents has to run before ShowImage or any fit, because it supplies the screen
 * rectangle and view size that the fit is computed against. Zoom and pan methods update the
 * manager and raise AskForRedraw instead of painting themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Domain {
    using valsaVia.ImageViewer;
    using valsaVia.Interface;

    internal class FullScreenImageViewer : IImageViewer, IDisposable {
        /// <summary>
        /// Set only by InitClientExtents; its size is both the area cleared on each draw and the
        /// target the image is fitted into.
        /// </summary>
        Rectangle _rScreen;
        IPicBox _picBox;
        IPicDocument _picDoc;
        bool _disposed = false;

        public event EventHandler AskForRedraw;

        ImageZoomManager _zoomManager;
        ImageDisplayer _imageDisplayer;

        public FullScreenImageViewer(IPicBox picBox, IPicDocument picDoc, Color bgColor) {
            _picBox = picBox;
            _picDoc = picDoc;

            _zoomManager = new ImageZoomManager();
            _imageDisplayer = new ImageDisplayer(_zoomManager.ImageSpaceConverter);
            _imageDisplayer.BackColor = bgColor;
        }

        public void InitClientExtents(int left, int top, int width, int height) {
            _rScreen = new Rectangle(left, top, width, height);

            _zoomManager.UpdateViewSize(width, height);
            InitZoomFactor();
        }

        ~FullScreenImageViewer() {
            Dispose(false);
        }

        /// <summary>
        /// Only the displayer is released, and only on an explicit Dispose; the finalizer path just
        /// sets the flag. Once the displayer is null, ShowImage returns early.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (_disposed) {
                // already disposed
                return;
            }

            if (disposing && _imageDisplayer != null) {
                _imageDisplayer.Dispose();
                _imageDisplayer = null;
            } // END if (disposing)

            // set flag, mark this instance has been disposed
            _disposed = true;
        }

        public void ShowImage(Graphics g) {
            if (!_picBox.HasImageOpened) {
                return;
            }

            if (_imageDisplayer == null) {
                return;
            }

            // The canvas colour is read from the document settings on each draw. It is not the
            // colour given to the constructor. The order matters: clear first, then the image,
            // then the document's overlay on top.
            var bgColor = SimpleColor.ToDotNetColor(_picDoc.ImageSettings.CanvasSettings.BackColor);
            _imageDisplayer.FillSolidCanvas(g, _rScreen.Size, bgColor);
            _imageDisplayer.ShowImage(g, (Image)_picBox.GetImage());
            _picDoc.Draw(g, _zoomManager.ImageSpaceConverter, false);
        }

        public void ZoomToFit() {
            InitZoomFactor();
            FireEvent_AskForRedraw();
        }

        private void FireEvent_AskForRedraw() {
            if (AskForRedraw != null) {
                AskForRedraw(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns the canvas unchanged if it already fits, so small images are never enlarged.
        /// Otherwise it shrinks while keeping the aspect ratio, rounding to the nearest pixel. For
        /// example, canvas 2000x1000 in client 800x600 gives ratios 0.5 and 0.75, so the result is
        /// 800x400. Canvas 1000x2000 gives ratio 2, so the result is 300x600.
        /// </summary>
        private Size CalcDisplaySize(Size szClient, Size szCanvas) {
            Size szDisplay = new Size(szCanvas.Width, szCanvas.Height);

            double xScale = (double)szCanvas.Height / (double)szCanvas.Width;
            double yScale = (double)szClient.Height / (double)szClient.Width;
            if (szCanvas.Width <= szClient.Width &&
                szCanvas.Height <= szClient.Height) {
                return szCanvas;
            }

            if (yScale >= xScale) {
                szDisplay.Width = szClient.Width;
                szDisplay.Height = (int)(szDisplay.Width * xScale + 0.5);
            } else {
                szDisplay.Height = szClient.Height;
                szDisplay.Width = (int)(szDisplay.Height / xScale + 0.5);
            }

            return szDisplay;
        }

        private void UpdateZoomFactor(Size szImage, Size szActual) {
            // Only widths are compared, e.g. 800 / 2000 gives 0.4. Aspect is kept, so the heights
            // agree up to rounding.
            float factor = (float)szActual.Width / szImage.Width;
            _zoomManager.SetZoomInFactor(factor);
        }

        void InitZoomFactor() {
            Size szCanvas = _picBox.CanvasSize;
            // The manager must learn the image and canvas box before the factor is set, since the
            // factor is applied against them.
            _zoomManager.UpdateSizeWithImage((Image)_picBox.GetImage(),
                _picDoc.ImageSettings.CanvasSettings.Box);

            Size szShowAs = CalcDisplaySize(_rScreen.Size, szCanvas);
            UpdateZoomFactor(szCanvas, szShowAs);
        }

        public void RefreshImage() {
            FireEvent_AskForRedraw();
        }

        public bool ZoomIn() {
            if (!_picBox.HasImageOpened) {
                return false;
            }
            // Steps of 1.2 and 0.8 are not inverses, so zooming in then out leaves 0.96 of the
            // start.
            float factor = _zoomManager.ZoomFactor * 1.2f;

            if (ZoomTo(factor)) {
                FireEvent_AskForRedraw();
            }
            // Returns true whenever an image is open, even if the factor was rejected and no
            // redraw was raised.
            return true;
        }

        public bool ZoomOut() {
            if (!_picBox.HasImageOpened) {
                return false;
            }
            float factor = _zoomManager.ZoomFactor * 0.8f;

            if (ZoomTo(factor)) {
                FireEvent_AskForRedraw();
            }
            return true;
        }

        /// <summary>
        /// Unlike the other zoom methods, this does not raise AskForRedraw, so callers must request
        /// a redraw themselves.
        /// </summary>
        public bool ZoomTo(float zoomFactor) {
            if (!_zoomManager.IsZoomInFactorValid(zoomFactor)) {
                return false;
            }

            _zoomManager.SetZoomInFactor(zoomFactor);
            return true;
        }

        public bool ZoomToRectangle(Rectangle r) {
            if (_zoomManager.ZoomToRectangle(r, true)) {
                FireEvent_AskForRedraw();
                return true;
            }
            return false;
        }

        public bool ZoomTo(ZoomOptions options) {
            return false;
        }

        public bool ZoomToImageExtents(RectangleF r, bool optimizePosition = true)  {
            if (_zoomManager.ZoomToImageExtents(r, optimizePosition)) {
                FireEvent_AskForRedraw();
                return true;
            }
            return false;
        }

        public bool Pan(int deltaX, int deltaY) {
            if (!_picBox.HasImageOpened) {
                return false;}

            _zoomManager.PanImage(deltaX, deltaY, true);
            FireEvent_AskForRedraw();
            return true;
        }

        public bool ZoomToFullExtent() {
            if (!_picBox.HasImageOpened) {
                return false;
            }

            _zoomManager.ZoomToFullExtent();
            FireEvent_AskForRedraw();
            return true;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize( this );
        }
    }
}
