/*
 * Checks the grid overlay end to end: the grid settings dialog edits an ImageGridOverlay and the
 * document takes it. ExportImageController then renders the white picture box image plus the
 * overlay into an output bitmap whose pixels are read. ShowWhite has to run first so the picture
 * box holds a 300×200 white image. ExportedPixelAfterDialog then drives the dialog's Show grid
 * check box and applies its result. A second test sets a zero-thickness border directly and checks
 * the right and bottom edge pixels.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Image > Grid Overlay: the grid switched on in the dialog is drawn into the exported image,
    /// and switched off again it is gone.
    /// </summary>
    public class GridOverlayExportTests
    {
        /// <summary>
        /// Shows the dialog's changes on the document, as the grid overlay controller does.
        /// </summary>
        private class Preview : IPreviewGridOverlay
        {
            /// <summary>
            /// Only PicDoc is used; the picture box and unit settings are null here.
            /// </summary>
            public IPicDocument PicDoc { get; set; }
            public IPicBox PicBox { get { return null; } }
            public LengthUnitSettings LengthUnitSettings { get { return null; } }
            public void UpdateWithGridOverlay(ImageGridOverlay data) { PicDoc.UpdateWithGridOverlay(data); }
        }

        /// <summary>
        /// The picture box shows the bitmap, cleared to white, at its size.
        /// </summary>
        private static void ShowWhite(PicBoxControl picBox, Bitmap white)
        {
            using (Graphics g = Graphics.FromImage(white))
            {
                g.Clear(Color.White);
            }
            picBox.Init();
            picBox.Size = white.Size;
            picBox.SetImage(white, null, null);
        }

        /// <summary>
        /// Starts the grid in the opposite state to showGrid so setting the check box is a real
        /// change, then reads the dialog's data back and hands it to the document; the export is
        /// made after the dialog is disposed.
        /// </summary>
        private static Color ExportedPixelAfterDialog(PicBoxControl picBox, IPicDocument doc, bool showGrid, int x, int y)
        {
            using (FormConfigImageGridOverlay form = new FormConfigImageGridOverlay(null, new Preview { PicDoc = doc }))
            {
                ImageGridOverlay grid = new ImageGridOverlay();
                // With 100-pixel spacing on a 300×200 image, a vertical line falls at x = 100, so
                // (100, 50) is black when shown and (50, 50), between lines, stays white.
                grid.VerticalLineSpacing = grid.HorizontalLineSpacing = 100;
                grid.LineSettings.Color = SimpleColor.FromDotNetColor(Color.Black);
                grid.HasGrid = !showGrid;
                form.SetData(grid);
                CheckBox show = form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())
                    .OfType<CheckBox>().Single(c => c.Text == "Show grid");
                show.Checked = showGrid;
                ImageGridOverlay after = new ImageGridOverlay();
                form.GetData(after);
                doc.UpdateWithGridOverlay(after);
            }
            using (Bitmap output = new ExportImageController(picBox, doc, null).CreateOutputImage())
            {
                return output.GetPixel(x, y);
            }
        }

        [Fact]
        public void GridShownInTheDialogIsInTheExportAndGoneWhenSwitchedOff()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            using (Bitmap white = new Bitmap(300, 200))
            {
                ShowWhite(picBox, white);
                var doc = new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());

                Assert.Equal(Color.Black.ToArgb(), ExportedPixelAfterDialog(picBox, doc, true, 100, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), ExportedPixelAfterDialog(picBox, doc, true, 50, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), ExportedPixelAfterDialog(picBox, doc, false, 100, 50).ToArgb());
            }
        }

        [Fact]
        public void BorderOfWidthZeroHasItsRightAndBottomSidesInTheExport()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            using (Bitmap white = new Bitmap(300, 200))
            {
                ShowWhite(picBox, white);
                var doc = new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
                ImageGridOverlay grid = new ImageGridOverlay();
                // Spacing of 1000 is larger than the 300×200 image, so no inner lines fall inside
                // it and only the border can colour the edge pixels (299, 50) and (150, 199), the
                // last column and last row.
                grid.VerticalLineSpacing = grid.HorizontalLineSpacing = 1000;
                grid.LineSettings.Color = SimpleColor.FromDotNetColor(Color.Black);
                grid.LineSettings.Thickness = 0;
                grid.HasBorder = grid.HasGrid = true;
                doc.UpdateWithGridOverlay(grid);

                using (Bitmap output = new ExportImageController(picBox, doc, null).CreateOutputImage())
                {
                    Assert.Equal(Color.Black.ToArgb(), output.GetPixel(299, 50).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), output.GetPixel(150, 199).ToArgb());
                }
            }
        }
    }
}
