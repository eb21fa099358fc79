/*
 * Draws part of an image, or of the image held by a PicBox, into a destination rectangle at a
 * percentage zoom centred on a focus point. Each drawing overload first paints the canvas
 * background over the whole destination. CalcSourceRectangle then picks the source area from the
 * destination size, zoom and focus, clips it to the image and canvas, and shrinks the destination
 * by reference in the same proportion. UtilDrawing.DrawImageF then copies that source area into
 * the shrunk destination. The background colour comes from the current document in SystemEnv, not
 * from the arguments.
 */
#region

using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

#endregion

namespace valsaVia.Render
{
    internal class FillWithCurImageHelper
    {
        /// <summary>
        ///     绘制当前图像到目标矩形上
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="pic">当前图像所在的PicBox</param>
        /// <param name="rDest">目标矩形（有效图像部分）</param>
        /// <param name="settings">FillWithCurrentImageExtension的参数</param>
        public static void DrawImage(Graphics g, IPicBox pic, RectangleF rDest, FillWithCurrentImageSettings settings)
        {
            // This overload does not check settings; the overload it calls does, and returns early
            // when settings is null.
            if (g == null || pic == null)
            {
                return;
            }

            // Passes on the PicBox's image and its own converter, so callers that hold only a
            // PicBox get the same background, clipping and drawing steps.
            DrawImage(g, pic.GetImage(), pic.ImageSpaceConverter, rDest, settings);
        }

        /// <summary>
        ///     绘制当前图像到目标矩形上
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="pic">当前图像所在的PicBox</param>
        /// <param name="imageSpaceConverter">图像空间转换器</param>
        /// <param name="rDest">目标矩形（有效图像部分）</param>
        /// <param name="settings">FillWithCurrentImageExtension的参数</param>
        public static void DrawImage(Graphics g, IPicBox pic, IImageSpaceConverter imageSpaceConverter, RectangleF rDest,
                                     FillWithCurrentImageSettings settings)
        {
            if (g == null || pic == null || settings == null)
            {
                return;
            }

            // The background must be painted before CalcSourceRectangle runs, because that call
            // may shrink rDest by reference; painting first leaves the full destination coloured
            // where the clipped image does not reach.
            DrawBackground(g, rDest);
            RectangleF rSrc = CalcSourceRectangle(imageSpaceConverter, settings, ref rDest);
            UtilDrawing.DrawImageF(g, pic.GetImage(), rDest, rSrc);
        }

        /// <summary>
        ///     绘制Bitmap到指定的Graphics
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="bmp">源对象</param>
        /// <param name="imageSpaceConverter">图像空间转换器</param>
        /// <param name="rDest">目标矩形（有效图像部分）</param>
        /// <param name="settings">FillWithCurrentImageExtension的参数</param>
        public static void DrawImage(Graphics g, Bitmap bmp, IImageSpaceConverter imageSpaceConverter, RectangleF rDest,
                                     FillWithCurrentImageSettings settings)
        {
            if (g == null || settings == null)
            {
                return;
            }

            DrawBackground(g, rDest);
            RectangleF rSrc = CalcSourceRectangle(imageSpaceConverter, settings, ref rDest);
            // Here rDest is the possibly shrunk rectangle and rSrc is the possibly clipped source,
            // so the image lands only where source pixels exist.
            UtilDrawing.DrawImageF(g, bmp, rDest, rSrc);
        }

        //计算实际的缩放系数
        private static double CalcActualZoomFactor(IPicBox pic, FillWithCurrentImageSettings settings)
        {
            double zoomPic = (pic.ImageSpaceConverter == null) ? 1 : pic.ImageSpaceConverter.ZoomFactor;
            double zoomSetting = settings.ZoomFactor / 100.0;
            return zoomSetting * zoomPic;
        }

