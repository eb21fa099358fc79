/*
 * Writes and reads an image document as an OPC package. The root holds Info.xml and Thumbnail.jpg,
 * and /Image/ holds the document XML Data.xml plus a copy of the base image under its internal
 * file name when one is present. Saves write Info.xml first and Data.xml last, because clearing
 * /Image/ for a new base image also deletes Data.xml. Load reads Info.xml to decide whether to
 * decode the stored image or build a blank bitmap of the recorded size and colour. Canvas size and
 * thumbnail come from the application-wide SystemEnv instance, not from the document argument.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Drawing;
using System.Xml;

using valsaVia.Interface;
using valsaVia.Utility;
using UT = valsaVia.Document;

namespace valsaVia.Document
{
    public static class IPDXPersister
    {
        /// <summary>
        /// When updateImageFile is false, the /Image/ folder is not cleared, so an image part
        /// stored earlier is kept while Info.xml is rewritten from imageFile's name.
        /// </summary>
        public static void Save(string ipdxFile, string imageFile, UT.Document doc, bool updateImageFile = true)
        {
            //NOTE *updateImageFile* means update base image file;

            using (Package package = Package.Open(ipdxFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                //store per-file data
                IPDXFileInfo info = ConstructFileInfo(imageFile);
                // A named but missing file is recorded as absent, so Info.xml does not point at an
                // image part that would not be written; the check applies only when the image is
                // being updated.
                if (updateImageFile && info.HasImageFile && !File.Exists(imageFile))
                    info.HasImageFile = false;
                // Info.xml sits at the package root, outside /Image/, so the folder clearing below
                // does not remove it.
                SaveIPDXInfo(package, info);

                //save thumbnail
                SaveThumbnail(package);

                //save imageFile
                if (updateImageFile && info.HasImageFile)
                {
                    // Clears every part under /Image/, including Data.xml and any previous base
                    // image, so a renamed image leaves no old part behind.
                    RemoveFilesInImageFolder(package);
                    SaveImage(package, imageFile, info.ImageFileInfo);
                }

                //all related image part of the document should have been updated at this time
                //then we can save other document part of the image(including annotation,image effects)   
                var xmlDoc = DocumentPersister.SaveDocumentToXml(doc);
                // Written after the image folder is rebuilt; writing it earlier would let
                // RemoveFilesInImageFolder delete it.
                PackagingHelper.AddXmlToPackage(package, xmlDoc, "Image", "Data.xml");
            } //using
        } //function: Save

        /// <summary>
        /// Rewrites Info.xml, the thumbnail and Data.xml from caller-supplied file info and leaves
        /// any stored image part as it is.
        /// </summary>
        public static void Save(string ipdxFile, UT.Document doc, IPDXFileInfo fileInfo)
        {
            using (Package package = Package.Open(ipdxFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                SaveIPDXInfo(package, fileInfo);

                //save thumbnail
                SaveThumbnail(package);
                var xmlDoc = DocumentPersister.SaveDocumentToXml(doc);
                PackagingHelper.AddXmlToPackage(package, xmlDoc, "Image", "Data.xml");
            } //using
        } //function: Save

        /// <summary>
        /// Stores img as a PNG under the internal name built for the fixed "Untitled.png" and
        /// returns the file info written, which a caller can pass to the Save overload taking an
        /// IPDXFileInfo.
        /// </summary>
        public static IPDXFileInfo SaveNewImage(string ipdxFile, UT.Document doc, Image img, SimpleColor imageBGColor)
        {
            var fileInfo = ConstructFileInfoForNewImage(imageBGColor);

            using (Package package = Package.Open(ipdxFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                SaveIPDXInfo(package, fileInfo);
                // The removal comes before the PNG and Data.xml writes for the same reason as in
                // Save.
                RemoveFilesInImageFolder(package);

                //save PNG
                PackagingHelper.AddPNGImageToPackage(package, img, "Image", fileInfo.ImageFileInfo.InternalImageFileName);

                //save thumbnail
                SaveThumbnail(package);
                var xmlDoc = DocumentPersister.SaveDocumentToXml(doc);
                PackagingHelper.AddXmlToPackage(package, xmlDoc, "Image", "Data.xml");
            } //using

            return fileInfo;
        } //function: SaveNewImage

        /// <summary>
        /// The package is opened read-only. stream is the memory copy that bitmap decodes from, and
        /// GDI+ needs an image's source stream open while the image is used, so the caller keeps
        /// stream alive with bitmap. When no image part is recorded, stream stays null.
        /// </summary>
        public static void Load(string ipdxFile, out Bitmap bitmap, out Stream stream, out IPDXFileInfo info, out XmlDocument xmlData)
        {
            bitmap = null;
            stream = null;
            info = new IPDXFileInfo();
            xmlData = null;

            using (Package package = Package.Open(ipdxFile, FileMode.Open, FileAccess.Read))
            {
                // A missing Info.xml, or one with another content type, aborts the load.
                if (!LoadIPDXInfo(package, info))
                    throw new Exception();

                // Null here means the part is absent or has a content type other than
                // application/xml.
                xmlData = PackagingHelper.LoadXmlFromPackage(package, "Image", "Data.xml");
                if (xmlData == null)
                    throw new Exception(Properties.Resources.IPDXPersister_ErrLoadXmlData);

                //prefer to use original image while loading
                if (info.HasImageFile)
                {
                    PackagingHelper.LoadImageFromPackage(package, "Image", info.ImageFileInfo.InternalImageFileName, out bitmap, out stream);
                }
                else
                {
                    //ensure the image size allocated is right
                    ValidateImageSize(info, xmlData);

                    // Example: Info.xml with ImageWidth 0 and a Data.xml Box of Width 800 and
                    // Height 600 gives an 800x600 blank bitmap filled with the stored background
                    // colour.
                    Color color = SimpleColor.ToDotNetColor(info.ImageBackgroundColor);
                    bitmap = UtilImage.CreateBlankImage(info.ImageWidth, info.ImageHeight, color);
                } //if-else
            } //using

        } //function: Load

        /// <summary>
        /// Replaces only /Image/Data.xml; Info.xml, the thumbnail and any image part keep their
        /// stored content.
        /// </summary>
        public static void UpdateDataXml(string ipdxFile, UT.Document doc)
        {
            using (Package package = Package.Open(ipdxFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                var xmlDoc = DocumentPersister.SaveDocumentToXml(doc);
                PackagingHelper.AddXmlToPackage(package, xmlDoc, "Image", "Data.xml");
            } //using
        } //function: UpdateDataXml

        //=== Implementation details

        private static void SaveThumbnail(Package package)
        {
            // The thumbnail is rendered by the global exporter, not from the document passed in,
            // and is buffered in memory because AddStreamToPackage seeks the stream back to its
            // start.
            IImageExporter exporter = SystemEnv.GetInstance().ImageExporter;
            using (MemoryStream ms = new MemoryStream())
            {
                exporter.ExportJpegImageToStream(200, 200, ms, 95);
                PackagingHelper.AddStreamToPackage(package, ms, string.Empty, "Thumbnail.jpg", "image/jpeg");
            } //using
        } //function: SaveThumbnail

        /// <summary>
        /// Returns false without writing when the file is no longer on disk.
        /// </summary>
        private static bool SaveImage(Package package, string imageFile, OriginalFileInfo fileInfo)
        {
            bool succ = false;
            if (File.Exists(imageFile))
            {
                PackagingHelper.AddFileToPackage(package, imageFile, "Image", fileInfo.InternalImageFileName);
                succ = true;
            } //if
            return succ;
        } //functio: SaveImage

        private static bool SaveIPDXInfo(Package package, IPDXFileInfo info)
        {
            XmlDocument xmlDoc = new XmlDocument();
            var node = UtilXML.AppendRootNode(xmlDoc, "MetaData");
            IPDXPersistHelper.SaveFileInfo(node, info);
            PackagingHelper.AddXmlToPackage(package, xmlDoc, string.Empty, "Info.xml");
            // Always returns true; failures surface as exceptions from the XML or packaging calls.
            return true;
        } //function: SaveIPDXInfo

        private static IPDXFileInfo ConstructFileInfo(string imageFile)
        {
            IPDXFileInfo info = new IPDXFileInfo();

            #region CANVAS_INFO
            //NOTE current implementation does not respect binding with image file;
            IPicBox picBox = SystemEnv.GetInstance().PicBox;
            // The canvas size is the picture box's original image size, not a size read from
            // imageFile.
            info.ImageWidth = picBox.OriginalImageSize.Width;
            info.ImageHeight = picBox.OriginalImageSize.Height;
            #endregion //CANVAS_INFO

            #region FILE_INFO
            if (string.IsNullOrWhiteSpace(imageFile))
            {
                info.HasImageFile = false;
            } //if
            else
            {
                info.HasImageFile = true;

                var fileInfo = info.ImageFileInfo;
                var fileName = Path.GetFileName(imageFile);
                fileInfo.OriginalImageFileName = fileName;
                // The sanitised name becomes the part name under /Image/; example: "my photo.jpg"
                // becomes "my_photo.jpg".
                fileInfo.InternalImageFileName = PackagingHelper.GetInternalFileName(fileName);

                // The file's UTC timestamps are read as they stand at save time.
                FileInfo fi = new FileInfo(imageFile);
                fileInfo.CreationTimeUTC = fi.CreationTimeUtc;
                fileInfo.LastWriteTimeUTC = fi.LastWriteTimeUtc;
                fileInfo.LastAccessTimeUTC = fi.LastAccessTimeUtc;
            } //if
            #endregion //FILE_INFO

            return info;
        } //function: ConstructFIleInfo

        private static IPDXFileInfo ConstructFileInfoForNewImage(SimpleColor imageBGColor)
        {
            #region CANVAS_INFO
            //NOTE current implementation does not respect binding with image file;
            IPicBox picBox = SystemEnv.GetInstance().PicBox;
            IPDXFileInfo info = new IPDXFileInfo()
            {
                ImageWidth = picBox.OriginalImageSize.Width,
                ImageHeight = picBox.OriginalImageSize.Height
            };
            info.ImageBackgroundColor.CopyFrom(imageBGColor);
            #endregion //CANVAS_INFO

            #region FILE_INFO
            // Marked as having an image file because SaveNewImage writes the PNG part under the
            // internal name set here.
            info.HasImageFile = true;
            var fileInfo = ConstructOriginalFileInfoForNewImage();
            info.ImageFileInfo.CopyFrom(fileInfo);
            #endregion //FILE_INFO

            return info;
        } //function: ConstructFileInfoForNewImage 

        /// <summary>
        /// Sets only canvas size and the flag; ImageFileInfo keeps whatever a new IPDXFileInfo
        /// holds.
        /// </summary>
        private static IPDXFileInfo ConstructFileInfo(bool hasImage = true)
        {
            IPDXFileInfo info = new IPDXFileInfo();

            #region CANVAS_INFO
            //NOTE current implementation does not respect binding with image file;
            IPicBox picBox = SystemEnv.GetInstance().PicBox;
            info.ImageWidth = picBox.OriginalImageSize.Width;
            info.ImageHeight = picBox.OriginalImageSize.Height;
            #endregion //CANVAS_INFO

            #region FILE_INFO
            info.HasImageFile = hasImage;
            #endregion //FILE_INFO

            return info;
        } //function: ConstructFileInfo

        private static bool LoadIPDXInfo(Package package, IPDXFileInfo info)
        {
            bool loaded = false;
            XmlDocument xmlDoc = PackagingHelper.LoadXmlFromPackage(package, string.Empty, "Info.xml");
            if (xmlDoc != null)
            {
                // The root element is the MetaData node that SaveIPDXInfo wrote the attributes to.
                IPDXPersistHelper.ReadFileInfo(xmlDoc.DocumentElement, info);
                loaded = true;
            } //if
            return loaded;
        } //function: LoadIPDXInfo

        private static void RemoveFilesInImageFolder(Package package)
        {
            // Produces "/Image/"; the trailing slash keeps the prefix match from catching parts
            // such as "/ImageData.xml".
            string folder = string.Format("/{0}/", "Image");
            PackagingHelper.RemoveFilesInFolder(package, folder);
        }  //function: RemoveFilesInImageFolder

        private static OriginalFileInfo ConstructOriginalFileInfoForNewImage()
        {
            // GetInternalFileName leaves this name unchanged, since it has no spaces or invalid
            // characters.
            string fileName = "Untitled.png";
            OriginalFileInfo fileInfo = new OriginalFileInfo()
            {
                OriginalImageFileName = fileName,
                InternalImageFileName = PackagingHelper.GetInternalFileName(fileName)
            };
            // One timestamp for all three, so they agree exactly.
            DateTime now = DateTime.UtcNow;
            fileInfo.CreationTimeUTC = now;
            fileInfo.LastWriteTimeUTC = now;
            fileInfo.LastAccessTimeUTC = now;
            return fileInfo;
        } //function: ConstructOriginalFileInfoForNewImage

        private static void ValidateImageSize(IPDXFileInfo info, XmlDocument xmlData)
        {
            #region PARAM_CHECKING
            if (info == null || xmlData == null)
                return ;
            #endregion //PARAM_CHECKING

            //if the information saved is not available, we go to the detail contents of the document
            if (info.ImageWidth <= 0 || info.ImageHeight <= 0)
            {
                // Absolute path from the Data.xml root; when Box is absent, the stored values,
                // possibly zero, stay as they are.
                XmlNode boxNode = xmlData.SelectSingleNode("/Document/ImageOptions/Canvas/Box");
                if (boxNode != null)
                {
                    // Both dimensions are replaced even if only one was invalid, and a missing
                    // attribute falls back to 1.
                    info.ImageWidth = UtilXML.GetXMLAttrWithDefaultValue(boxNode, "Width", 1);
                    info.ImageHeight = UtilXML.GetXMLAttrWithDefaultValue(boxNode, "Height", 1);
                }
            }
        } //function: ValidateImageSize

    } //class: IPDXPersister

} //namespace
