/*
 * Tracks the current image file or IPDX project: its path, size, name and flags, set through
 * SetImageFile and reset by Clear.
 */
namespace valsaVia.Interface
{
    public interface IImageProjectManager
    {
        /// <summary>
        /// Only file is required; the in-memory flag, folder-update flag and IPDX info default to
        /// false, false and null.
        /// </summary>
        void SetImageFile(string file, bool newInMemory = false, bool updateNewFileFolder = false,
            IPDXFileInfo ipdxFileInfo = null);       
        void Clear();

        string FilePath { get; }
        long FileSize { get; }
        string ImageName { get; }       
        bool HasProject { get; }
        bool IsNewFile { get; }
        bool IsBlankImage { get; set; }
        bool IsIPDXFile { get; }
        IPDXFileInfo IPDXFileInfo { get; }
        string ActualExportImageFolder { get; set; }

        /// <summary>
        /// Combines a file name with the export folder to give a full path.
        /// </summary>
        string GetFullPathForImageExport(string strFile);
    }
}
