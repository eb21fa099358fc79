/*
 * Fills a two-column list of name and value rows about an image: file path and size, pixel size,
 * resolution, print size, pixel format, canvas size, and then one row per GDI+ property item. Init
 * clears the list first, so it can be called again for another image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Information on the image: file, size in pixels, print size at its resolution, pixel
    /// format, canvas and the image properties (EXIF) it carries.
    /// </summary>
    internal class FormImageInfo : SettingsDialogBase
    {
        private readonly ListView _list;

        public FormImageInfo()
            : base(Properties.Resources.FormImageInfo_Title)
        {
            _list = AddWide(new ListView { View = View.Details, FullRowSelect = true, Width = 460, Height = 320 });
            _list.Columns.Add(Properties.Resources.FormImageInfo_ColName, 160);
            _list.Columns.Add(Properties.Resources.FormImageInfo_ColValue, 280);
            // With Cancel hidden, OK also takes Escape, so the only visible button closes the
            // dialog either way.
            _btnCancel.Visible = false;
            CancelButton = _btnOK;
        }

        public void Init(Bitmap bmp, string file, Size canvasSize)
        {
            _list.Items.Clear();
            // The file rows need a path, and the size row also needs the file to exist, so an
            // unsaved or removed file shows its path alone.
            if (!string.IsNullOrEmpty(file))
            {
                Add(Properties.Resources.FormImageInfo_File, file);
                if (File.Exists(file))
                {
                    Add(Properties.Resources.FormImageInfo_FileSize, UtilByteConvert.ToString(new FileInfo(file).Length, AppConstants.DefaultDecimalForFileSize));
                }
            }
            // Without a bitmap, only the file rows appear.
            if (bmp == null)
            {
                return;
            }
            Add(Properties.Resources.FormImageInfo_ImageSize, string.Format("{0} x {1}", bmp.Width, bmp.Height));
            Add(Properties.Resources.FormImageInfo_Resolution, string.Format(CultureInfo.CurrentCulture, Properties.Resources.FormImageInfo_ResolutionValue, bmp.HorizontalResolution, bmp.VerticalResolution));
            // Bitmap resolution is in dots per inch, so width divided by dpi gives inches: 3000 px
            // at 300 dpi prints 10 inches wide. A zero resolution would divide by zero, so the row
            // is skipped.
            if (bmp.HorizontalResolution > 0 && bmp.VerticalResolution > 0)
            {
                Add(Properties.Resources.FormImageInfo_PrintSize, string.Format(CultureInfo.CurrentCulture, Properties.Resources.FormImageInfo_PrintSizeValue,
                    bmp.Width / bmp.HorizontalResolution, bmp.Height / bmp.VerticalResolution));
            }
            Add(Properties.Resources.FormImageInfo_PixelFormat, bmp.PixelFormat.ToString());
            Add(Properties.Resources.FormImageInfo_Canvas, string.Format("{0} x {1}", canvasSize.Width, canvasSize.Height));
            foreach (PropertyItem item in bmp.PropertyItems)
            {
                // Known ids show their ImagePropertyType name, and other ids show as four hex
                // digits; for example, id 271 shows as 0x010F.
                string name = Enum.IsDefined(typeof(ImagePropertyType), item.Id) ? ((ImagePropertyType)item.Id).ToString() : string.Format("0x{0:X4}", item.Id);
                Add(name, FormatProperty(item));
            }
        }

        private void Add(string name, string value)
        {
            _list.Items.Add(new ListViewItem(new[] { name, value }));
        }

        /// <summary>
        /// Text values as text, numbers as numbers, anything else as its length.
        /// </summary>
        private static string FormatProperty(PropertyItem item)
        {
            // A null value counts as empty, so every case below works on a byte array.
            byte[] v = item.Value ?? new byte[0];
            switch (item.Type)
            {
                // The type codes follow the EXIF/TIFF field types: 2 is ASCII (trailing zero bytes
                // are trimmed), 3 is unsigned 16-bit, 4 is unsigned 32-bit and 5 is rational.
                case 2:
                    return System.Text.Encoding.ASCII.GetString(v).TrimEnd('\0');
                case 3:
                    // Only the first number is shown, and a value too short to hold one yields an
                    // empty string.
                    return v.Length >= 2 ? BitConverter.ToUInt16(v, 0).ToString(CultureInfo.CurrentCulture) : string.Empty;
                case 4:
                    return v.Length >= 4 ? BitConverter.ToUInt32(v, 0).ToString(CultureInfo.CurrentCulture) : string.Empty;
                case 5:
                    // Each rational takes 8 bytes, numerator then denominator, and leftover bytes
                    // are ignored. 72/1 gives 72, 1/3 gives 0.3333 and 5/0 shows just 5; the parts
                    // are joined with the culture's list separator.
                    string[] parts = new string[v.Length / 8];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        uint num = BitConverter.ToUInt32(v, 8 * i);
                        uint den = BitConverter.ToUInt32(v, 8 * i + 4);
                        parts[i] = den == 0 ? num.ToString(CultureInfo.CurrentCulture) : ((double)num / den).ToString("0.####", CultureInfo.CurrentCulture);
                    }
                    return string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", parts);
                default:
                    return string.Format(Properties.Resources.FormImageInfo_PropertyBytes, v.Length);
            }
        }
    }
}
