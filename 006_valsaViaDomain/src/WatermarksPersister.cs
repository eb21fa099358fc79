/*
 * Loads and saves watermark lists as XML, either as a whole file with a Watermarks root or under a
 * node the caller supplies, through IWatermarkCollection wrappers. Reads build a fresh
 * WatermarkInfo list, one entry per Watermark child element, then hand it to the collection
 * through UpdateWithDataReference. Saves append one Watermark child per item. WatermarkPersister
 * reads and writes each item's element content.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class WatermarksPersister
    {
        
		public static void ReadDataFromFile(string file, IWatermarkCollection data)
		{
            // A null collection makes the call a no-op, and the file is not opened.
            if (data != null)
            {
                List<WatermarkInfo> items = new List<WatermarkInfo>();
                ReadDataFromFile(file, items);
                data.UpdateWithDataReference(items);
            }
		}

		public static void ReadDataFromXml(XmlNode node, IWatermarkCollection data)
		{
            if(node != null && data != null)
            {
                List<WatermarkInfo> items = new List<WatermarkInfo>();
                WatermarkPersister.ReadWatermarks(node, items);
                data.UpdateWithDataReference(items);
            }
		}

		public static void SaveDataToFile(string file, IWatermarkCollection data)
		{
		    if(data != null)
		    {
                // Saves the collection's Data list; even when Data is null the file is still
                // written, holding just an empty Watermarks root.
                SaveDataToFile(file, data.Data);
		    }
		}

		public static void SaveDataToXml(XmlNode node, IWatermarkCollection data)
		{
            if (data != null)
            {
                foreach (var item in data)
                {
                    WatermarkPersister.SaveWatermark(node.AppendChildNode("Watermark"), item);
                }
            }
		}

        public static void ReadDataFromFile(string file, List<WatermarkInfo> items)
        {
            XmlDocument document = UtilXML.LoadXml(file);
            // If UtilXML cannot load the file, items is left unchanged.
            if (document == null)
            {
                return;
            }

            // Only direct Watermark children of the document element are read, and the root's own
            // name is not checked.
            ReadDataFromXml(document.DocumentElement, items);
        }

        public static void SaveDataToFile(string file, BindingList<WatermarkInfo> items)
        {
            XmlDocument document = new XmlDocument();
            XmlNode root = document.AppendRootNode("Watermarks");
            if (items != null)
            {
                foreach (WatermarkInfo item in items)
                {
                    WatermarkPersister.SaveWatermark(root.AppendChildNode("Watermark"), item);
                }
            }
            UtilXML.SaveXml(file, document);
        }

        private static void ReadDataFromXml(XmlNode node, List<WatermarkInfo> items)
        {
            if (node == null || items == null)
            {
                return;
            }

            XmlNodeList childNodes = node.SelectNodes("Watermark");
            if (childNodes != null)
            {
                foreach (XmlNode childNode in childNodes)
                {
                    // Each element gets a new WatermarkInfo appended in document order, so entries
                    // already in items are kept.
                    WatermarkInfo info = new WatermarkInfo();
                    WatermarkPersister.ReadWatermark(childNode, info);
                    items.Add(info);
                }
            }
        }
    }
}
