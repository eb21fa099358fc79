/*
 * Writes a linear dimension shape into an XML node and reads it back in the same layout. The
 * shared common data goes on the node itself. A "Data" child holds "Label", "TextPosition",
 * "Points" and "WitnessLine". Reading mirrors the saving order and fills the given instance rather
 * than creating a new one.
 */
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Render
{
    class PersistLinearDimension
    {
        public static void SaveShapeLinearDimension(XmlNode node, ShapeLinearDimension data)
        {
            // A null node or shape is ignored without writing anything.
            if (node == null || data == null)
            {
                return;
            }
            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode child = UtilXML.AppendChildNode(node, "Data");
            PersistCommon.SaveLineLabel(UtilXML.AppendChildNode(child, "Label"), data.LineLabel);
            PersistCommon.SaveTextPosition(UtilXML.AppendChildNode(child, "TextPosition"), data.TextPosition);
            XmlNode pts = UtilXML.AppendChildNode(child, "Points");
            // The order of the two "Point" elements carries their meaning: the first is the start
            // point and the second is the end point.
            PersistCommon.SavePoint(UtilXML.AppendChildNode(pts, "Point"), data.StartAt);
            PersistCommon.SavePoint(UtilXML.AppendChildNode(pts, "Point"), data.EndAt);
            PersistCommon.SaveWitnessLine(UtilXML.AppendChildNode(child, "WitnessLine"), data.WitnessLine);
        }
        public static void ReadShapeLinearDimension(XmlNode node, ShapeLinearDimension data)
        {
            if (node == null || data == null)
            {
                return;
            }
            PersistCommon.ReadShapeCommonData(node, data);
            XmlNode child = node.SelectSingleNode("Data");
            if (child != null)
            {
                // The label, text position and witness line are read into the objects that data
                // already holds, so only their contents change.
                PersistCommon.ReadLineLabel(child.SelectSingleNode("Label"), data.LineLabel);
                PersistCommon.ReadTextPosition(child.SelectSingleNode("TextPosition"), data.TextPosition);
                XmlNode pts = child.SelectSingleNode("Points");
                if (pts != null)
                {
                    XmlNodeList points = pts.SelectNodes("Point");
                    // If there are fewer than two points, StartAt and EndAt keep their current
                    // values. Any points after the second are ignored.
                    if (points.Count >= 2)
                    {
                        data.StartAt = PersistCommon.ReadPoint(points[0]);
                        data.EndAt = PersistCommon.ReadPoint(points[1]);
                    }
                }
                PersistCommon.ReadWitnessLine(child.SelectSingleNode("WitnessLine"), data.WitnessLine);
            }
        }

    }
}
