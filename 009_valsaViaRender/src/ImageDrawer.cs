/*
 * Draws the image held in an ImageStorage into a destination rectangle: stretched to fill it,
 * placed at its own size and aligned inside it, or scaled by a zoom combined from the view and the
 * settings. The storage is handed in by the owner, so each draw uses whatever image was last set
 * there. The stretch-aware Draw chooses a path from StretchSettings, and the aligned paths go
 * through DrawImageWithOriginalSize, which builds the destination from image size times zoom.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// ImageDrawer is a helper class for image resources drawing
    /// </summary>
    public class ImageDrawer
    {
        /// <summary>
        /// Set only by the constructor; its image is replaced by the owner, not here.
        /// </summary>
        private ImageStorage _imgStorage;

        public ImageDrawer(ImageStorage imgStorage)
        {
            _imgStorage = imgStorage;
        }

        public void Init()
        {
        }

        public void Draw(Graphics g, RectangleF r)
        {
            if(g != null && _imgStorage.Image != null) {
                g.DrawImage(_imgStorage.Image, r);
            }
        }

        public void Draw(Graphics g, RectangleF r, int alpha)
        {
            UtilDrawing.DrawImage(g, _imgStorage.Image, r, alpha);
        }

		public void Draw(Graphics g, RectangleF r, int alpha, StretchSettings settings, float zoomFactor)
		{
			if (g == null || _imgStorage.Image == null) return;

			// Without settings the image is stretched over r with the given alpha.
			if (settings == null)
			{
				Draw(g, r, alpha);
				return;
			} // if

			ImageStretchType type = settings.StretchType;

			// A stretch type not listed here draws nothing.
			switch (type)
			{
				case ImageStretchType.PlaceWithOriginalSize:
					{
						DrawImageWithOriginalSize(g, r, alpha, settings.Align, settings.Offset,
							zoomFactor);
					} // case
					break;
				case ImageStretchType.StretchFill:
					{
						UtilDrawing.DrawImage(g, _imgStorage.Image, r, alpha);
					} // case
					break;
				case ImageStretchType.StretchWithZoomFactor:
					{
						// Offsets use the view zoom alone, before that zoom is combined with the
						// settings' percentage: view zoom 2 and settings zoom 150 draw the image
						// at 3 times its pixel size, while an offset of 10 becomes 20.
						double offsetX = zoomFactor * settings.Offset.X;
						double offsetY = zoomFactor * settings.Offset.Y;

						zoomFactor = (float)((double)zoomFactor * settings.ZoomFactor / (double)100);

						DrawImageWithOriginalSize(g, r, alpha, settings.Align, offsetX, offsetY,
							zoomFactor);
					} // case
					break;
			} // switch
		} // Draw

		/// <summary>
		/// Offset is scaled by the zoom before the shared overload places the image.
		/// </summary>
		private void DrawImageWithOriginalSize(Graphics g, RectangleF r, int alpha, AlignType align, Offset offset,
			float zoomFactor)
		{
			double offsetX = offset.X * zoomFactor;
			double offsetY = offset.Y * zoomFactor;

			DrawImageWithOriginalSize(g, r, alpha, align, offsetX, offsetY, zoomFactor);
		} // DrawImageWithOriginalSize

		private void DrawImageWithOriginalSize(Graphics g, RectangleF r, int alpha, AlignType align, double offsetX, double offsetY,
			float zoomFactor)
		{
			float x = r.X;
			float y = r.Y;

			Image image = _imgStorage.Image;
			if (image == null) return;

			float w = image.Width * zoomFactor;
			float h = image.Height * zoomFactor;

			// Center ignores the offset; an image wider than r gets a negative margin, e.g. r
			// width 100 and image width 40 at zoom 1 gives x = r.X + 30. LeftTop adds the offset,
			// and any other alignment keeps r's top-left corner without offset.
			switch (align)
			{
				case AlignType.Center:
					{
						x = r.X + ((r.Width - w) / 2);
						y = r.Y + ((r.Height - h) / 2);
					} // case
					break;
				case AlignType.LeftTop:
					{
						x = (float)(r.X + offsetX);
						y = (float)(r.Y + offsetY);
					} // case
					break;
			} // switch

			RectangleF rDest = new RectangleF(x, y, w, h);
			UtilDrawing.DrawImage(g, _imgStorage.Image, rDest, alpha);
		} // DrawImageWithOriginalSize
    }
}