        /// <summary>
        ///     根据源是否在目标内的关系来确定目标区域(是否包括背景色)和源区域。
        /// </summary>
        /// <param name="imageSpaceConverter">图像空间转换器</param>
        /// <param name="settings">FillWithCurrentImageExtension的参数</param>
        /// <param name="rDest">目标图像部分</param>
        /// <returns>源矩形</returns>
        private static RectangleF CalcSourceRectangle(IImageSpaceConverter imageSpaceConverter,
                                                      FillWithCurrentImageSettings settings, ref RectangleF rDest)
        {
            // ZoomFactor is a percentage, so 200 becomes 2.0 and halves the source size; with no
            // converter the view size is used as image size directly (a 100-wide destination at
            // 200 gives a 50-wide source).
            double actualZoom = settings.ZoomFactor / 100.0;
            double width = (imageSpaceConverter == null)
                               ? rDest.Width / actualZoom
                               : imageSpaceConverter.DistanceViewToImage(rDest.Width) / actualZoom;
            double height = (imageSpaceConverter == null)
                                ? rDest.Height / actualZoom
                                : imageSpaceConverter.DistanceViewToImage(rDest.Height) / actualZoom;

            // The source rectangle is centred on the focus point in image coordinates, so zooming
            // keeps the focus in the middle of the destination.
            RectangleF rSrc = UtilGraphic.CreateRectangleFAtCenter(new PointF((float)settings.FocusX, (float)settings.FocusY
                                                                   ), (float)width, (float)height);
            RectangleF rSrcOrg = rSrc;
            // A zero or negative size, as from an empty destination, gives an empty source and
            // skips all clipping.
            if (rSrc.Width <= 0 || rSrc.Height <= 0)
            {
                return RectangleF.Empty;
            }

            int imageWidth = 0, imageHeight = 0;
            // Like the width and height steps above, this step allows for a null converter; the
            // image size then stays empty.
            if (imageSpaceConverter != null)
            {
                imageSpaceConverter.GetImageSize(out imageWidth, out imageHeight);
            }
            // Image bounds start at the origin; intersecting them with the canvas box keeps only
            // the area that is both image and canvas.
            var rImage = new RectangleF(0, 0, imageWidth, imageHeight);
            //获取画布外框的范围
            RectangleF boxCanvas = GetCanvasBox(imageSpaceConverter);
            rImage.Intersect(boxCanvas);
            // When the whole source fits, rDest is left untouched and the source is used as it is.
            if (rImage.Contains(rSrc))
            {
                return rSrc;
            }

            rSrc.Intersect(rImage);
            // No overlap between the source and the usable image area gives an empty source.
            if (rSrc.Width <= 0 || rSrc.Height <= 0)
            {
                return RectangleF.Empty;
            }

            //根据源矩形与图像矩形的相交关系调整目标矩形( "面积等比例缩小"效果)
            //相交，应该调整 目标矩形
            double left = rDest.X + (rSrc.X - rSrcOrg.X) / rSrcOrg.Width * rDest.Width;
            double top = rDest.Y + (rSrc.Y - rSrcOrg.Y) / rSrcOrg.Height * rDest.Height;
            double w = rSrc.Width / rSrcOrg.Width * rDest.Width;
            double h = rSrc.Height / rSrcOrg.Height * rDest.Height;
            // The destination keeps the same share as the clipped source: source X -10, width 50
            // clipped to X 0, width 40, with destination X 0, width 100, gives left (0+10)/50*100
            // = 20 and width 40/50*100 = 80.
            rDest = new RectangleF((float)left, (float)top, (float)w, (float)h);

            return rSrc;
        }

        private static RectangleF AdjustDestinationRectangle(RectangleF rSrc, RectangleF rDest,
                                                             CanvasSettings canvasSettings)
        {
            return rDest;
        }

        //绘制背景
        private static void DrawBackground(Graphics g, RectangleF r)
        {
            IPicDocument doc = SystemEnv.GetInstance().CurrentPicDoc;
            // The background is only filled when a document is open and its canvas is not marked
            // transparent; otherwise the destination is left as it is.
            if (doc != null && !doc.ImageSettings.CanvasSettings.IsTransparent)
            {
                Color colorBk = SimpleColor.ToDotNetColor(doc.ImageSettings.CanvasSettings.BackColor);
                UtilDrawing.FillRectangle(g, r, colorBk);
            }
        }

        private static RectangleF GetCanvasBox(IImageSpaceConverter imageSpaceConverter)
        {
            // With no converter the box stays empty at the origin, so the intersection in
            // CalcSourceRectangle also becomes empty.
            var result = new RectangleF();
            if (imageSpaceConverter != null)
            {
                int x, y, width, height;
                imageSpaceConverter.GetCanvas(out x, out y, out width, out height);
                result = new RectangleF(x, y, width, height);
            }

            return result;
        }
    }
}
