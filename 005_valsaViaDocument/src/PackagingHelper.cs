/*
 * Wraps System.IO.Packaging to store and fetch parts addressed by a folder and a file name. Each
 * add builds the part URI with ConstructFileUri and replaces any existing part through
 * CreatePackagePart, so the new content type takes effect. It then writes the content from a file,
 * image, XML document or stream and records a package-level relationship to the part. Reads check
 * the part's content type and copy its bytes into memory, which stay usable after the package
 * closes. GetInternalFileName makes part-safe names using the invalid-character list built once in
 * the static constructor.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.Packaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Text;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Document
{
    public static class PackagingHelper
    {
        /// <summary>
        /// Filled once from Path.GetInvalidFileNameChars and only read afterwards.
        /// </summary>
        private static List<char> s_invalidFileNameChars;

        //list all invalid characters from API;
        static PackagingHelper()
        {
            s_invalidFileNameChars = new List<char>();
            s_invalidFileNameChars.AddRange(Path.GetInvalidFileNameChars());
        } //constructor

        /// <summary>
        /// The content type comes from the file's extension; a file without one is rejected before
        /// any part is created, so the package is left unchanged.
        /// </summary>
        public static void AddFileToPackage(Package package, string file, string folderInPackage, string nameInPackage, string relationshiptType = "Regular")
        {
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            string contentType = GetMIMEContentTypeForFile(file);
            if (string.IsNullOrWhiteSpace(contentType))
                throw new Exception(string.Format(Properties.Resources.PackagingHelper_UnknownContentTypeForFile, file));

            var part = CreatePackagePart(package, uriInPackage, contentType);
            WriteFileContentToPart(file, part);

            //add relationship irrelevant to file
            package.CreateRelationship(part.Uri, TargetMode.Internal, relationshiptType);
        } //function: AddFileToPackage

        public static void AddPNGImageToPackage(Package package, Image img, string folderInPackage, string nameInPackage, string relationshiptType = "Regular")
        {
            // Example: folder "Image" and name "Untitled.png" address the part
            // "/Image/Untitled.png".
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            string contentType = "image/png";

            var part = CreatePackagePart(package, uriInPackage, contentType);

            using (Stream partStream = part.GetStream())
            {
                // Truncation makes the part hold only the PNG bytes written below.
                partStream.SetLength(0);
                img.Save(partStream, ImageFormat.Png);
            } //using

            //add relationship irrelevant to file
            package.CreateRelationship(part.Uri, TargetMode.Internal, relationshiptType);
        } //function: AddPNGImageToPackage

        public static void AddXmlToPackage(Package package, XmlDocument xml, string folderInPackage, string nameInPackage, string relationshiptType = "Regular")
        {
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            // Must equal the type LoadXmlFromPackage checks, or the part cannot be read back.
            string contentType = "application/xml";

            var part = CreatePackagePart(package, uriInPackage, contentType);
            WriteXmlContentToPart(xml, part);

            //add relationship irrelevant to file
            package.CreateRelationship(part.Uri, TargetMode.Internal, relationshiptType);
        } //function: AddXmlToPackage

        /// <summary>
        /// Copies the whole of stream from its start whatever its current position, so stream must
        /// be seekable.
        /// </summary>
        public static void AddStreamToPackage(Package package, Stream stream, string folderInPackage, string nameInPackage, string contentType = "application/octet-stream", string relationshiptType = "Regular")
        {
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            var part = CreatePackagePart(package, uriInPackage, contentType);

            using (Stream partStream = part.GetStream())
            {
                stream.Seek(0, SeekOrigin.Begin);
                partStream.SetLength(0);
                stream.CopyTo(partStream);
            } //using

            //add relationship irrelevant to file
            package.CreateRelationship(part.Uri, TargetMode.Internal, relationshiptType);
        } //function: AddStreamToPackage

        public static XmlDocument LoadXmlFromPackage(Package package, string folderInPackage, string nameInPackage)
        {
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);
            string contentType = "application/xml";
            var part = package.PartExists(uriInPackage) ? package.GetPart(uriInPackage) : null;
            // Content types are compared with exact, case-sensitive equality; null covers both a
            // missing part and a part of another type, and callers treat it as absent.
            if (part == null || !string.Equals(part.ContentType, contentType))
                return null;

            XmlDocument xmlDoc = null;
            using (Stream stream = part.GetStream())
            {
                xmlDoc = UtilXML.LoadXmlFromStream(stream);
            } //using

            return xmlDoc;
        } //function: LoadXmlFromPackage

        /// <summary>
        /// stream is returned because the bitmap decodes from it, so the two must be disposed
        /// together; a part whose content type is not an image throws with the part name.
        /// </summary>
        public static void LoadImageFromPackage(Package package, string folderInPackage, string nameInPackage, out Bitmap bmp, out Stream stream)
        {
            bmp = null;
            stream = null;

            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            var part = package.GetPart(uriInPackage);
            if (part == null)
                throw new Exception(string.Format(Properties.Resources.PackagingHelper_CannotFindPart, nameInPackage));

            // Only the five types listed in IsImageContentType are accepted.
            if (!IsImageContentType(part.ContentType))
                throw new Exception(string.Format(Properties.Resources.PackagingHelper_NotImageContent, nameInPackage));

            stream = new MemoryStream();
            using (Stream partStream = part.GetStream())
            {
                partStream.CopyTo(stream);
            }//using

            // Rewound because CopyTo leaves the position at the end, where decoding would find no
            // data.
            stream.Seek(0, SeekOrigin.Begin);
            bmp = (Bitmap)Bitmap.FromStream(stream);
        } //function: LoadImageFromPackage

        /// <summary>
        /// The returned stream is positioned at the end of the copied data, so callers seek to the
        /// start before reading.
        /// </summary>
        public static Stream LoadBinaryDataFromPackage(Package package, string folderInPackage, string nameInPackage)
        {
            Stream stream = new MemoryStream();
            CopyBinaryDataFromPackageToStream(package, folderInPackage, nameInPackage, stream);
            return stream;
        } //function: LoadBinaryDataFromPackage

        /// <summary>
        /// Data is written at destinationStream's current position, and that position is not reset
        /// afterwards.
        /// </summary>
        public static void CopyBinaryDataFromPackageToStream(Package package, string folderInPackage, string nameInPackage, Stream destinationStream)
        {
            Uri uriInPackage = ConstructFileUri(folderInPackage, nameInPackage);

            var part = package.GetPart(uriInPackage);
            if (part == null)
                throw new Exception(string.Format(Properties.Resources.PackagingHelper_CannotFindPart, nameInPackage));

            using (Stream partStream = part.GetStream())
            {
                partStream.CopyTo(destinationStream);
            }//using
        } //function: CopyBinaryDataFromPackageToStream

        public static Stream LoadBinaryDataFromPackage(string packageFile, string folderInPackage, string nameInPackage)
        {
            Stream st = null;

            using (Package package = Package.Open(packageFile, FileMode.Open, FileAccess.Read))
            {
                // The bytes are copied into memory before the using block closes the package, so
                // the returned stream stays readable.
                st = LoadBinaryDataFromPackage(package, folderInPackage, nameInPackage);
            } //using

            return st;
        }//function: LoadBinaryDataFromPackage

        public static void CopyBinaryDataToStream(string packageFile, string folderInPackage, string nameInPackage, Stream destinationStream)
        {
            using (Package package = Package.Open(packageFile, FileMode.Open, FileAccess.Read))
            {
                CopyBinaryDataFromPackageToStream(package, folderInPackage, nameInPackage, destinationStream);
            } //using
        } //function: CopyBinaryDataToStream

        /// <summary>
        /// Null or empty input is returned as is. Spaces, characters in the invalid list and
        /// characters with code 256 or above each become '_', so the length is kept; example: "a
        /// b€.png" becomes "a_b_.png".
        /// </summary>
        public static string GetInternalFileName(string file)
        {
            string newName = file;
            if (!string.IsNullOrEmpty(file))
            {
                // Replace spaces with underline
                newName = file.Replace(' ', '_');

                //replace other invalid char from API, and other non-ASCII chars;
                bool hasReplaced = false;
                StringBuilder sb = new StringBuilder();
                foreach (char ch in newName.ToCharArray())
                {
                    // Characters with codes 128 to 255 are kept, so accented Latin letters pass
                    // through.
                    if (ch < 256 && !s_invalidFileNameChars.Contains(ch))
                    {
                        sb.Append(ch);
                    } //if
                    else
                    {
                        sb.Append('_');
                        hasReplaced = true;
                    } //if-else
                } //loop

                // When only spaces were replaced, newName already holds the result and the
                // builder's copy would be identical.
                if (hasReplaced)
                    newName = sb.ToString();
            } //if

            return newName;
        } //function: GetInternalFileName

        /// <summary>
        /// Matches by string prefix on the part URI, so folder needs a trailing slash; example:
        /// "/Image/" matches "/Image/Data.xml" but not "/ImageData.xml".
        /// </summary>
        public static void RemoveFilesInFolder(Package package, string folder)
        {
            var partCol = package.GetParts();
            //-- NOTE: Cannot delete while look thru (GetParts) list

            //NOTE save to a list cache for deleting
            List<Uri> uriCache = new List<Uri>();
            foreach (PackagePart part in partCol)
            {
                if (part.Uri != null && part.Uri.OriginalString.StartsWith(folder))
                {
                    uriCache.Add(part.Uri);
                } //if
            } //loop

            foreach (Uri uri in uriCache)
            {
                package.DeletePart(uri);
            } //loop
        } //function: RemoveFilesInFolder

        public static bool IsImageContentType(string contentType)
        {
            bool isImage = false;
            if (!string.IsNullOrEmpty(contentType))
                contentType = contentType.ToLower();
            // Null or empty input matches none of these, so the method returns false.
            if (contentType == "image/bmp" ||
                contentType == "image/gif" ||
                contentType == "image/jpeg" ||
                contentType == "image/png" ||
                contentType == "image/tiff")
            {
                isImage = true;
            } //if
            return isImage;
        } //function: IsImageContentType

        //--- Implementation Detail ---
        private static void WriteFileContentToPart(string file, PackagePart part)
        {
            // The source is opened read-only and the part stream is truncated, so the part holds
            // exactly the file's bytes.
            using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                using (Stream partStream = part.GetStream())
                {
                    partStream.SetLength(0);
                    fileStream.CopyTo(partStream);
                } //using
            } //using
        } //function: WriteFileContentToPart

        private static void WriteXmlContentToPart(XmlDocument xml, PackagePart part)
        {
            using (Stream stream = part.GetStream())
            {
                stream.SetLength(0);
                UtilXML.SaveXmlToStream(xml, stream);
            } //using
        } //function: WriteXmlContentToPart

        private static string GetMIMEContentTypeForFile(string fileName)
        {
            string contentType = string.Empty;

            string ext = Path.GetExtension(fileName);
            // An empty result makes AddFileToPackage throw; every file with an extension gets a
            // non-empty type.
            if (string.IsNullOrWhiteSpace(ext))
                return string.Empty;

            // Compared exactly, so ".XML" goes through the image-type lookup below instead.
            if (ext.Equals(".xml"))
                return "application/xml";

            var type = UtilAppImage.GetImageTypeByExt(ext);
            switch (type)
            {
                case ImageType.BMP: contentType = "image/bmp"; break;
                case ImageType.Gif: contentType = "image/gif"; break;
                case ImageType.JPEG: contentType = "image/jpeg"; break;
                case ImageType.PNG: contentType = "image/png"; break;
                case ImageType.TIFF: contentType = "image/tiff"; break;
                // Anything not recognised as one of the five image types is stored as generic
                // binary.
                default: contentType = "application/octet-stream"; break;
            }//switch

            return contentType;
        } //function: GetMIMEContentTypeForFile

        private static Uri ConstructFileUri(string folder, string file)
        {
            string path;
            // Example: ("", "Info.xml") gives "/Info.xml"; ("Image", "Data.xml") gives
            // "/Image/Data.xml".
            if (string.IsNullOrWhiteSpace(folder))
                path = string.Format("/{0}", file);//put the file in root
            else
                path = string.Format("/{0}/{1}", folder, file);

            // Relative, because part URIs are paths inside the package.
            var uri = new Uri(path, UriKind.Relative);

            return uri;
        }  //function: ConstructFileUri

        private static PackagePart CreatePackagePart(Package package, Uri uri, string contentType)
        {
            // CreatePart fails on a URI already in use, and an existing part would keep its old
            // content type, so the old part is deleted first.
            if (package.PartExists(uri))
            {
                //NOTE If this part has already defined, it has to be remove first!
                //Otherwise it will keep the old Content-Type which is not corret here;
                package.GetPart(uri);
                package.DeletePart(uri);
            } //if

            return package.CreatePart(uri, contentType);
        }//function: CreatePackagePart

    } //class: PackagingHelper

} //namespace
