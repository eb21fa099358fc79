/*
 * Stores a line arrow head's settings as attributes on an XML node, with its shape in a child
 * element, and reads them back in the same layout. Both methods use the same attribute names, so a
 * saved node read back restores each value, and reading uses defaults for attributes that are
 * missing.
 */
using valsaVia.Utility;
using System.Xml;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class PersistLineArrowHead
    {

        //保存箭头数据到结点
        public static void SaveLineArrowHead(XmlNode node, LineArrowHead data)
        {
            // A null node or null data makes the call a no-op.
            if (node == null || data == null) return;
            UtilXML.SaveXMLAttrValue(node, "RotateWithLine", data.RotateWithLine);
            UtilXML.SaveXMLAttrValue(node, "FilledWithLineColor", data.FilledWithLineColor);
            UtilXML.SaveXMLAttrValue(node, "IncreasedWithLineThickness", data.IncreasedWithLineThickness);
            // The attribute name is IncreasedRate, while the property is IncreaseRate; the reader
            // uses the same attribute name.
            UtilXML.SaveXMLAttrValue(node, "IncreasedRate", data.IncreaseRate);
            UtilXML.SaveXMLAttrValue(node, "OutlineSameColorAsLine", data.OutlineSameColorAsLine);
            UtilXML.SaveXMLAttrValue(node, "XCenterOffset", data.XCenterOffset);
            UtilXML.SaveXMLAttrValue(node, "YCenterOffset", data.YCenterOffset);
            UtilXML.SaveXMLAttrValue(node, "EndPointOffset", data.EndPointOffset);
            // ReadLineArrowHead finds the shape again through this child element named Shape.
            ShapePersister.SaveShape(UtilXML.AppendChildNode(node, "Shape"), data.ArrowShape);
        }

        //从结点读取到箭头数据
        public static void ReadLineArrowHead(XmlNode node, LineArrowHead data)
        {
            if (node == null || data == null) return;
            // These defaults apply to nodes that lack an attribute: the flags default to true, the
            // rate to 20 and the offsets to 0.
            data.RotateWithLine = UtilXML.GetXMLAttrWithDefaultValue(node, "RotateWithLine", true);
            data.FilledWithLineColor = UtilXML.GetXMLAttrWithDefaultValue(node, "FilledWithLineColor", true);
            data.IncreasedWithLineThickness = UtilXML.GetXMLAttrWithDefaultValue(node, "IncreasedWithLineThickness", true);
            data.IncreaseRate = UtilXML.GetXMLAttrWithDefaultValue(node, "IncreasedRate", 20d);
            data.OutlineSameColorAsLine = UtilXML.GetXMLAttrWithDefaultValue(node, "OutlineSameColorAsLine", true);
            data.XCenterOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "XCenterOffset", 0d);
            data.YCenterOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "YCenterOffset", 0d);
            data.EndPointOffset = UtilXML.GetXMLAttrWithDefaultValue(node, "EndPointOffset", 0);
            // SelectSingleNode returns only the first Shape child, so if there are several, the
            // others are ignored.
            IShape TargetShape = ShapePersister.ReadShape(node.SelectSingleNode("Shape"));
            data.AssignShape(TargetShape);
        }
    }



}
