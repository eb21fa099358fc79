/*
 * Draws a shape or its text as a black mask into an off-screen bitmap, blurs the mask's alpha with
 * a shared Gaussian filter, and recolors it with the shadow color to produce a soft shadow bitmap.
 * Both public methods follow the same steps. They size the bitmap from the extent, scaled by the
 * shadow's size percentage, plus a margin, and place the shape inside that margin through an
 * image-space converter. Then they draw the mask, filter it and build a 32-bit bitmap. The out
 * margins tell callers how far the bitmap reaches left of and above the scaled shape. Shape
 * shadows read EffectSettings; text shadows read TextEffect and the text outline width.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    /// <summary>
    /// 带有柔滑效果的阴影生成器.
    /// </summary>
    public class SoftShadowCreator
    {
        /// <summary>
        /// A single filter serves every call. InitParameters resets it to each new bitmap's size
        /// and window before ProcessData, so the two calls must stay paired and in that order.
        /// </summary>
        private GaussianFilter _filter;

        public SoftShadowCreator()
        {
            this._filter = new GaussianFilter();
        }

        #region 方法 - 公共方法

        /// <summary>
        /// 根据指定图元创建一个阴影的位图.
        /// </summary>
        /// <param name="shape">指定图元.</param>
        /// <param name="styleSettings">图元样式集.</param>
        /// <param name="xShadowMargin">X轴方向上阴影边际，也即在位图创建时图元总是应该向左延伸的长度.</param>
        /// <param name="yShadowMargin">Y轴方向上阴影边际，也即在位图创建时图元总是应该向上延伸的长度.</param>
        /// <returns>返回创建的阴影位图.</returns>
        public Bitmap CreateShapeShadowBitmap(Shape shape, StyleSettings styleSettings, out double xShadowMargin, out double yShadowMargin)
        {
            Bitmap bmpShadow = null;
            // The outputs are zeroed first, so a null shape leaves defined margins alongside a
            // null bitmap.
            xShadowMargin = yShadowMargin = 0;

            if (shape == null)
            {
                return null;
            }

            /* 理论上，为了更好的显示阴影特效，应该开辟一块相对较大的内存来绘制图元和阴影.
             * 但是，在实际开辟一块较大内存的过程中，由于系统的内存不够，很多时候开辟内存不会成功.
             * 所以，为了解决内存不够的问题，真正开辟的大小是(图元宽度+yMargin+xMargin+corner,图元高度+xMargin+yMargin+corner)
             */
            SizeF szShadow, szShape; // szShadow是阴影的大小，szShape是位图的大小.
            // Example: an extent of 200x100 with Size 100 gives ratio 1. A line width of 2 and
            // BlurLevel 3 give a window of 7, a margin of 1+7+5=13 and a 226x126 bitmap.
            CalcShapeShadowSize(shape, styleSettings, out szShadow, out xShadowMargin, out yShadowMargin, out szShape);
            // CalcShapeShadowSize already produces whole-number sizes, so these casts drop
            // nothing.
            int szShadowX = (int)szShadow.Width;
            int szShadowY = (int)szShadow.Height;

            // The mask bitmap and its Graphics are disposed when the blocks end; only the
            // recolored bitmap built from the alpha array remains.
            using (Bitmap bmpMask = new Bitmap(szShadowX, szShadowY))
            {
                // 得到位图对应的画布，用来绘制图元.
                using (Graphics gMask = Graphics.FromImage(bmpMask))
                {
                    // 清空图上内容.
                    gMask.Clear(Color.Transparent);

                    // 初始化坐标系统变换.
                    ImageSpaceConverter converter = CreateImageSpaceConverter(shape, szShadow, xShadowMargin, yShadowMargin,
                                                                         (float)styleSettings.EffectSettings.ShadowSettings.ZoomFactor);

                    // 绘制遮罩.
                    shape.DrawShapeMask(gMask, converter, ShapeMaskType.BLACK);

                    // 过滤数据.
                    byte[,] vAlpha = UtilBitmap.GetAlphaFromBitmap(bmpMask);
                    // The window grows with blur level: BlurLevel 0 gives 1 and BlurLevel 3 gives
                    // 7.
                    int length = CalcShapeFilterWindowSize(shape);

                    this._filter.InitParameters(szShadowX, szShadowY, length);
                    // vAlpha, not a return value, is what is passed on to ConstructColorBlock2
                    // after filtering.
                    this._filter.ProcessData(vAlpha, (byte)0);

                    Color shadowColor = GetShapeShadowColor(shape);

                    // 重新构造位图.
                    bmpShadow = UtilBitmap.CreateBitmap32FromPixels(UtilColor.ConstructColorBlock2(vAlpha, shadowColor));
                }
            }
            return bmpShadow;
        }

        /// <summary>
        /// 根据指定的文本生成阴影位图.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="styleSettings">图元对象的样式集合.</param>
        /// <param name="xShadowMargin">生成阴影X方向上的边际.</param>
        /// <param name="yShadowMargin">生成阴影Y方向上的边际.</param>
        /// <returns>返回生成的阴影位图.</returns>
        public Bitmap CreateTextShadowBitmap(Shape shape, StyleSettings styleSettings, out double xShadowMargin, out double yShadowMargin)
        {
            Bitmap bmpShadow = null;
            xShadowMargin = yShadowMargin = 0;
            StyleSettings settings = styleSettings;

            if (shape == null)
            {
                return null;
            }

            SizeF szShadow, szShape;
            // Text sizing uses the shape formula, but takes the ratio from TextEffect and the pen
            // width from the text outline. A shape's text shadow and shape shadow can therefore
            // have different margins.
            CalcTextShadowSize(shape, settings, out szShadow, out xShadowMargin, out yShadowMargin, out szShape);
            int szShadowX = (int)szShadow.Width;
            int szShadowY = (int)szShadow.Height;

            using (Bitmap bmpMask = new Bitmap(szShadowX, szShadowY))
            {
                // 得到位图对应的画布，用来绘制图元.
                using (Graphics gMask = Graphics.FromImage(bmpMask))
                {
                    // 清空图上内容.
                    gMask.Clear(Color.Transparent);

                    ImageSpaceConverter converter = CreateImageSpaceConverter(shape, szShadow, xShadowMargin, yShadowMargin,
                                                                         (float)settings.TextEffect.ShadowSettings.ZoomFactor); // 初始化坐标系统变换.

                    shape.DrawTextMask(gMask, converter, settings, ShapeMaskType.BLACK); // 绘制遮罩.

                    // 过滤数据.
                    byte[,] vAlpha = UtilBitmap.GetAlphaFromBitmap(bmpMask);
                    // Here the window comes from the settings passed in rather than from the
                    // shape.
                    int length = CalcTextFilterWindowSize(settings);

                    this._filter.InitParameters(szShadowX, szShadowY, length);
                    this._filter.ProcessData(vAlpha, (byte)0);

                    Color shadowColor = GetTextShadowColor(settings);

                    // 重新构造位图.
                    bmpShadow = UtilBitmap.CreateBitmap32FromPixels(UtilColor.ConstructColorBlock2(vAlpha, shadowColor));
                }
            }
            return bmpShadow;

        }
        #endregion

        #region 方法 - 私有方法

        /// <summary>
        /// 创建图像坐标系转换器.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <param name="szFull">全尺寸位图大小.</param>
        /// <param name="xMargin">X方向上边际.</param>
        /// <param name="yMargin">Y方向上边际.</param>
        /// <param name="shadowFactor">阴影的放大系数.</param>
        /// <returns>返回创建得到的图像坐标系转换器.</returns>
        private ImageSpaceConverter CreateImageSpaceConverter(Shape shape, SizeF szFull, double xMargin, double yMargin, float shadowFactor)
        {
            // The converter covers exactly the bitmap's pixel size and zooms by the shadow's own
            // factor.
            ImageSpaceConverter converter = new ImageSpaceConverter((int)szFull.Width, (int)szFull.Height);
            converter.ZoomFactor = shadowFactor;

            // Shifts the display by the scaled extent origin minus the margin, so the margin lies
            // before the shape. For Extent.X 50, factor 1 and margin 13: 50-13+0.5=37.5 truncates
            // to 37, giving a position of -37. Adding 0.5 before the int cast rounds to nearest
            // only for non-negative values; negative ones truncate toward zero.
            int x = (int)(shape.Extent.X * shadowFactor - xMargin + 0.5);
            int y = (int)(shape.Extent.Y * shadowFactor - yMargin + 0.5);
            converter.SetDisplayPosition(-x, -y);

            return converter;
        }

        /// <summary>
        /// 获取图元阴影的颜色.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <returns>图元阴影的颜色.</returns>
        private Color GetShapeShadowColor(Shape shape)
        {
            // The color is read from the shape's own style settings.
            return SimpleColor.ToDotNetColor(shape.StyleSettings.EffectSettings.ShadowSettings.Color);
        }

        /// <summary>
        /// 获取文本阴影的颜色.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <returns>文本阴影的颜色.</returns>
        private Color GetTextShadowColor(Shape shape)
        {
            return SimpleColor.ToDotNetColor(shape.StyleSettings.TextEffect.ShadowSettings.Color);
        }

        /// <summary>
        /// 获取文本阴影的颜色.
        /// </summary>
        /// <param name="styleSettings">图元样式集合.</param>
        /// <returns>文本阴影的颜色.</returns>
        private Color GetTextShadowColor(StyleSettings styleSettings)
        {
            return SimpleColor.ToDotNetColor(styleSettings.TextEffect.ShadowSettings.Color);
        }

        /// <summary>
        /// 计算图元阴影的过滤窗口大小.
        /// </summary>
        /// <param name="shape">图元所有.</param>
        /// <returns>阴影的过滤窗口大小.</returns>
        private int CalcShapeFilterWindowSize(Shape shape)
        {
            // Always odd, 2*BlurLevel+1, so the window has a center pixel; BlurLevel 5 gives 11.
            return shape.StyleSettings.EffectSettings.ShadowSettings.BlurLevel * 2 + 1;
        }

        /// <summary>
        /// 计算文本阴影的过滤窗口大小.
        /// </summary>
        /// <param name="shape">图元对象.</param>
        /// <returns>文本阴影的过滤窗口大小.</returns>
        private int CalcTextFilterWindowSize(Shape shape)
        {
            return shape.StyleSettings.TextEffect.ShadowSettings.BlurLevel * 2 + 1;
        }

        /// <summary>
        /// 计算文本阴影的过滤窗口大小.
        /// </summary>
        /// <param name="styleSettings">图元样式集合.</param>
        /// <returns>文本阴影的过滤窗口大小.</returns>
        private int CalcTextFilterWindowSize(StyleSettings styleSettings)
        {
            // Same 2n+1 rule, read from the TextEffect of the settings passed in.
            return styleSettings.TextEffect.ShadowSettings.BlurLevel * 2 + 1;
        }

        /// <summary>
        /// 获取图元阴影在位图上的长宽和扩展的边界.
        /// </summary>
        /// <param name="shape">指定图元.</param>
        /// <param name="styleSettings">图元样式集合.</param>
        /// <param name="szShadow">阴影的大小.</param>
        /// <param name="xMargin">扩展出来的X方向上的边界.</param>
        /// <param name="yMargin">扩展出来的Y方向上的边界.</param>
        /// <param name="szShape">图元原始大小.</param>
        private void CalcShapeShadowSize(Shape shape, StyleSettings styleSettings, out SizeF szShadow, out double xMargin, out double yMargin, out SizeF szShape)
        {
            szShadow = new SizeF();
            xMargin = 0;
            yMargin = 0;
            szShape = new SizeF();

            // With either input null, every output stays at zero.
            if (shape == null || styleSettings == null)
            {
                return;
            }

            RectangleF rect = shape.Extent;
            // Size is a percentage: 150 makes the shadow 1.5 times the extent.
            double ratio1 = styleSettings.EffectSettings.ShadowSettings.Size / 100.0;

            double viewShapeWidth = rect.Width * ratio1;
            double viewShapeHeight = rect.Height * ratio1;
            szShape = new SizeF((float)viewShapeWidth, (float)viewShapeHeight);

            // Half the scaled line width is added because a stroke reaches half its width outside
            // the extent.
            double penWithHalf = UtilShape.GetActualLineWidth(styleSettings.LineSettings) * ratio1 / 2;
            int length = CalcShapeFilterWindowSize(shape);
            // The margin covers the stroke overhang, the full blur window and a fixed 5-pixel
            // reserve, and the same value is used for both axes.
            double xMargin1 = penWithHalf + length + 5;

            xMargin = xMargin1;
            yMargin = xMargin1;

            // The margin is added on both sides, then the non-negative total is rounded to the
            // nearest pixel by the +0.5 and int cast.
            double szw = (int)(viewShapeWidth + xMargin1 * 2 + 0.5);
            double szh = (int)(viewShapeHeight + xMargin1 * 2 + 0.5);
            szShadow = new SizeF((float)szw, (float)szh);
        }

        /// <summary>
        /// 计算文本阴影的大小.
        /// </summary>
        /// <param name="shape">指定图元对象.</param>
        /// <param name="szShadow">阴影大小.</param>
        /// <param name="xMargin">X方向上扩展的边界大小.</param>
        /// <param name="yMargin">Y方向上扩展的边界大小.</param>
        /// <param name="szShape">图元的大小.</param>
        private void CalcTextShadowSize(Shape shape, out SizeF szShadow, out double xMargin, out double yMargin, out SizeF szShape)
        {
            szShadow = new SizeF();
            xMargin = 0;
            yMargin = 0;
            szShape = new SizeF();

            if (shape == null)
            {
                return;
            }
            // Uses the shape's own style settings for the full overload.
            this.CalcTextShadowSize(shape, shape.StyleSettings, out szShadow, out xMargin, out yMargin, out szShape);
        }

        /// <summary>
        /// 计算文本阴影的大小.
        /// </summary>
        /// <param name="shape">指定图元对象.</param>
        /// <param name="styleSettings">图元样式集.</param>
        /// <param name="szShadow">阴影大小.</param>
        /// <param name="xMargin">X方向上扩展的边界大小.</param>
        /// <param name="yMargin">Y方向上扩展的边界大小.</param>
        /// <param name="szShape">图元的大小.</param>
        private void CalcTextShadowSize(Shape shape, StyleSettings styleSettings, out SizeF szShadow, out double xMargin, out double yMargin, out SizeF szShape)
        {
            szShadow = new SizeF();
            xMargin = 0;
            yMargin = 0;
            szShape = new SizeF();

            if (shape == null || styleSettings == null)
            {
                return;
            }

            RectangleF rect = shape.Extent;
            // Same percentage scaling as shapes, taken from the text shadow settings.
            double ratio1 = styleSettings.TextEffect.ShadowSettings.Size / 100.0;

            double viewWidth = rect.Width * ratio1;
            double viewHeight = rect.Height * ratio1;
            szShape = new SizeF((float)viewWidth, (float)viewHeight);

            double penLineWidthHalf = UtilShape.GetActualLineWidth(styleSettings.TextEffect.TextOutline) * ratio1 / 2;
            int length = CalcTextFilterWindowSize(styleSettings);
            // Same margin formula as for shapes, with the text outline width in place of the line
            // width.
            double xMargin1 = penLineWidthHalf + length + 5;

            xMargin = xMargin1;
            yMargin = xMargin1;

            double szw = (int)(viewWidth + xMargin1 * 2 + 0.5);
            double szh = (int)(viewHeight + xMargin1 * 2 + 0.5);
            szShadow = new SizeF((float)szw, (float)szh);
        }
        #endregion
    }
}
