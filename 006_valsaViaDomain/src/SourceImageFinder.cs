/*
 * Collects matching image files from a folder tree. ConfigSettings only stores the format and
 * folder, and Search fills the list from them. The count, indexer and enumerator then read that
 * list until the next Search or Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Finds the image files of a type in a folder and its subfolders, in name order.
    /// </summary>
    public class SourceImageFinder : IEnumerable<FileInfo>
    {
        private SourceImageFormat _format = SourceImageFormat.All;
        private string _folder = string.Empty;
        private readonly List<FileInfo> _files = new List<FileInfo>();

        public void ConfigSettings(SourceImageFormat format, string folder)
        {
            _format = format;
            // A null folder becomes empty, which Directory.Exists rejects, so Search then finds
            // nothing.
            _folder = folder ?? string.Empty;
        }

        /// <summary>
        /// Searches anew; a missing folder gives no files.
        /// </summary>
        public void Search()
        {
            _files.Clear();
            if (!Directory.Exists(_folder))
            {
                return;
            }
            // Every file in the tree is listed and then filtered by the type UtilImageType
            // reports, not by a file-name wildcard.
            foreach (string file in Directory.GetFiles(_folder, "*.*", SearchOption.AllDirectories))
            {
                if (IsMatch(UtilImageType.GetImageTypeByFile(file)))
                {
                    _files.Add(new FileInfo(file));
                }
            }
            // Files are sorted by full path, ignoring case, so the files of one subfolder stay
            // together and the result does not depend on the file system's order.
            _files.Sort((a, b) => string.Compare(a.FullName, b.FullName, StringComparison.OrdinalIgnoreCase));
        }

        private bool IsMatch(ImageType type)
        {
            switch (_format)
            {
                case SourceImageFormat.Png:
                    return type == ImageType.Png;
                case SourceImageFormat.Jpeg:
                    return type == ImageType.Jpeg;
                case SourceImageFormat.Bitmap:
                    return type == ImageType.Bmp;
                default:
                    // The All format accepts any recognised image type except IPDX.
                    return type != ImageType.Undefined && type != ImageType.IPDX;
            }
        }

        public int Count
        {
            get { return _files.Count; }
        }

        public FileInfo this[int index]
        {
            get { return _files[index]; }
        }

        public void Clear()
        {
            _files.Clear();
        }

        public IEnumerator<FileInfo> GetEnumerator()
        {
            return _files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
