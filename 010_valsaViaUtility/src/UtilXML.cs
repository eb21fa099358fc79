/*
 * Reads and writes values in System.Xml documents: typed attribute readers, first-text and
 * first-CDATA readers, attribute and child-node writers, and conversions between documents and
 * strings, byte arrays, files and streams. Readers tolerate a null node: most GetXMLAttrValue
 * overloads reset the target to zero or empty, while the WithDefaultValue methods return the
 * caller's default. Numbers pass through UtilConverter on both the read and the write side, bools
 * are stored as True or False, and Guid and DateTime use formats their readers parse back. Both
 * XmlWriter-based saves share one XmlWriterSettings instance built in the static constructor.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Globalization;

namespace valsaVia.Utility
{
    public class UtilXML
    {
        /// <summary>
        /// These are the spellings the bool saver writes; the bool reader compares against
        /// ValueTrue ignoring case, so any other text reads as false.
        /// </summary>
        private const string ValueTrue = "True";
        private const string ValueFalse = "False";
        /// <summary>
        /// Used by SaveXml and SaveXmlToStream; it is set once in the static constructor and not
        /// changed afterwards.
        /// </summary>
        private static XmlWriterSettings _settings;
        static UtilXML()
        {
            _settings = new XmlWriterSettings();
            // Output is indented four spaces per level, and Replace makes line breaks inside text
            // come out as CRLF.
            _settings.Indent = true;
            _settings.IndentChars = "    ";
            _settings.NewLineChars = "\r\n";
            _settings.NewLineHandling = NewLineHandling.Replace;
            // The writer generates no declaration, so a saved file starts with one only if the
            // document holds it as a node, as SaveXMLHeader adds.
            _settings.OmitXmlDeclaration = true;
            _settings.Encoding = Encoding.UTF8;
        }

        #region GetXMLAttrValue
        /// <summary>
        /// value is reset to 0 first, so a null node or a missing attribute yields 0; present text
        /// goes through UtilConverter. Attributes is read directly, so the node is expected to be
        /// an element.
        /// </summary>
        public static void GetXMLAttrValue(XmlNode xNode, string strAttrName, ref int value)
        {
            value = 0;
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                value = UtilConverter.ToInt32E(attr.Value);
            }
        }

        public static void GetXMLAttrValue(XmlNode xNode, string strAttrName, ref double f)
        {
            f = 0.0;
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                f = UtilConverter.ToDoubleE(attr.Value);
            }
        }

        public static void GetXMLAttrValue(XmlNode xNode, string strAttrName, ref string s)
        {
            s = "";
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                s = attr.Value;
            }
        }

        /// <summary>
        /// Unlike the other overloads this one does not reset b, so a null node or missing
        /// attribute leaves the caller's value in place; the bool GetXMLAttrWithDefaultValue relies
        /// on that.
        /// </summary>
        public static void GetXMLAttrValue(XmlNode xNode, string strAttrName, ref bool b)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                // Example: "TRUE" and "true" give true, while "yes", "1" or "" give false.
                b = string.Equals(ValueTrue, attr.Value, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Empty or missing text becomes Guid.Empty; non-empty text is parsed by the Guid
        /// constructor, which throws FormatException on malformed input rather than falling back.
        /// </summary>
        public static void GetXMLAttrValue(XmlNode xNode, string strAttrName, ref Guid id)
        {
            string value = "";
            GetXMLAttrValue(xNode, strAttrName, ref value);
            if (value.Length > 0)
            {
                id = new Guid(value);
            }
            else
            {
                id = Guid.Empty;
            }
        }

        /// <summary>
        /// Only the first CDATA child is taken; text children and later CDATA sections are ignored,
        /// and a node without CDATA leaves an empty string.
        /// </summary>
        public static void GetCDataValue(XmlNode node, ref string strData)
        {
            strData = "";
            if (node == null)
                return;
            int i;
            int nNum = node.ChildNodes.Count;
            XmlNode xTemp;
            for (i = 0; i < nNum; i++)
            {
                xTemp = node.ChildNodes[i];
                if (xTemp.NodeType == XmlNodeType.CDATA)
                {
                    strData = xTemp.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the value of the first direct Text child, so CDATA content or text inside nested
        /// elements is not seen; no such child gives an empty string.
        /// </summary>
        public static void GetNodeValue(XmlNode node,ref string strData)
        {
            strData = string.Empty;
            if (node == null)
                return;
            int i;
            int nNum = node.ChildNodes.Count;
            XmlNode xTemp;
            for (i = 0; i < nNum; i++)
            {
                xTemp = node.ChildNodes[i];
                if (xTemp.NodeType == XmlNodeType.Text)
                {
                    strData = xTemp.Value;
                    break;
                }
            }
        }

        public static string GetNodeText(XmlNode node)
        {
            string strData = string.Empty;
            GetNodeValue(node, ref strData);
            return strData;
        }

        /// <summary>
        /// A null node or empty text returns defaultValue; any other text is converted and the
        /// default is not used, e.g. default 5 with text "12" gives 12.
        /// </summary>
        public static int GetNodeValueWithDefaultValue(XmlNode node, int defaultValue)
        {
            int ret = defaultValue;
            string text = "";
            GetNodeValue(node, ref text);
            if (string.IsNullOrEmpty(text))
                return ret;
            ret = UtilConverter.ToInt32E(text);
            return ret;
        }
        public static double GetNodeValueWithDefaultValue(XmlNode node, double defaultValue)
        {
            double ret = defaultValue;
            string text = "";
            GetNodeValue(node, ref text);
            if (string.IsNullOrEmpty(text))
                return ret;
            ret = UtilConverter.ToDoubleE(text);
            return ret;
        }
        /// <summary>
        /// No conversion is needed here: empty text returns defaultValue, anything else returns the
        /// text itself.
        /// </summary>
        public static string GetNodeValueWithDefaultValue(XmlNode node, string defaultValue)
        {
            string text = "";
            GetNodeValue(node, ref text);
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            return text;
        }
        #endregion

        #region GetXMLAttrWithDefaultValue
        /// <summary>
        /// ret starts at the default and is passed by ref; the bool GetXMLAttrValue writes it only
        /// when the attribute exists, so the default survives a null node or missing attribute.
        /// </summary>
        public static bool GetXMLAttrWithDefaultValue(XmlNode xNode,string strAttrName,bool defaultValue)
        {
            bool ret = defaultValue;
            GetXMLAttrValue(xNode,strAttrName,ref ret);
            return ret;
        }
        /// <summary>
        /// The int, uint and double versions share this pattern: the default is returned on a null
        /// node or absent attribute, otherwise the attribute text is handed to UtilConverter even
        /// when it is empty.
        /// </summary>
        public static int GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, int defaultValue)
        {
            int ret = defaultValue;
            if ( xNode == null)
                return ret;

            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                ret = UtilConverter.ToInt32E(attr.Value);
            }
            return ret;
        }
        public static uint GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, uint defaultValue)
        {
            uint ret = defaultValue;
            if (xNode == null)
                return ret;

            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                ret = UtilConverter.ToUInt32E(attr.Value);
            }
            return ret;
        }
        public static double GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, double defaultValue)
        {
            double ret = defaultValue;
            if (xNode == null)
                return ret;

            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                ret = UtilConverter.ToDoubleE(attr.Value);
            }
            return ret;
        }

        /// <summary>
        /// Reads through the string overload with an empty default; empty or missing text gives
        /// defaultValue, otherwise only the first character, e.g. "xyz" gives 'x'. Pairs with
        /// SaveXMLAttrValueChar.
        /// </summary>
        public static char GetXMLAttrWithDefaultValueChar(XmlNode xNode, string strAttrName, char defaultValue)
        {
            string attrValue = GetXMLAttrWithDefaultValue(xNode,strAttrName,"");
            if (string.IsNullOrEmpty(attrValue))
                return defaultValue;
            return attrValue[0];
        }

        public static string GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, string defaultValue)
        {
            string ret = defaultValue;
            if (xNode == null)
                return ret;

            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                ret = attr.Value;
            }
            return ret;
        }

        /// <summary>
        /// value stays empty when the attribute is missing and new Guid("") throws; the catch
        /// swallows that and any malformed text, so every parse failure returns defaultValue.
        /// </summary>
        public static Guid GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, Guid defaultValue)
        {
            Guid ret = defaultValue;
            string value = "";
            if (xNode == null)
                return ret;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                value = attr.Value;
            }
            try
            {
                ret = new Guid(value);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Same fallback as the Guid version: missing or unparsable text makes DateTime.Parse throw
        /// and the default is returned. Invariant culture matches the DateTime saver, so stored
        /// text reads back whatever the machine's locale.
        /// </summary>
        public static DateTime GetXMLAttrWithDefaultValue(XmlNode xNode, string strAttrName, DateTime defaultValue)
        {
            DateTime ret = defaultValue;
            string value = "";
            if ( xNode == null )
                return ret;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr != null)
            {
                value = attr.Value;
            }
            try
            {
                ret = DateTime.Parse(value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return ret;
        }
        #endregion

        #region GetData
        /// <summary>
        /// Returns null for a null node, a node without CDATA or an empty CDATA section; otherwise
        /// the CDATA is decoded as Base64, which throws FormatException on invalid text.
        /// </summary>
        public static byte[] GetBinaryData(XmlNode node)
        {
            byte[] buffer = null;
            string text = "";

            if (node != null)
            {
                GetCDataValue(node,ref text);
            }

            if (!string.IsNullOrEmpty(text))
            {
                buffer = Convert.FromBase64String(text);
            }
            return buffer;
        }

        public static string GetInnerXmlString(XmlNode node)
        {
            string xml = "";
            if (node != null)
            {
                xml = node.InnerXml;
            }
            return xml;
        }

        #endregion

        #region SaveXMLAttrValue
        /// <summary>
        /// Each saver reuses an existing attribute of that name or creates one from the owner
        /// document, then appends it; Append with a same-named attribute replaces it, so repeated
        /// saves keep a single attribute.
        /// </summary>
        public static void SaveXMLAttrValue(XmlNode xNode,string strAttrName,int value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            attr.Value = UtilConverter.ToStringE(value);
            xNode.Attributes.Append(attr);
        }

        public static void SaveXMLAttrValue(XmlNode xNode, string strAttrName, double value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            attr.Value = UtilConverter.ToStringE(value);
            xNode.Attributes.Append(attr);
        }

        public static void SaveXMLAttrValue(XmlNode xNode, string strAttrName, string value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            attr.Value = value;
            xNode.Attributes.Append(attr);
        }
        public static void SaveXMLAttrValueChar(XmlNode xNode, string strAttrName, char value)
        {
            SaveXMLAttrValue(xNode,strAttrName,value.ToString());
        }

        public static void SaveXMLAttrValue(XmlNode xNode, string strAttrName, bool value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            // Writes exactly "True" or "False", which the bool readers accept.
            attr.Value = (value == true) ? ValueTrue : ValueFalse;
            xNode.Attributes.Append(attr);
        }

        public static void SaveXMLAttrValue(XmlNode xNode, string strAttrName, Guid value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            // Default Guid format with hyphen-separated hex digits, which the Guid readers parse
            // back.
            attr.Value = value.ToString();
            xNode.Attributes.Append(attr);
        }

        public static void SaveXMLAttrValue(XmlNode xNode, string strAttrName, DateTime value)
        {
            if (xNode == null)
                return;
            XmlAttribute attr = xNode.Attributes.GetNamedItem(strAttrName) as XmlAttribute;
            if (attr == null)
            {
                attr = xNode.OwnerDocument.CreateAttribute(strAttrName);
            }
            // Invariant culture here and in the reader keeps the stored text independent of the
            // current culture.
            attr.Value = value.ToString(CultureInfo.InvariantCulture);
            xNode.Attributes.Append(attr);
        }
        #endregion

        #region SaveXMLHeader
        /// <summary>
        /// Appends an xml processing instruction and then a comment to the document's children;
        /// since both are appended, call this on an empty document before AppendRootNode so the
        /// header comes first. A null document is ignored.
        /// </summary>
        public static void SaveXMLHeader(XmlDocument xml, string strComment)
        {
            if (xml != null)
            {
                string strHeader = "version=\"1.0\"  encoding=\"utf-8\"";
                XmlProcessingInstruction statement = xml.CreateProcessingInstruction("xml", strHeader);
                xml.AppendChild(statement);
                XmlComment xComment = xml.CreateComment(strComment);
                xml.AppendChild(xComment);
            }
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Adds a new CDATA section after any existing children; calling twice leaves two sections,
        /// and GetCDataValue reads back only the first.
        /// </summary>
        public static void SaveCData(XmlNode xNode, string strData)
        {
            if (xNode == null)
                return;
            XmlCDataSection cdata = xNode.OwnerDocument.CreateCDataSection(strData);
            xNode.AppendChild(cdata);
        }

        public static void SaveText(XmlNode xNode, string strData)
        {
            if (xNode == null)
                return;
            XmlText textValue = xNode.OwnerDocument.CreateTextNode(strData);
            xNode.AppendChild(textValue);
        }

        /// <summary>
        /// Creates a child element named strTextNodeName under node and places strData in it as a
        /// text node; the double and int overloads format through UtilConverter first.
        /// </summary>
        public static void SaveText(XmlNode node, string strTextNodeName, string strData)
        {
            if (node == null)
                return;
            XmlNode textNode = AppendChildNode(node, strTextNodeName);
            SaveText(textNode, strData);
        }

        public static void SaveText(XmlNode node, string strTextNodeName,double fData)
        {
            if (node == null)
                return;
            XmlNode textNode = AppendChildNode(node, strTextNodeName);
            string strData = UtilConverter.ToStringE(fData);
            SaveText(textNode, strData); 
        }

        public static void SaveText(XmlNode node, string strTextNodeName, int nData)
        {
            if (node == null)
                return;
            XmlNode textNode = AppendChildNode(node, strTextNodeName);
            string strData = UtilConverter.ToStringE(nData);
            SaveText(textNode, strData);
        }

        /// <summary>
        /// InsertLineBreaks splits the Base64 text into lines of 76 characters, which
        /// Convert.FromBase64String in GetBinaryData skips as whitespace. A null buffer writes an
        /// empty CDATA section, which GetBinaryData reads back as null.
        /// </summary>
        public static void SaveBinaryData(XmlNode node, byte[] buf)
        {
            string strText = "";
            if (buf != null)
            {
                strText = Convert.ToBase64String(buf, Base64FormattingOptions.InsertLineBreaks);
            }
            SaveCData(node, strText);
        }

        /// <summary>
        /// Replaces all existing children with the parsed markup; malformed markup makes the
        /// InnerXml setter throw.
        /// </summary>
        public static void SetInnerXmlString(XmlNode node, string strData)
        {
            if (node != null)
            {
                node.InnerXml = strData;
            }
        }
        #endregion

        #region AppendChildNode
        /// <summary>
        /// Needs a non-null node with an owner document; an XmlDocument's own OwnerDocument is
        /// null, so the root element is added with AppendRootNode instead.
        /// </summary>
        public static XmlNode AppendChildNode(XmlNode xNode,string strNodeName)
        {
            XmlNode subNode = xNode.OwnerDocument.CreateElement(strNodeName);
            xNode.AppendChild(subNode);
            return subNode;
        }
        public static XmlNode AppendChildNodeWithNameSpace(XmlNode xNode, string strNodeName, string strNamespaceURI)
        {
            XmlNode subNode = xNode.OwnerDocument.CreateElement(strNodeName, strNamespaceURI);
            xNode.AppendChild(subNode);
            return subNode;
        }
        /// <summary>
        /// The element is attached to the parent before its text is added, and it is returned so
        /// callers can add attributes or children to it.
        /// </summary>
        public static XmlNode AppendChildNode(XmlNode xNode, string strNodeName, string strNodeValue)
        {
            XmlDocument xDoc = xNode.OwnerDocument;
            XmlNode subNode = xDoc.CreateElement(strNodeName);
            XmlText textValue  = xDoc.CreateTextNode(strNodeValue);
            xNode.AppendChild(subNode);
            subNode.AppendChild(textValue);
            return subNode;
        }

        public static XmlNode AppendChildNodeWithNameSpace(XmlNode xNode, string strNodeName, string strNodeValue, string strNamespaceURI)
        {
            XmlDocument xDoc = xNode.OwnerDocument;
            XmlNode subNode = xDoc.CreateElement(strNodeName, strNamespaceURI);
            XmlText textValue = xDoc.CreateTextNode(strNodeValue);
            xNode.AppendChild(subNode);
            subNode.AppendChild(textValue);
            return subNode;
        }
        public static XmlNode AppendRootNode(XmlDocument xml, string strNodeName)
        {
            XmlNode subNode = xml.CreateElement(strNodeName);
            xml.AppendChild(subNode);
            return subNode;
        }

        /// <summary>
        /// The markup is parsed in a separate document and its root element deep-copied with
        /// ImportNode, because a node from another document cannot be appended directly. Only the
        /// root element is kept, so comments or declarations around it in strMarkup are dropped;
        /// malformed markup throws from LoadXml.
        /// </summary>
        public static void AppendInnerXml( XmlNode node, string strMarkup)
        {
            if (node != null && strMarkup.Length > 0)
            {
                XmlDocument xmlSub = new XmlDocument();
                // A null resolver means external DTDs and entities referenced by the markup are
                // not fetched; String2Xml, BytesToXml and the loaders set it the same way.
                xmlSub.XmlResolver = null;
                xmlSub.LoadXml(strMarkup);
                XmlNode nodeSub = node.OwnerDocument.ImportNode(xmlSub.DocumentElement, true);
                node.AppendChild(nodeSub);
            }
        }
        #endregion

        #region Xml2String
        /// <summary>
        /// Saves into memory and decodes the bytes as UTF-8; if Save emitted a byte order mark, it
        /// appears as U+FEFF at the start of the returned string. A null document gives an empty
        /// string.
        /// </summary>
        public static string Xml2String(XmlDocument xml)
        {
            string ret ="";
            if (xml == null )
                return "";
            using (MemoryStream ms = new MemoryStream())
            {
                xml.Save(ms);
                ret = Encoding.UTF8.GetString(ms.ToArray());
            }
            return ret;
        }
        #endregion

        #region String2Xml
        public static XmlDocument String2Xml(string strData)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strData);
            return xml;
        }

        /// <summary>
        /// Returns the bytes exactly as XmlDocument.Save writes them, or null for a null document;
        /// BytesToXml reverses this.
        /// </summary>
        public byte[] XmlToBytes(XmlDocument xml)
        {
            byte[] buf = null;
            if (xml == null)
                return buf;

            using (MemoryStream ms = new MemoryStream())
            {
                xml.Save(ms);
                buf = ms.ToArray();
            }
            return buf;
        }

        public XmlDocument BytesToXml(byte[] buf)
        {
            if (buf == null || buf.Length == 0)
                return null;
            string strData = Encoding.UTF8.GetString(buf);
            // Encoding.UTF8.GetString keeps a leading byte order mark as U+FEFF, so it is removed
            // and LoadXml gets a string starting with the markup. A null or empty buffer returns
            // null instead of a document.
            if (strData.Length > 0 && strData[0] == '\uFEFF')
                strData = strData.Substring(1);
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strData);
            return xml;
        }
        #endregion

        #region LoadXML

        public static XmlDocument LoadXml(string strFile)
        {
            XmlDocument xml = new XmlDocument();
            // Dropping insignificant whitespace keeps the indentation written by SaveXml from
            // returning as whitespace nodes among ChildNodes.
            xml.PreserveWhitespace = false;
            xml.XmlResolver = null;
            xml.Load(strFile);
            return xml;
        }

        /// <summary>
        /// Creates or overwrites the file and writes with the shared settings; disposing the writer
        /// flushes the output.
        /// </summary>
        public static void SaveXml(string strFile, XmlDocument xml)
        {
            using (XmlWriter writer = XmlWriter.Create(strFile, _settings))
            {
                xml.WriteTo(writer);
            }
        }

        /// <summary>
        /// CloseOutput stays at its default of false, so output remains open after the writer is
        /// disposed and the caller still owns it.
        /// </summary>
        public static void SaveXmlToStream(XmlDocument xml, Stream output)
        {
            using (XmlWriter writer = XmlWriter.Create(output, _settings))
            {
                xml.WriteTo(writer);
            }
        }

        /// <summary>
        /// Reads from the stream's current position, with the same whitespace and resolver settings
        /// as LoadXml.
        /// </summary>
        public static XmlDocument LoadXmlFromStream(Stream input)
        {
            XmlDocument xml = new XmlDocument();
            xml.PreserveWhitespace = false;
            xml.XmlResolver = null;
            xml.Load(input);
            return xml;
        }
        #endregion
    }
}
