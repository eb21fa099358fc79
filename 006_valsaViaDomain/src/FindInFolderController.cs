/*
 * Collects, under a folder searched by UtilPath.DeepSearchFilesInFolder for every supported image
 * extension, the files that either pass UtilAppImage.IsIPDXImage or have a data file according to
 * UtilAppImage.HasDataFile. The list is built fresh and returned on each call instead of being
 * stored in the controller.
 */
using System.Collections.Generic;
using System.IO;
using valsaVia.Utility;
using valsaVia.Editor;
using System.Drawing.Imaging;
using valsaVia.Render;
using System.Xml.Serialization;
using System.Windows.Forms;
// using valsaVia.Render.Data;  (no part declares this namespace and nothing here uses it)

namespace valsaVia.Domain
{
    internal class FindInFolderController
    {
        private List<string> _files;

        public FindInFolderController()
        {
            _files = new List<string>();
        }

        public List<string> FindAvailableFiles(string folder)
        {
            List<FileInfo> fileInfoList = UtilPath.DeepSearchFilesInFolder(folder, UtilImageFileName.AllSupportedImageFileExtensions);
            List<string> currentFileList = new List<string>();
            foreach(FileInfo fi in fileInfoList)
            {
                string filename = fi.FullName;
                // Either test is enough. A file with a supported extension that passes neither is
                // left out, and a folder with no matches gives an empty list.
                if (UtilAppImage.IsIPDXImage(filename) || UtilAppImage.HasDataFile(filename))
                    currentFileList.Add(filename);
            }

            return currentFileList;
        }

        public int TotalFiles { get { return _files.Count; } }
    }
}
