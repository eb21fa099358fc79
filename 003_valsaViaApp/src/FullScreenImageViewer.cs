/*
 * Draws a picture box's image scaled into a screen rectangle, with the document's own drawing on
 * top, and offers zoom and pan over it. InitClientExtents must run first: it stores the rectangle
 * and sets the first zoom factor, which InitZoomFactor derives from it. All view state lives in
 * one ImageZoomManager. Its ImageSpaceConverter is shared with ImageDisplayer and passed to the
 * document's Draw, so image and drawing map through the same zoom and pan. Operations that change
 * the view raise AskForRedraw so the host repaints; ZoomTo on its own does not.
 */
namespace valsaVia.App
{
    using System;
    using System.Drawing;

    using valsaVia.Interface;
    using valsaVia.ImageViewer;

    public class FullScreenImageViewer : IImageViewer
	{
        public event EventHandler AskForRedraw;

		/// <summary>
		/// Client rectangle from InitClientExtents; only its size is used, as the fit target.
		/// </summary>
		private Rectangle _rScreen;
		private IPicBox _picBox;
		private IPicDocument _picDoc;
		private ImageZoomManager _zoomManager;
		private ImageDisplayer _imageDisplayer;

		public FullScreenImageViewer(IPicBox picBox, IPicDocument picDoc, Color bgColor)
		{
			_picBox = picBox;
            _picDoc = picDoc;
			_zoomManager = new ImageZoomManager();

			_imageDisplayer = new ImageDisplayer(_zoomManager.ImageSpaceConverter);
			_imageDisplayer.DrawBoundary = false;
			_imageDisplayer.BackColor = bgColor;
		}

        public void InitClientExtents(int left, int top, int width, int height)
        {
            _rScreen = new Rectangle(left, top, width, height);
            _zoomManager.UpdateViewSize(width, height);
            InitZoomFactor();
        }

        public void ShowImage(Graphics g)
        {
            if (!_picBox.HasImage) return;
			// The background comes from the document's canvas settings on each paint, apart from
			// the BackColor set in the constructor.
			Color bgColor = SimpleColor.ToDotNetColor(_picDoc.ImageOptions.CanvasSettings.BackColor);
			_imageDisplayer.ShowImage(g, _picBox.GetImage(), bgColor, _picDoc.ImageOptions.IsNegative);
			// Runs after the image is drawn so the document's drawing lands on top, in the same
			// image space.
			_picDoc.Draw(g, _zoomManager.ImageSpaceConverter);
        }

        public void ZoomToFit()
        {
            InitZoomFactor();
            FireEvent_AskForRedraw();
        }


        private void FireEvent_AskForRedraw()
        {
            if (AskForRedraw != null)
                AskForRedraw(this, new EventArgs());
        }

        /// <summary>
        /// Fits the canvas inside the client while keeping its aspect ratio, and never enlarges it.
        /// Example: canvas 2000x1000, client 800x600 gives ratios 0.5 and 0.75. Since 0.75 &gt;=
        /// 0.5 the width becomes 800 and the height 800*0.5+0.5 = 400.5, truncated to 400.
        /// </summary>
        private Size CalcDisplaySize(Size szClient, Size szCanvas)
        {
            Size szResult = new Size(szCanvas.Width, szCanvas.Height);

            double ratioCanvas = ((double)szCanvas.Height) / ((double)szCanvas.Width);
            double ratioClient = ((double)szClient.Height) / ((double)szClient.Width);			

            // A canvas that already fits keeps its actual size, which gives a zoom of 1.
            if (szCanvas.Width <= szClient.Width && szCanvas.Height <= szClient.Height)
            {	//according to actual image size
                return szCanvas;
            }

            if (ratioClient >= ratioCanvas)
            {//scale according to width
                szResult.Width = szClient.Width;
                szResult.Height = (int)(((double)szResult.Width) * ratioCanvas + 0.5);
            }
            else
            {//scale according to height
                szResult.Height = szClient.Height;
                szResult.Width = (int)(((double)szResult.Height) / ratioCanvas + 0.5);
            }
            return szResult;
        }

        /// <summary>
        /// The zoom is taken from widths only, since CalcDisplaySize kept the ratio; 800/2000 gives
        /// 0.4 in the example above.
        /// </summary>
        private void UpdateZoomFactor(Size szCanvas, Size szActual)
        {
            float zoom = ((float)szActual.Width) / ((float)szCanvas.Width);
            _zoomManager.SetZoomInFactor(zoom);
        }

        private void InitZoomFactor()
        {
            Size canvasSize = _picBox.CanvasSize;
            // The manager is updated with the image and canvas box before the factor is set.
            _zoomManager.UpdateSizeWithImage(_picBox.GetImage(), _picDoc.ImageOptions.CanvasSettings.Box);

            Size szDisplay = CalcDisplaySize(_rScreen.Size, canvasSize);
            UpdateZoomFactor(canvasSize, szDisplay);
        }

        public void RefreshImage()
        {
            FireEvent_AskForRedraw();
        }

        /// <summary>
        /// Returns true whenever an image exists, even when ZoomTo rejects the new factor and no
        /// redraw is raised.
        /// </summary>
        public bool ZoomIn()
		{
			if (!_picBox.HasImage) return false;			
			float zoom = _zoomManager.ZoomFactor * Constants.IncreaseZoomInFactor;
			if (ZoomTo(zoom))
                FireEvent_AskForRedraw();
			return true;
		}

		public bool ZoomOut()
		{
			if (!_picBox.HasImage) return false;
			float zoom = _zoomManager.ZoomFactor * Constants.DecreaseZoomInFactor;			
			if (ZoomTo(zoom))
                FireEvent_AskForRedraw();
			return true;
		}

		public bool ZoomTo(float zoomFactor)
		{
			// Factors the manager rejects leave the zoom unchanged.
			if (!_zoomManager.IsZoomInFactorValid(zoomFactor)) return false;
			_zoomManager.SetZoomInFactor(zoomFactor);
			return true;
		}
		
		/// <summary>
		/// 缩放区域到站点的大小
		/// </summary>
		public bool ZoomToRectangle(Rectangle r)
		{
			if (_zoomManager.ZoomToRectangle(r, true))
			{
				FireEvent_AskForRedraw();
                return true;
			}
            return false;
		}

		public bool Pan(int deltaX, int deltaY)
		{
			if (!_picBox.HasImage) return false;			
			_zoomManager.PanImage(deltaX, deltaY, true);
            FireEvent_AskForRedraw();
			return true;
		}
	}
}
