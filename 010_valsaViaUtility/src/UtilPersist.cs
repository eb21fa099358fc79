/*
 * Turns objects into XML and back with XmlSerializer, either through strings or through files. The
 * string methods share writer settings built once in the static constructor. Those settings indent
 * with four spaces, use CRLF line breaks, omit the XML declaration and encode as ASCII. The file
 * methods use the serializer defaults, so string and file output are formatted differently. No
 * method catches exceptions: the string writer and both file methods return true unless
 * serialization or IO throws.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace valsaVia.Utility
{
    public class UtilPersist
    {
        private static XmlWriterSettings _settings = null;

        static UtilPersist()
        {
            _settings = new XmlWriterSettings();
            _settings.Indent = true;
            _settings.IndentChars = "    ";
            _settings.NewLineChars = "\r\n";
            _settings.NewLineHandling = NewLineHandling.Replace;
            _settings.OmitXmlDeclaration = true;
            // ASCII bytes are also valid UTF-8, which is why the UTF8 decode in PersistData2String
            // reads this output back unchanged.
            _settings.Encoding = Encoding.ASCII;
        }

        public static bool PersistData2String(object obj, Type type, out string strData)
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // Registering the empty prefix with the empty namespace stops the serializer from
            // writing its default xsi and xsd namespace declarations on the root element.
            namespaces.Add(String.Empty, String.Empty);

            bool bResult = false;
            strData = "";
            MemoryStream memStream = new MemoryStream();
            using (XmlWriter xmlWriter = XmlWriter.Create(memStream, _settings))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                xmlSerializer.Serialize(xmlWriter, obj, namespaces);
                strData = System.Text.Encoding.UTF8.GetString(memStream.ToArray());
                bResult = true;
            }
            memStream.Dispose();

            return bResult;
        }

        public static bool RestoreDataFromString(out object obj, Type type, string strData)
        {
            bool bResult = false;

            obj = null;
            // Null or empty text returns false without deserializing, and obj stays null.
            if (strData == null || strData.Length <= 0)
            {
                return false;
            }

            MemoryStream memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strData));
            XmlSerializer xmlSerializer = new XmlSerializer(type);
            obj = xmlSerializer.Deserialize(memStream);
            // Success here depends on the deserialized object being non-null, unlike the file
            // variant, which reports true once Deserialize returns.
            bResult = (obj != null);
            memStream.Dispose();

            return bResult;
        }

        public static bool PersistData2File(object obj, Type type, string file)
        {
            bool bResult = false;

            // The false argument makes the writer overwrite any existing file instead of
            // appending. This path keeps the XML declaration and default namespaces.
            using (StreamWriter xmlFile = new StreamWriter(file, false))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                xmlSerializer.Serialize(xmlFile, obj);
                bResult = true;
            }
            return bResult;
        }

        public static bool RestoreDataFromFile(out object obj, Type type, string file)
        {
            bool bResult = false;

            obj = null;
            using (StreamReader xmlFile = new StreamReader(file))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                obj = xmlSerializer.Deserialize(xmlFile);
                bResult = true;
            }
            return bResult;
        }
    }
}
