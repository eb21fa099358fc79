using System.Collections.Generic;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// Reads and writes watermarks as XML: a "Watermarks" element holds one "Watermark" element per
    /// watermark, each with its name, its shape settings and shape ("ShapeInfo") and its position
    /// ("Position" with "Anchor" and "Tile"). Used by the document (.ipdx data) and by the
    /// application's watermark list.
    /// </summary>
    public static class WatermarkPersister
    {
        /// <summary>
        /// Reads the watermarks of the "Watermarks" child of the node; nothing when it has none.
        /// </summary>
        public static void ReadWatermarksFromParent(XmlNode parent, List<WatermarkInfo> items)
        {
            if (parent == null || items == null)
            {
                return;
            }
            ReadWatermarks(parent.SelectSingleNode("Watermarks"), items);
        }

        /// <summary>
        /// Adds one watermark per "Watermark" child of the node to the list.
        /// </summary>
        public static void ReadWatermarks(XmlNode node, List<WatermarkInfo> items)
        {
            if (node == null || items == null)
            {
                return;
            }
            XmlNodeList nodeList = node.SelectNodes("Watermark");
            if (nodeList == null)
            {
                return;
            }
            foreach (XmlNode n in nodeList)
            {
                WatermarkInfo info = new WatermarkInfo();
                ReadWatermark(n, info);
                items.Add(info);
            }
        }

        /// <summary>
        /// Writes one "Watermark" child of the node per watermark of the group.
        /// </summary>
        public static void SaveWatermarks(XmlNode node, WatermarkInfoGroup data)
        {
            if (node == null || data == null)
            {
                return;
            }
            foreach (WatermarkInfo info in data)
            {
                SaveWatermark(UtilXML.AppendChildNode(node, "Watermark"), info);
            }
        }

        public static void SaveWatermark(XmlNode node, WatermarkInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Name", data.Name);
            SaveShapeInfo(UtilXML.AppendChildNode(node, "ShapeInfo"), data.ShapeInfo);
            SavePositionInfo(UtilXML.AppendChildNode(node, "Position"), data.PositionInfo);
        }

        public static void ReadWatermark(XmlNode node, WatermarkInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", string.Empty);
            ReadShapeInfo(node.SelectSingleNode("ShapeInfo"), data.ShapeInfo);
            ReadPositionInfo(node.SelectSingleNode("Position"), data.PositionInfo);
        }

        #region Implementation

        private static void SaveShapeInfo(XmlNode node, WatermarkShapeInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(node, "ZoomFactor", data.ZoomFactor);
            UtilXML.SaveXMLAttrValue(node, "Alpha", data.Alpha);
            UtilXML.SaveXMLAttrValue(node, "OriginalWidth", (double)data.OriginalSize.Width);
            UtilXML.SaveXMLAttrValue(node, "OriginalHeight", (double)data.OriginalSize.Height);
            if (data.Shape != null)
            {
                ShapePersister.SaveShape(UtilXML.AppendChildNode(node, "Shape"), data.Shape);
            }
        }

        private static void ReadShapeInfo(XmlNode node, WatermarkShapeInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            XmlNode shapeNode = node.SelectSingleNode("Shape");
            if (shapeNode != null)
            {
                IShape shape = ShapePersister.ReadShape(shapeNode);
                if (shape != null)
                {
                    data.AssignShape(shape);
                }
            }
            // The shape is stored at its zoomed size; the size the zoom applies to is kept apart,
            // so a later zoom starts from it and not from the zoomed size.
            double width = UtilXML.GetXMLAttrWithDefaultValue(node, "OriginalWidth", (double)data.OriginalSize.Width);
            double height = UtilXML.GetXMLAttrWithDefaultValue(node, "OriginalHeight", (double)data.OriginalSize.Height);
            data.OriginalSize = new System.Drawing.SizeF((float)width, (float)height);
            data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(node, "Rotation", 0.0);
            data.ZoomFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "ZoomFactor", 1.0);
            data.Alpha = UtilXML.GetXMLAttrWithDefaultValue(node, "Alpha", 255);
        }

        private static void SavePositionInfo(XmlNode node, WatermarkPositionInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string positionType = NameTypeConverter.GetWatermarkPositionTypeName(data.PositionType);
            UtilXML.SaveXMLAttrValue(node, "PositionType", positionType);
            CommonDataPersister.SaveAnchorSettings(UtilXML.AppendChildNode(node, "Anchor"), data.Anchor);
            CommonDataPersister.SaveTileDef(UtilXML.AppendChildNode(node, "Tile"), data.Tile);
        }

        private static void ReadPositionInfo(XmlNode node, WatermarkPositionInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            string positionType = UtilXML.GetXMLAttrWithDefaultValue(node, "PositionType", string.Empty);
            data.PositionType = NameTypeConverter.GetWatermarkPositionTypeByName(positionType);
            CommonDataPersister.ReadAnchorSettings(node.SelectSingleNode("Anchor"), data.Anchor);
            CommonDataPersister.ReadTileDef(node.SelectSingleNode("Tile"), data.Tile);
        }

        #endregion
    }
}
