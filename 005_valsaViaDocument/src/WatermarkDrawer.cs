using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// Draws watermarks over the canvas: each watermark's shape, turned by its rotation and made
    /// see-through by its alpha, either once at its anchor position (with the anchor's offsets
    /// from the canvas edges) or tiled over the whole canvas.
    /// </summary>
    public class WatermarkDrawer
    {
        /// <summary>
        /// Draws every watermark of the group, first to last; a null group draws nothing.
        /// </summary>
        public void DrawWatermark(WatermarkInfoGroup watermarks, Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (watermarks == null || g == null || imageSpaceConverter == null)
            {
                return;
            }
            foreach (WatermarkInfo info in watermarks)
            {
                DrawWatermark(info, g, imageSpaceConverter);
            }
        }

        private void DrawWatermark(WatermarkInfo info, Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (info == null || info.ShapeInfo == null || info.ShapeInfo.Shape == null || info.PositionInfo == null)
            {
                return;
            }

            WatermarkShapeInfo shapeInfo = info.ShapeInfo;
            using (Bitmap bmp = CreateShapeBitmap(shapeInfo.Shape))
            {
                if (bmp == null)
                {
                    return;
                }

                // A text shape that sizes itself to its text keeps its size, so its zoom is applied
                // here; every other shape already has the zoomed size.
                double scale = 1.0;
                ShapeText text = shapeInfo.Shape as ShapeText;
                if (text != null && text.AutoSize && shapeInfo.ZoomFactor > 0)
                {
                    scale = shapeInfo.ZoomFactor;
                }
                SizeF size = new SizeF((float)(bmp.Width * scale), (float)(bmp.Height * scale));
                SizeF canvas = GetCanvasSize(imageSpaceConverter);

                List<PointF> centers = info.PositionInfo.PositionType == WatermarkPositionType.Tile
                    ? CalcTileCenters(info.PositionInfo.Tile, size, canvas)
                    : CalcAnchorCenters(info.PositionInfo.Anchor, size, canvas);

                using (ImageAttributes attributes = CreateAlphaAttributes(shapeInfo.Alpha))
                {
                    foreach (PointF center in centers)
                    {
                        DrawBitmapAt(g, imageSpaceConverter, bmp, center, size, shapeInfo.Rotation, attributes);
                    }
                }
            }
        }

        /// <summary>
        /// The shape drawn at its own size on a transparent bitmap that just holds its extent and, in
        /// whole pixels, the outer half of its line. A text that sizes itself is sized to its text
        /// first (a new one has no size yet).
        /// </summary>
        private static Bitmap CreateShapeBitmap(IShape shape)
        {
            UtilShape.CheckShapeAutoSizeForText(shape);
            RectangleF extent = UtilShape.CalcShapeExtents(shape);
            float lineHalf = (float)Math.Ceiling(UtilShape.GetActualLineWidth(shape.StyleSettings.LineSettings) / 2);
            extent.Inflate(lineHalf, lineHalf);
            int width = (int)Math.Ceiling(extent.Width);
            int height = (int)Math.Ceiling(extent.Height);
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.TranslateTransform(-extent.X, -extent.Y);
                shape.Draw(g, new ImageSpaceConverter());
            }
            return bmp;
        }

        /// <summary>
        /// The centre of the watermark placed at the anchor: at the named edge or corner of the
        /// canvas, moved inwards by the anchor's offsets (towards right and bottom for the centre).
        /// </summary>
        private static List<PointF> CalcAnchorCenters(AnchorSettings anchor, SizeF size, SizeF canvas)
        {
            List<PointF> centers = new List<PointF>();
            if (anchor == null || anchor.AnchorPosition == AnchorPosition.None)
            {
                return centers;
            }

            AnchorPosition position = anchor.AnchorPosition;
            double x, y;
            if (position == AnchorPosition.LeftTop || position == AnchorPosition.Left || position == AnchorPosition.LeftBottom)
            {
                x = anchor.XOffset + size.Width / 2.0;
            }
            else if (position == AnchorPosition.RightTop || position == AnchorPosition.Right || position == AnchorPosition.RightBottom)
            {
                x = canvas.Width - anchor.XOffset - size.Width / 2.0;
            }
            else
            {
                x = canvas.Width / 2.0 + anchor.XOffset;
            }

            if (position == AnchorPosition.LeftTop || position == AnchorPosition.Top || position == AnchorPosition.RightTop)
            {
                y = anchor.YOffset + size.Height / 2.0;
            }
            else if (position == AnchorPosition.LeftBottom || position == AnchorPosition.Bottom || position == AnchorPosition.RightBottom)
            {
                y = canvas.Height - anchor.YOffset - size.Height / 2.0;
            }
            else
            {
                y = canvas.Height / 2.0 + anchor.YOffset;
            }

            centers.Add(new PointF((float)x, (float)y));
            return centers;
        }

        /// <summary>
        /// The centres of the copies that cover the canvas: rows and columns one watermark plus the
        /// separation apart, starting at the offsets. In the diamond pattern every second row is
        /// moved by half a step.
        /// </summary>
        private static List<PointF> CalcTileCenters(TileDef tile, SizeF size, SizeF canvas)
        {
            List<PointF> centers = new List<PointF>();
            if (tile == null)
            {
                return centers;
            }

            double xStep = size.Width + Math.Max(0.0, tile.XSeparation);
            double yStep = size.Height + Math.Max(0.0, tile.YSeparation);
            if (xStep < 1.0 || yStep < 1.0)
            {
                return centers;
            }

            int row = 0;
            for (double top = tile.YOffset; top < canvas.Height; top += yStep, row++)
            {
                double shift = (tile.TilePattern == TilePattern.Diamond && row % 2 == 1) ? xStep / 2.0 : 0.0;
                // The row starts one step before the canvas so that a shifted row also covers the
                // left edge.
                for (double left = tile.XOffset + shift - xStep; left < canvas.Width; left += xStep)
                {
                    if (left + size.Width > 0 && top + size.Height > 0)
                    {
                        centers.Add(new PointF((float)(left + size.Width / 2.0), (float)(top + size.Height / 2.0)));
                    }
                }
            }
            return centers;
        }

        /// <summary>
        /// The canvas size of the converter; a converter that has no canvas yet gives the image
        /// size.
        /// </summary>
        internal static Size GetCanvasSize(IImageSpaceConverter imageSpaceConverter)
        {
            if (imageSpaceConverter.CanvasWidth > 0 && imageSpaceConverter.CanvasHeight > 0)
            {
                return new Size(imageSpaceConverter.CanvasWidth, imageSpaceConverter.CanvasHeight);
            }
            return new Size(imageSpaceConverter.ImageWidth, imageSpaceConverter.ImageHeight);
        }

        private static ImageAttributes CreateAlphaAttributes(int alpha)
        {
            float opacity = Math.Max(0, Math.Min(255, alpha)) / 255f;
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = opacity;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return attributes;
        }

        private static void DrawBitmapAt(Graphics g, IImageSpaceConverter imageSpaceConverter, Bitmap bmp,
            PointF centerInCanvas, SizeF size, double rotation, ImageAttributes attributes)
        {
            float xView, yView;
            imageSpaceConverter.CanvasToView(centerInCanvas.X, centerInCanvas.Y, out xView, out yView);
            float zoom = imageSpaceConverter.ZoomFactor;
            float width = size.Width * zoom;
            float height = size.Height * zoom;

            GraphicsState state = g.Save();
            try
            {
                g.TranslateTransform(xView, yView);
                g.RotateTransform((float)rotation);
                Rectangle dest = Rectangle.Round(new RectangleF(-width / 2f, -height / 2f, width, height));
                g.DrawImage(bmp, dest, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
            }
            finally
            {
                g.Restore(state);
            }
        }
    }
}
