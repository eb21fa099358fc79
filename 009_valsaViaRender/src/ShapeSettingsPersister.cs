/*
 * Converts a shape's style data to and from XML, with one static Save/Read pair per settings type,
 * each writing attributes onto a given node and nesting sub-settings under named child elements.
 * Each Save method creates child elements with UtilXML.AppendChildNode and passes them to the next
 * Save method down the tree, and the matching Read method finds the same names with
 * SelectSingleNode and fills an existing object in place. Because of this, the element and
 * attribute names on both sides must stay identical, or a Read will find no node and leave that
 * part of the object as it was. Each method here returns at once when the node or the data is
 * null. Outline reading also accepts an older arrow-head format and converts it to the current
 * line-arrow objects.
 */
using System;
using System.Drawing;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Utility;
namespace valsaVia.Render
{
    /// <summary>
    /// Holds only static methods and no state, so callers can use it from anywhere without creating
    /// an instance or calling things in a set order.
    /// </summary>
    public class ShapeSettingsPersister
    {

        #region fill settings
        /// <summary>
        /// Writes the image's enums as names rather than numbers, then adds the stretch, tile,
        /// option and raw-data children, so a round trip through ReadEmbeddedImage needs all five
        /// child names to match.
        /// </summary>
        public static void SaveEmbeddedImage(XmlNode node, EmbeddedImage data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "Align", NameTypeConverter.GetAlignTypeName( data.Align));
            UtilXML.SaveXMLAttrValue(node, "ImageFillType", NameTypeConverter.GetImageFillTypeName(data.ImageFillType));
            UtilXML.SaveXMLAttrValue(node, "Alpha", data.Alpha);
            UtilXML.SaveXMLAttrValue(node, "FileName", data.FileName);

            // The child element names here are the names ReadEmbeddedImage looks up; renaming one
            // on this side only means that part is skipped on load.
            PersistCommon.SaveStretchSettings(UtilXML.AppendChildNode(node, "StretchSettings"), data.StretchSettings);
            PersistCommon.SaveTileSettings(UtilXML.AppendChildNode(node, "TileSettings"), data.TileSettings);
            PersistCommon.SaveImageSimpleOptions(UtilXML.AppendChildNode(node, "ImageOptions"), data.ImageOptions);

            // binary data
            UtilXML.SaveBinaryData(UtilXML.AppendChildNode(node, "ImageData"), data.ImageData);
        }

        /// <summary>
        /// Rebuilds an EmbeddedImage from the node SaveEmbeddedImage wrote; Alpha falls back to 255
        /// and FileName to an empty string when passed as defaults.
        /// </summary>
        public static void ReadEmbeddedImage(XmlNode node, EmbeddedImage data)
        {
            if (node == null || data == null) return;
            // This one string receives both the Align and the ImageFillType attribute text before
            // each is turned back into its enum.
            string valueString = "";
            UtilXML.GetXMLAttrValue(node, "Align", ref valueString);
            data.Align = NameTypeConverter.GetAlignTypeByName(valueString);
            UtilXML.GetXMLAttrValue(node, "ImageFillType", ref valueString);
            data.ImageFillType = NameTypeConverter.GetImageFillTypeByName(valueString);
            data.Alpha = UtilXML.GetXMLAttrWithDefaultValue(node, "Alpha", 255);
            data.FileName = UtilXML.GetXMLAttrWithDefaultValue(node, "FileName", "");

            // StretchSettings and TileSettings are replaced by the objects the reader returns,
            // unlike ImageOptions below, which is filled in place.
            XmlNode xmlNode = node.SelectSingleNode("StretchSettings");
            data.StretchSettings = PersistCommon.ReadStretchSettings(xmlNode);

            xmlNode = node.SelectSingleNode("TileSettings");
            data.TileSettings = PersistCommon.ReadTileSettings(xmlNode);

            // ImageOptions is passed as the existing object, so this call fills it in place rather
            // than assigning a new one.
            PersistCommon.ReadImageSimpleOptions(node.SelectSingleNode("ImageOptions"), data.ImageOptions);

            // binary data
            XmlNode bdNode = node.SelectSingleNode("ImageData");
            // The raw image bytes come from their own child element, not from an attribute,
            // mirroring the save side.
            data.ImageData = UtilXML.GetBinaryData(bdNode);
        }

