/*
 * Keeps one startup-language setting in a static field and stores it as an attribute in an XML
 * file whose path comes from UtilAppFilePath. LoadAndApplyData reads the file and, when a
 * non-empty language results, applies it as the culture of the calling thread. SaveToFile writes
 * the current value back under an AppBriefInfo root element.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    public static class AppBriefInfoManager
    {
        public static string s_startUpLanguage = "";

        public static string StartUpLanguage
        {
            get { return s_startUpLanguage; }
            set { s_startUpLanguage = value; }
        }

        public static void LoadAndApplyData()
        {
            LoadFromFile();
            if (!String.IsNullOrEmpty(s_startUpLanguage))
            {
                CultureManager.GetInstance().ApplyCultureToThread(s_startUpLanguage, Thread.CurrentThread);
            }
        }

        public static void LoadFromFile()
        {
            string fileName = UtilAppFilePath.GetAppBriefInfoFile();
            // A missing file leaves the field unchanged, so any value set earlier stays in effect.
            if (File.Exists(fileName))
            {
                XmlDocument doc = UtilXML.LoadXml(fileName);
                s_startUpLanguage = UtilXML.GetXMLAttrWithDefaultValue(doc.DocumentElement, "StartUpLanguage", "");
                // Trimming means a whitespace-only attribute counts as empty and no culture is
                // applied.
                s_startUpLanguage = s_startUpLanguage.Trim();
            }
        }

        public static void SaveToFile()
        {
            string fileName = UtilAppFilePath.GetAppBriefInfoFile();
            XmlDocument doc = new XmlDocument();
            UtilXML.SaveXMLAttrValue(UtilXML.AppendRootNode(doc, "AppBriefInfo"), "StartUpLanguage", s_startUpLanguage);
            UtilXML.SaveXml(fileName, doc);
        }
    }
}
