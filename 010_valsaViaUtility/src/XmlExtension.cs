/*
 * Four UtilXML calls are exposed as extension methods. Each one passes its receiver as the first
 * argument and returns UtilXML's result unchanged, so the two forms behave alike.
 */
using System.Xml;

namespace valsaVia.Utility
{
    /// <summary>
    /// UtilXML's helpers written as calls on the node or document (node.AppendChildNode("Item")).
    /// </summary>
    public static class XmlExtension
    {
        /// <summary>
        /// A null receiver does not throw here, because extension calls allow it; the null is
        /// passed on to UtilXML as is.
        /// </summary>
        public static XmlNode AppendRootNode(this XmlDocument xml, string strNodeName)
        {
            return UtilXML.AppendRootNode(xml, strNodeName);
        }

        public static XmlNode AppendChildNode(this XmlNode xNode, string strNodeName)
        {
            return UtilXML.AppendChildNode(xNode, strNodeName);
        }

        /// <summary>
        /// Like the other three methods, this adds no check or conversion of its own.
        /// </summary>
        public static void SaveXMLAttrValue(this XmlNode xNode, string strAttrName, string value)
        {
            UtilXML.SaveXMLAttrValue(xNode, strAttrName, value);
        }

        public static string GetXMLAttrWithDefaultValue(this XmlNode xNode, string strAttrName, string defaultValue)
        {
            return UtilXML.GetXMLAttrWithDefaultValue(xNode, strAttrName, defaultValue);
        }
    }
}
