using System;
using System.IO;
using System.Xml;
using valsaVia.Controls.Properties;
using valsaVia.Interface;
using valsaVia.Utility;


namespace valsaVia.Controls
{

    /// <summary>
    /// Used to read and write a CustDrawItemCategories object to and from an XML file.
    /// </summary>
    public class CustDrawItemPersister
    {

        /// <summary>
        /// Reads a CustDrawItemCategories object from the given XML file.
        /// </summary>
        /// <param name="file">The file to read categories from.</param>
        /// <param name="categories">The categories container to read into.</param>
        public static void ReadItemsFromFile(string file, CustDrawItemCategories categories)
        {
            XmlDocument doc = null;

            if (categories == null)
            {
                return;
            }

            // The target is emptied before the file check, so a missing file leaves the caller
            // with no categories rather than stale ones.
            categories.Clear();

            if (!File.Exists(file))
            {
                return;
            }

            try
            {
                // load the xml document.
                doc = UtilXML.LoadXml(file);
            }
            catch (Exception exp)
            {
                string errMsg = string.Format(Resources.CustDrawItemPersister_ErrLoadFile, file);
                // A load failure is rethrown with the file name in the message and the original
                // exception kept as the inner exception.
                throw new Exception(errMsg, exp);
            }

            // read the root element.
            if (doc != null)
            {
                ReadCategories(doc.DocumentElement, categories);
            }
        }

        /// <summary>
        /// Writes a CustDrawItemCategories object to the given XML file.
        /// </summary>
        /// <param name="file">The file to write categories to.</param>
        /// <param name="categories">The categories to write.</param>
        public static void SaveItemsToFile(string file, CustDrawItemCategories categories)
        {
            XmlDocument doc = new XmlDocument();
            // Every category is written beneath a single root element; ReadCategories reads the
            // Category children of the document element.
            XmlNode root = UtilXML.AppendRootNode(doc, "Categories");

            SaveCategories(root, categories);

            UtilXML.SaveXml(file, doc);
        }

        #region Private Methods

        /// <summary>Reads the item categories from from the given xml node.</summary>
        /// <param name="node">The node to read data from.</param>
        /// <param name="categories">The categories container to read into.</param>
        private static void ReadCategories(XmlNode node, CustDrawItemCategories categories)
        {
            if (node == null || categories == null)
            {
                return;
            }

            XmlNodeList nodes = node.SelectNodes("Category");

            if (nodes == null)
            {
                return;
            }

            // loop through the <Category> nodes.
            CustDrawItemCategory cat;

            // Categories are added in document order, which is the order SaveCategories writes
            // them.
            foreach (XmlNode n in nodes)
            {
                cat = new CustDrawItemCategory();
                ReadCategory(n, cat);
                categories.AddCategory(cat);
            }
        }


        /// <summary>Reads the category from the given xml node.</summary>
        /// <param name="node">The node to read data from.</param>
        /// <param name="category">The category to read into.</param>
        private static void ReadCategory(XmlNode node, CustDrawItemCategory category)
        {
            if (node == null || category == null)
            {
                return;
            }

            // A missing ID gets a fresh Guid on every load, so such a category has a different ID
            // each time the file is read until it is saved.
            category.ID = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.NewGuid());
            category.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            // Guid.Empty is the value used when no DefaultItem attribute is present.
            category.DefaultItem = UtilXML.GetXMLAttrWithDefaultValue(node, "DefaultItem", Guid.Empty);

            XmlNodeList nodes = node.SelectNodes("Item");

            if (nodes == null)
            {
                return;
            }

            // loop through the <Item> nodes.
            CustDrawItem item;

            foreach (XmlNode n in nodes)
            {
                item = new CustDrawItem();
                ReadItem(n, item);
                category.AddItem(item);
            }
        }


        /// <summary>Reads the item from the given xml node.</summary>
        /// <param name="node">The node to read data from.</param>
        /// <param name="item">The item to read into.</param>
        private static void ReadItem(XmlNode node, CustDrawItem item)
        {
            if (node == null || item == null)
            {
                return;
            }

            // As with categories, an item without an ID attribute receives a new Guid on each
            // read.
            item.ID = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.NewGuid());
            item.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            item.Rotation = UtilXML.GetXMLAttrWithDefaultValue(node, "Rotation", 0d);
            // Alpha falls back to 255 when absent; Rotation falls back to 0.
            item.Alpha = UtilXML.GetXMLAttrWithDefaultValue(node, "Alpha", 255);

            XmlNode no = node.SelectSingleNode("ImageData");
            // The ImageData child may be absent, in which case SelectSingleNode passes null to
            // GetBinaryData.
            item.ImageData = UtilXML.GetBinaryData(no);
        }

        /// <summary>Saves the given categories to the given xml node.</summary>
        /// <param name="node">The node to save data to.</param>
        /// <param name="categories">The categories to save.</param>
        private static void SaveCategories(XmlNode node, CustDrawItemCategories categories)
        {
            // A null container still produces a file holding only the empty root element.
            if (categories == null)
            {
                return;
            }

            XmlNode cn;

            foreach (CustDrawItemCategory cat in categories)
            {
                cn = UtilXML.AppendChildNode(node, "Category");
                SaveCategory(cn, cat);
            }
        }

        /// <summary>Saves the given category to the given xml node.</summary>
        /// <param name="node">The node to save data to.</param>
        /// <param name="category">The category to save.</param>
        private static void SaveCategory(XmlNode node, CustDrawItemCategory category)
        {
            if (node == null || category == null)
            {
                return;
            }

            // ID and DefaultItem are written with Guid.ToString so the Guid-typed defaults on read
            // can parse them back.
            UtilXML.SaveXMLAttrValue(node, "ID", category.ID.ToString());
            UtilXML.SaveXMLAttrValue(node, "Name", category.Name);
            UtilXML.SaveXMLAttrValue(node, "DefaultItem", category.DefaultItem.ToString());

            XmlNode cn;

            foreach (CustDrawItem item in category)
            {
                cn = UtilXML.AppendChildNode(node, "Item");
                SaveItem(cn, item);
            }
        }

        /// <summary>Saves the given item to the given xml node.</summary>
        /// <param name="node">The node to save data to.</param>
        /// <param name="item">The item to save.</param>
        private static void SaveItem(XmlNode node, CustDrawItem item)
        {
            if (node == null || item == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "ID", item.ID.ToString());
            UtilXML.SaveXMLAttrValue(node, "Name", item.Name);
            UtilXML.SaveXMLAttrValue(node, "Rotation", item.Rotation);
            UtilXML.SaveXMLAttrValue(node, "Alpha", item.Alpha);

            // The image is stored as a child element rather than an attribute, matching the
            // SelectSingleNode lookup in ReadItem.
            XmlNode n = UtilXML.AppendChildNode(node, "ImageData");
            UtilXML.SaveBinaryData(n, item.ImageData);
        }

        #endregion ' Private Methods
    }
}
