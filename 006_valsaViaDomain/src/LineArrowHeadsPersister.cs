/*
 * SaveDataToFile writes a root element with one element per item, holding a Name attribute and a
 * Data child filled by AppSettingsPersister.WriteObjectTo. ReadDataFromFile walks the root's
 * children and rebuilds each Data child with AppSettingsPersister.CreateObjectFrom. It passes the
 * finished list to the collection in a single UpdateWithDataReference call. The element names in
 * the constants must stay the same for both methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Writes the line arrow heads (named style items) to an XML file and reads them back.
    /// </summary>
    internal static class LineArrowHeadsPersister
    {
        private const string RootNodeName = "LineArrowHeads";
        private const string ItemNodeName = "ArrowHead";
        private const string DataNodeName = "Data";

        public static void ReadDataFromFile(string file, IStyleItemCollection data)
        {
            XmlDocument xml = new XmlDocument();
            // A missing or malformed file throws here, before the collection is touched.
            xml.Load(file);
            List<StyleItem> items = new List<StyleItem>();
            // Child names are not checked, so any child element with a Data child is read as an
            // item.
            foreach (XmlNode node in xml.DocumentElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                XmlElement dataNode = element != null ? element[DataNodeName] : null;
                if (dataNode == null)
                {
                    continue;
                }
                // Data that does not rebuild into an IStyleData is skipped without an error.
                IStyleData styleData = AppSettingsPersister.CreateObjectFrom(dataNode) as IStyleData;
                if (styleData != null)
                {
                    items.Add(new StyleItem(element.GetAttribute("Name"), styleData));
                }
            }
            data.UpdateWithDataReference(items);
        }

        public static void SaveDataToFile(string file, IStyleItemCollection data)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = xml.CreateElement(RootNodeName);
            xml.AppendChild(root);
            foreach (StyleItem item in data)
            {
                // Null items and items without data are left out, so the file can hold fewer items
                // than the collection.
                if (item == null || item.Data == null)
                {
                    continue;
                }
                XmlElement element = xml.CreateElement(ItemNodeName);
                // A null name is saved as empty; GetAttribute also gives empty when the attribute
                // is absent.
                element.SetAttribute("Name", item.Name ?? string.Empty);
                XmlElement dataNode = xml.CreateElement(DataNodeName);
                AppSettingsPersister.WriteObjectTo(dataNode, item.Data);
                element.AppendChild(dataNode);
                root.AppendChild(element);
            }
            // A bare file name has no directory part, so nothing needs creating.
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            xml.Save(file);
        }
    }
}
