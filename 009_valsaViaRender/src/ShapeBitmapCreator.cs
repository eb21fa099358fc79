/*
 * Renders shapes into a new bitmap for pasting as a picture. The bitmap is sized to the shapes'
 * extent plus the configured margins and a shadow buffer on each side. It is cleared to a
 * transparent, canvas or configured colour. The graphics is then translated so the extent's
 * top-left corner lands just inside the margin and buffer. The settings and document given to the
 * constructor set the background and margins for every bitmap this instance creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Utility;
using System.Drawing.Imaging;

namespace valsaVia.Render
{
    /// <summary>
    /// 用于Shape Paste As Picture功能的Helper Class
    /// </summary>
    public class ShapeBitmapCreator
    {
        /// <summary>
        /// Supplies the margins, background colour and transparency choice for every bitmap this
        /// instance makes.
        /// </summary>
        ShapeAsPictureSettings _settings;
        /// <summary>
        /// May be null, in which case the canvas back colour option cannot apply and the configured
        /// back colour is used.
        /// </summary>
        IPicDocument _picDoc;

        public ShapeBitmapCreator(ShapeAsPictureSettings settings, IPicDocument picDoc)
        {
            _settings = settings;
            _picDoc = picDoc;
        }


        /// <summary>
        /// 创建图像
        /// </summary>
        /// <param name="vShapes"></param>
        /// <param name="imageType"></param>
        /// <returns></returns>
        public Bitmap CreateBitmapFromShapes(List<IShape> vShapes, ImageType imageType)
        {
            ImageSpaceConverter imageSpaceConverter = new ImageSpaceConverter();

            

            // A null or empty list yields null rather than an empty bitmap.
            if (vShapes == null || vShapes.Count <= 0)
                return null;


            

            //取得形状的外接矩形
            RectangleF rShapeExtent = UtilShape.CalcShapesExtents(vShapes);
            //根据paste as picture设置，计算背景图所需要的大小
            double shadowBuffer = CalcShadowBuffer(vShapes);
            //计算shape将显示位置相对于原图像所要产生的偏移
            int shapeLeftMove = (int)(_settings.Margin.Left + shadowBuffer + 0.5);
            // The shift is the margin plus the buffer, rounded to whole pixels. Example: a left
            // margin of 10 and a buffer of 5.656 give (int)(15.656 + 0.5) = 16.
            int shapeTopMove = (int)(_settings.Margin.Top + shadowBuffer + 0.5);
             
            //计算位于新图片内的shape所在的左上角坐标
            int shapeLeftInBitmap = (int)(rShapeExtent.X - shapeLeftMove);
            // This origin is removed by the transform. With an extent X of 100.4 and a shift of 16
            // it is (int)84.4 = 84, so a shape at x 100.4 is drawn at 16.4 in the bitmap.
            int shapeTopInBitmap = (int)(rShapeExtent.Y - shapeTopMove);

            //创建新图片
            Bitmap bmp = CreateEmptyBitmap(rShapeExtent, shadowBuffer, _settings.Margin, imageType);
            // The Graphics from AttainGraphics arrives already cleared to the background and is
            // disposed here, while the bitmap itself goes to the caller.
            using(Graphics g = AttainGraphics(bmp, imageType))
            {
                g.TranslateTransform(-shapeLeftInBitmap, -shapeTopInBitmap);
                //绘制图形
                foreach (IShape shape in vShapes)
                {
                    shape.Draw(g, imageSpaceConverter);
                }
            }
            

            return bmp;
        }

        /// <summary>
        /// 创建单个Shape对应的Bitmap图像
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="imageType"></param>
        /// <param name="marginLeft"></param>
        /// <param name="marginTop"></param>
        /// <returns></returns>
        public Bitmap CreateBitmapFromShape(IShape shape, ImageType imageType, out int marginLeft, out int marginTop)
        {
            // The out margins stay zero whenever null is returned.
            marginLeft = marginTop = 0;

            if (shape == null)
                return null;

            ImageSpaceConverter imageSpaceConverter = new ImageSpaceConverter();



            RectangleF rShapeExtent = UtilShape.CalcShapeExtents(shape);

            //根据paste as picture设置，计算背景图所需要的大小
            double shadowBuffer = CalcShadowBuffer(shape);
            //计算shape将显示位置相对于原图像所要产生的偏移
            rShapeExtent.X = (int)(rShapeExtent.X + 0.5);
            // Snapping the extent origin to whole pixels first makes marginLeft and marginTop the
            // exact pixel position of the extent inside the bitmap, which the caller receives.
            rShapeExtent.Y = (int)(rShapeExtent.Y + 0.5);
            marginLeft = (int)(_settings.Margin.Left + shadowBuffer + 0.5);
            marginTop = (int)(_settings.Margin.Top + shadowBuffer + 0.5);
           
            //计算需要平移的长度
            int shapeLeftInBitmap = (int)(rShapeExtent.X - marginLeft);
            int shapeTopInBitmap = (int)(rShapeExtent.Y - marginTop);


            //创建新图片
            Bitmap bmp = CreateEmptyBitmap(rShapeExtent, shadowBuffer, _settings.Margin, imageType);
             
            using (Graphics g = AttainGraphics(bmp, imageType))
            {
                g.TranslateTransform(-shapeLeftInBitmap, -shapeTopInBitmap);
                //绘制图形
                shape.Draw(g, imageSpaceConverter);
            }
            
            return bmp;
        }


        #region Bitmap和Graphics创建和初始化
        /// <summary>
        /// 创建图片
        /// </summary>
        /// <param name="rExt"></param>
        /// <param name="shadowBuffer"></param>
        /// <param name="margin"></param>
        /// <param name="imageType"></param>
        /// <returns></returns>
        private Bitmap CreateEmptyBitmap(RectangleF rExt, double shadowBuffer, Margin margin, ImageType imageType)
        { 
            // Only ImageType.Otherwise gets an alpha channel; every other type gets 24bpp RGB.
            PixelFormat pixFomat = (imageType == ImageType.Otherwise) ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            Size size = DetermineImageSize(rExt, shadowBuffer, margin);
            Bitmap bmp = new Bitmap(size.Width, size.Height, pixFomat);
            return bmp;
        }

        private Graphics AttainGraphics(Bitmap bmp, ImageType imageType)
        {
            // The caller owns the returned Graphics and must dispose it.
            Graphics g = Graphics.FromImage(bmp);
            UtilDrawing.SetHighQualityForGraphics(g);
            FillImageBackground(g, imageType);
            return g;
        }

        /// <summary>
        /// 计算生成图片的大小
        /// </summary>
        /// <param name="rExt">图形的Rect</param>
        /// <param name="shadowBuffer">图形阴影缓冲区Buffer</param>
        /// <param name="margin">页距设置</param>
        /// <returns></returns>
        private Size DetermineImageSize(RectangleF rExt, double shadowBuffer, Margin margin)
        {
            // Width is the extent plus both side margins plus the shadow buffer on each side,
            // rounded to the nearest pixel. For example, 200.3 + 10 + 10 + 2 × 5.656 gives
            // (int)(231.612 + 0.5) = 232.
            int nImgWidth = (int)(rExt.Width + margin.Left + margin.Right + shadowBuffer * 2 + 0.5);
            int nImgHei = (int)(rExt.Height + margin.Top + margin.Bottom + shadowBuffer * 2 + 0.5);
            return new Size(nImgWidth, nImgHei);
        }
        private Size DetermineImageSize(RectangleF rExt, double shadowBuffer)
        {
            return DetermineImageSize(rExt, shadowBuffer, _settings.Margin);
        }
        private void FillImageBackground(Graphics g, ImageType imageType)
        {
            Color bgColor;

            // The canvas back colour is used only when it is requested and a document is
            // available.
            if(_settings.UseCanvasBackColor && _picDoc!=null)
            {
                bgColor = SimpleColor.ToDotNetColor(_picDoc.ImageSettings.CanvasSettings.BackColor);
            }
            else
            {
                bgColor = SimpleColor.ToDotNetColor(_settings.BackColor);
            }

            // Transparency is honoured only for the 32bpp ARGB format, so 24bpp images always get
            // the solid colour.
            if (_settings.IsBackgroundTransparent && imageType == ImageType.Otherwise)
            {
                
                g.Clear(Color.Transparent);
            }
            else
            {
                
                g.Clear(bgColor);
            }
        }

        /// <summary>
        /// 计算列表所有shape阴影out buffer
        /// </summary>
        /// <param name="vShapes"></param>
        /// <returns></returns>
        private double CalcShadowBuffer(List<IShape> vShapes)
        {
            double maxShadowXOffset, maxShadowYOffset;
            UtilShape.CalcMaxShadowOffsetForShapes(vShapes, out maxShadowXOffset, out maxShadowYOffset);
             
            // The buffer is the larger of the two maximum offsets times about the square root of
            // two. For example, maximum offsets of 3 and 4 give 4 × 1.414 = 5.656.
            double max = maxShadowXOffset > maxShadowYOffset ? maxShadowXOffset : maxShadowYOffset;
            //根号2 = 1.414
            return max * 1.414;
        }

        /// <summary>
        /// 计算单个shape阴影out buffer
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        private double CalcShadowBuffer(IShape shape)
        {
            // Applies the same buffer rule as the list version to a single shape's shadow offsets.
            double maxShadowXOffset, maxShadowYOffset;
            UtilShape.CalcMaxShadowOffsetForShape(shape, out maxShadowXOffset, out maxShadowYOffset);

            double max = maxShadowXOffset > maxShadowYOffset ? maxShadowXOffset : maxShadowYOffset;
            //根号2 = 1.414
            return max * 1.414;
        }
        #endregion
    }
}
