/*
 * Measures and draws the prefix symbol of a text list, which is either a bullet (a font glyph or
 * an image) or a generated number. CalcTextListSymbolSize returns the symbol size with the list
 * spacing, scaled by the converter's zoom, added to its width. DrawTextListSymbol first shifts y
 * by the zoomed vertical adjustment and then places the symbol to the left of x. Fonts built here
 * are created per call and disposed after measuring or drawing. SizeFactor values are percentages
 * of the text font size.
 */
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public static class TextBulletsHelper
    {
        /// <summary>
        /// We try to sample the million number of lines takes too much time. 
        /// </summary>
        private const int MaxSamplingLineNumbers = 30;

        /// <summary>
        /// Include bullets and numberings.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="text"></param>
        /// <param name="data"></param>
        /// <param name="fontText"></param>
        /// <returns></returns>
        public static SizeF CalcTextListSymbolSize(Graphics g, IImageSpaceConverter imageSpaceConverter, string text, TextListSettings data, Font fontText)
        {
            SizeF sizeBullets = new SizeF();

            // Null settings, or a list type other than bullets or numbering, give an empty size.
            if (data == null)
            {
                return sizeBullets;
            }
            switch (data.TextListType)
            {
                default:
                    break;
                case TextListType.tlBullets:
                    sizeBullets = CalcBulletSize(g, imageSpaceConverter, data.BulletedListSettings, fontText.Size);
                    break;
                case TextListType.tlNumbering:
                    sizeBullets = CalcNumberingSize(g, imageSpaceConverter, text, data.NumberedListSettings, fontText);
                    break;
            }

            return sizeBullets;
        }

        public static SizeF CalcBulletSize(Graphics g, IImageSpaceConverter imageSpaceConverter, BulletedListSettings data, float fontSize)
        {
            SizeF sizeBullet = new SizeF();
            if (data == null)
            {
                return sizeBullet;
            }
            // Unknown bullet types measure as zero, but the zoomed spacing is still added, so the
            // width becomes the spacing alone. The height never includes spacing.
            switch (data.BulletType)
            {
                default:
                    break;
                case BulletType.Symbol:
                    sizeBullet = CalcBulletSymbolSize(g, data, fontSize);
                    break;
                case BulletType.Image:
                    sizeBullet = CalcBulletImageSize(g, data, fontSize);
                    break;
            }
            double spacing = GetSpacingInViewCoord(data, imageSpaceConverter);
            sizeBullet.Width = (float) (sizeBullet.Width + spacing);
            return sizeBullet;
        }

        public static SizeF CalcNumberingSize(Graphics g, IImageSpaceConverter imageSpaceConverter, string text, NumberedListSettings data, Font fontText)
        {
            SizeF sizeBullets = new SizeF();
            // Null settings or NumeralType.VentNone give an empty size.
            if (data == null || data.NumeralType == NumeralType.VentNone)
            {
                return sizeBullets;
            }

            // 计算文本有多少行
            int lineNumber = UtilString.CalculateNumberOfLines(text);
            // Text with no lines needs no numbering width.
            if (lineNumber <= 0)
            {
                return sizeBullets;
            }

            // Only the first 30 labels are measured. For a 100-line text, indexes 0 through 29 are
            // measured and later labels do not affect the width.
            if (lineNumber > MaxSamplingLineNumbers)
            {
                lineNumber = MaxSamplingLineNumbers;
            }

            // One numbering font serves all the measured labels. Width and height are maximized
            // separately, so with labels 9. and 10. the width comes from 10. and the height from
            // whichever is taller.
            using (Font fontNumbering = ConstructNumberFont(data, fontText))
            {
                for (int i = 0; i < lineNumber; i++)
                {
                    // GetResultNumber maps the line index to the displayed number before the
                    // symbol text is generated.
                    int result = NumberedListSettings.GetResultNumber(i, data);
                    string strSymbol = NumberedListSymbolGenerator.GenerateSymbol(data, result);
                    SizeF szWithFontNumbering = g.MeasureString(strSymbol, fontNumbering);
                    if (szWithFontNumbering.Width > sizeBullets.Width)
                    {
                        sizeBullets.Width = szWithFontNumbering.Width;
                    }
                    if (szWithFontNumbering.Height > sizeBullets.Height)
                    {
                        sizeBullets.Height = szWithFontNumbering.Height;
                    }
                }
            }

            double spacing = GetSpacingInViewCoord(data, imageSpaceConverter);
            sizeBullets.Width = (float)(sizeBullets.Width + spacing);
            return sizeBullets;
        }

        public static void DrawTextListSymbol(Graphics g, IImageSpaceConverter imageSpaceConverter, int numbering, double x, double y, Font font, Color cr, TextListSettings data, SizeF szTextList, ShapeResourcesManager resManager)
        {
            // Nothing is drawn without a Graphics or when TextListSettings.HasTextList reports no
            // list. szTextList.Width is the band reserved to the left of x.
            if (g == null || !TextListSettings.HasTextList(data))
            {
                return;
            }
            switch (data.TextListType)
            {
                default:
                    break;
                case TextListType.tlBullets:
                    y = AdjustVerticalPosition(y, data.BulletedListSettings.VerticalPosAdjustment, imageSpaceConverter);
                    // The bullet's top-left corner is placed at x minus the reserved width, which
                    // is the left edge of the band.
                    PointF ptBullet = new PointF((float) (x - szTextList.Width), (float) y);
                    DrawBulletedListSymbol(g, imageSpaceConverter, ptBullet, data.BulletedListSettings, font.Size, cr, resManager);
                    break;
                case TextListType.tlNumbering:
                    y = AdjustVerticalPosition(y, data.NumberedListSettings.VerticalPosAdjustment, imageSpaceConverter);
                    // Numbers are passed x itself, and DrawNumberedListSymbol subtracts the
                    // spacing.
                    DrawNumberedListSymbol(g, imageSpaceConverter, numbering, x, y, data.NumberedListSettings, font, cr);
                    break;
            }
        }

        public static void DrawBulletSymbolAtCenter(Graphics g, Rectangle boundary, BulletedListSettings data, float fontSize, Color cr)
        {
            // Draws data.SymbolString centered in boundary in the symbol font. The color follows
            // DetermineColorForBulletedListSymbol.
            using (Font fnt = ConstructSymbolFont(data, fontSize))
            {
                string strSymbol = data.SymbolString;
                Color preferredColor = DetermineColorForBulletedListSymbol(data, cr);
                UtilDrawing.DrawTextAtCenter(g, boundary, fnt, strSymbol, preferredColor);
            }            
        }

        public static void DrawBulletImageAtCenter(Graphics g, Rectangle boundary, BulletedListSettings data, float fontSize)
        {
            // Decodes the image bytes on each call. The square's side is fontSize scaled by the
            // SizeFactor percentage, centered in boundary. Nothing is drawn for a non-image
            // bullet, empty image data or a font size that is not positive.
            if (data != null && data.BulletType == BulletType.Image && data.BulletImage != null && data.BulletImage.DataLength > 0 && fontSize > 0)
            {
                fontSize = AdjustFontSize(fontSize, data.SizeFactor);
                using (ImageStorage imgStorage = UtilImage.CreateImageStorageFromBinary(data.BulletImage.ImageData))
                {
                    RectangleF r = UtilGraphic.CreateRectangleFAtCenter((RectangleF)boundary, fontSize, fontSize);
                    UtilDrawing.FillImageInRegion(g, imgStorage.Image, r);
                }
            }
        }

        public static void DrawBulletImageAt(Graphics g, double x, double y, BulletedListSettings data, float fontSize, ShapeResourcesManager resManager)
        {
            // Unlike the centered version, the image comes from resManager's BulletImage resource,
            // while data.BulletImage is only checked for non-empty data. The square's top-left
            // corner is at (x, y).
            Image img = (resManager == null ? null : resManager.GetImage(ImageResourceType.BulletImage));
            if (img == null)
            {
                return;
            }

            if (data != null && data.BulletType == BulletType.Image && data.BulletImage != null && data.BulletImage.DataLength > 0 && fontSize > 0)
            {
                fontSize = AdjustFontSize(fontSize, data.SizeFactor);
                RectangleF region = new RectangleF((float) x, (float) y, fontSize, fontSize);
                UtilDrawing.FillImageInRegion(g, img, region);
            }
        }

        public static Color DetermineColorForNumberedListSymbol(NumberedListSettings data, Color preferredColor)
        {
            Color cr = preferredColor;
            // The custom font color replaces the preferred color only when UseCustomSettings is
            // set. Otherwise the text color passes through unchanged.
            if (data != null && data.CustomFontSettings.UseCustomSettings)
            {
                cr = SimpleColor.ToDotNetColor(data.CustomFontSettings.Color);
            }
            return cr;
        }

        public static Color DetermineColorForBulletedListSymbol(BulletedListSettings data, Color preferredColor)
        {
            Color cr = preferredColor;
            // Bullets follow the same rule as numbers: the custom color is used only when
            // UseCustomSettings is set.
            if (data != null && data.CustomFontSettings.UseCustomSettings)
            {
                cr = SimpleColor.ToDotNetColor(data.CustomFontSettings.Color);
            }
            return cr;
        }

        #region Private

        /// <summary>
        /// Symbol bullet.
        /// </summary>
        private static SizeF CalcBulletSymbolSize(Graphics g, BulletedListSettings data, float fontSize)
        {
            SizeF symbolSize = new SizeF();
            // Measures a single copy of SymbolChar.
            string symbol = new string(data.SymbolChar, 1);
            using (Font font = ConstructSymbolFont(data, fontSize))
            {
                symbolSize = g.MeasureString(symbol, font);
            }
            return symbolSize;
        }

        /// <summary>
        /// Image bullet.
        /// </summary>
        private static SizeF CalcBulletImageSize(Graphics g, BulletedListSettings data, float fontSize)
        {
            // Image bullets are square, so a 12 pixel font with SizeFactor 150 gives an 18 by 18
            // size.
            fontSize = AdjustFontSize(fontSize, data.SizeFactor);
            return new SizeF(fontSize, fontSize);
        }

        private static void DrawBulletedListSymbol(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF pt, BulletedListSettings data, float fontSize, Color cr, ShapeResourcesManager resManager)
        {
            // Unknown bullet types draw nothing.
            switch (data.BulletType)
            {
                default:
                    break;
                case BulletType.Symbol:
                    using (Font font = ConstructSymbolFont(data, fontSize))
                    {
                        string strSymbol = data.SymbolString;
                        Color preferredColor = DetermineColorForBulletedListSymbol(data, cr);
                        UtilDrawing.DrawString(g, strSymbol, pt, preferredColor, font);
                    }
                    break;
                case BulletType.Image:
                    DrawBulletImageAt(g, pt.X, pt.Y, data, fontSize, resManager);
                    break;

            }
        }

        private static void DrawNumberedListSymbol(Graphics g, IImageSpaceConverter imageSpaceConverter, int paragraphIndex, double x, double y, NumberedListSettings data, Font textFont, Color cr)
        {
            int result = NumberedListSettings.GetResultNumber(paragraphIndex, data);
            string strSymbol = NumberedListSymbolGenerator.GenerateSymbol(data, result);

            // Passes x minus the zoomed spacing, together with y, to DrawTextAtRightTop. This is
            // the same spacing that CalcNumberingSize added to the width.
            double spacing = GetSpacingInViewCoord(data, imageSpaceConverter);
            Color preferredColor = DetermineColorForNumberedListSymbol(data, cr);
            // A separate font is built only when ShouldUseCustomFont says so. Otherwise the
            // caller's text font is used as is and is not disposed here.
            if (ShouldUseCustomFont(data))
            {
                using (Font font = ConstructNumberFont(data, textFont))
                {
                    UtilDrawing.DrawTextAtRightTop(g, strSymbol, (float) (x - spacing), (float) y, preferredColor, font);
                }
            }
            else
            {
                UtilDrawing.DrawTextAtRightTop(g, strSymbol, (float) (x - spacing), (float) y, preferredColor, textFont);
            }
        }

        private static Font ConstructSymbolFont(BulletedListSettings data, float textFontSize)
        {
            // Returns null for null settings. The face is always SymbolFont and the size is in
            // pixels. The custom style applies only when UseCustomSettings is set.
            Font fnt = null;
            if (data != null)
            {
                CustomFontSettings customData = data.CustomFontSettings;
                string fontName = data.SymbolFont;
                FontStyle fontStyle = FontStyle.Regular;
                float fontSize = AdjustFontSize(textFontSize, data.SizeFactor);
                if (customData != null && customData.UseCustomSettings)
                {
                    fontStyle = customData.FontStyle;
                }
                fnt = new Font(data.SymbolFont, fontSize, fontStyle, GraphicsUnit.Pixel);
            }
            return fnt;
        }

        /// <summary>
        /// Only font family, font size for the custom font settings will be use. 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="textFont"></param>
        /// <returns></returns>
        private static Font ConstructNumberFont(NumberedListSettings data, Font textFont)
        {
            // Returns null for null settings.
            Font fnt = null;
            if (data != null)
            {
                CustomFontSettings customData = data.CustomFontSettings; 
                string fontName;
                float fontSize;
                FontStyle fontStyle = FontStyle.Regular;
                GraphicsUnit fontUnit = GraphicsUnit.Pixel;
                // Without a text font, the base is Arial, 12 pixels, regular, and SizeFactor is
                // not applied on this path.
                if (textFont == null)
                {
                    fontName = "Arial";
                    fontSize = 12;
                    fontStyle = FontStyle.Regular;
                }
                else
                {
                    fontName = textFont.Name;
                    fontSize = AdjustFontSize(textFont.Size, data.SizeFactor);
                    fontStyle = textFont.Style;
                    fontUnit = textFont.Unit;
                }

                // With custom settings on, a non-blank custom font name replaces the face and the
                // custom style replaces the text style. The size and unit still come from the text
                // font.
                if (data.CustomFontSettings != null && data.CustomFontSettings.UseCustomSettings)
                {
                    if (!string.IsNullOrWhiteSpace(data.CustomFontSettings.FontName))
                    {
                        fontName = data.CustomFontSettings.FontName; 
                    }
                    fontStyle = data.CustomFontSettings.FontStyle;
                 }
                fnt = new Font(fontName, fontSize, fontStyle, fontUnit);
            }

            return fnt;
        }

        /// <summary>
        /// If there is no image shape coordinate system has not been set, the view
        /// coordinate system will be used.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static double GetSpacingInViewCoord(NumberedListSettings data, IImageSpaceConverter imageSpaceCoverter)
        {
            // A null converter means a zoom of 1. For example, spacing 5 at zoom 2 yields 10 view
            // units.
            double zoomFactor = imageSpaceCoverter == null ? 1 : imageSpaceCoverter.ZoomFactor;
            return data.Spacing * zoomFactor;
        }

        private static double GetSpacingInViewCoord(BulletedListSettings data, IImageSpaceConverter imageSpaceCoverter)
        {
            double zoomFactor = imageSpaceCoverter == null ? 1 : imageSpaceCoverter.ZoomFactor;
            return data.Spacing * zoomFactor;
        }

        private static double AdjustVerticalPosition(double suggestedPosition, double adjustment, IImageSpaceConverter imageSpaceCoverter)
        {
            double lAdjusted;
            // A zero adjustment returns y unchanged. Otherwise y 100, adjustment 3 and zoom 1.5
            // give 104.5.
            if (UtilValue.IsZero(adjustment))
            {
                lAdjusted = suggestedPosition;
            }
            else
            {
                double zoomFactor = imageSpaceCoverter == null ? 1 : imageSpaceCoverter.ZoomFactor;
                lAdjusted = suggestedPosition + zoomFactor * adjustment;
            }
            return lAdjusted;
        }

        private static float AdjustFontSize(float originalFontSize, double sizeFactor)
        {
            float adjustedSize = originalFontSize;
            // SizeFactor is a percentage. Exactly 100 keeps the size, and 80 turns 15 into 12.
            if (!UtilValue.DoubleValueIdentical(sizeFactor, 100))
            {
                adjustedSize = (float)(originalFontSize * sizeFactor / 100);
            }
            return adjustedSize;
        }

        /// <summary>
        /// Returns true when custom settings are on or SizeFactor differs from 100, since either
        /// one changes the font away from the text font. Otherwise the text font is reused.
        /// </summary>
        private static bool ShouldUseCustomFont(NumberedListSettings data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.CustomFontSettings.UseCustomSettings)
            {
                return true;
            }
            return !UtilValue.DoubleValueIdentical(data.SizeFactor, 100);
        }
        #endregion
    }
}
