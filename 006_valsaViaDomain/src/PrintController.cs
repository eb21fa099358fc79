using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Prints the current image with its shapes on one page, scaled down to fit the printable
    /// area when it is larger and centred on it.
    /// </summary>
    internal class PrintController
    {
        private readonly PrintDialog _printDialog;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly IWin32Window _owner;

        public PrintController(PrintDialog printDialog, IPicBox picBox, IPicDocument picDoc, IWin32Window owner)
        {
            _printDialog = printDialog;
            _picBox = picBox;
            _picDoc = picDoc;
            _owner = owner;
        }

        /// <summary>
        /// Shows the print dialog and prints on OK; false without an image or when cancelled.
        /// </summary>
        public bool Print()
        {
            if (!_picBox.HasImageOpened)
            {
                return false;
            }
            using (Bitmap image = PicBoxHelper.CreateImageFromPicBox(_picBox, _picDoc))
            using (PrintDocument document = new PrintDocument())
            {
                if (image == null)
                {
                    return false;
                }
                document.DocumentName = SystemEnv.GetInstance().ApplicationName;
                _printDialog.Document = document;
                _printDialog.AllowSomePages = false;
                if (_printDialog.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                document.PrintPage += (sender, e) =>
                {
                    e.Graphics.DrawImage(image, CalcImageBounds(image.Size, image.HorizontalResolution,
                        image.VerticalResolution, e.MarginBounds));
                    e.HasMorePages = false;
                };
                document.Print();
            }
            return true;
        }

        /// <summary>
        /// The image's printed size (hundredths of an inch from its resolution), scaled down to
        /// fit the area and centred on it.
        /// </summary>
        public static Rectangle CalcImageBounds(Size imageSize, float dpiX, float dpiY, Rectangle area)
        {
            double width = imageSize.Width * 100.0 / (dpiX > 0 ? dpiX : 96f);
            double height = imageSize.Height * 100.0 / (dpiY > 0 ? dpiY : 96f);
            double scale = Math.Min(1.0, Math.Min(area.Width / width, area.Height / height));
            width *= scale;
            height *= scale;
            return new Rectangle((int)(area.Left + (area.Width - width) / 2), (int)(area.Top + (area.Height - height) / 2),
                (int)width, (int)height);
        }
    }
}
