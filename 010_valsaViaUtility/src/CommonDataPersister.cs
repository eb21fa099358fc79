/*
 * Saves settings objects into an XmlNode tree and reads them back, using UtilXML for every
 * attribute, child node and text value. Each settings type has a Save method and a Read method
 * that must use the same attribute and child names. Most Read methods fill an object the caller
 * already owns and return without doing anything when the node or the object is null. Nested
 * settings are written by appending a named child node and handing it to the next Save helper; on
 * read, the child is found again with SelectSingleNode or SelectNodes. Enum values are stored as
 * names through NameTypeConverter or ShortcutKeyHelper. The SimpleColor2 and Margin2 variants
 * store each value as a child element instead of an attribute. A few helpers turn rectangles into
 * text and back.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Every member is static and the class keeps no state, so the helpers can be called in any
    /// order. A Read method only understands what its matching Save method wrote under the same
    /// names.
    /// </summary>
    public class CommonDataPersister
    {
        #region >>> SimpleColor

        /// <summary>
        /// Writes the four channels as the attributes Alpha, R, G and B on the given node itself,
        /// not on a child. The int casts send the byte channels through the integer overload of
        /// SaveXMLAttrValue.
        /// </summary>
        public static void SaveSimpleColor(XmlNode node, SimpleColor data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Alpha", (int)data.Alpha);
            UtilXML.SaveXMLAttrValue(node, "R", (int)data.R);
            UtilXML.SaveXMLAttrValue(node, "G", (int)data.G);
            UtilXML.SaveXMLAttrValue(node, "B", (int)data.B);
        }

        /// <summary>
        /// Reads back what SaveSimpleColor wrote, passing 0 as the default for each channel. In an
        /// unchecked context, a hand-edited value outside 0 to 255 wraps when cast to byte rather
        /// than failing; for example, 300 becomes 44.
        /// </summary>
        public static void ReadSimpleColor(XmlNode node, SimpleColor data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Alpha = (byte)UtilXML.GetXMLAttrWithDefaultValue(node, "Alpha", 0);
            data.R = (byte)UtilXML.GetXMLAttrWithDefaultValue(node, "R", 0);
            data.G = (byte)UtilXML.GetXMLAttrWithDefaultValue(node, "G", 0);
            data.B = (byte)UtilXML.GetXMLAttrWithDefaultValue(node, "B", 0);
        }

        /// <summary>
        /// Uses a different layout from SaveSimpleColor: each channel becomes a child element named
        /// after it, written by UtilXML.SaveText. Data saved this way must be read with
        /// ReadSimpleColor2, because ReadSimpleColor looks only at attributes.
        /// </summary>
        public static void SaveSimpleColor2(XmlNode node, SimpleColor data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveText(node, "Alpha", (int)data.Alpha);
            UtilXML.SaveText(node, "R", (int)data.R);
            UtilXML.SaveText(node, "G", (int)data.G);
            UtilXML.SaveText(node, "B", (int)data.B);
        }

        /// <summary>
        /// Each SelectSingleNode returns null when that channel's child element is absent. That
        /// null is passed to GetNodeValueWithDefaultValue together with the default 0. The byte
        /// cast wraps out-of-range values in the same way as in ReadSimpleColor.
        /// </summary>
        public static void ReadSimpleColor2(XmlNode node, SimpleColor data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNode childNode = node.SelectSingleNode("Alpha");
            data.Alpha = (byte)UtilXML.GetNodeValueWithDefaultValue(childNode, 0);
            childNode = node.SelectSingleNode("R");
            data.R = (byte)UtilXML.GetNodeValueWithDefaultValue(childNode, 0);
            childNode = node.SelectSingleNode("G");
            data.G = (byte)UtilXML.GetNodeValueWithDefaultValue(childNode, 0);
            childNode = node.SelectSingleNode("B");
            data.B = (byte)UtilXML.GetNodeValueWithDefaultValue(childNode, 0);
        }

        #endregion

        #region >>> CheckerboardSettings

        /// <summary>
        /// Size is stored as an attribute. The two colors are sibling children that are both named
        /// Color, so only their document order, with Color1 first, tells them apart when they are
        /// read back.
        /// </summary>
        public static void SaveCheckerBoard(XmlNode node, CheckerboardSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Size", data.Size);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color1);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color2);
        }

        public static void ReadCheckerBoard(XmlNode node, CheckerboardSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Size = UtilXML.GetXMLAttrWithDefaultValue(node, "Size", 8);
            // The colors are reset before anything is read. If the node has too few Color
            // children, the board keeps the colors set by InitWithDefaultColor instead of values
            // left over from earlier use.
            data.InitWithDefaultColor();
            XmlNodeList nodeList = node.SelectNodes("Color");

            // Colors are read only when there are at least two Color children. With exactly one
            // child, neither color is read from XML, and any Color children after the second are
            // ignored.
            if (nodeList != null && nodeList.Count >= 2)
            {
                ReadSimpleColor(nodeList[0], data.Color1);
                ReadSimpleColor(nodeList[1], data.Color2);
            }
        }

        #endregion

        #region >>> Margin

        /// <summary>
        /// The float sides are widened to double so that the double overload of SaveXMLAttrValue is
        /// used. ReadMargin narrows them back to float.
        /// </summary>
        public static void SaveMargin(XmlNode node, Margin data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Left", (double)data.Left);
            UtilXML.SaveXMLAttrValue(node, "Top", (double)data.Top);
            UtilXML.SaveXMLAttrValue(node, "Right", (double)data.Right);
            UtilXML.SaveXMLAttrValue(node, "Bottom", (double)data.Bottom);
        }

        /// <summary>
        /// Narrowing to float keeps a saved float value exactly. However, a hand-edited attribute
        /// with more precision than a float holds, such as 0.123456789, comes back as the nearest
        /// float.
        /// </summary>
        public static void ReadMargin(XmlNode node, Margin data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Left = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Left", 0.0);
            data.Top = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Top", 0.0);
            data.Right = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Right", 0.0);
            data.Bottom = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Bottom", 0.0);
        }

        /// <summary>
        /// This overload creates the Margin itself. A null node returns a new Margin that no
        /// attribute has touched, so this overload never returns null.
        /// </summary>
        public static Margin ReadMargin(XmlNode node)
        {
            Margin margin = new Margin();

            if (node == null)
            {
                return margin;
            }

            margin.Left = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Left", 0.0);
            margin.Top = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Top", 0.0);
            margin.Right = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Right", 0.0);
            margin.Bottom = (float)UtilXML.GetXMLAttrWithDefaultValue(node, "Bottom", 0.0);
            return margin;
        }

        /// <summary>
        /// Uses the child-element layout, like SaveSimpleColor2: each side becomes a text child
        /// named Left, Top, Right or Bottom. Pair it with ReadMargin2, not ReadMargin.
        /// </summary>
        public static void SaveMargin2(XmlNode node, Margin data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveText(node, "Left", (double)data.Left);
            UtilXML.SaveText(node, "Top", (double)data.Top);
            UtilXML.SaveText(node, "Right", (double)data.Right);
            UtilXML.SaveText(node, "Bottom", (double)data.Bottom);
        }

        /// <summary>
        /// A missing side element gives a null child node, which is passed to
        /// GetNodeValueWithDefaultValue with the default 0.0. The result is then narrowed to float.
        /// </summary>
        public static void ReadMargin2(XmlNode node, Margin data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNode childNode = node.SelectSingleNode("Left");
            data.Left = (float)UtilXML.GetNodeValueWithDefaultValue(childNode, 0.0);
            childNode = node.SelectSingleNode("Top");
            data.Top = (float)UtilXML.GetNodeValueWithDefaultValue(childNode, 0.0);
            childNode = node.SelectSingleNode("Right");
            data.Right = (float)UtilXML.GetNodeValueWithDefaultValue(childNode, 0.0);
            childNode = node.SelectSingleNode("Bottom");
            data.Bottom = (float)UtilXML.GetNodeValueWithDefaultValue(childNode, 0.0);
        }

        #endregion

        #region >>> LineSpacing

        /// <summary>
        /// Two property names differ from their attribute names. BeforeParagraphSpacing is stored
        /// as SpacingBeforeParagraph, and AfterParagraphSpacing as SpacingAfterParagraph. Any
        /// rename on one side must be matched in ReadLineSpacing.
        /// </summary>
        public static void SaveLineSpacing(XmlNode node, LineSpacing data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "UseStandardLineSpacing", data.UseStandardLineSpacing);
            UtilXML.SaveXMLAttrValue(node, "LineSpacingFactor", data.LineSpacingFactor);
            UtilXML.SaveXMLAttrValue(node, "SpacingBeforeParagraph", data.BeforeParagraphSpacing);
            UtilXML.SaveXMLAttrValue(node, "SpacingAfterParagraph", data.AfterParagraphSpacing);
        }

        public static void ReadLineSpacing(XmlNode node, LineSpacing data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // The defaults passed in are true for the standard-spacing flag, 1.0 for the factor,
            // and 0.0 for both paragraph spacings.
            data.UseStandardLineSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "UseStandardLineSpacing", true);
            data.LineSpacingFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "LineSpacingFactor", 1.0);
            data.BeforeParagraphSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "SpacingBeforeParagraph", 0.0);
            data.AfterParagraphSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "SpacingAfterParagraph", 0.0);
        }

        #endregion

        #region >>> TextListSettings

        /// <summary>
        /// The list type is written as a name from NameTypeConverter. Only the settings block that
        /// matches that type is saved as a child. The other block, and every other list type,
        /// writes no child at all.
        /// </summary>
        public static void SaveTextListSettings(XmlNode node, TextListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "TextListType", NameTypeConverter.GetTextListType(data.TextListType));
            
            // There is no default branch, so any type other than Bulleted or Numbered leaves only
            // the TextListType attribute on the node.
            switch (data.TextListType)
            {
                case TextListType.Bulleted:
                    SaveBulletedListSettings(UtilXML.AppendChildNode(node, "BulletedListSettings"), data.BulletedListSettings);
                    break;

                case TextListType.Numbered:
                    SaveNumberedListSettings(UtilXML.AppendChildNode(node, "NumberedListSettings"), data.NumberedListSettings);
                    break;
            }
        }

        /// <summary>
        /// The type name has to be decoded first because it decides which child node to look for.
        /// An absent attribute passes string.Empty to GetTextListTypeByName, and whatever type that
        /// returns picks the branch.
        /// </summary>
        public static void ReadTextListSettings(XmlNode node, TextListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string typeString = UtilXML.GetXMLAttrWithDefaultValue(node, "TextListType", string.Empty);
            data.TextListType = NameTypeConverter.GetTextListTypeByName(typeString);

            switch (data.TextListType)
            {
                case TextListType.Bulleted:
                    ReadBulletedListSettings(node.SelectSingleNode("BulletedListSettings"), data.BulletedListSettings);
                    break;

                case TextListType.Numbered:
                    ReadNumberedListSettings(node.SelectSingleNode("NumberedListSettings"), data.NumberedListSettings);
                    break;

                // For any other list type no child is read, and both the bulleted and numbered
                // settings objects keep their current values.
                default:

                    break;
            }
        }

        /// <summary>
        /// SymbolChar is stored as its integer character code. The image bytes are written only for
        /// image bullets. The font settings are always appended as a CustomFontSettings child,
        /// whatever the bullet type.
        /// </summary>
        public static void SaveBulletedListSettings(XmlNode node, BulletedListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "ID", data.Id);
            string strV = NameTypeConverter.GetTextBulletType(data.BulletType);
            UtilXML.SaveXMLAttrValue(node, "BulletType", strV);
            UtilXML.SaveXMLAttrValue(node, "SymbolFont", data.SymbolFont);
            UtilXML.SaveXMLAttrValue(node, "SymbolChar", (int)data.SymbolChar);
            UtilXML.SaveXMLAttrValue(node, "Spacing", data.Spacing);
            UtilXML.SaveXMLAttrValue(node, "VerticalPosAdjustment", data.VerticalPosAdjustment);
            UtilXML.SaveXMLAttrValue(node, "SizeFactor", data.SizeFactor);

            if (data.BulletType == BulletType.Image)
            {
                // SaveBinaryData puts the image bytes inside a BulletImage child, and
                // ReadBulletedListSettings searches for that same name.
                UtilXML.SaveBinaryData(UtilXML.AppendChildNode(node, "BulletImage"), data.BulletImage.ImageData);
            }

            SaveCustomFontSettings(UtilXML.AppendChildNode(node, "CustomFontSettings"), data.CustomFontSettings);
        }

        /// <summary>
        /// The bullet type is decoded before the image check because it decides whether the
        /// BulletImage child is read at all. For every other bullet type, BulletImage.ImageData
        /// keeps its current value.
        /// </summary>
        public static void ReadBulletedListSettings(XmlNode node, BulletedListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // Guid.Empty is the ID default that is passed to UtilXML, matching the default used
            // for numbered lists.
            data.Id = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.Empty);
            string bulletTypeString = UtilXML.GetXMLAttrWithDefaultValue(node, "BulletType", string.Empty);
            data.BulletType = NameTypeConverter.GetTextBulletTypeByName(bulletTypeString);
            data.SymbolFont = UtilXML.GetXMLAttrWithDefaultValue(node, "SymbolFont", "Wingdings");
            // The stored integer code is cast back to char, mirroring the int cast in
            // SaveBulletedListSettings.
            data.SymbolChar = (char)UtilXML.GetXMLAttrWithDefaultValue(node, "SymbolChar", 108);
            data.Spacing = UtilXML.GetXMLAttrWithDefaultValue(node, "Spacing", 5.0);
            data.VerticalPosAdjustment = UtilXML.GetXMLAttrWithDefaultValue(node, "VerticalPosAdjustment", 0.0);
            data.SizeFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "SizeFactor", 100.0);

            if (data.BulletType == BulletType.Image)
            {
                XmlNode childNode = node.SelectSingleNode("BulletImage");
                data.BulletImage.ImageData = UtilXML.GetBinaryData(childNode);
            }

            ReadCustomFontSettings(node.SelectSingleNode("CustomFontSettings"), data.CustomFontSettings);
        }

        /// <summary>
        /// Uses the same ID, Spacing, VerticalPosAdjustment and SizeFactor attribute names as the
        /// bulleted settings, but has no image child. The numeral type is stored by name through
        /// NameTypeConverter.
        /// </summary>
        public static void SaveNumberedListSettings(XmlNode node, NumberedListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "ID", data.Id);
            string strV = NameTypeConverter.GetNumeralType(data.NumeralType);
            UtilXML.SaveXMLAttrValue(node, "NumeralType", strV);
            UtilXML.SaveXMLAttrValue(node, "Prefix", data.Prefix);
            UtilXML.SaveXMLAttrValue(node, "Appendix", data.Appendix);
            UtilXML.SaveXMLAttrValue(node, "IsUpperCase", data.IsUpperCase);
            UtilXML.SaveXMLAttrValue(node, "StartingNumber", data.StartingNumber);
            UtilXML.SaveXMLAttrValue(node, "Spacing", data.Spacing);
            UtilXML.SaveXMLAttrValue(node, "VerticalPosAdjustment", data.VerticalPosAdjustment);
            UtilXML.SaveXMLAttrValue(node, "SizeFactor", data.SizeFactor);

            SaveCustomFontSettings(UtilXML.AppendChildNode(node, "CustomFontSettings"), data.CustomFontSettings);
        }

        /// <summary>
        /// The defaults passed in are 1 for the starting number, true for upper case, and empty
        /// strings for Prefix and Appendix. The Spacing and SizeFactor defaults match those of the
        /// bulleted reader.
        /// </summary>
        public static void ReadNumberedListSettings(XmlNode node, NumberedListSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Id = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.Empty);
            string typeString = UtilXML.GetXMLAttrWithDefaultValue(node, "NumeralType", string.Empty);
            data.NumeralType = NameTypeConverter.GetNumeralTypeByName(typeString);
            data.Prefix = UtilXML.GetXMLAttrWithDefaultValue(node, "Prefix", string.Empty);
            data.Appendix = UtilXML.GetXMLAttrWithDefaultValue(node, "Appendix", string.Empty);
            data.IsUpperCase = UtilXML.GetXMLAttrWithDefaultValue(node, "IsUpperCase", true);
            data.StartingNumber = UtilXML.GetXMLAttrWithDefaultValue(node, "StartingNumber", 1);
            data.Spacing = UtilXML.GetXMLAttrWithDefaultValue(node, "Spacing", 5.0);
            data.VerticalPosAdjustment = UtilXML.GetXMLAttrWithDefaultValue(node, "VerticalPosAdjustment", 0.0);
            data.SizeFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "SizeFactor", 100.0);

            ReadCustomFontSettings(node.SelectSingleNode("CustomFontSettings"), data.CustomFontSettings);
        }

        #endregion

        #region >>> FirstLineIndent

        public static void SaveFirstLineIndent(XmlNode node, FirstLineIndent data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // Indent and IncludeFirstParagraph are plain attributes on the node itself, with no
            // child elements.
            UtilXML.SaveXMLAttrValue(node, "Indent", data.Indent);
            UtilXML.SaveXMLAttrValue(node, "IncludeFirstParagraph", data.IncludeFirstParagraph);
        }

        public static void ReadFirstLineIndent(XmlNode node, FirstLineIndent data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // Defaults passed in are 0.0 for the indent and true for including the first
            // paragraph.
            data.Indent = UtilXML.GetXMLAttrWithDefaultValue(node, "Indent", 0.0);
            data.IncludeFirstParagraph = UtilXML.GetXMLAttrWithDefaultValue(node, "IncludeFirstParagraph", true);
        }

        #endregion

        #region >>> CustomFontSettings

        /// <summary>
        /// The UseCustomSettings property is stored under the longer attribute name
        /// UseCustomFontSettings. FontStyle is stored by name through NameTypeConverter. The color
        /// goes into a Color child written by SaveSimpleColor.
        /// </summary>
        public static void SaveCustomFontSettings(XmlNode node, CustomFontSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "UseCustomFontSettings", data.UseCustomSettings);
            UtilXML.SaveXMLAttrValue(node, "FontName", data.FontName);
            UtilXML.SaveXMLAttrValue(node, "Style", NameTypeConverter.GetFontStyleName(data.FontStyle));
            SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);
        }

        public static void ReadCustomFontSettings(XmlNode node, CustomFontSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string strV = string.Empty;
            // Reads the flag from UseCustomFontSettings, the name SaveCustomFontSettings writes,
            // not the property name UseCustomSettings.
            data.UseCustomSettings = UtilXML.GetXMLAttrWithDefaultValue(node, "UseCustomFontSettings", false);
            data.FontName = UtilXML.GetXMLAttrWithDefaultValue(node, "FontName", string.Empty);
            strV = UtilXML.GetXMLAttrWithDefaultValue(node, "Style", string.Empty);
            data.FontStyle = NameTypeConverter.GetFontStyleByName(strV);
            // When the Color child is missing, the null node makes ReadSimpleColor return at once,
            // so data.Color keeps its previous channels.
            ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);
        }

        #endregion

        #region >>> AnchorSettings

        /// <summary>
        /// The anchor position is stored as a name, and the two offsets are stored as numbers.
        /// </summary>
        public static void SaveAnchorSettings(XmlNode node, AnchorSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string anchorPosition = NameTypeConverter.GetAnchorPositionName(data.AnchorPosition);
            UtilXML.SaveXMLAttrValue(node, "AnchorPosition", anchorPosition);
            UtilXML.SaveXMLAttrValue(node, "XOffset", data.XOffset);
            UtilXML.SaveXMLAttrValue(node, "YOffset", data.YOffset);
        }

        public static void ReadAnchorSettings(XmlNode node, AnchorSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // An empty string is the default passed in, and GetAnchorPositionByName decides which
            // position that maps to.
            string anchorPosition = UtilXML.GetXMLAttrWithDefaultValue(node, "AnchorPosition", "");
            data.AnchorPosition = NameTypeConverter.GetAnchorPositionByName(anchorPosition);
            data.XOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "XOffset", 0.0);
            data.YOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "YOffset", 0.0);
        }

        #endregion

        #region >>> TileDef

        /// <summary>
        /// The tile pattern is stored by name through NameTypeConverter. The offsets and
        /// separations are numeric attributes on the same node.
        /// </summary>
        public static void SaveTileDef(XmlNode node, TileDef data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string tilePattern = NameTypeConverter.GetTilePatternName(data.TilePattern);
            UtilXML.SaveXMLAttrValue(node, "TilePattern", tilePattern);
            UtilXML.SaveXMLAttrValue(node, "XOffset", data.XOffset);
            UtilXML.SaveXMLAttrValue(node, "YOffset", data.YOffset);
            UtilXML.SaveXMLAttrValue(node, "XSeparation", data.XSeparation);
            UtilXML.SaveXMLAttrValue(node, "YSeparation", data.YSeparation);
        }

        public static void ReadTileDef(XmlNode node, TileDef data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // As with the anchor position, an empty string is the default name handed to
            // GetTilePatternByName.
            string tilePattern = UtilXML.GetXMLAttrWithDefaultValue(node, "TilePattern", "");
            data.TilePattern = NameTypeConverter.GetTilePatternByName(tilePattern);
            data.XOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "XOffset", 0.0);
            data.YOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "YOffset", 0.0);
            data.XSeparation = UtilXML.GetXMLAttrWithDefaultValue(node, "XSeparation", 0.0);
            data.YSeparation = UtilXML.GetXMLAttrWithDefaultValue(node, "YSeparation", 0.0);
        }

        #endregion

        #region >>> Rectangle

        /// <summary>
        /// Rectangle is a struct and cannot be null, so only the node is checked. X and Y are
        /// stored under the names Left and Top.
        /// </summary>
        public static void SaveRectangle(XmlNode node, Rectangle data)
        {
            if (node == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Left", data.X);
            UtilXML.SaveXMLAttrValue(node, "Top", data.Y);
            UtilXML.SaveXMLAttrValue(node, "Width", data.Width);
            UtilXML.SaveXMLAttrValue(node, "Height", data.Height);
        }

        /// <summary>
        /// The struct is taken by ref so that the caller's variable is updated rather than a copy.
        /// On a null node the method returns before writing anything, and the caller's values stay
        /// as they were.
        /// </summary>
        public static void ReadRectangle(XmlNode node, ref Rectangle data)
        {
            if (node == null)
            {
                return;
            }

            data.X = UtilXML.GetXMLAttrWithDefaultValue(node, "Left", 0);
            data.Y = UtilXML.GetXMLAttrWithDefaultValue(node, "Top", 0);
            data.Width = UtilXML.GetXMLAttrWithDefaultValue(node, "Width", 0);
            data.Height = UtilXML.GetXMLAttrWithDefaultValue(node, "Height", 0);
        }

        /// <summary>
        /// 将矩形数据保存成一个字符串
        /// </summary>
        public static string SaveRectangleToString(RectangleF r)
        {
            return string.Format("{0} {1} {2} {3}", UtilConverter.ToStringE((double)r.X), UtilConverter.ToStringE((double)r.Y), UtilConverter.ToStringE((double)r.Width), UtilConverter.ToStringE((double)r.Height));
        }

        /// <summary>
        /// 从文本字符串中读取矩形数据，文本数据有四组，用空格或逗号分开的四个单精度浮点数据组成。例如：0, 0, 100, 100（表示左上角在坐标原点，宽100，高100的矩形）。
        /// </summary>
        public static bool ReadRectangleFromString(string strData, out RectangleF r)
        {
            // An out parameter must be assigned on every path. On a false result, r is left as an
            // empty RectangleF.
            r = new RectangleF();
            List<double> nums = ReadDoublesFromString(strData);

            // Exactly four numbers are required. For example, "0, 0, 100, 100" splits into four
            // pieces and succeeds. Three or five values return false, and so does a leading
            // separator, because it adds an empty first piece.
            if (nums == null || nums.Count != 4)
            {
                return false;
            }

            r.X = (float)nums[0];
            r.Y = (float)nums[1];
            r.Width = (float)nums[2];
            r.Height = (float)nums[3];
            return true;
        }

        /// <summary>
        /// 从文本字符串中读取离散类型数据，文本数据有N个以空格或逗号分开的数据组成。例如：15, 20, 300, 400
        /// </summary>
        public static List<double> ReadDoublesFromString(string strData)
        {
            List<double> nums = new List<double>();
            // Any run of spaces and commas is a single separator, so "0, 0" gives two pieces.
            Regex regEsp = new Regex(@"[ ,]+");
            // An empty input string still gives one empty piece, so the returned list holds one
            // entry, not zero.
            string[] valueStr = regEsp.Split(strData);

            for (int i = 0; i < (valueStr == null ? 0 : valueStr.Length); i++)
            {
                double v = UtilConverter.ToDoubleE(valueStr[i]);
                nums.Add(v);
            }

            return nums;
        }

        #endregion

        #region >>> GradientSettings

        /// <summary>
        /// BoundaryResizePercentage is stored under the shorter name BoundaryResize. The two end
        /// colors and the stop list go into separate children, with the stops nested under Blend.
        /// </summary>
        public static void SaveGradientSettings(XmlNode node, GradientSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string gradientTypeName = NameTypeConverter.GetGradientTypeName(data.GradientType);
            UtilXML.SaveXMLAttrValue(node, "Type", gradientTypeName);
            UtilXML.SaveXMLAttrValue(node, "Angle", data.Angle);
            UtilXML.SaveXMLAttrValue(node, "HorizontalOffset", data.HorizontalOffset);
            UtilXML.SaveXMLAttrValue(node, "VerticalOffset", data.VerticalOffset);
            UtilXML.SaveXMLAttrValue(node, "StartExtension", data.StartExtension);
            UtilXML.SaveXMLAttrValue(node, "EndExtension", data.EndExtension);
            UtilXML.SaveXMLAttrValue(node, "BoundaryResize", data.BoundaryResizePercentage);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "StartingColor"), data.StartingColor);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "EndingColor"), data.EndingColor);
            SaveBlend(UtilXML.AppendChildNode(node, "Blend"), data.GradientStops);
        }

        public static void ReadGradientSettings(XmlNode node, GradientSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // The default type name here is Linear, unlike the empty-string defaults used for
            // other enum names in this class.
            string typeString = UtilXML.GetXMLAttrWithDefaultValue(node, "Type", "Linear");
            data.GradientType = NameTypeConverter.GetGradientTypeByName(typeString);
            data.Angle = UtilXML.GetXMLAttrWithDefaultValue(node, "Angle", 0.0);
            data.HorizontalOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "HorizontalOffset", 0.0);
            data.VerticalOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "VerticalOffset", 0.0);
            data.StartExtension = UtilXML.GetXMLAttrWithDefaultValue(node, "StartExtension", 0.0);
            data.EndExtension = UtilXML.GetXMLAttrWithDefaultValue(node, "EndExtension", 0.0);
            data.BoundaryResizePercentage = UtilXML.GetXMLAttrWithDefaultValue(node, "BoundaryResize", 100.0);
            ReadSimpleColor(node.SelectSingleNode("StartingColor"), data.StartingColor);
            ReadSimpleColor(node.SelectSingleNode("EndingColor"), data.EndingColor);
            // The stops are read through the GradientSettings overload, so each one is registered
            // with AddGradientStop and the list is sorted afterwards. They are not copied straight
            // into GradientStops.
            ReadBlend(node.SelectSingleNode("Blend"), data);
        }

        /// <summary>
        /// Each non-null stop becomes a Stop child holding a Position attribute and a Color
        /// grandchild. Null entries are skipped, so a list containing nulls saves fewer stops than
        /// its Count.
        /// </summary>
        private static void SaveBlend(XmlNode node, List<GradientColorStop> data)
        {
            if (node == null || data == null)
            {
                return;
            }

            foreach (GradientColorStop item in data)
            {
                if (item == null)
                {
                    continue;
                }

                XmlNode newNode = UtilXML.AppendChildNode(node, "Stop");
                UtilXML.SaveXMLAttrValue(newNode, "Position", item.Position);
                SaveSimpleColor(UtilXML.AppendChildNode(newNode, "Color"), item.Color);
            }
        }

        /// <summary>
        /// Reads the stops into a new local list first, then registers each one on the settings
        /// object and sorts once at the end. If the Blend node is missing, the local list stays
        /// empty and only SortGradientStops runs.
        /// </summary>
        private static void ReadBlend(XmlNode node, GradientSettings data)
        {
            List<GradientColorStop> stops = new List<GradientColorStop>();
            ReadBlend(node, stops);

            foreach (GradientColorStop item in stops)
            {
                data.AddGradientStop(item.Color, item.Position);
            }

            data.SortGradientStops();
        }

        private static void ReadBlend(XmlNode node, List<GradientColorStop> data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNodeList nodeList = node.SelectNodes("Stop");

            if (nodeList == null)
            {
                return;
            }

            // The list is cleared only after the null checks pass, so a null Blend node leaves the
            // caller's list exactly as it was.
            data.Clear();

            foreach (XmlNode childNode in nodeList)
            {
                GradientColorStop item = new GradientColorStop();
                // The explicit double cast selects the double overload, so Position is read as a
                // double with 0.0 as its default.
                item.Position = UtilXML.GetXMLAttrWithDefaultValue(childNode, "Position", (double)0.0);
                // A Stop without a Color child keeps whatever color the GradientColorStop
                // constructor gave it.
                ReadSimpleColor(childNode.SelectSingleNode("Color"), item.Color);
                data.Add(item);
            }
        }

        #endregion

        #region >>> CanvasSettings

        /// <summary>
        /// The box goes through SaveRectangle in a Box child, and the background color is saved in
        /// a BackColor child.
        /// </summary>
        public static void SaveCanvas(XmlNode node, CanvasSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            SaveRectangle(UtilXML.AppendChildNode(node, "Box"), data.Box);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "BackColor"), data.BackColor);
        }

        public static void ReadCanvas(XmlNode node, CanvasSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // The rectangle is read into a local variable and assigned back as a whole, because
            // ReadRectangle needs a ref variable. With no Box child the local stays at zero, so
            // data.Box becomes an empty rectangle.
            Rectangle rect = new Rectangle();
            ReadRectangle(node.SelectSingleNode("Box"), ref rect);
            data.Box = rect;
            ReadSimpleColor(node.SelectSingleNode("BackColor"), data.BackColor);
        }

        #endregion

        #region >>> ImageFileNameFormat

        /// <summary>
        /// The auto file-name type and the image type are stored by name through NameTypeConverter.
        /// AutoNumberCounter is cast to double before it is saved.
        /// </summary>
        public static void SaveImageFileNameFormat(XmlNode node, ImageFileNameFormat data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Prefix", data.Prefix);
            UtilXML.SaveXMLAttrValue(node, "Appendix", data.Appendix);
            string dataFormat = NameTypeConverter.GetAutoFileNameTypeName(data.AutoFileNameType);
            UtilXML.SaveXMLAttrValue(node, "AutoFileNameType", dataFormat);
            UtilXML.SaveXMLAttrValue(node, "AutoNumberDigits", data.AutoNumberDigits);
            UtilXML.SaveXMLAttrValue(node, "AutoNumberCounter", (double)data.AutoNumberCounter);
            dataFormat = NameTypeConverter.GetImageTypeName(data.ImageType);
            UtilXML.SaveXMLAttrValue(node, "ImageType", dataFormat);
            UtilXML.SaveXMLAttrValue(node, "JpegQuality", data.JPEGQuality);
        }

        public static void ReadImageFileNameFormat(XmlNode node, ImageFileNameFormat data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // The defaults passed in are Image for the prefix, an empty appendix, 5 digits, the
            // IMG_PNG type name and a JPEG quality of 95.
            data.Prefix = UtilXML.GetXMLAttrWithDefaultValue(node, "Prefix", "Image");
            data.Appendix = UtilXML.GetXMLAttrWithDefaultValue(node, "Appendix", "");
            string dataFormat = UtilXML.GetXMLAttrWithDefaultValue(node, "AutoFileNameType", "");
            data.AutoFileNameType = NameTypeConverter.GetAutoFileNameTypeByName(dataFormat);
            data.AutoNumberDigits = UtilXML.GetXMLAttrWithDefaultValue(node, "AutoNumberDigits", 5);
            // The counter is read through the overload that its (uint)0 default selects, then
            // widened to ulong for the property.
            data.AutoNumberCounter = (ulong)UtilXML.GetXMLAttrWithDefaultValue(node, "AutoNumberCounter", (uint)0);
            dataFormat = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageType", "IMG_PNG");
            data.ImageType = NameTypeConverter.GetImageTypeByName(dataFormat);
            data.JPEGQuality = UtilXML.GetXMLAttrWithDefaultValue(node, "JpegQuality", 95);
        }

        #endregion

        #region >>> KeyData

        /// <summary>
        /// The modifier flags are stored as booleans named Ctrl, Alt and Shift. The main key is
        /// stored as text from ShortcutKeyHelper, which ReadKeyData parses back with
        /// GetNormalKeysFromString.
        /// </summary>
        public static void SaveKeyData(XmlNode node, KeyData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Ctrl", data.HasControlKey);
            UtilXML.SaveXMLAttrValue(node, "Alt", data.HasAltKey);
            UtilXML.SaveXMLAttrValue(node, "Shift", data.HasShiftKey);
            string dataFormat = ShortcutKeyHelper.GetTextForNormalKey(data.NormalKey);
            UtilXML.SaveXMLAttrValue(node, "NormalKey", dataFormat);
        }

        public static void ReadKeyData(XmlNode node, KeyData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            // Each modifier defaults to false, and an absent NormalKey passes string.Empty to
            // GetNormalKeysFromString.
            data.HasControlKey = UtilXML.GetXMLAttrWithDefaultValue(node, "Ctrl", false);
            data.HasAltKey = UtilXML.GetXMLAttrWithDefaultValue(node, "Alt", false);
            data.HasShiftKey = UtilXML.GetXMLAttrWithDefaultValue(node, "Shift", false);
            string dataFormat = UtilXML.GetXMLAttrWithDefaultValue(node, "NormalKey", string.Empty);
            data.NormalKey = ShortcutKeyHelper.GetNormalKeysFromString(dataFormat);
        }

        #endregion

        #region >>> ColorReplacementSettings

        /// <summary>
        /// The tolerance is stored on the node itself. Each item becomes its own Item child in list
        /// order and is filled by SaveColorReplacementItem.
        /// </summary>
        public static void SaveColorReplacementSettings(XmlNode node, ColorReplacementSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "ColorMatchingTolerance", data.ColorMatchingTolerance);

            foreach (ColorReplacementItem item in data.Items)
            {
                XmlNode nodeChild = UtilXML.AppendChildNode(node, "Item");
                SaveColorReplacementItem(nodeChild, item);
            }
        }

        public static void ReadColorReplacementSettings(XmlNode node, ColorReplacementSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.ColorMatchingTolerance = UtilXML.GetXMLAttrWithDefaultValue(node, "ColorMatchingTolerance", 10);
            // Once past the null check, the items are cleared before the Item query. Reading
            // therefore replaces the list instead of appending to it, even when the node has no
            // Item children.
            data.Items.Clear();
            XmlNodeList itemNodeList = node.SelectNodes("Item");

            if (itemNodeList == null)
            {
                return;
            }

            foreach (XmlNode itemNode in itemNodeList)
            {
                // A fresh item is created for each Item node, so a child missing one of its colors
                // leaves that color as the constructor set it.
                ColorReplacementItem item = new ColorReplacementItem();
                ReadColorReplacementItem(itemNode, item);
                data.Add(item);
            }
        }

        /// <summary>
        /// Each item stores its two colors in the children OriginalColor and NewColor.
        /// ReadColorReplacementItem looks up the same names, and a missing child leaves that color
        /// unchanged.
        /// </summary>
        public static void SaveColorReplacementItem(XmlNode node, ColorReplacementItem data)
        {
            if (node == null || data == null)
            {
                return;
            }

            SaveSimpleColor(UtilXML.AppendChildNode(node, "OriginalColor"), data.OriginalColor);
            SaveSimpleColor(UtilXML.AppendChildNode(node, "NewColor"), data.NewColor);
        }

        public static void ReadColorReplacementItem(XmlNode node, ColorReplacementItem data)
        {
            if (node == null || data == null)
            {
                return;
            }

            ReadSimpleColor(node.SelectSingleNode("OriginalColor"), data.OriginalColor);
            ReadSimpleColor(node.SelectSingleNode("NewColor"), data.NewColor);
        }

        #endregion
    }
}
