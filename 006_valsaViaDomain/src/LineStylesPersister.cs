using System.Collections.Generic;
using System.Xml;

using valsaVia.Document;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.ImageViewer;

namespace valsaVia.Domain
{
	/// <summary>
	/// Saves and loads line-style gallery items as XML, always under a single "Group" element named
	/// "Default", so the layout matches the other style kinds.
	/// </summary>
	class LineStylesPersister
	{
		public static void ReadDataFromFile(string file, ILineStyleCollection data)
		{
			if (data != null)
			{
				List<LineStyleGalleryItem> items = new List<LineStyleGalleryItem>();
				// The file is read into a fresh list first, so the collection is only updated when
				// a file was given; a missing or unreadable file hands it an empty list.
				ReadDataFromFile(file, items);

				data.UpdateWithData(items);
			}
		}

		public static void ReadDataFromFile(string file, List<LineStyleGalleryItem> items)
		{
			XmlDocument xmlDoc = UtilXML.LoadXml(file);
			if (xmlDoc == null)
			{
				return;
			}

			XmlNode root = xmlDoc.DocumentElement;
			if (root == null)
			{
				return;
			}

			// Only the first group is read; any further groups in the file are ignored.
			XmlNodeList list = root.SelectNodes("Group");
			if (list != null && list.Count > 0)
			{
				// For the sake of extendability, we still keep it as the same
				// as the other kinds of style (Color, gradient, dash, and arrow).
				// We really don't have many customized line styles needed that
				// would require listing them into groups.
				ReadLineStyles(list[0], items);
			}
		}

		/// <summary>
		/// Here the node itself is expected to be the group, not the document root above it.
		/// </summary>
		public static void ReadDataFromXml(XmlNode node, ILineStyleCollection data)
		{
			if (node != null && data != null)
			{
				List<LineStyleGalleryItem> items = new List<LineStyleGalleryItem>();
				ReadLineStyles(node, items);

				data.UpdateWithData(items);
			}
		}

		public static void SaveDataToFile(string file, ILineStyleCollection data)
		{
			if (data != null)
			{
				SaveDataToFile(file, data.Data);
			}
		}

		/// <summary>
		/// Writes a group element with its items under the given node, which mirrors what
		/// ReadDataFromXml expects back.
		/// </summary>
		public static void SaveDataToXml(XmlNode node, ILineStyleCollection data)
		{
			if (data != null)
			{
				// For the sake of extendability, we still keep it as the same
				// as the other kinds of style (Color, gradient, dash, and arrow).
				// We really don't have many customized line styles needed that
				// would require listing them into groups.
				XmlNode child = node.AppendChildNode("Group");
				child.SaveXMLAttrValue("Name", "Default");
				SaveLineStyles(child, data.Data);
			}
		}

		public static void SaveDataToFile(string file, List<LineStyleGalleryItem> items)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode root = xmlDoc.AppendRootNode("LineStyles");


			// For the sake of extendability, we still keep it as the same
			// as the other kinds of style (Color, gradient, dash, and arrow).
			// We really don't have many customized line styles needed that
			// would require listing them into groups.
			XmlNode child = root.AppendChildNode("Group");
			child.SaveXMLAttrValue("Name", "Default");
			SaveLineStyles(child, items);

			// The whole document is built in memory before the single write to disk.
			UtilXML.SaveXml(file, xmlDoc);
		}

		static void ReadLineStyles(XmlNode node, List<LineStyleGalleryItem> items)
		{
			if (node != null && items != null)
			{
				// The target list is cleared first, so reading always replaces its contents and
				// never merges with them.
				items.Clear();

				XmlNodeList nodeItems = node.SelectNodes("Item");
				if (nodeItems != null)
				{
					foreach (XmlNode itemNode in nodeItems)
					{
						LineStyleGalleryItem item = new LineStyleGalleryItem();
						// An item without a Name attribute gets an empty name rather than being
						// skipped.
						item.Name = itemNode.GetXMLAttrWithDefaultValue("Name", "");
						
						// A missing LineStyle child still yields an item; the lookup result is
						// passed on as it is.
						ShapeSettingsPersister.ReadLineStyle(itemNode.SelectSingleNode("LineStyle"), item.Data);
						
						items.Add(item);
					}
				}
			}
		}

		static void SaveLineStyles(XmlNode node, List<LineStyleGalleryItem> items)
		{
			if (node != null && items != null)
			{
				foreach (LineStyleGalleryItem item in items)
				{
					XmlNode itemNode = node.AppendChildNode("Item");
					itemNode.SaveXMLAttrValue("Name", item.Name);

					ShapeSettingsPersister.SaveLineStyle(itemNode.AppendChildNode("LineStyle"), item.Data);
				}
			}
		}
	}
}
