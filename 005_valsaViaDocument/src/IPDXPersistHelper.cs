/*
 * Maps an IPDXFileInfo to and from one XML node. The version, image-file flag and canvas size are
 * stored as attributes, and the background colour goes in a BackColor child. When an image file is
 * recorded, its names and UTC timestamps go in an ImageFileInfo child. The save and read methods
 * use the same attribute and element names, so a name changed on one side must be changed on the
 * other.
 */
using System;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    internal class IPDXPersistHelper
    {
        public static void SaveFileInfo(XmlNode node, IPDXFileInfo data)
        {
            #region PARAM_CHECKING
            if (node == null || data == null)
                return;
            #endregion //PARAM_CHECKING

            UtilXML.SaveXMLAttrValue(node, "Version", data.Version);
            UtilXML.SaveXMLAttrValue(node, "HasImageFile", data.HasImageFile);

            #region CANVAS_INFO
            UtilXML.SaveXMLAttrValue(node, "ImageWidth", data.ImageWidth);
            UtilXML.SaveXMLAttrValue(node, "ImageHeight", data.ImageHeight);
            
            XmlNode bcNode = UtilXML.AppendChildNode(node, "BackColor");
            CommonDataPersister.SaveSimpleColor(bcNode, data.ImageBackgroundColor);
            #endregion //CANVAS_INFO

            #region FILE_INFO
            // Without an image file no ImageFileInfo element is written, and ReadFileInfo then
            // clears the object instead of reading it.
            if (data.HasImageFile)
            {
                XmlNode imgNode = UtilXML.AppendChildNode(node, "ImageFileInfo");
                SaveImageFileInfo(imgNode, data.ImageFileInfo);
            } //if
            #endregion //FILE_INFO
        } //function: SaveFileInfo

        public static void ReadFileInfo(XmlNode node, IPDXFileInfo data)
        {
            #region PARAM_CHECKING
            if (node == null || data == null)
                return;
            #endregion //PARAM_CHECKING

            // Read first because it decides below whether ImageFileInfo is read or cleared; a
            // missing attribute means false.
            data.HasImageFile = UtilXML.GetXMLAttrWithDefaultValue(node, "HasImageFile", false);

            #region CANVAS_INFO
            // Missing size attributes give 0, which IPDXPersister.Load later treats as unknown and
            // replaces from the document data.
            data.ImageWidth = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageWidth", 0);
            data.ImageHeight = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageHeight", 0);

            XmlNode bcNode = node.SelectSingleNode("BackColor");
            // bcNode is null when the BackColor element is absent; the colour is read into the
            // existing ImageBackgroundColor object.
            CommonDataPersister.ReadSimpleColor(bcNode, data.ImageBackgroundColor);
            #endregion //CANVAS_INFO

            #region FILE_INFO
            if (data.HasImageFile)
            {
                XmlNode imgNode = node.SelectSingleNode("ImageFileInfo");
                ReadImageFileInfo(imgNode, data.ImageFileInfo);
            } //if
            else
            {
                // Clearing stops names from an earlier read from surviving into a file that
                // records no image.
                data.ImageFileInfo.Clear();
            } //if-else
            #endregion //FILE_INFO
        } //fucntion: ReadFileInfo

        private static void SaveImageFileInfo(XmlNode node, OriginalFileInfo data)
        {
            #region PARAM_CHECKING
            if (node == null || data == null)
                return;
            #endregion //PARAM_CHECKING

            UtilXML.SaveXMLAttrValue(node, "OriginalImageName", data.OriginalImageFileName);
            UtilXML.SaveXMLAttrValue(node, "InternalImageName", data.InternalImageFileName);
            // This attribute name must stay identical to the one in ReadImageFileInfo, or the
            // creation time reads back as the load time.
            UtilXML.SaveXMLAttrValue(node, "CreatioinTimeUTC", data.CreationTimeUTC);
            UtilXML.SaveXMLAttrValue(node, "LastWriteTimeUTC", data.LastWriteTimeUTC);
            UtilXML.SaveXMLAttrValue(node, "LastAccessTimeUTC", data.LastAccessTimeUTC);
        } //function: SaveImageFileInfo

        public static void ReadImageFileInfo(XmlNode node, OriginalFileInfo data)
        {
            #region PARAM_CHECKING
            if (node == null || data == null)
                return;
            #endregion //PARAM_CHECKING
            // Taken once, so every missing timestamp defaults to the same instant.
            DateTime now = DateTime.UtcNow;

            // A missing name attribute yields an empty string rather than null.
            data.OriginalImageFileName = UtilXML.GetXMLAttrWithDefaultValue(node, "OriginalImageName", string.Empty);
            data.InternalImageFileName = UtilXML.GetXMLAttrWithDefaultValue(node, "InternalImageName", string.Empty);
            data.CreationTimeUTC = UtilXML.GetXMLAttrWithDefaultValue(node, "CreatioinTimeUTC", now);
            data.LastWriteTimeUTC = UtilXML.GetXMLAttrWithDefaultValue(node, "LastWriteTimeUTC", now);
            data.LastAccessTimeUTC = UtilXML.GetXMLAttrWithDefaultValue(node, "LastAccessTimeUTC", now);
        } //function: ReadImageFileInfo

    } //class: IPDXPersistHelper
} //namespace
