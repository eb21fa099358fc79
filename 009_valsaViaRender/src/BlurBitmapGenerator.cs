/*
 * Builds a blurred bitmap for a shape's area. CreateBitmapForBlurRegion first asks
 * CalcSourceBitmapRegion for the source rectangle: the rounded bounding box of the shape's rotated
 * body box, grown to at least the filter's suggested size. It then reads those pixels from the
 * picture box, runs the Gaussian filter over them and passes the same pixel array on to be turned
 * into a bitmap. Null inputs, or a pixel count that does not match the rectangle, return null
 * instead of a bitmap.
 */
using System.Drawing;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
    // 指定区域模糊产生的新的位图
    internal class BlurBitmapGenerator
    {
        /// <summary>
        /// 创建用于模糊的指定区域作为入参的Bitmap
        /// </summary>
        /// <param name="picBox"></param>
        /// <param name="shape"></param>
        /// <param name="filter">高斯滤镜</param>
        /// <param name="blurValue"></param>
        /// <returns></returns>
        public static Bitmap CreateBitmapForBlurRegion(IPicBox picBox, IShape shape, GaussianFilter filter, int blurValue)
        {
            // 检查入参的合法性
            if (picBox == null || shape == null)
            {
                return null;
            }

            // 根据参数计算裁切区域
            Rectangle rSor = BlurBitmapGenerator.CalcSourceBitmapRegion(shape.BodyBox, shape.Rotation, filter, blurValue);

            int height = rSor.Height;
            int width  = rSor.Width;

            // 提取指定区域的像素
            Color[] pixels = picBox.GetPixels(rSor);

            // GetPixels must return exactly width*height colors. A null, short or long array
            // returns null rather than passing a mismatched buffer to the filter.
            if (pixels == null || pixels.Length != (width * height))
            {
                return null;
            }

            // 对图像进行模糊处理
            UtilFilters.ProcessPixels(filter, width, height, pixels);

            // 把处理后的像素点，创建出 Bitmap
            return UtilBitmap.CreateBitmapFromPixels(width, height, pixels);
        }

        /// <summary>
        /// 计算用于模糊的Bitmap是的范围
        /// </summary>
        /// <param name="rRegion"></param>
        /// <param name="rotation"></param>
        /// <param name="filter"></param>
        /// <param name="blurValue"></param>
        /// <returns></returns>
        public static Rectangle CalcSourceBitmapRegion(RectangleF rRegion, double rotation, GaussianFilter filter, int blurValue)
        {
            Rectangle r = Rectangle.Round(UtilShape.CalcRectangleExtent(rRegion, rotation));

            // The kernel length is odd and centred, so blurValue 3 gives 2*3+1 = 7. Only Width and
            // Height are raised to the suggested size while X and Y stay, so a small region grows
            // to the right and downward.
            int kl = blurValue * 2 + 1;
            int nSuggestValue = filter.CalcSuggestedImageSize(kl);

            if (r.Width < nSuggestValue)
            {
                r.Width = nSuggestValue;
            }

            if (r.Height < nSuggestValue)
            {
                r.Height = nSuggestValue;
            }

            return r;
        }
    }
}
