using System;
using System.Drawing;
using System.IO;
using valsaVia.ImageViewer;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal static class ExternalAppImageExporter
    {
        #region Member variables

        /// <summary>
        /// Files in the export folder older than this span are deleted before each new export.
        /// </summary>
        private static readonly TimeSpan _outdatedTimeSpan;

        #endregion

        #region Constructors

        static ExternalAppImageExporter()
        {
            _outdatedTimeSpan = TimeSpan.FromDays(2);
        }

        #endregion

        #region Internal functions

        /// <summary>
        /// Exports a temporary image to a specific path. The path will be returned.
        /// If the export fails, an empty string will be returned.
        /// </summary>
        /// <param name="bmp">The image to export.</param>
        /// <returns>The exported file path. If the export fails, an empty string will be returned.</returns>
        public static string ExportImageToFile(Bitmap bmp)
        {
            // Cleanup runs before every export, so stale files are removed even when this export
            // fails.
            RemoveOutdatedFiles();
            string file = ConstructExportImageFile();
            // A null bitmap still produces a fresh file name; the empty string tells the caller
            // nothing was written.
            if (bmp == null || !UtilAppImage.ExportImageToFile(bmp, file))
            {
                file = string.Empty;
            }

            return file;
        }

        /// <summary>
        /// Exports through the controller at quality 95 and reports the exported size; on failure
        /// returns an empty string, and width and height hold whatever the controller left in them.
        /// </summary>
        public static string ExportImageToFile(ExportImageController exporter, out int width, out int height)
        {
            // Out parameters must be set before the early cleanup call, so a null exporter still
            // leaves them as zero.
            width = height = 0;
            RemoveOutdatedFiles();

            string file = ConstructExportImageFile();
            if (exporter == null || !exporter.ExportImageToFile(file, out width, out height, 95))
            {
                file = string.Empty;
            }

            return file;
        }

        #endregion

        #region Utilities

        private static string ConstructExportImageFile()
        {
            string path = UtilPath.TempExportImagePath;
            // A new GUID per call keeps concurrent or repeated exports from overwriting each
            // other's files.
            string name = "Image-" + Guid.NewGuid().ToString() + ".png";
            return Path.Combine(path, name);
        }

        /// <summary>
        /// Removes the outdated files.
        /// </summary>
        private static void RemoveOutdatedFiles()
        {
            string path = UtilPath.TempExportImagePath;
            // Compared in UTC, so any file older than two days from now is treated as outdated.
            DateTime dt = DateTime.UtcNow - _outdatedTimeSpan;
            UtilPath.RemoveOutdatedFiles(path, dt, true);
        }

        #endregion
    }
}
