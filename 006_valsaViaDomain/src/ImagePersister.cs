using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Chooses, reads and writes image files: ordinary images and valsaVia files (which carry
    /// their image and shape data). A loaded bitmap keeps the stream it was read from, as the
    /// picture box needs it for the image's metadata.
    /// </summary>
    internal class ImagePersister
    {
        private readonly OpenFileDialog _openFileDialog;
        private readonly SaveFileDialog _saveFileDialog;
        private readonly IProgressUpdater _progressUpdater;

        public ImagePersister(OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog, IProgressUpdater progressUpdater)
        {
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;
            _progressUpdater = progressUpdater;
        }

        private static IFileService FileService
        {
            get { return SystemEnv.GetInstance().FileService; }
        }

        /// <summary>
        /// The image chosen in the open dialog (valsaVia files allowed); empty when cancelled.
        /// </summary>
        public string ChooseImageFileToOpen()
        {
            string file = FileService.ChooseOpenImageFile(true);
            return file ?? string.Empty;
        }

        /// <summary>
        /// Reads an ordinary image; the bitmap and its stream belong to the caller.
        /// </summary>
        public bool LoadImage(string file, out Bitmap bmp, out Stream stream)
        {
            bmp = null;
            stream = null;
            if (!File.Exists(file))
            {
                throw new FileNotFoundException(string.Format(Properties.Resources.ImagePersister_ErrFileNotExists, file), file);
            }
            if (_progressUpdater != null)
            {
                _progressUpdater.ShowStatus(file);
            }
            byte[] data = File.ReadAllBytes(file);
            stream = new MemoryStream(data);
            // Under Mono new Bitmap(stream) takes bad data without an error and libgdiplus fills
            // PropertyItems (EXIF) only for an image read from a file path: the file itself is read
            // too, which throws for a non-image and gives its metadata to the bitmap.
            using (Image fromFile = Image.FromFile(file))
            {
                bmp = new Bitmap(stream);
                PropertyItem[] items = fromFile.PropertyItems;
                ToLittleEndian(items, data);
                foreach (PropertyItem item in items)
                {
                    bmp.SetPropertyItem(item);
                }
            }
            return true;
        }

        /// <summary>
        /// Evens out libgdiplus's byte order: under Mono the values of a JPEG's big-endian ("MM")
        /// EXIF come in the file's order, where GDI+ gives them (and every reader here takes them)
        /// little-endian. The numbers are turned around unit by unit; bytes and text stay.
        /// </summary>
        private static void ToLittleEndian(PropertyItem[] items, byte[] data)
        {
            bool bigEndian = false;
            for (int i = 2; !bigEndian && i + 12 <= data.Length && data[0] == 0xFF && data[1] == 0xD8 && data[i] == 0xFF;
                i += 2 + (data[i + 2] << 8 | data[i + 3]))
            {
                bigEndian = data[i + 1] == 0xE1 && System.Text.Encoding.ASCII.GetString(data, i + 4, 8) == "Exif\0\0MM";
            }
            if (!bigEndian || Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            foreach (PropertyItem item in items)
            {
                int size = item.Type == 3 || item.Type == 8 ? 2 : item.Type == 12 ? 8 : item.Type == 4 || item.Type == 5 || item.Type >= 9 ? 4 : 0;
                for (int j = 0; size > 0 && item.Value != null && j + size <= item.Value.Length; j += size)
                {
                    Array.Reverse(item.Value, j, size);
                }
            }
        }

        /// <summary>
        /// Reads an ordinary image or a valsaVia file; for the latter the file info and the XML of
        /// its shape data come back too (null for an ordinary image).
        /// </summary>
        public bool LoadImage(string file, out Bitmap bmp, out Stream stream, out IPDXFileInfo ipdxFileInfo,
            out XmlDocument xmlMetaData)
        {
            ipdxFileInfo = null;
            xmlMetaData = null;
            if (UtilImageType.GetImageTypeByFile(file) == ImageType.IPDX)
            {
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException(string.Format(Properties.Resources.ImagePersister_ErrFileNotExists, file), file);
                }
                IPDXPersister.Load(file, out bmp, out stream, out ipdxFileInfo, out xmlMetaData);
                return bmp != null;
            }
            return LoadImage(file, out bmp, out stream);
        }

        /// <summary>
        /// Lets the user choose where to save the image (starting from the given file) and writes
        /// it there; a valsaVia file is written by the caller with its shape data. False when
        /// cancelled.
        /// </summary>
        public bool SaveImage(Image img, ref string file)
        {
            string chosen = FileService.ChooseSaveImageFile(file, true);
            if (string.IsNullOrEmpty(chosen))
            {
                return false;
            }
            file = chosen;
            if (UtilImageType.GetImageTypeByFile(chosen) != ImageType.IPDX)
            {
                Bitmap bmp = img as Bitmap ?? new Bitmap(img);
                try
                {
                    if (!UtilAppImage.ExportImageToFile(bmp, chosen))
                    {
                        return false;
                    }
                }
                finally
                {
                    if (bmp != img)
                    {
                        bmp.Dispose();
                    }
                }
            }
            return true;
        }
    }
}
