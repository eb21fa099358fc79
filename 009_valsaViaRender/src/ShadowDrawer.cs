/*
 * Draws text shadows and computes shadow offsets from a shadow's angle and distance. The
 * DrawTextShadow overloads return early when the shadow is off and shift the text rectangle or
 * centre by the offset, scaled by the view zoom. They then hand off to DrawTextPlainShadow, which
 * builds the text as a path and paints it entirely in the shadow colour. The offset helpers for
 * shapes and text use a zoom of 1, which gives offsets in image space.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    /// <summary>
    /// 阴影绘制及阴影偏移计算工具
    /// </summary>
    public class ShadowDrawer
    {
        /// <summary>
        /// 绘制文本阴影
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="imageSpaceConverter">IImageSpaceConverter</param>
        /// <param name="ft">Font</param>
        /// <param name="strText">String</param>
        /// <param name="outline">OutlineSettings</param>
        /// <param name="settings">ShadowSettings</param>
        /// <param name="rtl">TextRightToLeft</param>
        /// <param name="hAlign">TextHorizontalAlign</param>
        /// <param name="vAlign">TextVerticalAlign</param>
        /// <param name="r">RectangleF</param>
        public static void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, Font ft, string strText, OutlineSettings outline, ShadowSettings settings, TextRightToLeft rtl, TextHorizontalAlign hAlign, TextVerticalAlign vAlign, RectangleF r)
        {
            //step 2.1.if the shadow is to be drawn.
            if (settings.UseShadow == false)
                return;


            //绘制阴影


            double xOffset = 0, yOffset = 0;
            //计算阴影偏移
            CalcShadowOffset(settings, imageSpaceConverter.ZoomFactor,out xOffset, out yOffset);

            // RectangleF is a value type, so shifting r here does not move the caller's rectangle.
            r.Offset((float)xOffset, (float)yOffset);


            DrawTextPlainShadow(g, imageSpaceConverter, ft, strText, outline, settings, rtl, hAlign, vAlign, r);
        }

        /// <summary>
        /// In this centre-anchored variant, the offset moves the point the text path is centred on.
        /// </summary>
        public static void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, Font ft, string strText, OutlineSettings outline, ShadowSettings settings, TextRightToLeft rtl, PointF ptCenter)
        {
            if (settings.UseShadow == false)
                return;


            double xOffset, yOffset;
            CalcShadowOffset(settings, imageSpaceConverter.ZoomFactor, out xOffset, out yOffset);
            ptCenter.X += (float)xOffset;
            ptCenter.Y += (float)yOffset;

            DrawTextPlainShadow(g, imageSpaceConverter, ft, strText, outline, settings, rtl, ptCenter);
        }


        /// <summary>
        /// 绘制文本阴影
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="imageSpaceConverter">IImageSpaceConverter</param>
        /// <param name="ft">Font</param>
        /// <param name="strText">String</param>
        /// <param name="outline">OutlineSettings</param>
        /// <param name="settings">ShadowSettings</param>
        /// <param name="rtl">TextRightToLeft</param>
        /// <param name="ptCenter">PointF</param>
        public static void DrawTextPlainShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, Font ft, string strText, OutlineSettings outline, ShadowSettings settings, TextRightToLeft rtl, PointF ptCenter)
        {

            // The path is disposed once the stroke and fill are done.
            using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(strText, ft, rtl, ptCenter))
            {
                if (outline != null)
                {
                    // The copy leaves the caller's outline settings unchanged, while the rest of
                    // its settings are reused with the shadow colour.
                    OutlineSettings outline1 = new OutlineSettings();
                    outline1.CopyFrom(outline);
                    outline1.Color = settings.Color;

                    ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter, outline1);
                }

                // The fill comes after the stroke, so it paints over the inner part of the
                // outline. Both use the shadow colour, giving one solid silhouette.
                ShapeHelper.FillPath(g, path, settings.Color);
            }
        }

        public static void DrawTextPlainShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, Font ft, string strText, OutlineSettings outline, ShadowSettings settings, TextRightToLeft rtl, TextHorizontalAlign hAlign, TextVerticalAlign vAlign, RectangleF r)
        {
            // Same as the centred version, except the path is laid out inside r using the given
            // alignments.
            using (GraphicsPath path = DrawHelper.CreateStringPath(strText, ft, rtl, hAlign, vAlign, r))
            {
                if (outline != null)
                {
                    OutlineSettings outline1 = new OutlineSettings();
                    outline1.CopyFrom(outline);
                    outline1.Color = settings.Color;

                    ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter, outline1);
                }

                ShapeHelper.FillPath(g, path, settings.Color);
            }
        }



 

        /// <summary>
        /// Converts the polar shadow setting to x and y: the angle in degrees becomes radians, and
        /// its cosine and sine are scaled by Offset times zoomFactor. Example: Angle 45, Offset 10
        /// and zoomFactor 2 give about (14.14, 14.14); Angle 90 gives (0, 20), which points down
        /// because y grows downward in GDI+.
        /// </summary>
        public static void CalcShadowOffset(ShadowSettings settings, double zoomFactor, out double xOffset, out double yOffset)
        {
            xOffset = 0;
            yOffset = 0;

            double theta = UnitConverter.Degree2Radian(settings.Angle);
            xOffset = Math.Cos(theta) * settings.Offset * zoomFactor;
            yOffset = Math.Sin(theta) * settings.Offset * zoomFactor;
        }



        /// <summary>
        /// Shapes whose type does not support shadows get a zero offset.
        /// </summary>
        public static void CalcShapeShadowOffset(IShape shape, out double xOffset, out double yOffset)
        {
            xOffset = 0;
            yOffset = 0;

            if (ShapeTypeInfo.SupportShadow(shape))
            {
                CalcShadowOffset(shape.StyleSettings.EffectSettings.ShadowSettings, 1, out xOffset, out yOffset);
            }
        }



        /// <summary>
        /// There is no support check here; the text effect's shadow settings are read for any
        /// shape.
        /// </summary>
        public static void CalcTextShadowOffset(IShape shape, out double xOffset, out double yOffset)
        {
            xOffset = 0;
            yOffset = 0;

            CalcShadowOffset(shape.StyleSettings.TextEffect.ShadowSettings, 1, out xOffset, out yOffset);
        }
    }
}
