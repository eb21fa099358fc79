/*
 * Measures how much vertical space wrapped text needs and checks installed font names, using GDI+
 * measurement. CalcTextHeight splits the text into paragraphs. For each paragraph it calls
 * CalcParagraphHeight, which repeatedly measures the remaining text one line at a time.
 * Measurement uses a private copy of the caller's StringFormat built by
 * ConstructStringFormatForMeasurement. Extra paragraph spacing from the LineSpacing object is
 * added once at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Encapsulate some font operation. 字体操作的一些扩展方法
    /// </summary>
    public static class UtilFonts
    {
        #region FontExists
        /// <summary>
        /// Determines whether the specified font name exists.
        /// 检测指定名称的字体是否存在
        /// </summary>
        /// <param name="name">The font name.
        /// 字体名称
        /// </param>
        /// <returns><c>true</c> if font exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool FontExists(string name)
        {
            // Comparison ignores case, so "arial" matches a family named "Arial"; the loop stops
            // at the first match.
            bool exists = false;

            foreach (FontFamily ft in FontFamily.Families)
            {
                if (ft.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    exists = true;
                    break;
                }
            }
            
            return exists;
        }
        #endregion FontExists
        #region Line spacing.
        public static double CalcLineSpacing(Font ft)
        {
            // A new family is built from the font name. It is never disposed here, and an unknown
            // name will throw.
            FontFamily ftFamily = new FontFamily(ft.Name);

            // GetHeight already returns the font's line spacing, scaled from design units.
            return ft.GetHeight();
        }
        #endregion

        #region Measure
        public static double CalcTextHeight(
            Graphics g,
            Font ft,
            string text,
            double layoutWidth,
            double layoutHeight,
            StringFormat stringFormat,
            LineSpacing lineSpacingObject,
            double indent = 0,
            bool indentIncludeFirstParagraph = true)
        {
            double result = 0;
            // Missing graphics or font, empty text or a non-positive width all yield height 0
            // rather than an exception.
            if(g == null || ft == null || string.IsNullOrEmpty(text) || layoutWidth <= 0)
            {
                return 0;
            }

            double lineSpacing = CalcLineSpacing(ft);
            // Without a LineSpacing object the font's own spacing is used; otherwise it is scaled,
            // e.g. 20 with factor 1.5 gives 30 per wrapped line.
            double paraLineSpacing = lineSpacingObject == null ? lineSpacing : lineSpacing * lineSpacingObject.LineSpacingFactor;

            // The measurement format is a clone owned here, so disposing it leaves the caller's
            // format untouched.
            using(StringFormat sf = ConstructStringFormatForMeasurement(stringFormat))
            {
                bool isFirstPara = true;
                List<string> lstPara = UtilString.GetLines(text);
                foreach(var para in lstPara)
                {
                    // The indent is decided per paragraph, with the first-paragraph flag telling
                    // whether the first one gets it too.
                    double paraIndent = UtilDrawing.DetermineIndent(indent, isFirstPara, indentIncludeFirstParagraph);
                    double paraHeight = CalcParagraphHeight(g, ft, para, layoutWidth, layoutHeight, sf, paraLineSpacing, true, paraIndent);
                    result += paraHeight;

                    isFirstPara = false;
                }

                // Spacing goes only between paragraphs: 3 paragraphs with 4 before and 6 after
                // give (3 - 1) * 10 = 20.
                double paraSpace = CalcTotalParagraphSpacing(
                        lstPara.Count,
                        lineSpacingObject == null ? 0 : lineSpacingObject.BeforeParagraphSpacing,
                        lineSpacingObject == null ? 0 : lineSpacingObject.AfterParagraphSpacing);
                result += paraSpace;
            }
            
            return result;
        }

        public static StringFormat ConstructStringFormatForMeasurement(StringFormat stringFormat)
        {
            // Cloning lets the flags below be forced without changing the format the caller passed
            // in; the caller must dispose the returned object.
            StringFormat sf = stringFormat == null ? new StringFormat() : (StringFormat)stringFormat.Clone();

            sf.LineAlignment = StringAlignment.Near;

            // The caller's flags are replaced, not combined. LineLimit lays out only whole lines,
            // which is what makes the one-line-high boxes used for measuring fit exactly one line.
            sf.FormatFlags =
                StringFormatFlags.FitBlackBox |
                StringFormatFlags.MeasureTrailingSpaces |
                StringFormatFlags.LineLimit |
                StringFormatFlags.NoClip;

            sf.Trimming = StringTrimming.None;
            return sf;
        }

        public static SizeF MeasureString(Graphics g, string text, Font font, double layoutWidth, double indent, StringFormat stringFormat,
            out int charactersFitted,
            out bool isFitted)
        {
            if(indent < 0)
            {
                indent = 0;
            }

            // The box is one font height tall and narrowed by the indent, so at most one line is
            // measured.
            SizeF layoutSize = new SizeF((float)(layoutWidth - indent), font.Height);
            int linesFilled;
            SizeF sz = g.MeasureString(text, font, layoutSize, stringFormat, out charactersFitted, out linesFilled);

            // Both counts must be positive; a box too narrow for even one character reports not
            // fitted.
            isFitted = (charactersFitted > 0 && linesFilled > 0);

            return sz;
        }

        public static float MeasureEmptyLineHeight(Graphics g, Font font)
        {
            // A newline is measured so that an empty paragraph still takes one line of height.
            SizeF sz = g.MeasureString(Environment.NewLine, font);
            return sz.Height;
        }

        private static double CalcTotalParagraphSpacing(
            int paragraphNumbers,
            double beforeParagraphSpacing,
            double afterParagraphSpacing,
            bool includeHeadingAndTrailingSpace = false)
        {
            double result = 0;
            if(beforeParagraphSpacing > 0 || afterParagraphSpacing > 0)
            {
                if(!includeHeadingAndTrailingSpace)
                {
                    // Dropping one count turns paragraphs into gaps between them; a single
                    // paragraph then gets no spacing.
                    paragraphNumbers--;
                }

                if(paragraphNumbers < 0)
                {
                    paragraphNumbers = 0;
                }

                result = paragraphNumbers * (beforeParagraphSpacing + afterParagraphSpacing);
            }

            return result;
        }

        private static double CalcParagraphHeight(
            Graphics g,
            Font ft,
            string text,
            double layoutWidth,
            double layoutHeight,
            StringFormat stringFormat,
            double lineSpacing,
            bool measureEmptyLine = true,
            double indent = 0)
        {
            double result = 0;
            int txtLen = text.Length;
            int consumedLen = 0;
            SizeF layoutSize = new SizeF((float)layoutWidth, ft.Height);
            // Only the first line is narrowed by the indent; later lines use the full width.
            SizeF firstLayoutSize = new SizeF((float)(layoutWidth - indent), ft.Height);
            bool isFirstLine = true;
            if(string.IsNullOrEmpty(text))
            {
                // An empty paragraph counts as one blank line unless told otherwise.
                return measureEmptyLine ? MeasureEmptyLineHeight(g, ft) : 0;
            }
            do
            {
                int charactersFitted;
                int linesFilled;
                string fitText = text.Substring(consumedLen);

                //第一句考虑离开左边的空间.左边如果空间太多.一个字符都容纳不下,包括英文都换行.
                SizeF laySize = isFirstLine ? firstLayoutSize : layoutSize;
                // Each pass fits one line of what is left; e.g. 30 characters fitting 12 then 18
                // takes two passes.
                SizeF sz = g.MeasureString(fitText, ft, laySize, stringFormat, out charactersFitted, out linesFilled);
                consumedLen += charactersFitted;

                // Lines that are not last advance by the fixed line spacing, and only the final
                // line adds its measured height.
                if(consumedLen < txtLen)
                {
                    result += lineSpacing;
                }
                else
                {
                    result += sz.Height;
                }

                // Stopping when nothing fits keeps the loop from spinning forever on text wider
                // than the box.
                if(charactersFitted <= 0 || linesFilled <= 0)
                {
                    break;
                }

                isFirstLine = false;
            }
            while(consumedLen < txtLen);

            return result;
        }
        #endregion 
    }
}