        /// <summary>
        /// Stores the focus point and zoom of an image fill as three plain attributes with no child
        /// elements.
        /// </summary>
        public static void SaveFillWithCurrentImageSettings(XmlNode node, FillWithCurrentImageSettings data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "FocusX", data.FocusX);
            UtilXML.SaveXMLAttrValue(node, "FocusY", data.FocusY);
            UtilXML.SaveXMLAttrValue(node, "ZoomFactor", data.ZoomFactor);
        }

        /// <summary>
        /// Missing attributes fall back to a focus of 0.0, 0.0 and a zoom of 100.0, so a node
        /// without attributes yields a centred 100 zoom.
        /// </summary>
        public static void ReadFillWithCurrentImageSettings(XmlNode node, FillWithCurrentImageSettings data)
        {
            if (node == null || data == null) return;
            data.FocusX = UtilXML.GetXMLAttrWithDefaultValue(node, "FocusX", 0.0);
            data.FocusY = UtilXML.GetXMLAttrWithDefaultValue(node, "FocusY", 0.0);
            data.ZoomFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "ZoomFactor", 100.0);
        }
        #endregion

        #region arrow head
        /// <summary>
        /// Reads the older arrow-head format; it has no Save counterpart here and is used by
        /// ReadOutlineSettings only when an old StartArrowHead or EndArrowHead element is present.
        /// </summary>
        public static void ReadArrowHead(XmlNode node, ArrowHead data)
        {
            if (node == null || data == null) return;

            string valueString = "";
            UtilXML.GetXMLAttrValue(node, "Type", ref valueString);
            data.Type = NameTypeConverter.GetArrowHeadTypeByName(valueString);
            // The integer defaults 1 and 2 apply when the factor attributes are missing from an
            // old file.
            data.HeightFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "HeightFactor", 1);
            data.WidthFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "WidthFactor", 2);
        }
        #endregion
        #region fill settings

        /// <summary>
        /// Saves the colour, gradient, embedded image and current-image settings every time,
        /// whatever FillType is selected, so the inactive fill styles survive a save and load.
        /// </summary>
        public static void SaveFillSettings(XmlNode node, FillSettings data)
        {
            string valueString = "";

            if (node == null || data == null) return;

            valueString = NameTypeConverter.GetFillTypeName(data.FillType);
            UtilXML.SaveXMLAttrValue(node, "FillType", valueString);

            // Each sub-setting goes into its own named child; ReadFillSettings looks these up by
            // the same names.
            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);

            // gradient settings

            CommonDataPersister.SaveGradientSettings(UtilXML.AppendChildNode(node, "GradientSettings"), data.GradientSettings);

            // embed image

            SaveEmbeddedImage(UtilXML.AppendChildNode(node, "EmbeddedImage"), data.EmbeddedImage);

            // fill with current image

            SaveFillWithCurrentImageSettings(UtilXML.AppendChildNode(node, "FillWithCurrentImage"), data.FillWithCurrentImageSettings);
        }

        /// <summary>
        /// Reads FillType first, then fills each sub-setting object in place from its child
        /// element; a missing child leaves that sub-setting unchanged, since the readers shown
        /// return on a null node.
        /// </summary>
        public static void ReadFillSettings(XmlNode node, FillSettings data)
        {
            string valueString = "";

            if (node == null || data == null) return;

            UtilXML.GetXMLAttrValue(node, "FillType", ref valueString);
            data.FillType = NameTypeConverter.GetFillTypeByName(valueString);

            // SelectSingleNode returns the first matching child, so if a node ever held two Color
            // children only the first would be read.
            XmlNode subNode = node.SelectSingleNode("Color");
            CommonDataPersister.ReadSimpleColor(subNode, data.Color);

            // gradient settings
            subNode = node.SelectSingleNode("GradientSettings");
            CommonDataPersister.ReadGradientSettings(subNode, data.GradientSettings);

            // embed image

            ReadEmbeddedImage(node.SelectSingleNode("EmbeddedImage"), data.EmbeddedImage);

            // fill with current image

            ReadFillWithCurrentImageSettings(node.SelectSingleNode("FillWithCurrentImage"), data.FillWithCurrentImageSettings);
        }
        #endregion

        #region outline settings
        /// <summary>
        /// Writes Thickness under the attribute name "Width" and DashPattern under "Dash";
        /// ReadOutlineSettings reads those same names back.
        /// </summary>
        public static void SaveOutlineSettings(XmlNode node, OutlineSettings data)
        {
            if (node == null || data == null) return;

            UtilXML.SaveXMLAttrValue(node, "Width", data.Thickness);
            UtilXML.SaveXMLAttrValue(node, "Dash", data.DashPattern);
            UtilXML.SaveXMLAttrValue(node, "DashOffset", data.DashOffset);
            UtilXML.SaveXMLAttrValue(node, "Join", NameTypeConverter.GetLineJoinName(data.Join));
            UtilXML.SaveXMLAttrValue(node, "OutlineType", NameTypeConverter.GetOutlineTypeName(data.OutlineType));


            // Round caps are stored as two separate flags, one for each end of the line.
            UtilXML.SaveXMLAttrValue(node, "StartRoundCap", data.StartRoundCap);
            UtilXML.SaveXMLAttrValue(node, "EndRoundCap", data.EndRoundCap);

            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);

            // line style

            if (data.HasLineStyle)
                SaveLineStyle(UtilXML.AppendChildNode(node, "LineStyle"), data.LineStyle);

            // arrow

            if (data.HasStartArrow)
                PersistLineArrowHead.SaveLineArrowHead(UtilXML.AppendChildNode(node, "StartArrow"), data.StartArrow);
            // The line style and arrows are written only when their Has flags are set, so an
            // outline without them produces no LineStyle, StartArrow or EndArrow child.
            if (data.HasEndArrow)
                PersistLineArrowHead.SaveLineArrowHead(UtilXML.AppendChildNode(node, "EndArrow"), data.EndArrow);
        }

        /// <summary>
        /// Fills an OutlineSettings in place; with no attributes it gets thickness 1.0, an empty
        /// dash, a zero dash offset and the outline type named "Color".
        /// </summary>
        public static void ReadOutlineSettings(XmlNode node, OutlineSettings data)
        {
            if (node == null || data == null) return;

            // The attribute is "Width" on disk even though the property is Thickness, matching
            // SaveOutlineSettings.
            data.Thickness = UtilXML.GetXMLAttrWithDefaultValue(node, "Width", 1.0);
            data.DashPattern = UtilXML.GetXMLAttrWithDefaultValue(node, "Dash", "");
            data.DashOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "DashOffset", 0.0);

            string valueString = UtilXML.GetXMLAttrWithDefaultValue(node, "Join", "");
            data.Join = NameTypeConverter.GetLineJoinFromName( valueString);
            // The join name defaults to an empty string, but the outline type defaults to the name
            // "Color" before conversion.
            valueString = UtilXML.GetXMLAttrWithDefaultValue(node, "OutlineType", "Color");
            data.OutlineType = NameTypeConverter.GetOutlineTypeByName( valueString);


            data.StartRoundCap = UtilXML.GetXMLAttrWithDefaultValue(node, "StartRoundCap", false);
            data.EndRoundCap = UtilXML.GetXMLAttrWithDefaultValue(node, "EndRoundCap", false);

            // colors

            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);

            // line style

            ReadLineStyle(node.SelectSingleNode("LineStyle"), data.LineStyle);

            // arrow

            XmlNode subNode = node.SelectSingleNode("StartArrowHead");
            // An old-style StartArrowHead element takes priority; only when it is absent is the
            // current StartArrow element read.
            if (subNode == null)
            {
                // read new settings
                PersistLineArrowHead.ReadLineArrowHead(node.SelectSingleNode("StartArrow"), data.StartArrow);
            }
            else
            {
                // old settings
                ArrowHead arrow = new ArrowHead();
                // The old arrow is read into a temporary ArrowHead and then converted into
                // data.StartArrow, so the legacy format never appears in the live object.
                ReadArrowHead(subNode, arrow);
                LegacyLineArrowConverter.ConvertArrowHead(arrow, data.StartArrow);
            }

            // The end arrow follows the same choice: an EndArrowHead element means old data,
            // otherwise EndArrow is read.
            subNode = node.SelectSingleNode("EndArrowHead");
            if (subNode == null)
            {
                // read new settings
                PersistLineArrowHead.ReadLineArrowHead(node.SelectSingleNode("EndArrow"), data.EndArrow);
            }
            else
            {
                // old settings
                ArrowHead arrow = new ArrowHead();
                // Same conversion as for the start arrow, writing into data.EndArrow instead.
                ReadArrowHead(subNode, arrow);

                LegacyLineArrowConverter.ConvertArrowHead(arrow, data.EndArrow);
            }
        }

        /// <summary>
        /// Writes one BasicLine child per item, in enumeration order; an empty style writes
        /// nothing, leaving the node with no children.
        /// </summary>
        public static void SaveLineStyle(XmlNode node, LineStyle data)
        {
            // An ItemCount of zero or less returns early, so a style with no lines adds no
            // BasicLine children.
            if (node == null || data == null || data.ItemCount <= 0) return;

            foreach (BasicLine bl in data)
            {
                SaveBasicLine(UtilXML.AppendChildNode(node, "BasicLine"), bl);
            }
        }

        /// <summary>
        /// Replaces the style's lines with those stored under the node; if the node is null it
        /// returns before Clear, so the existing lines are kept.
        /// </summary>
        public static void ReadLineStyle(XmlNode node, LineStyle data)
        {
            if (node == null || data == null) return;

            // Clearing first keeps a load from adding stored lines on top of lines already in the
            // object.
            data.Clear();
            XmlNodeList xmlNodeList = node.SelectNodes("BasicLine");
            if (xmlNodeList == null) return;

            // For example, three BasicLine children give three new BasicLine objects added in
            // document order.
            foreach (XmlNode subNode in xmlNodeList)
            {
                BasicLine bl = new BasicLine();
                ReadBasicLine(subNode, bl);
                data.AddItem(bl);
            }
        }

        /// <summary>
        /// Each basic line stores its type, thickness and dash as attributes, plus track, marker
        /// and colour children.
        /// </summary>
        private static void SaveBasicLine(XmlNode node, BasicLine data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetBasicLineTypeName(data.BasicLineType));
            UtilXML.SaveXMLAttrValue(node, "Thickness", data.Thickness);
            UtilXML.SaveXMLAttrValue(node, "Dash", data.Dash);
            UtilXML.SaveXMLAttrValue(node, "DashOffset", data.DashOffset);
            SaveBasicTrack(UtilXML.AppendChildNode(node, "BasicTrack"), data.BasicTrack);
            // The marker child is named "Maker"; ReadBasicLine selects the same name, so both must
            // change together.
            SaveMarker(UtilXML.AppendChildNode(node, "Maker"), data.Marker);
            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);
        }

        private static void SaveBasicTrack(XmlNode node, BasicTrack data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "Height", data.Height);
            UtilXML.SaveXMLAttrValue(node, "Offset", data.Offset);
            UtilXML.SaveXMLAttrValue(node, "Spacing", data.Spacing);
        }

        private static void SaveMarker(XmlNode node, MarkerData data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "RotateWithLine", data.RotateWithLine);
            UtilXML.SaveXMLAttrValue(node, "Offset", data.Offset);
            UtilXML.SaveXMLAttrValue(node, "Spacing", data.Spacing);

            // The marker's shape is saved through ShapePersister, so a marker nests a full shape
            // inside the line style.
            ShapePersister.SaveShape(UtilXML.AppendChildNode(node, "Shape"), data.Shape);
        }

        /// <summary>
        /// Mirrors SaveBasicLine; defaults are thickness 1.0, empty dash, zero dash offset, and an
        /// empty type name passed to the converter.
        /// </summary>
        private static void ReadBasicLine(XmlNode node, BasicLine data)
        {
            if (node == null || data == null) return;
            string valueString = UtilXML.GetXMLAttrWithDefaultValue(node, "Type", "");
            data.BasicLineType = NameTypeConverter.GetBasicLineTypeByName(valueString);
            data.Thickness = UtilXML.GetXMLAttrWithDefaultValue(node, "Thickness", 1.0);
            data.Dash = UtilXML.GetXMLAttrWithDefaultValue(node, "Dash", "");
            data.DashOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "DashOffset", 0.0);
            ReadBasicTrack(node.SelectSingleNode("BasicTrack"), data.BasicTrack);
            // Looks up the "Maker" child written by SaveBasicLine.
            ReadMarker(node.SelectSingleNode("Maker"), data.Marker);
            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);
        }

        /// <summary>
        /// Missing track attributes fall back to height 10.0, offset 5.0 and spacing 10.0.
        /// </summary>
        private static void ReadBasicTrack(XmlNode node, BasicTrack data)
        {
            if (node == null || data == null) return;
            data.Height = UtilXML.GetXMLAttrWithDefaultValue(node, "Height", 10.0);
            data.Offset = UtilXML.GetXMLAttrWithDefaultValue(node, "Offset", 5.0);
            data.Spacing = UtilXML.GetXMLAttrWithDefaultValue(node, "Spacing", 10.0);
        }

        /// <summary>
        /// Missing marker attributes fall back to no rotation, offset 5.0 and spacing 20.0.
        /// </summary>
        private static void ReadMarker(XmlNode node, MarkerData data)
        {
            if (node == null || data == null) return;
            data.RotateWithLine = UtilXML.GetXMLAttrWithDefaultValue(node, "RotateWithLine", false);
            data.Offset = UtilXML.GetXMLAttrWithDefaultValue(node, "Offset", 5.0);
            data.Spacing = UtilXML.GetXMLAttrWithDefaultValue(node, "Spacing", 20.0);
            // The shape is read by ShapePersister and handed to MarkerDataHelper rather than
            // assigned directly to the marker.
            IShape shape = ShapePersister.ReadShape(node.SelectSingleNode("Shape"));
            MarkerDataHelper.AssignMarkerShape(data, shape);
        }
        #endregion

        #region font settings
        /// <summary>
        /// Stores the font name, size, style name and colour.
        /// </summary>
        public static void SaveFontSettings(XmlNode node, FontSettings data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "Name", data.Name);
            // Size is widened to double for saving; ReadFontSettings narrows it back to float, so
            // 12.5f is stored as 12.5 and read back as 12.5f.
            UtilXML.SaveXMLAttrValue(node, "Size", (double) data.Size);
            UtilXML.SaveXMLAttrValue(node, "Style", NameTypeConverter.GetFontStyleName( data.FontStyle));
            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);
        }

        /// <summary>
        /// Missing attributes give an empty name and a size of 0.0 cast to float.
        /// </summary>
        public static void ReadFontSettings(XmlNode node, FontSettings data)
        {
            if (node == null || data == null) return;
            string valueString = "";
            data.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            data.Size = (float) UtilXML.GetXMLAttrWithDefaultValue(node, "Size", 0.0);
            valueString = UtilXML.GetXMLAttrWithDefaultValue(node, "Style", "");
            data.FontStyle = NameTypeConverter.GetFontStyleByName(valueString);
            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);
        }
        #endregion

        /// <summary>
        /// Always writes the UseTextEffect flag, but the outline, fill, shadow and glow children
        /// are written only when it is true.
        /// </summary>
        public static void SaveTextEffectSettings(XmlNode node, TextEffectSettings data)
        {
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "UseTextEffect", data.UseTextEffect);
            // Returning here keeps the disabled effects out of the file, so their current values
            // are not saved.
            if (!data.UseTextEffect) return;

            // outline

            SaveOutlineSettings(UtilXML.AppendChildNode(node, "TextOutline"), data.TextOutline);

            // fill

            SaveFillSettings(UtilXML.AppendChildNode(node, "TextFill"), data.TextFill);

            // shadow

            SaveShadow(UtilXML.AppendChildNode(node, "Shadow"), data.ShadowSettings);

            // glow

            SaveGlow(UtilXML.AppendChildNode(node, "Glow"), data.GlowSettings);

        }

        /// <summary>
        /// Reads the flag, then tries all four children even when the flag is false; when they were
        /// not saved, SelectSingleNode returns null and each reader leaves its object unchanged.
        /// </summary>
        public static void ReadTextEffectSettings(XmlNode node, TextEffectSettings data)
        {
            if (node == null || data == null) return;
            data.UseTextEffect = UtilXML.GetXMLAttrWithDefaultValue(node, "UseTextEffect", false);

            // The text outline and fill reuse the shape outline and fill readers under the names
            // TextOutline and TextFill.
            ReadOutlineSettings(node.SelectSingleNode("TextOutline"), data.TextOutline);

            ReadFillSettings(node.SelectSingleNode("TextFill"), data.TextFill);

            // shadow
            ReadShadow(node.SelectSingleNode("Shadow"), data.ShadowSettings);

            // glow
            ReadGlow(node.SelectSingleNode("Glow"), data.GlowSettings);
        }

    
 

        /// <summary>
        /// Converts the stored GroupRendering name back to its enum, starting from an empty string
        /// when the attribute is missing.
        /// </summary>
        public static void ReadMiscSettings(XmlNode node, ShapeMiscSettings data)
        {
            if (node == null || data == null) return;
            string valueString = UtilXML.GetXMLAttrWithDefaultValue(node, "GroupRendering", "");
            data.GroupRendering = NameTypeConverter.GetGroupRenderingTypeByName(valueString);
        }

        /// <summary>
        /// Stores only the group rendering mode, as its name.
        /// </summary>
        public static void SaveMiscSettings(XmlNode node, ShapeMiscSettings data)
        {
            if (node == null || data == null) return;
            string valueString = NameTypeConverter .GetGroupRenderingTypeName(data.GroupRendering);
            UtilXML.SaveXMLAttrValue(node,"GroupRendering", valueString);
        }

 
    

        #region effect
        /// <summary>
        /// Writes shadow, glow, wavy line and round-corner settings as four sibling children; the
        /// shadow and glow writers are the same ones used for text effects.
        /// </summary>
        public static void SaveEffectSettings(XmlNode node, EffectSettings data)
        {
            if (node == null || data == null) return;

            SaveShadow(UtilXML.AppendChildNode(node, "Shadow"), data.ShadowSettings);
            SaveGlow(UtilXML.AppendChildNode(node, "Glow"), data.GlowSettings);
            PersistCommon.SaveWavyLine(UtilXML.AppendChildNode(node, "WavyLine"), data.WavyLineSettings);
            PersistCommon.SaveRoundCorners(UtilXML.AppendChildNode(node, "RoundCorners"), data.RoundCorners);
        }

        /// <summary>
        /// Reads the same four children by name; each sub-setting is filled in place.
        /// </summary>
        public static void ReadEffectSettings(XmlNode node, EffectSettings data)
        {
            if (node == null || data == null) return;

            ReadShadow(node.SelectSingleNode("Shadow"), data.ShadowSettings);
            ReadGlow(node.SelectSingleNode("Glow"), data.GlowSettings);
            PersistCommon.ReadWavyLine(node.SelectSingleNode("WavyLine"), data.WavyLineSettings);
            PersistCommon.ReadRoundCorners(node.SelectSingleNode("RoundCorners"), data.RoundCorners);
        }

        /// <summary>
        /// The UseShadow flag is stored with the rest, so the angle, offset, size and blur are kept
        /// even while the shadow is off.
        /// </summary>
        public static void SaveShadow(XmlNode node, ShadowSettings data)
        {
            if (node == null || data == null) return;

            UtilXML.SaveXMLAttrValue(node, "UseShadow", data.UseShadow);
            UtilXML.SaveXMLAttrValue(node, "Angle", data.Angle);
            UtilXML.SaveXMLAttrValue(node, "Offset", data.Offset);
            UtilXML.SaveXMLAttrValue(node, "Size", data.Size);
            UtilXML.SaveXMLAttrValue(node, "BlurLevel", data.BlurLevel);

            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);
        }

        /// <summary>
        /// Defaults are no shadow, angle 45.0, offset 5.0, size 100 and blur level 0.
        /// </summary>
        public static void ReadShadow(XmlNode node, ShadowSettings data)
        {
            if (node == null || data == null) return;

            data.UseShadow = UtilXML.GetXMLAttrWithDefaultValue(node, "UseShadow", false);
            data.Angle = UtilXML.GetXMLAttrWithDefaultValue(node, "Angle", 45.0);
            data.Offset = UtilXML.GetXMLAttrWithDefaultValue(node, "Offset", 5.0);
            // Size and BlurLevel use integer defaults while Angle and Offset use doubles.
            data.Size = UtilXML.GetXMLAttrWithDefaultValue(node, "Size", 100);
            data.BlurLevel = UtilXML.GetXMLAttrWithDefaultValue(node, "BlurLevel", 0);

            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);

        }

        /// <summary>
        /// Like SaveShadow, the flag is stored beside the other values so that turning glow off
        /// keeps them.
        /// </summary>
        public static void SaveGlow(XmlNode node, GlowSettings data)
        {
            if (node == null || data == null) return;

            UtilXML.SaveXMLAttrValue(node, "UseGlow", data.UseGlow);
            UtilXML.SaveXMLAttrValue(node, "BlurLevel", data.BlurLevel);
            UtilXML.SaveXMLAttrValue(node, "Thickness", data.Thickness);

            CommonDataPersister.SaveSimpleColor(UtilXML.AppendChildNode(node, "Color"), data.Color);
        }

        /// <summary>
        /// Defaults are no glow, blur level 20 and thickness 8.
        /// </summary>
        public static void ReadGlow(XmlNode node, GlowSettings data)
        {
            if (node == null || data == null) return;

            data.UseGlow = UtilXML.GetXMLAttrWithDefaultValue(node, "UseGlow", false);
            data.BlurLevel = UtilXML.GetXMLAttrWithDefaultValue(node, "BlurLevel", 20);
            data.Thickness = UtilXML.GetXMLAttrWithDefaultValue(node, "Thickness", 8);

            CommonDataPersister.ReadSimpleColor(node.SelectSingleNode("Color"), data.Color);
        }
        #endregion

        /// <summary>
        /// Top of the style tree: writes misc, font, line, fill, text effect and effect settings as
        /// children of the given node.
        /// </summary>
        public static void SaveStyleSettings(XmlNode node, StyleSettings data)
        {
            if (node == null || data == null) return;

            // The outline is stored under "Line" and the fill under "Fill" here, while text
            // effects use "TextOutline" and "TextFill" for the same writers.
            SaveMiscSettings(UtilXML.AppendChildNode(node, "MiscSettings"), data.MiscSettings);

            SaveFontSettings(UtilXML.AppendChildNode(node, "Font"), data.FontSettings);

            SaveOutlineSettings(UtilXML.AppendChildNode(node, "Line"), data.LineSettings);

            SaveFillSettings(UtilXML.AppendChildNode(node, "Fill"), data.FillSettings);

            SaveTextEffectSettings(UtilXML.AppendChildNode(node, "TextEffect"), data.TextEffect);

            SaveEffectSettings(UtilXML.AppendChildNode(node, "EffectSettings"), data.EffectSettings);

        }

        /// <summary>
        /// Reads the six children SaveStyleSettings wrote, by the same names, filling each part of
        /// the style in place.
        /// </summary>
        public static void ReadStyleSettings(XmlNode node, StyleSettings data)
        {
            if (node == null || data == null) return;

            ReadMiscSettings(node.SelectSingleNode("MiscSettings"), data.MiscSettings);

            ReadFontSettings(node.SelectSingleNode("Font"), data.FontSettings);

            ReadOutlineSettings(node.SelectSingleNode("Line"), data.LineSettings);

            ReadFillSettings(node.SelectSingleNode("Fill"), data.FillSettings);

            ReadTextEffectSettings(node.SelectSingleNode("TextEffect"), data.TextEffect);

            ReadEffectSettings(node.SelectSingleNode("EffectSettings"), data.EffectSettings);
        }
 
        /// <summary>
        /// Stores a leader line's text position, label and associated shape as three children,
        /// through PersistCommon.
        /// </summary>
        public static void SaveLeaderLineSettings(XmlNode node, LeaderLineSettings data)
        {
            if (node == null || data == null) return;

            PersistCommon.SaveTextPosition(UtilXML.AppendChildNode(node, "TextPosition"), data.TextPosition);

            PersistCommon.SaveLineLabel(UtilXML.AppendChildNode(node, "Label"), data.Label);

            PersistCommon.SaveAssoicatedShape(UtilXML.AppendChildNode(node, "AssociatedShape"), data.AssociatedShape);
        }

        /// <summary>
        /// Reads the three leader-line children by the names SaveLeaderLineSettings used.
        /// </summary>
        public static void ReadLeaderLineSettings(XmlNode node, LeaderLineSettings data)
        {
            if (node == null || data == null) return;

            PersistCommon.ReadTextPosition(node.SelectSingleNode("TextPosition"), data.TextPosition);

            PersistCommon.ReadLineLabel(node.SelectSingleNode("Label"), data.Label);

            PersistCommon.ReadAssoicatedShape(node.SelectSingleNode("AssociatedShape"), data.AssociatedShape);

        }

        /// <summary>
        /// Saves text position, label, witness line and both arrows for a linear dimension.
        /// </summary>
        public static void SaveExtendedLinearDimensionSettings(XmlNode node, ExtendedLinearDimensionSettings data)
        {
            if (node == null || data == null) return;

            PersistCommon.SaveTextPosition(UtilXML.AppendChildNode(node, "TextPosition"), data.TextPosition);

            PersistCommon.SaveLineLabel(UtilXML.AppendChildNode(node, "Label"), data.LineLabel);

            PersistCommon.SaveWitnessLine(UtilXML.AppendChildNode(node, "WitnessLine"), data.WitnessLine);

            // Unlike SaveOutlineSettings, both arrows are written every time, without checking any
            // Has flag.
            PersistLineArrowHead.SaveLineArrowHead(UtilXML.AppendChildNode(node, "StartArrow"), data.StartArrow);
            PersistLineArrowHead.SaveLineArrowHead(UtilXML.AppendChildNode(node, "EndArrow"), data.EndArrow);

        }

        /// <summary>
        /// Reads the dimension's children in place; the label child is named "Label", though the
        /// property is LineLabel.
        /// </summary>
        public static void ReadExtendedLinearDimensionSettings(XmlNode node, ExtendedLinearDimensionSettings data)
        {
            if (node == null || data == null) return;

            PersistCommon.ReadTextPosition(node.SelectSingleNode("TextPosition"), data.TextPosition);

            PersistCommon.ReadLineLabel(node.SelectSingleNode("Label"), data.LineLabel);

            PersistCommon.ReadWitnessLine(node.SelectSingleNode("WitnessLine"), data.WitnessLine);

            // Only the current arrow format is read here; there is no fallback to old arrow-head
            // elements as in ReadOutlineSettings.
            PersistLineArrowHead.ReadLineArrowHead(node.SelectSingleNode("StartArrow"), data.StartArrow);
            PersistLineArrowHead.ReadLineArrowHead(node.SelectSingleNode("EndArrow"), data.EndArrow);

        }
    }
}
