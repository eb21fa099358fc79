using System.Drawing;

using valsaVia.ImageViewer;
using Xunit;

namespace valsaVia.Tests.ImageViewer
{
    /// <summary>
    /// The zoom rules of the image view, driven through PicBoxControl as the main window uses it
    /// (400 x 300 by its layout, no scroll bars until the zoomed canvas outgrows the view).
    /// </summary>
    public class PicBoxZoomTests
    {
        private static PicBoxControl OpenImage(int width, int height)
        {
            PicBoxControl picBox = new PicBoxControl();
            picBox.Init();
            picBox.Size = new Size(400, 300);
            picBox.SetImage(new Bitmap(width, height), null, null);
            return picBox;
        }

        private static PointF ImageToView(PicBoxControl picBox, float x, float y)
        {
            float xView, yView;
            picBox.FromImageToView(x, y, out xView, out yView);
            return new PointF(xView, yView);
        }

        [Fact]
        public void NewImageFitsTheWindowAndIsCentered()
        {
            using (PicBoxControl picBox = OpenImage(1000, 500))
            {
                // 1000 x 500 into 400 x 300: the width limits, 0.4; 200 high, centered vertically.
                Assert.Equal(0.4f, picBox.ImageSpaceConverter.ZoomFactor, 4);
                Assert.Equal(new PointF(0, 50), ImageToView(picBox, 0, 0));
                Assert.Equal(new PointF(400, 250), ImageToView(picBox, 1000, 500));
            }

            using (PicBoxControl picBox = OpenImage(200, 100))
            {
                // a picture that fits is shown at actual size, in the middle of the view
                Assert.Equal(1.0f, picBox.ImageSpaceConverter.ZoomFactor, 4);
                Assert.Equal(new PointF(100, 100), ImageToView(picBox, 0, 0));
            }
        }

        [Fact]
        public void ZoomInAndOutStepByTheirFactorsWithinTheLimits()
        {
            using (PicBoxControl picBox = OpenImage(1000, 500))
            {
                Assert.True(picBox.ZoomTo(1.0f));
                Assert.True(picBox.ZoomIn());
                Assert.Equal(1.2f, picBox.ImageSpaceConverter.ZoomFactor, 4);
                Assert.True(picBox.ZoomOut());
                Assert.Equal(0.96f, picBox.ImageSpaceConverter.ZoomFactor, 4);

                // 100 is the largest factor and 0.01 the smallest: a step beyond is refused
                Assert.True(picBox.ZoomTo(100f));
                Assert.False(picBox.ZoomIn());
                Assert.Equal(100f, picBox.ImageSpaceConverter.ZoomFactor, 4);
                Assert.True(picBox.ZoomTo(0.01f));
                Assert.False(picBox.ZoomOut());

                // a negative factor (View > Zoom to Window) fits the image again
                Assert.True(picBox.ZoomTo(-1.0f));
                Assert.Equal(0.4f, picBox.ImageSpaceConverter.ZoomFactor, 4);
            }
        }

        [Fact]
        public void ImageAndViewPointsConvertAtZoomAndScrollPosition()
        {
            using (PicBoxControl picBox = OpenImage(1000, 500))
            {
                Assert.True(picBox.ZoomTo(2.0f));
                // scrolled so that the view starts at image point (150, 100)
                Assert.True(picBox.DisplayAt(-300, -200));

                float xImg, yImg;
                picBox.FromViewToImage(0, 0, out xImg, out yImg);
                Assert.Equal(new PointF(150, 100), new PointF(xImg, yImg));
                picBox.FromViewToImage(100, 50, out xImg, out yImg);
                Assert.Equal(new PointF(200, 125), new PointF(xImg, yImg));
                Assert.Equal(new PointF(100, 50), ImageToView(picBox, 200, 125));

                // scrolling cannot move the image away from the view's left and top edges ...
                picBox.DisplayAt(100, 100);
                picBox.FromViewToImage(0, 0, out xImg, out yImg);
                Assert.Equal(new PointF(0, 0), new PointF(xImg, yImg));

                // ... nor past its right and bottom edges: the far corner stays on the view's edge
                picBox.ScrollToRightBottom();
                int viewWidth, viewHeight;
                picBox.ImageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
                Assert.Equal(new PointF(viewWidth, viewHeight), ImageToView(picBox, 1000, 500));
            }
        }
    }
}
