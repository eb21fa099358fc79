/*
 * Paints a picture box's image and a document's shapes onto a Graphics, either to a target on
 * screen or into a new bitmap. The box first draws its image through DrawOnGraphics or
 * DrawRegionOnGraphics, then the document draws on top through an image-space converter built from
 * the box's image and canvas sizes, the document's canvas box and the target rectangle.
 * DocHelper.IsBackgroundTransparent decides the transparency flag, the bitmap pixel format and how
 * the background is cleared. Public methods that take a picBox do nothing, or return null, when it
 * is null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class PicBoxHelper
    {
        /// <summary>
        /// Draws only sourceRegion, placing the region's top-left corner at the Graphics origin
        /// instead of scaling the whole image into a client area.
        /// </summary>
        public static void DrawImageRegion(IPicBox picBox, IPicDocument picDoc, Graphics g,
                                           Rectangle sourceRegion)
        {
            if (picBox == null)
            {
                return;
            }

            bool transparentBackground = DocHelper.IsBackgroundTransparent(picDoc);

            picBox.DrawRegionOnGraphics(g, sourceRegion, transparentBackground);

            if (picDoc != null)
            {
                float x, y;
                // A new converter is filled from the box's converter, so setting ZoomFactor below
                // changes this copy and not picBox.ImageSpaceConverter.
                IImageSpaceConverter sc = new ImageSpaceConverter();
                {
                    sc.CopyFrom(picBox.ImageSpaceConverter);
                    // 缩放设为1，不缩放而是裁剪。
                    sc.ZoomFactor = 1f;
                    // The region's image corner is mapped to view coordinates; if that gives (40,
                    // 25), the shapes are shifted by (-40, -25) so that point lands at (0, 0).
                    sc.ImageToView(sourceRegion.X, sourceRegion.Y, out x, out y);
                    // Restoring in finally keeps the translation from staying on the caller's
                    // Graphics, even if Draw throws.
                    GraphicsState gs = g.Save();
                    try
                    {
                        g.TranslateTransform(-x, -y);
                        picDoc.Draw(g, sc, false);
                    }
                    finally
                    {
                        g.Restore(gs);
                    }
                }
            }
        }

        public static void DrawImage(IPicBox picBox, IPicDocument picDoc, Graphics g, Rectangle rClient)
        {
            if (picBox == null)
            {
                return;
            }

            // Shapes are scaled so that the canvas width fills rClient's width.
            IImageSpaceConverter sc = ConstructImageSpaceConverter(picBox, picDoc, rClient);
            bool transparentBackground = DocHelper.IsBackgroundTransparent(picDoc);

            picBox.DrawOnGraphics(g, rClient, transparentBackground);

            if (picDoc != null)
            {
                picDoc.Draw(g, sc, false);
            }
        }

        public static Bitmap CreateImageFromPicBox(IPicBox picBox, IPicDocument picDoc)
        {
            if (picBox == null || picDoc == null)
            {
                return null;
            }

            // Transparent documents get 32bpp ARGB to keep alpha; opaque ones use 24bpp RGB.
            PixelFormat pixelFormat = DocHelper.IsBackgroundTransparent(picDoc) ?
                                                                                    PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;

            return CreateImageFromPicBox(picBox, picDoc, pixelFormat);
        }

        /// <summary>
        /// Returns a new bitmap of the box's CanvasSize that the caller must dispose, or null when
        /// an argument is null or the canvas has no area.
        /// </summary>
        public static Bitmap CreateImageFromPicBox(IPicBox picBox, IPicDocument picDoc, PixelFormat pixelFormat)
        {
            Bitmap img = null;
            if (picBox == null || picDoc == null)
            {
                return null;
            }

            Size imgSize = picBox.CanvasSize;    // 宽度为零会引发异常，必须先检测合法性。

            if (imgSize.Width <= 0 || imgSize.Height <= 0)
            {
                return null;
            }

            // Only Format32bppArgb enables the transparent drawing path; every other format is
            // drawn opaque.
            bool transparencyNeeded = pixelFormat == PixelFormat.Format32bppArgb;

            img = new Bitmap(imgSize.Width, imgSize.Height, pixelFormat);

            using (Graphics g = Graphics.FromImage(img))
            {
                // The background is cleared first, then the canvas-sized DrawImage overload paints
                // the box and the shapes over it.
                FillWithBackGroundColor(g, picDoc);
                DrawImage(picBox, picDoc, g, transparencyNeeded);
            }
            // The source image's DPI is copied so that the snapshot reports the same resolution as
            // the box's image.
            SetImageInfo(picBox.GetImage(), img);
            return img;
        }

        public static void DrawBackgroundImage(IPicBox picBox,
                                               IPicDocument picDoc, Graphics g,
                                               Rectangle rClient)
        {
            if (picBox == null)
            {
                return;
            }

            if (picDoc != null)
            {
                ConstructImageSpaceConverter(picBox, picDoc, rClient);
            }
            bool transparentBackground = DocHelper.IsBackgroundTransparent(picDoc);

            picBox.DrawOnGraphics(g, rClient, transparentBackground);
        }

        /// <summary>
        /// Draws the document's shapes alone, with no box image; DrawBackgroundImage paints the
        /// image layer separately.
        /// </summary>
        public static void DrawShapes(IPicBox picBox, IPicDocument picDoc, Graphics g,
                                      Rectangle rClient)
        {
            if (picBox == null)
            {
                return;
            }

            IImageSpaceConverter sc = picDoc != null ? ConstructImageSpaceConverter(picBox, picDoc, rClient) : null;

            if (picDoc != null)
            {
                picDoc.Draw(g, sc, false);
            }
        }

        public static void DrawImage(IPicBox picBox, IPicDocument picDoc, Graphics g,
                                     Rectangle rClient, bool transparentBackground)
        {
            if (picBox == null)
            {
                return;
            }

            // Without a document no converter is built and only the box's image is drawn.
            IImageSpaceConverter sc = picDoc != null ? ConstructImageSpaceConverter(picBox, picDoc, rClient) : null;

            picBox.DrawOnGraphics(g, rClient, transparentBackground);

            if (picDoc != null)
            {
                picDoc.Draw(g, sc, false);
            }
        }

        public static void DrawImage(IPicBox picBox, IPicDocument picDoc, Graphics g)
        {
            if (picBox == null)
            {
                return;
            }

            Size sz = picBox.CanvasSize;
            // A rectangle at (0, 0) the size of the canvas makes the zoom width/width, that is 1.
            Rectangle rect = new Rectangle(0, 0, sz.Width, sz.Height);

            DrawImage(picBox, picDoc, g, rect);
        }

        public static void DrawImage(IPicBox picBox, IPicDocument picDoc, Graphics g,
                                     bool transparentBackground)
        {
            if (picBox == null)
            {
                return;
            }

            Size sz = picBox.CanvasSize;
            Rectangle rect = new Rectangle(0, 0, sz.Width, sz.Height);

            DrawImage(picBox, picDoc, g, rect, transparentBackground);
        }

        static IImageSpaceConverter ConstructImageSpaceConverter(
            IPicBox picBox, IPicDocument doc, Rectangle rClient)
        {
            IImageSpaceConverter sc = new ImageSpaceConverter();
            Size szImage = picBox.ImageSize;
            Size szCanvas = picBox.CanvasSize;
            // doc is dereferenced here, so callers must pass a non-null document.
            Rectangle rectCanvas = doc.ImageSettings.CanvasSettings.Box;

            sc.UpdateImageSize(szImage.Width, szImage.Height);
            sc.UpdateViewSize(rClient.Width, rClient.Height);
            sc.UpdateCanvas(rectCanvas.Left, rectCanvas.Top, rectCanvas.Width, rectCanvas.Height);
            sc.SetDisplayPosition(rClient.X, rClient.Y);

            if (rClient.Width > 0)
            {
                // Zoom follows width only: an 800-pixel-wide canvas drawn into a 400-pixel-wide
                // client gives 0.5. When rClient has no positive width, the converter keeps its
                // default zoom.
                sc.ZoomFactor = (float)rClient.Width / (float)szCanvas.Width;
            }

            return sc;
        }

        static void FillWithBackGroundColor(Graphics g, IPicDocument picDoc)
        {
            if (DocHelper.IsBackgroundTransparent(picDoc))
            {
                g.Clear(Color.Transparent);
                return;
            }
            // In this branch the document's canvas back color is converted to a System.Drawing
            // color and fills the whole surface.
            g.Clear(SimpleColor.ToDotNetColor(picDoc.ImageSettings.
                                                                                                 CanvasSettings.BackColor));
        }

        public static void SetImageInfo(Image imgSrc, Bitmap bmp)
        {
            // imgSrc must be non-null; its resolution is read directly.
            float hr = imgSrc.HorizontalResolution;
            float vr = imgSrc.VerticalResolution;

            // Under Mono a bitmap made in memory, a BMP or a JPEG without DPI has no resolution (0),
            // which SetResolution refuses; the target keeps its own then.
            if (hr > 0 && vr > 0)
                bmp.SetResolution(hr, vr);
        }
    }
}
