/*
 * Turns an update-list XML document into a SoftwareReleaseCollection. Each Release child of the
 * root becomes a SoftwareReleaseInfo, each Updates child of a release becomes a SoftwareUpdateInfo
 * with a language, and the text of each Update child becomes one item. Parsing runs top down
 * through the three methods; each one fills an object that its caller created and then adds to its
 * parent.
 */
using System;
using valsaVia.Utility;
using System.Xml;

namespace valsaVia.Domain
{
    static class SoftwareUpdatesPersister
    {
        public static SoftwareReleaseCollection ReadXml(XmlDocument xml)
        {
            SoftwareReleaseCollection releaseCollection = new SoftwareReleaseCollection();

            // A null document gives an empty collection rather than null.
            if (xml == null)
                return releaseCollection;

            XmlNodeList nodeList = xml.DocumentElement.SelectNodes("Release");

            foreach (XmlNode node in nodeList)
            {
                SoftwareReleaseInfo release = new SoftwareReleaseInfo();
                ReadSoftwareRelease(node, release);

                releaseCollection.AddItem(release);
            }

            return releaseCollection;
        }

        private static void ReadSoftwareRelease(XmlNode node, SoftwareReleaseInfo data)
        {
            if (node == null || data == null)
                return;

            string version = UtilXML.GetXMLAttrWithDefaultValue(node, "Version", String.Empty);
            // A missing Version attribute defaults to an empty string, which the Version
            // constructor rejects with an exception that reaches the caller.
            data.Version = new Version(version);

            string releaseDate = UtilXML.GetXMLAttrWithDefaultValue(node, "ReleaseDate", String.Empty);
            data.ReleaseDate = UtilConverter.ToDateE(releaseDate);

            XmlNodeList nodeList = node.SelectNodes("Updates");

            foreach (XmlNode infoNode in nodeList)
            {
                SoftwareUpdateInfo updateInfo = new SoftwareUpdateInfo();
                ReadSoftwareUpdateInfo(infoNode, updateInfo);

                data.AddUpdates(updateInfo);
            }
        }

        private static void ReadSoftwareUpdateInfo(XmlNode node, SoftwareUpdateInfo data)
        {
            if (node == null || data == null)
                return;

            // Language defaults to an empty string when the attribute is absent.
            data.Language = UtilXML.GetXMLAttrWithDefaultValue(node, "Language", String.Empty);

            XmlNodeList nodeList_Update = node.SelectNodes("Update");

            foreach (XmlNode itemNode in nodeList_Update)
            {
                String updateItem = string.Empty;
                // Starts empty and is filled by reference from the node; the item is added to the
                // list whether or not a value was read.
                UtilXML.GetNodeValue(itemNode, ref updateItem);

                data.AddItem(updateItem);
            }
        }
    }
}
