/*
 * Keeps the overview's view space and the document's image space in step. It works out the canvas
 * rectangle, which is the document's canvas box or the whole image, and fits it into the client
 * area. It then configures the shared image space converter from those sizes. The converter maps
 * the main view's visible extent into a navigation box, which is hidden when the extent covers the
 * whole canvas. Init must run before UpdateImageSpaceConverter, because the canvas lookup reads
 * the document.
 */
using System.Drawing;

using valsaVia.Interface;


namespace valsaVia.Controls
{
    /// <summary>
    /// Used by <see cref="OverviewControl">OverviewControl</see>.
    /// </summary>
    internal class OverviewController
	{
		//
		// fields
		//

		private IImageSpaceConverter _imageSpaceConverter;
		/// <summary>
		/// The part of the client area, in view pixels, where the canvas is drawn; dragging the box
		/// is kept inside it.
		/// </summary>
		private Rectangle _rImageArea;
		private Rectangle _rClientArea;
		private NavigationBox _navBox;
		private Size _szCanvas;
		/// <summary>
		/// Write-only from outside; while false, nothing is drawn and hit tests fail.
		/// </summary>
		private bool _hasData;
		private IPicDocument _doc;

		//
		// methods
		//
		public OverviewController(IImageSpaceConverter imageSpaceConverter)
		{
			_navBox = new NavigationBox();
			_imageSpaceConverter = imageSpaceConverter;
		}

		public void Init(IPicDocument doc)
		{
			_doc = doc;
		}

		/// <summary>
		/// Update the parameters between the image space and view space.
		/// </summary>
		/// <param name="rClient">Client area of the image.</param>
		/// <param name="szImage">Size of the image.</param>
		/// <param name="currentExtent">Extent of current area of the image.</param>
		public void UpdateImageSpaceConverter(Rectangle rClient, Size szImage, RectangleF currentExtent)
		{
			Rectangle rCanvas = GetCanvasRectangle(szImage);
			_rClientArea = rClient;
			_szCanvas = rCanvas.Size;
			_rImageArea = Utility.UtilGraphic.ZoomToFullExtent(rClient, rCanvas.Size);

			_imageSpaceConverter.UpdateImageSize(szImage.Width, szImage.Height);
			_imageSpaceConverter.UpdateViewSize(rClient.Width, rClient.Height);

			_imageSpaceConverter.UpdateCanvas(rCanvas.X, rCanvas.Y, rCanvas.Width, rCanvas.Height);
			_imageSpaceConverter.SetDisplayPosition(_rImageArea.X, _rImageArea.Y);
			// The zoom is the drawn width over the canvas width; a 200-pixel area for an 800-pixel
			// canvas gives 0.25. A zero width leaves the previous zoom in place.
			if (_rImageArea.Width > 0)
			{
				_imageSpaceConverter.ZoomFactor = (float)_rImageArea.Width / _szCanvas.Width;
			}
			// Must come after the converter updates, because the box is placed with ImageToView.
			UpdateNavigationBox(currentExtent);
		}

		public void DrawFocusBox(Graphics g)
		{
			if (_hasData)
			{
				_navBox.Draw(g);
			}
		}


		public void UpdateNavigationBox(RectangleF rCurrentExtent)
		{
			float xLeft, yTop;
			_imageSpaceConverter.ImageToView(rCurrentExtent.X, rCurrentExtent.Y, out xLeft, out yTop);

			float xRight, yBottom;
			_imageSpaceConverter.ImageToView(rCurrentExtent.Right, rCurrentExtent.Bottom, out xRight, out yBottom);
			// The 1 added to each size makes the width and height include both edge pixels.
			_navBox.BoxRectangle = new RectangleF(xLeft, yTop, 
				xRight - xLeft + 1, yBottom - yTop + 1);
			// If current extent is full zoom extent, we need to hide the navigation box.
			if (rCurrentExtent.X <= 0 && (rCurrentExtent.Width + 0.5) >= _szCanvas.Width
				&& rCurrentExtent.Y <= 0 && (rCurrentExtent.Height + 0.5) >= _szCanvas.Height)
			{
				_navBox.HasBox = false;
			}
			else
			{
				_navBox.HasBox = true;
			}
		}

		public bool HitTestBox(int xMouse, int yMouse)
		{
			if (_hasData == false)
			{
				return false;
			}
			return _navBox.HitTest(xMouse, yMouse);
		}

		/// <summary>
		/// The deltas are passed by reference so NavigationBox can change them while it keeps the
		/// box inside the image area.
		/// </summary>
		public void TransferBox(ref int xDelta, ref int yDelta)
		{
			_navBox.TransferBoxWithinDomain(ref xDelta, ref yDelta, _rImageArea);
		}


		//
		// properties
		//
		public Color FocusBoxColor
		{
			set { _navBox.Color = value; }
			get	{ return _navBox.Color;	}
		}

		public Rectangle ImageArea
		{
			get { return _rImageArea; }
		}

		public bool HasData
		{
			set { _hasData = value; }
		}

		public RectangleF CurrentExtentBox
		{
			get { return _navBox.BoxRectangle; }
		}

        /// <summary>
        /// A canvas box with a width or height of zero or less falls back to the whole image at
        /// (0,0). For example, a 640×480 image with an empty box gives (0,0,640,480).
        /// </summary>
        private Rectangle GetCanvasRectangle(Size szImage)
        {
            int xCanvasPos;
            int yCanvasPos;
            int nCanvasWidth;
            int nCanvasHeight;
            Rectangle rCanvasBox = _doc.ImageSettings.CanvasSettings.Box;
            if (rCanvasBox.Width <= 0 || rCanvasBox.Height <= 0)
            {
                xCanvasPos = 0;
                yCanvasPos = 0;
                nCanvasWidth = szImage.Width;
                nCanvasHeight = szImage.Height;
            }
            else
            {
                xCanvasPos = rCanvasBox.X;
                yCanvasPos = rCanvasBox.Y;
                nCanvasWidth = rCanvasBox.Width;
                nCanvasHeight = rCanvasBox.Height;
            }
            return new Rectangle(xCanvasPos, yCanvasPos, nCanvasWidth, nCanvasHeight);
        }
	}
}
