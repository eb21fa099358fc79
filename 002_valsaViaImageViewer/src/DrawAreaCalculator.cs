/*
 * Works out which part of the image to draw and where it lands in the view, using the mapping held
 * by the injected IImageSpaceConverter. Both CalcDrawingRect overloads start from the display
 * rectangle (display position and size in view pixels) and clip it to the view. The private
 * ViewToImage and ImageToView helpers then carry rectangles between view and image space, corner
 * by corner. The first overload derives the source from the clipped display rectangle. The second
 * also clips against the whole image mapped into view and reports the clipped display rectangle as
 * the canvas.
 */
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.ImageViewer
{
    public class DrawAreaCalculator
    {
        private IImageSpaceConverter _imageSpaceConverter;

        public DrawAreaCalculator(IImageSpaceConverter imageSpaceConverter)
        {
            _imageSpaceConverter = imageSpaceConverter;
        }

        /// <summary>
        /// Example: a view of 800x600 and a display at (-100,50) sized 1000x400 intersect to
        /// (0,50,800,400), which becomes rImage in image space. If the display lies wholly outside
        /// the view, Intersect leaves an empty rectangle, so both outputs come from a zero-size
        /// rectangle at the origin.
        /// </summary>
        public void CalcDrawingRect(out RectangleF rImage, out RectangleF rView)
        {
            int viewWidth, viewHeight;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);

            int width, height, left, top;
            RectangleF viewRect = new RectangleF(0,
                                                 0,
                                                 viewWidth,
                                                 viewHeight);
            _imageSpaceConverter.GetDisplayPosition(out left, out top);
            _imageSpaceConverter.GetDisplaySize(out width, out height);
            RectangleF displayRect = new RectangleF(left,
                                                    top,
                                                    width,
                                                    height);
            // intersect display rect with view area
            displayRect.Intersect(viewRect);
            rImage = ViewToImage(displayRect);
            // rView is rebuilt from rImage rather than copied from displayRect, so it matches
            // whatever the round trip through the converter yields.
            rView = ImageToView(rImage);
        }

        /// <summary>
        /// Here the destination is the canvas (the display rectangle clipped to the view) further
        /// clipped by the whole image's rectangle in view space. When the canvas is larger than the
        /// image, rView covers only the image part while rCanvas keeps the wider area.
        /// </summary>
        public void CalcDrawingRect(out RectangleF rImage, out RectangleF rView, out RectangleF rCanvas)
        {
            int viewWidth, viewHeight;
            _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);

            int width, height, left, top;
            RectangleF viewRect = new RectangleF(0,
                                                 0,
                                                 viewWidth,
                                                 viewHeight);
            _imageSpaceConverter.GetDisplayPosition(out left, out top);
            _imageSpaceConverter.GetDisplaySize(out width, out height);
            rCanvas = new RectangleF(left,
                                                    top,
                                                    width,
                                                    height);
            // intersect display rect with view area
            rCanvas.Intersect(viewRect);
            // Order matters: rCanvas must already be clipped to the view before it clips rView,
            // and rImage is derived last from the final rView.
            rView = GetImageRectangleInView();
            rView.Intersect(rCanvas);
            rImage = ViewToImage(rView);
        }

        private RectangleF GetImageRectangleInView()
        {
            RectangleF imgRect = new RectangleF(0, 0,
                                                _imageSpaceConverter.ImageWidth,
                                                _imageSpaceConverter.ImageHeight);
            return ImageToView(imgRect);
        }

        /// <summary>
        /// Only the top-left and bottom-right corners are converted, and the size is the difference
        /// of the mapped corners. For example, if the converter halves view coordinates, view
        /// (10,20,100,50) becomes image (5,10,50,25).
        /// </summary>
        private RectangleF ViewToImage(RectangleF r)
        {
            float left = 0f;
            float top = 0f;
            float right = 0f;
            float bottom = 0f;

            _imageSpaceConverter.ViewToImage(r.Left,
                                             r.Top,
                                             out left,
                                             out top);
            _imageSpaceConverter.ViewToImage(r.Right,
                                             r.Bottom,
                                             out right,
                                             out bottom);
            return new RectangleF(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Same corner-by-corner scheme in the opposite direction, from image space into view
        /// pixels.
        /// </summary>
        private RectangleF ImageToView(RectangleF r)
        {
            float left = 0f;
            float top = 0f;
            float right = 0f;
            float bottom = 0f;

            _imageSpaceConverter.ImageToView(r.Left,
                                             r.Top,
                                             out left,
                                             out top);
            _imageSpaceConverter.ImageToView(r.Right,
                                             r.Bottom,
                                             out right,
                                             out bottom);
            return new RectangleF(left, top, right - left, bottom - top);
        }
    }
}
