/*
 * Writes grid-overlay settings as attributes on an XML node and reads them back, with outline
 * settings kept in a child element named "Line". The image-grid pair adds a HasGrid flag and then
 * hands off to the general grid pair. Reading falls back to defaults for missing attributes:
 * spacings of 200, HasGrid false, other flags true. Save and read must use the same attribute
 * names for a round trip to work.
 */
using System.IO.Packaging;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Document
{
    public class CommonDocDataPersister
    {
        #region save and read
        public static void SaveImageGridOverlay(XmlNode node, ImageGridOverlay data)
        {
            // A null node or null data writes nothing and raises no error.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "HasGrid", data.HasGrid);

            SaveGridOverlay(node, data);
        }

        public static void ReadImageGridOverlay(XmlNode node, ImageGridOverlay data)
        {
            if (node == null || data == null)
                return;

            data.HasGrid = UtilXML.GetXMLAttrWithDefaultValue(node, "HasGrid", false);
            // Initialized is set to true even when the node has no HasGrid attribute.
            data.Initialized = true;

            ReadGridOverlay(node, data);
        }

        public static void SaveGridOverlay(XmlNode node, GridOverlay data)
        {
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "HasBorder", data.HasBorder);

            UtilXML.SaveXMLAttrValue(node, "VerticalLineSpacing", data.VerticalLineSpacing);
            UtilXML.SaveXMLAttrValue(node, "HorizontalLineSpacing", data.HorizontalLineSpacing);
            UtilXML.SaveXMLAttrValue(node, "LockSpacing", data.LockSpacing);

            UtilXML.SaveXMLAttrValue(node, "ShowVerticalLines", data.ShowVerticalLines);
            UtilXML.SaveXMLAttrValue(node, "ShowHorizontalLines", data.ShowHorizontalLines);

            // Enum values are stored by name through NameTypeConverter, and ReadGridOverlay uses
            // the matching by-name lookups.
            string str = NameTypeConverter.GetGridOverlayAlignTypeName(data.Align);
            UtilXML.SaveXMLAttrValue(node, "Align", str);

            str = NameTypeConverter.GetGridOverlayZOrderName(data.ZOrder);
            UtilXML.SaveXMLAttrValue(node, "ZOrder", str);

            // ReadGridOverlay finds this child with SelectSingleNode, which returns only the first
            // "Line" child.
            ShapeSettingsPersister.SaveOutlineSettings(UtilXML.AppendChildNode(node, "Line"), data.LineSettings);
        }

        public static void ReadGridOverlay(XmlNode node, GridOverlay data)
        {
            if (node == null || data == null)
                return;

            data.HasBorder= UtilXML.GetXMLAttrWithDefaultValue(node, "HasBorder", true);

            // A missing spacing reads as 200 rather than keeping the value already in data.
            data.VerticalLineSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "VerticalLineSpacing", 200d);
            data.HorizontalLineSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "HorizontalLineSpacing", 200d);
            data.LockSpacing = UtilXML.GetXMLAttrWithDefaultValue(node, "LockSpacing", true);

            data.ShowVerticalLines = UtilXML.GetXMLAttrWithDefaultValue(node, "ShowVerticalLines", true);
            data.ShowHorizontalLines = UtilXML.GetXMLAttrWithDefaultValue(node, "ShowHorizontalLines", true);

            // This runs only after both spacings and LockSpacing are loaded, so it works on the
            // stored values and not on earlier ones.
            data.CheckLockSpacing();

            // A missing Align attribute passes an empty string to the converter, which decides the
            // resulting type.
            string str = UtilXML.GetXMLAttrWithDefaultValue(node, "Align", string.Empty);
            data.Align = NameTypeConverter.GetGridOverlayAlignTypeByName(str);

            str = UtilXML.GetXMLAttrWithDefaultValue(node, "ZOrder", string.Empty);
            data.ZOrder = NameTypeConverter.GetGridOverlayZOrderByName(str);

            ShapeSettingsPersister.ReadOutlineSettings(node.SelectSingleNode("Line"),data.LineSettings);
        }
        #endregion
    }
}
