/*
 * Converts drawing data between objects and XML nodes, with a Save method that writes each kind of
 * settings and a Read method that restores it. Savers write scalar values as attributes and nested
 * objects as newly appended child elements. Readers find those children by the same ShapeId names,
 * falling back to defaults for anything absent, so a saver and its reader must agree on names and
 * nesting. Some readers return a new object, while others fill an object the caller already owns.
 * Lower-level pieces such as points, offsets, block text and jagged edges are composed by the
 * shape-level methods.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// Persist common data.
    /// </summary>
    public class PersistCommon
    {
        /// <summary>
        /// Writes the shape type name as an attribute, then appends a settings child and a
        /// block-text child. Unlike the readers, this method has no null check, so node, shape and
        /// shape.BlockText must be set. Each call appends new children, so calling it twice on one
        /// node leaves duplicates, and the reader only sees the first of each.
        /// </summary>
        public static void SaveShapeCommonData(XmlNode node, IShape shape)
        {
            UtilXML.SaveXMLAttrValue(node, ShapeId.eType, NameTypeConverter.GetShapeTypeName((ShapeType)shape.Type));

            ShapeSettingsPersister.SaveStyleSettings(UtilXML.AppendChildNode(node, ShapeId.eSettings), shape.StyleSettings);

            SaveBlockText(UtilXML.AppendChildNode(node, ShapeId.eBlockText), shape.BlockText);
        }

        /// <summary>
        /// Same layout as the shape saver but with no type attribute, so ReadShapeProperties can
        /// read nodes from either method. Neither argument is checked for null.
        /// </summary>
        public static void SaveShapeProperties(XmlNode node, ShapeProperties data)
        {
            ShapeSettingsPersister.SaveStyleSettings(UtilXML.AppendChildNode(node, ShapeId.eSettings), data.StyleSettings);

            SaveBlockText(UtilXML.AppendChildNode(node, ShapeId.eBlockText), data.BlockText);
        }

        /// <summary>
        /// Reads the first settings and block-text children, matching what SaveShapeCommonData
        /// appended. The type attribute is not read here. BlockText is always replaced.
        /// ReadBlockText returns a default-constructed BlockText when the child is missing, so a
        /// node with no block text clears any text the shape had.
        /// </summary>
        public static void ReadShapeCommonData(XmlNode node, IShape shape)
        {
            if (node == null || shape == null)
            {
                return;
            }

            XmlNode settingNode = node.SelectSingleNode(ShapeId.eSettings);
            // The settings node may be null when the child is absent. What happens then is up to
            // ReadStyleSettings. The existing StyleSettings object is filled in place, not
            // replaced.
            ShapeSettingsPersister.ReadStyleSettings(settingNode, shape.StyleSettings);

            XmlNode textNode = node.SelectSingleNode(ShapeId.eBlockText);
            shape.BlockText = ReadBlockText(textNode);
        }

        /// <summary>
        /// Reader paired with SaveShapeProperties. It returns early, leaving data untouched, when
        /// either argument is null. Like the shape reader, it always replaces BlockText with a new
        /// object.
        /// </summary>
        public static void ReadShapeProperties(XmlNode node, ShapeProperties data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNode settingNode = node.SelectSingleNode(ShapeId.eSettings);
            ShapeSettingsPersister.ReadStyleSettings(settingNode, data.StyleSettings);

            XmlNode textNode = node.SelectSingleNode(ShapeId.eBlockText);
            data.BlockText = ReadBlockText(textNode);
        }

        /// <summary>
        /// Group version of SaveShapeCommonData. shape.Type is passed straight to the name
        /// converter with no ShapeType cast. There is no null check.
        /// </summary>
        public static void SaveShapeGroupCommonData(XmlNode node, ShapeGroup shape)
        {
            UtilXML.SaveXMLAttrValue(node, ShapeId.eType, NameTypeConverter.GetShapeTypeName(shape.Type));

            ShapeSettingsPersister.SaveStyleSettings(UtilXML.AppendChildNode(node, ShapeId.eSettings), shape.StyleSettings);

            SaveBlockText(UtilXML.AppendChildNode(node, ShapeId.eBlockText), shape.BlockText);
        }

        /// <summary>
        /// Group version of ReadShapeCommonData, with the same early return and the same
        /// replacement of BlockText.
        /// </summary>
        public static void ReadShapeGroupCommonData(XmlNode node, ShapeGroup shape)
        {
            if (node == null || shape == null)
            {
                return;
            }

            XmlNode settingNode = node.SelectSingleNode(ShapeId.eSettings);
            ShapeSettingsPersister.ReadStyleSettings(settingNode, shape.StyleSettings);

            XmlNode textNode = node.SelectSingleNode(ShapeId.eBlockText);
            shape.BlockText = ReadBlockText(textNode);
        }

        /// <summary>
        /// Stores X and Y as attributes on the given node itself, not on a child, so the caller
        /// picks the element name. A null node is skipped silently.
        /// </summary>
        public static void SavePoint(XmlNode node, PointF data)
        {
            if (node == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eX, data.X);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eY, data.Y);
        }

        /// <summary>
        /// Returns (0, 0) when the node is null, and uses 0 for each missing attribute on its own.
        /// A node with only X=3 gives (3, 0). Values are read as double and narrowed to float.
        /// </summary>
        public static PointF ReadPoint(XmlNode node)
        {
            PointF data = new PointF();

            if (node != null)
            {
                data.X = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eX, 0d);
                data.Y = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eY, 0d);
            }

            return data;
        }

        /// <summary>
        /// Appends one point child per list entry, in list order. An empty list adds no children. A
        /// null list is skipped.
        /// </summary>
        public static void SavePoints(XmlNode node, List<PointF> data)
        {
            if (node == null || data == null)
            {
                return;
            }

            foreach (PointF p in data)
            {
                XmlNode subNode = UtilXML.AppendChildNode(node, ShapeId.ePoint);
                SavePoint(subNode, p);
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so reading into a non-empty list keeps
        /// the old points ahead of the new ones. SelectNodes yields matching children in document
        /// order, so the saved order comes back unchanged.
        /// </summary>
        public static void ReadPoints(XmlNode node, List<PointF> data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNodeList nodeList = node.SelectNodes(ShapeId.ePoint);
            foreach (XmlNode subNode in nodeList)
            {
                PointF p = ReadPoint(subNode);
                data.Add(p);
            }
        }

        /// <summary>
        /// Writes X, Y, Width and Height as four attributes on the node itself.
        /// </summary>
        public static void SaveExtent(XmlNode node, RectangleF data)
        {
            if (node == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eX, data.X);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eY, data.Y);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eWidth, data.Width);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eHeight, data.Height);
        }

        /// <summary>
        /// Returns an all-zero rectangle when the node is null. Each missing attribute falls back
        /// to 0 on its own, so a node with only Width=10 gives (0, 0, 10, 0).
        /// </summary>
        public static RectangleF ReadExtent(XmlNode node)
        {
            RectangleF data = new RectangleF();

            if (node != null)
            {
                data.X = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eX, 0d);
                data.Y = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eY, 0d);
                data.Width = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eWidth, 0d);
                data.Height = (float)UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHeight, 0d);
            }

            return data;
        }

        /// <summary>
        /// The side is stored by name through NameTypeConverter, and the position along that side
        /// as a number.
        /// </summary>
        public static void SaveBasePoint(XmlNode node, BoxBasePoint data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eBoxSide, NameTypeConverter.GetBoxSideName(data.Side));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eSidePosition, data.Position);
        }

        /// <summary>
        /// Returns a default-constructed BoxBasePoint for a null node. A missing side attribute
        /// passes an empty string to GetBoxSideByName, which decides the side. A missing position
        /// becomes 0.
        /// </summary>
        public static BoxBasePoint ReadBasePoint(XmlNode node)
        {
            BoxBasePoint data = new BoxBasePoint();

            if (node != null)
            {
                string sideName = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eBoxSide, "");
                data.Side = NameTypeConverter.GetBoxSideByName(sideName);
                data.Position = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eSidePosition, 0.0);
            }

            return data;
        }

        /// <summary>
        /// Rebuilds text content and formatting from the layout SaveBlockText writes. The three
        /// alignment names are read as attributes, the text from a child element's inner text, and
        /// margin, line spacing, indent and list settings from their own children. With a null node
        /// the default BlockText is returned.
        /// </summary>
        public static BlockText ReadBlockText(XmlNode node)
        {
            BlockText data = new BlockText();

            if (node != null)
            {
                // One string buffer is passed by ref to all three attribute reads in turn. Each
                // read is followed at once by its conversion, and that order keeps each converter
                // paired with its own attribute.
                string typeName = "";

                UtilXML.GetXMLAttrValue(node, ShapeId.eAlign, ref typeName);
                data.HorizontalAlign = NameTypeConverter.GetTextHorizontalAlignByName(typeName);
                UtilXML.GetXMLAttrValue(node, ShapeId.eVerticalAlign, ref typeName);
                data.VerticalAlign = NameTypeConverter.GetTextVerticalAlignByName(typeName);
                UtilXML.GetXMLAttrValue(node, ShapeId.eRightToLeft, ref typeName);
                data.RightToLeft = NameTypeConverter.GetTextRightToLeftByName(typeName);

                XmlNode textNode = node.SelectSingleNode(ShapeId.eText);
                // Text is only assigned when the child exists, so a missing text element keeps
                // whatever Text the new BlockText starts with.
                if (textNode != null)
                {
                    data.Text = textNode.InnerText;
                }

                XmlNode marginNode = node.SelectSingleNode(ShapeId.eMargin);
                // Margin is replaced by the returned object. Line spacing, indent and list
                // settings below are filled into the objects BlockText already holds.
                data.Margin = CommonDataPersister.ReadMargin(marginNode);

                CommonDataPersister.ReadLineSpacing(node.SelectSingleNode(ShapeId.eLineSpacing), data.LineSpacing);
                CommonDataPersister.ReadFirstLineIndent(node.SelectSingleNode(ShapeId.eFirstLineIndent), data.FirstLineIndent);
                CommonDataPersister.ReadTextListSettings(node.SelectSingleNode(ShapeId.eTextListSettings), data.TextListSettings);
            }

            return data;
        }

        /// <summary>
        /// Alignment values go out as name attributes, the text as a child element, and each
        /// formatting group as its own child, matching what ReadBlockText looks up.
        /// </summary>
        public static void SaveBlockText(XmlNode node, BlockText data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eAlign, NameTypeConverter.GetTextHorizontalAlignName(data.HorizontalAlign));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eVerticalAlign, NameTypeConverter.GetTextVerticalAlignName(data.VerticalAlign));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eRightToLeft, NameTypeConverter.GetTextRightToLeftName(data.RightToLeft));

            XmlNode childNode = UtilXML.AppendChildNode(node, ShapeId.eText);
            // The text is stored as element content, not as an attribute, and the XML writer
            // escapes markup characters on output.
            childNode.InnerText = data.Text;

            CommonDataPersister.SaveMargin(UtilXML.AppendChildNode(node, ShapeId.eMargin), data.Margin);
            CommonDataPersister.SaveLineSpacing(UtilXML.AppendChildNode(node, ShapeId.eLineSpacing), data.LineSpacing);
            CommonDataPersister.SaveFirstLineIndent(UtilXML.AppendChildNode(node, ShapeId.eFirstLineIndent), data.FirstLineIndent);
            CommonDataPersister.SaveTextListSettings(UtilXML.AppendChildNode(node, ShapeId.eTextListSettings), data.TextListSettings);
        }

        /// <summary>
        /// Stretch type and alignment are stored by name, the zoom factor as a number, and the
        /// offset in a child element.
        /// </summary>
        public static void SaveStretchSettings(XmlNode node, StretchSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eType, NameTypeConverter.GetImageStretchTypeName(data.StretchType));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eAlign, NameTypeConverter.GetAlignTypeName(data.Align));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eZoomFactor, data.ZoomFactor);

            SaveOffset(UtilXML.AppendChildNode(node, ShapeId.eOffset), data.Offset);
        }

        /// <summary>
        /// A missing zoom factor becomes 100.0. A missing offset child gives the default Offset
        /// from ReadOffset. A null node returns a default StretchSettings whose zoom comes from its
        /// own constructor.
        /// </summary>
        public static StretchSettings ReadStretchSettings(XmlNode node)
        {
            StretchSettings data = new StretchSettings();

            if (node != null)
            {
                string typeName = "";

                // The typeName buffer is shared with the align read that follows, as in
                // ReadBlockText, and each conversion uses the value just read.
                UtilXML.GetXMLAttrValue(node, ShapeId.eType, ref typeName);
                data.StretchType = NameTypeConverter.GetImageStretchTypeByName(typeName);
                UtilXML.GetXMLAttrValue(node, ShapeId.eAlign, ref typeName);
                data.Align = NameTypeConverter.GetAlignTypeByName(typeName);

                data.ZoomFactor = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eZoomFactor, 100.0);

                XmlNode offsetNode = node.SelectSingleNode(ShapeId.eOffset);
                data.Offset = ReadOffset(offsetNode);
            }

            return data;
        }

        /// <summary>
        /// Stores only the wrap mode name and an offset child. ReadTileSettings reads back the same
        /// two.
        /// </summary>
        public static void SaveTileSettings(XmlNode node, TileSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eWrapMode, NameTypeConverter.GetWrapModeName(data.WrapMode));
            SaveOffset(UtilXML.AppendChildNode(node, ShapeId.eOffset), data.Offset);
        }

        /// <summary>
        /// Returns a default TileSettings for a null node. Otherwise the wrap mode name goes
        /// through GetWrapModeByName and the offset is read from its child.
        /// </summary>
        public static TileSettings ReadTileSettings(XmlNode node)
        {
            TileSettings data = new TileSettings();

            if (node != null)
            {
                string typeName = "";

                UtilXML.GetXMLAttrValue(node, ShapeId.eWrapMode, ref typeName);
                data.WrapMode = NameTypeConverter.GetWrapModeByName(typeName);

                XmlNode offsetNode = node.SelectSingleNode(ShapeId.eOffset);
                data.Offset = ReadOffset(offsetNode);
            }

            return data;
        }

        /// <summary>
        /// Writes X and Y on the node itself. It is used for the offset children of stretch and
        /// tile settings.
        /// </summary>
        public static void SaveOffset(XmlNode node, Offset data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eX, data.X);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eY, data.Y);
        }

        /// <summary>
        /// Missing coordinates default to 0.0, and a null node gives a default-constructed Offset.
        /// </summary>
        public static Offset ReadOffset(XmlNode node)
        {
            Offset data = new Offset();

            if (node != null)
            {
                data.X = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eX, 0.0);
                data.Y = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eY, 0.0);
            }

            return data;
        }

        /// <summary>
        /// Cell size and the boundary flag are stored as attributes. The flag is saved from
        /// ConstrainCellsInBoundary under the eKeepCellsInBoundary name, and the reader maps it
        /// back the same way.
        /// </summary>
        public static void SavePixelationSettings(XmlNode node, IPixelationSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eCellSize, data.CellSize);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eKeepCellsInBoundary, data.ConstrainCellsInBoundary);
        }

        /// <summary>
        /// Fills the existing settings object. A missing cell size falls back to
        /// Constants.DefaultPixelationCellSize, and a missing boundary flag to false.
        /// </summary>
        public static void ReadPixelationSettings(XmlNode node, IPixelationSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.CellSize = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eCellSize, Constants.DefaultPixelationCellSize);
            data.ConstrainCellsInBoundary = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eKeepCellsInBoundary, false);
        }

        /// <summary>
        /// Holds a single attribute. The reader falls back to Constants.DefaultBlurValue.
        /// </summary>
        public static void SaveBlurSettings(XmlNode node, IBlurSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eBlurValue, data.BlurValue);
        }

        public static void ReadBlurSettings(XmlNode node, IBlurSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.BlurValue = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eBlurValue, Constants.DefaultBlurValue);
        }

        /// <summary>
        /// Both flip flags are stored as attributes, and each reads back as false when missing.
        /// </summary>
        public static void SaveFlipSettings(XmlNode node, FlipSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eHorizontalFlip, data.HorizontalFlip);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eVerticalFlip, data.VerticalFlip);
        }

        public static void ReadFlipSettings(XmlNode node, FlipSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.HorizontalFlip = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHorizontalFlip, false);
            data.VerticalFlip = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eVerticalFlip, false);
        }

        /// <summary>
        /// The offset is flattened into eXOffset and eYOffset attributes, not kept in a child
        /// element, so data.Offset must be non-null here.
        /// </summary>
        public static void SaveTextPosition(XmlNode node, TextPosition data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eTextPosition, NameTypeConverter.GetTextPositionTypeName(data.PositionType));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eXOffset, data.Offset.X);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eYOffset, data.Offset.Y);
        }

        /// <summary>
        /// Writes into data.Offset in place, so the Offset object must already exist. An empty or
        /// missing position name is handed to GetTextPositionTypeByName to pick the type.
        /// </summary>
        public static void ReadTextPosition(XmlNode node, TextPosition data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string typeName = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eTextPosition, string.Empty);
            data.PositionType = NameTypeConverter.GetTextPositionTypeByName(typeName);

            data.Offset.X = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eXOffset, 0.0);
            data.Offset.Y = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eYOffset, 0.0);
        }

        /// <summary>
        /// Unlike block text, the label text is stored as an attribute named by the literal "Text".
        /// Direction, rotation and flip go alongside it, and the margin is a child.
        /// </summary>
        public static void SaveLineLabel(XmlNode node, LineLabel data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Text", data.Text);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eRightToLeft, NameTypeConverter.GetTextRightToLeftName(data.RightToLeft));
            UtilXML.SaveXMLAttrValue(node, ShapeId.eRotateWithLine, data.RotateWithLine);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eIsFlipped, data.IsFlipped);

            CommonDataPersister.SaveMargin(UtilXML.AppendChildNode(node, ShapeId.eMargin), data.Margin);
        }

        /// <summary>
        /// A missing rotate-with-line attribute gives true, while a missing flip attribute gives
        /// false. A missing text gives an empty string. The margin object is replaced by whatever
        /// ReadMargin returns.
        /// </summary>
        public static void ReadLineLabel(XmlNode node, LineLabel data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Text = UtilXML.GetXMLAttrWithDefaultValue(node, "Text", "");

            data.RotateWithLine = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eRotateWithLine, true);

            string typeName = "";
            UtilXML.GetXMLAttrValue(node, ShapeId.eRightToLeft, ref typeName);
            data.RightToLeft = NameTypeConverter.GetTextRightToLeftByName(typeName);

            data.IsFlipped = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eIsFlipped, false);

            XmlNode marginNode = node.SelectSingleNode(ShapeId.eMargin);
            data.Margin = CommonDataPersister.ReadMargin(marginNode);
        }

        /// <summary>
        /// The unit is stored as its raw ID string. Style, line style and line ending are stored by
        /// converter name. Tick count and thickness are numeric, and text position is a child
        /// element.
        /// </summary>
        public static void SaveScaleBarSettings(XmlNode node, ScaleBarSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eUnit, data.UnitID);
            string name = NameTypeConverter.GetScaleBarStyleName(data.Style);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eStyle, name);
            name = NameTypeConverter.GetScaleLineStyleName(data.ScaleLineStyle);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eScaleLineStyle, name);
            name = NameTypeConverter.GetScaleLineEndingName(data.ScaleLineEnding);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eScaleLineEnding, name);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eTicNumbers, data.BarTicNumber);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eBarThickness, data.BarThickness);

            SaveTextPosition(UtilXML.AppendChildNode(node, ShapeId.eTextPosition), data.TextPosition);
        }

        /// <summary>
        /// Defaults for missing attributes: unit "Meter", tick count 1, and thickness
        /// Constants.DefaultScaleBarHeight. Missing style names become empty strings for the
        /// converters to map.
        /// </summary>
        public static void ReadScaleBarSettings(XmlNode node, ScaleBarSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.UnitID = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eUnit, "Meter");
            string style = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eStyle, string.Empty);
            data.Style = NameTypeConverter.GetScaleBarStyleByName(style);
            style = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eScaleLineStyle, string.Empty);
            data.ScaleLineStyle = NameTypeConverter.GetScaleLineStyleByName(style);
            style = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eScaleLineEnding, string.Empty);
            data.ScaleLineEnding = NameTypeConverter.GetScaleLineEndingByName(style);
            data.BarTicNumber = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eTicNumbers, 1);
            data.BarThickness = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eBarThickness, Constants.DefaultScaleBarHeight);

            // Fills the existing TextPosition. If the child is missing, ReadTextPosition returns
            // early and leaves its current values.
            ReadTextPosition(node.SelectSingleNode(ShapeId.eTextPosition), data.TextPosition);
        }

        /// <summary>
        /// Negative flag and rotation are attributes. Flip and color replacement each get a child
        /// element that the reader finds by the same names.
        /// </summary>
        public static void SaveImageSimpleOptions(XmlNode node, ImageSimpleOptions data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eIsNegative, data.IsNegative);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eRotation, data.Rotation);

            SaveFlipSettings(UtilXML.AppendChildNode(node, ShapeId.eFlip), data.ImageFlip);
            CommonDataPersister.SaveColorReplacementSettings(UtilXML.AppendChildNode(node, ShapeId.eColorReplacementSettings), data.ColorReplacementSettings);
        }

        /// <summary>
        /// Missing values give a non-negative image with 0.0 rotation. Flip and color-replacement
        /// objects are filled in place from their children.
        /// </summary>
        public static void ReadImageSimpleOptions(XmlNode node, ImageSimpleOptions data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.IsNegative = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eIsNegative, false);
            data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eRotation, 0.0);

            ReadFlipSettings(node.SelectSingleNode(ShapeId.eFlip), data.ImageFlip);
            CommonDataPersister.ReadColorReplacementSettings(node.SelectSingleNode(ShapeId.eColorReplacementSettings), data.ColorReplacementSettings);
        }

        /// <summary>
        /// Type name plus width and height from data.Size, all stored as attributes on the node.
        /// </summary>
        public static void SaveAssoicatedShape(XmlNode node, AssociatedShapeInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string typeName = NameTypeConverter.GetAssociatedShapeTypeName(data.AssociatedShapeType);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eType, typeName);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eWidth, data.Size.Width);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eHeight, data.Size.Height);
        }

        /// <summary>
        /// Width and height are read with a 0 default, then narrowed to float to build a new SizeF.
        /// A node with only Width=40 gives a size of (40, 0).
        /// </summary>
        public static void ReadAssoicatedShape(XmlNode node, AssociatedShapeInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string typeName = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eType, "");
            data.AssociatedShapeType = NameTypeConverter.GetAssociatedShapeTypeByName(typeName);
            double width = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eWidth, 0.0f);
            double height = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHeight, 0.0f);
            data.Size = new SizeF((float)width, (float)height);
        }

        /// <summary>
        /// Stores the three witness-line flags, the four start and end lengths, and both angles as
        /// attributes on one node.
        /// </summary>
        public static void SaveWitnessLine(XmlNode node, DimensionWitnessLine data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eHasWitnessLine, data.HasWitnessLine);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eKeepSameLength, data.KeepSame);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eVerticalToMainLine, data.KeepVertical);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eStartLeft, data.StartLeft);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eStartRight, data.StartRight);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eEndLeft, data.EndLeft);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eEndRight, data.EndRight);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eAngle, data.Angle);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eAngle2, data.Angle2);
        }

        /// <summary>
        /// Missing values take these defaults: all three flags true, each length 8.0, and the first
        /// angle 90.0.
        /// </summary>
        public static void ReadWitnessLine(XmlNode node, DimensionWitnessLine data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.HasWitnessLine = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHasWitnessLine, true);
            data.KeepSame = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eKeepSameLength, true);
            data.KeepVertical = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eVerticalToMainLine, true);

            data.StartLeft = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eStartLeft, 8.0);
            data.StartRight = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eStartRight, 8.0);
            data.EndLeft = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eEndLeft, 8.0);
            data.EndRight = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eEndRight, 8.0);
            data.Angle = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eAngle, 90.0);
            // The fallback for Angle2 is the Angle just read, so this line must stay after the
            // Angle read. With Angle=45 and no Angle2, both are 45. With neither present, both are
            // 90.
            data.Angle2 = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eAngle2, data.Angle);
        }

        /// <summary>
        /// Each of the four sides goes to its own named child through SaveJaggedLineData. The
        /// reader looks the sides up by the same names, so child order does not matter.
        /// </summary>
        public static void SaveJaggedRectData(XmlNode node, JaggedRectData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            SaveJaggedLineData(UtilXML.AppendChildNode(node, ShapeId.eLeft), data.LeftSide);
            SaveJaggedLineData(UtilXML.AppendChildNode(node, ShapeId.eTop), data.TopSide);
            SaveJaggedLineData(UtilXML.AppendChildNode(node, ShapeId.eRight), data.RightSide);
            SaveJaggedLineData(UtilXML.AppendChildNode(node, ShapeId.eBottom), data.BottomSide);
        }

        /// <summary>
        /// The pattern type is always written. Wavy and irregular details are only written when
        /// JaggedLineHelper says the pattern uses them, and each test is separate.
        /// </summary>
        public static void SaveJaggedLineData(XmlNode node, JaggedLineData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string jaggedEdgeTypeName = NameTypeConverter.GetJaggedEdgeTypeName(data.PatternType);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eJaggedEdgeType, jaggedEdgeTypeName);

            // Settings for an unused pattern kind are not saved, so they are lost on reload.
            if (JaggedLineHelper.IsWavyLine(data.PatternType))
            {
                SaveWavyLine(UtilXML.AppendChildNode(node, ShapeId.eWavyLine), data.WavyLineData);
            }

            if (JaggedLineHelper.IsIrregularLine(data.PatternType))
            {
                SaveIrregularLine(UtilXML.AppendChildNode(node, ShapeId.eIrregularLine), data.IrregularLineData);
            }
        }

        /// <summary>
        /// Fills the four existing side objects. A missing side child leaves that side unchanged,
        /// because ReadJaggedLineData returns early on a null node.
        /// </summary>
        public static void ReadJaggedRectData(XmlNode node, JaggedRectData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            ReadJaggedLineData(node.SelectSingleNode(ShapeId.eLeft), data.LeftSide);
            ReadJaggedLineData(node.SelectSingleNode(ShapeId.eTop), data.TopSide);
            ReadJaggedLineData(node.SelectSingleNode(ShapeId.eRight), data.RightSide);
            ReadJaggedLineData(node.SelectSingleNode(ShapeId.eBottom), data.BottomSide);
        }

        /// <summary>
        /// The pattern type is read first because the following checks depend on it. They mirror
        /// the saver's tests, so detail children are only looked for when the pattern needs them.
        /// </summary>
        public static void ReadJaggedLineData(XmlNode node, JaggedLineData data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string typeName = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eJaggedEdgeType, "");
            data.PatternType = NameTypeConverter.GetJaggedEdgeTypeByName(typeName);

            if (JaggedLineHelper.IsWavyLine(data.PatternType))
            {
                ReadWavyLine(node.SelectSingleNode(ShapeId.eWavyLine), data.WavyLineData);
            }

            if (JaggedLineHelper.IsIrregularLine(data.PatternType))
            {
                ReadIrregularLine(node.SelectSingleNode(ShapeId.eIrregularLine), data.IrregularLineData);
            }
        }

        /// <summary>
        /// All wave parameters are stored as attributes on one node, with the pattern stored by
        /// name.
        /// </summary>
        public static void SaveWavyLine(XmlNode node, WavyLineSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eUseWavyLine, data.UseWavyLine);

            string typeName = NameTypeConverter.GetWavePatternTypeName(data.WavePattern);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eWavePattern, typeName);

            UtilXML.SaveXMLAttrValue(node, ShapeId.eRidges, data.Ridges);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eHeight, data.Height);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eVerticalFlip, data.VerticalFlip);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eOffsetAtStartPoint, data.OffsetAtStartPoint);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eOffsetAtEndPoint, data.OffsetAtEndPoint);
        }

        /// <summary>
        /// Missing values give wavy lines off, 5 ridges, height 20.0, no vertical flip and zero end
        /// offsets. The pattern comes from GetWavePatternTypeByName, and an empty name is passed
        /// when the attribute is missing.
        /// </summary>
        public static void ReadWavyLine(XmlNode node, WavyLineSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.UseWavyLine = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eUseWavyLine, false);

            string typeName = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eWavePattern, "");
            data.WavePattern = NameTypeConverter.GetWavePatternTypeByName(typeName);

            data.Ridges = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eRidges, 5);
            data.Height = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHeight, 20.0);
            data.VerticalFlip = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eVerticalFlip, false);

            data.OffsetAtStartPoint = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eOffsetAtStartPoint, 0.0);
            data.OffsetAtEndPoint = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eOffsetAtEndPoint, 0.0);
        }

        /// <summary>
        /// Only the radius is stored. A missing radius reads back as 0.0.
        /// </summary>
        public static void SaveRoundCorners(XmlNode node, RoundCornersSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eRadius, data.Radius);
        }

        public static void ReadRoundCorners(XmlNode node, RoundCornersSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Radius = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eRadius, 0.0);
        }

        /// <summary>
        /// Uses the same attribute names as the wavy-line saver for height, vertical flip and
        /// offsets, plus auto height and horizontal flip. The two kinds live in differently named
        /// child elements, so they do not clash.
        /// </summary>
        public static void SaveIrregularLine(XmlNode node, IrregularLineSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eAutoHeight, data.AutoHeight);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eHeight, data.Height);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eVerticalFlip, data.VerticalFlip);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eHorizontalFlip, data.HorizontalFlip);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eOffsetAtStartPoint, data.OffsetAtStartPoint);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eOffsetAtEndPoint, data.OffsetAtEndPoint);
        }

        /// <summary>
        /// AutoHeight defaults to true while Height defaults to 0.0, so a bare node reads back with
        /// automatic height. Flips default to false and offsets to 0.0.
        /// </summary>
        public static void ReadIrregularLine(XmlNode node, IrregularLineSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.AutoHeight = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eAutoHeight, true);
            data.Height = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHeight, 0.0);
            data.VerticalFlip = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eVerticalFlip, false);
            data.HorizontalFlip = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eHorizontalFlip, false);

            data.OffsetAtStartPoint = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eOffsetAtStartPoint, 0.0);
            data.OffsetAtEndPoint = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eOffsetAtEndPoint, 0.0);
        }

        /// <summary>
        /// The invert flag is an attribute and the color is a child element written by
        /// CommonDataPersister.
        /// </summary>
        public static void SaveHighlightSettings(XmlNode node, HighlightSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.eInvertColors, data.InvertColors);
            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, ShapeId.eHighlightColor), data.HighlightColor);
        }

        /// <summary>
        /// The color is read into the existing HighlightColor object, not replaced. A missing
        /// invert flag gives false.
        /// </summary>
        public static void ReadHighlightSettings(XmlNode node, HighlightSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.InvertColors = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eInvertColors, false);
            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode(ShapeId.eHighlightColor), data.HighlightColor);
        }

        /// <summary>
        /// Same layout as SaveHighlightSettings plus the popup flag attribute.
        /// </summary>
        public static void SaveHighlightEditSettings(XmlNode node, HighlightEditSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, ShapeId.ePopupHighlightSettings, data.PopupHighlightSettings);
            UtilXML.SaveXMLAttrValue(node, ShapeId.eInvertColors, data.InvertColors);
            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, ShapeId.eHighlightColor), data.HighlightColor);
        }

        /// <summary>
        /// A missing popup flag gives true and a missing invert flag gives false. The color is
        /// filled in place from its child, as in ReadHighlightSettings.
        /// </summary>
        public static void ReadHighlightEditSettings(XmlNode node, HighlightEditSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.PopupHighlightSettings = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.ePopupHighlightSettings, true);
            data.InvertColors = UtilXML.GetXMLAttrWithDefaultValue(node, ShapeId.eInvertColors, false);
            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode(ShapeId.eHighlightColor), data.HighlightColor);
        }
    }
}
