/*
 * Fills an oval or rounded rectangle with image content while a clip of the same outline is
 * active, so anything drawn past the edge is cut off. Embedded-image fills take the drawer or
 * image stored under ImageResourceType.ShapeFill in a ShapeResourcesManager and either stretch or
 * tile it. Current-image fills pass a bitmap, or a picture box's image, to FillWithCurImageHelper.
 * The converter, or its zoom factor, goes to every drawing call so output follows the view's
 * scale.
 */
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    internal class ShapeRenderHelper
    {
        public static void FillOvalWithImageContent(System.Drawing.Graphics g, 
            IImageSpaceConverter imageSpaceConverter,
            System.Drawing.RectangleF r, 
            ShapeResourcesManager resManager, 
            FillSettings fillSettings)
        {
            // The clip covers only the using block. The AutoClipRegionSetter is disposed on
            // leaving the block, including through the breaks in the switch.
            using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, UtilDrawing.CreateGraphicsPathForOval(r)))
            {
                ImageFillType fillType = fillSettings.EmbeddedImage.ImageFillType;

                // Only Stretch and Tile draw anything. Any other ImageFillType leaves the clipped
                // area as it was.
                switch (fillType)
                {
                case ImageFillType.Stretch:
                    ImageDrawer stretchDrawer = null;
                    stretchDrawer = resManager.GetImageDrawer(ImageResourceType.ShapeFill);
                    // A null drawer skips the fill. This happens when the manager has no ShapeFill
                    // entry, or has one without a drawer.
                    if (stretchDrawer == null)
                    {
                        break;
                    }

                    stretchDrawer.Draw(g, r,
                        fillSettings.EmbeddedImage.Alpha,
                        fillSettings.EmbeddedImage.StretchSettings,
                        imageSpaceConverter.ZoomFactor);
                    break;
                case ImageFillType.Tile:

                    // The brush is built from the ShapeFill image, the tile settings and the zoom,
                    // and it is disposed after use. It fills the whole bounding rectangle, and the
                    // oval clip trims it to shape.
                    using (System.Drawing.Brush imgBrush = DrawHelper.CreateTextureBrush(
                        resManager.GetImage(ImageResourceType.ShapeFill),
                        fillSettings.EmbeddedImage.TileSettings,
                        imageSpaceConverter.ZoomFactor))
                    {
                        if (imgBrush != null)
                        {
                            g.FillRectangle(imgBrush, r);
                        }
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Follows the same flow as the oval version. The clip is a rounded-rectangle path built
        /// from cornerRadius, and tiling goes through FillRectangleWithBrush with the same radius.
        /// </summary>
        public static void FillRectangleWithImageContent(System.Drawing.Graphics g, 
            IImageSpaceConverter imageSpaceConverter,
            System.Drawing.RectangleF r,
            float cornerRadius,
            ShapeResourcesManager resManager, 
            FillSettings fillSettings)
        {
            using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, DrawHelper.CreateRoundRectPath(r, cornerRadius)))
            {
                ImageFillType fillType = fillSettings.EmbeddedImage.ImageFillType;

                switch (fillType)
                {
                case ImageFillType.Stretch:
                    ImageDrawer stretchDrawer = null;
                    stretchDrawer = resManager.GetImageDrawer(ImageResourceType.ShapeFill);
                    if (stretchDrawer == null)
                    {
                        break;
                    }

                    stretchDrawer.Draw(g, r,
                        fillSettings.EmbeddedImage.Alpha,
                        fillSettings.EmbeddedImage.StretchSettings,
                        imageSpaceConverter.ZoomFactor);
                    break;
                case ImageFillType.Tile:

                    using (System.Drawing.Brush imgBrush = DrawHelper.CreateTextureBrush(
                        resManager.GetImage(ImageResourceType.ShapeFill),
                        fillSettings.EmbeddedImage.TileSettings,
                        imageSpaceConverter.ZoomFactor))
                    {
                        DrawHelper.FillRectangleWithBrush(g, imgBrush, r, cornerRadius);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The bitmap overloads draw the given image directly. The picture-box overloads below
        /// fetch the image with GetImage, and when the picture box is null they do nothing, not
        /// even set the clip.
        /// </summary>
        public static void FillOvalWithCurrentImageContent(System.Drawing.Graphics g,
            IImageSpaceConverter imageSpaceConverter,
            System.Drawing.RectangleF r, 
            System.Drawing.Bitmap bmp,
            FillWithCurrentImageSettings settings)
        {
            using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, UtilDrawing.CreateGraphicsPathForOval(r)))
            {
                FillWithCurImageHelper.DrawImage(g, bmp, imageSpaceConverter, r, settings);                
            }
        }

        public static void FillOvalWithCurrentImageContent(System.Drawing.Graphics g,
            IImageSpaceConverter imageSpaceConverter,
            System.Drawing.RectangleF r,
            IPicBox picBox, 
            FillWithCurrentImageSettings settings)
        {
            if (picBox != null)
            {
                using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, UtilDrawing.CreateGraphicsPathForOval(r)))
                {
                    FillWithCurImageHelper.DrawImage(g, picBox.GetImage(), imageSpaceConverter, r, settings);                    
                }
            }
        }

        /// <summary>
        /// Rounded-rectangle counterpart of the oval bitmap overload. r and cornerRadius define the
        /// clip, and r is also the drawing rectangle passed to FillWithCurImageHelper.
        /// </summary>
        public static void FillRectangleWithCurrentImageContent(System.Drawing.Graphics g,
            IImageSpaceConverter imageSpaceConverter,
            System.Drawing.RectangleF r,
            float cornerRadius,
            System.Drawing.Bitmap bmp,
            FillWithCurrentImageSettings settings)
        {
            using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, DrawHelper.CreateRoundRectPath(r, cornerRadius)))
            {
                FillWithCurImageHelper.DrawImage(g, bmp, imageSpaceConverter, r, settings);                
            }
        }

        public static void FillRectangleWithCurrentImageContent(System.Drawing.Graphics g,
                    IImageSpaceConverter imageSpaceConverter,
                    System.Drawing.RectangleF r,
                    float cornerRadius,
                    IPicBox picBox,
                    FillWithCurrentImageSettings settings)
        {
            if (picBox != null)
            {
                using (AutoClipRegionSetter autoRegionSetter = new AutoClipRegionSetter(g, DrawHelper.CreateRoundRectPath(r, cornerRadius)))
                {
                    FillWithCurImageHelper.DrawImage(g, picBox.GetImage(), imageSpaceConverter, r, settings);
                }
            }        
        }
    }
}
