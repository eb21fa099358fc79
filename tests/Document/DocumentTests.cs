/*
 * Checks three things about the document: how it keeps layers and draw order, how it draws onto a
 * 30 by 30 bitmap, and how it round-trips through the .ipdx package and the document XML. Most
 * tests build shapes with Rect and Oval and add them to the active layer. They then either compare
 * shape lists or draw with DrawAndPick and read one pixel against a white background. The
 * round-trip test sets SystemEnv's image exporter before saving and expects a 60 by 50 thumbnail
 * back. Each read starts from a new, empty document, so everything checked must come from the
 * saved data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using Xunit;

using Doc = valsaVia.Document.Document;

namespace valsaVia.Tests.Document
{
    /// <summary>
    /// The document as the editor and the save and open jobs use it: shapes kept per layer in
    /// draw order, and the .ipdx package written and read back through IPDXPersister and
    /// DocumentPersister.
    /// </summary>
    public class DocumentTests
    {
        /// <summary>
        /// Writes the package thumbnail as the application's exporter does: a JPEG of the given
        /// size (here of a blank picture, since no picture box is open).
        /// </summary>
        private class ThumbnailExporter : IImageExporter
        {
            /// <summary>
            /// Writes a blank JPEG of width by height and returns true; quality is not used, so the
            /// thumbnail's size is the only thing the test can check.
            /// </summary>
            public bool ExportJpegImageToStream(int width, int height, Stream output, int quality = 95)
            {
                using (Bitmap bmp = new Bitmap(width, height))
                {
                    bmp.Save(output, ImageFormat.Jpeg);
                }
                return true;
            }

            /// <summary>
            /// The clipboard and file exports report false without exporting anything.
            /// </summary>
            public bool ExportImageToClipboard() { return false; }
            public bool ExportImageToClipboard(Rectangle r, bool intersectWithCanvas = false) { return false; }
            public bool ExportImageToFile(string file, int width, int height, int quality) { return false; }
            public bool ExportImageToFile(string file, out int width, out int height, int quality = 95) { width = height = 0; return false; }
        }

        private static Doc NewDocument()
        {
            // Each document gets fresh stamp settings, so its counters start from the defaults in
            // every test.
            return new Doc(new NumberStampSettings(), new LetterStampSettings());
        }

        private static ShapeRectangle Rect(float x, float y, float w, float h, Color fill)
        {
            ShapeRectangle shape = new ShapeRectangle();
            shape.SetData(new RectangleF(x, y, w, h));
            // A Color fill type makes the given colour the one DrawAndPick reads back inside the
            // shape.
            shape.StyleSettings.FillSettings.FillType = FillType.Color;
            shape.StyleSettings.FillSettings.SetData(fill);
            return shape;
        }

        private static ShapeOval Oval(float x, float y, float w, float h)
        {
            ShapeOval shape = new ShapeOval();
            // Ovals carry no fill here; they are used only for type, extent and order checks and
            // are never sampled by colour.
            shape.SetData(new RectangleF(x, y, w, h));
            return shape;
        }

        [Fact]
        public void ShapesInTwoLayers_SaveToIpdxAndOpenInTheSameLayersAndOrder()
        {
            Doc doc = NewDocument();
            doc.AddShape(Rect(0, 0, 10, 10, Color.Red));
            doc.AddShape(Oval(5, 5, 20, 10));
            doc.AddShape(Rect(30, 30, 5, 5, Color.Blue));
            // Activating a new layer name makes a second layer, and the next two shapes go into
            // it; the round trip expects exactly two layers.
            doc.SetActiveLayer("Notes");
            doc.AddShape(Oval(1, 2, 3, 4));
            doc.AddShape(Rect(40, 0, 8, 9, Color.Green));
            // Locks the active Notes layer's shape at index 1; the reopened layer 1 must report
            // exactly that index as locked.
            doc.SetActiveLayerLockedShapes(new List<IShape> { doc.GetShapeByIndex(1) });

            // A unique temporary name, deleted in the finally block whether the test passes or
            // fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ipdx");
            try
            {
                // The exporter is set globally before Save; the thumbnail read back must match the
                // ImageWidth and ImageHeight of 60 by 50 passed to Save.
                SystemEnv.GetInstance().ImageExporter = new ThumbnailExporter();
                IPDXPersister.Save(file, doc, new IPDXFileInfo() { ImageWidth = 60, ImageHeight = 50 });

                Bitmap bmp;
                Stream stream;
                IPDXFileInfo info;
                XmlDocument xml;
                // Load gives the thumbnail, a stream, the file info and the document XML; only the
                // thumbnail and the XML are checked.
                IPDXPersister.Load(file, out bmp, out stream, out info, out xml);
                Assert.Equal(new Size(60, 50), bmp.Size);

                Doc opened = NewDocument();
                // Reading fills the given empty document from the XML root, so its layers and
                // shapes come from the file alone.
                DocumentPersister.ReadDocument(xml.DocumentElement, opened, new CommonExportImageSettings());

                Assert.Equal(2, opened.Layers.Count);
                // Layers are compared by position: the name, the shape count, and each shape's
                // type and extent in stored order.
                for (int l = 0; l < 2; l++)
                {
                    List<IShape> saved = doc.Layers[l].Shapes;
                    List<IShape> read = opened.Layers[l].Shapes;
                    Assert.Equal(doc.Layers[l].Name, opened.Layers[l].Name);
                    Assert.Equal(saved.Count, read.Count);
                    for (int i = 0; i < saved.Count; i++)
                    {
                        Assert.Equal(saved[i].Type, read[i].Type);
                        Assert.Equal(saved[i].Extent, read[i].Extent);
                    }
                }
                Assert.Equal(new List<int> { 1 }, opened.Layers[1].GetLockedShapesIndex());

                // Saving again into the same package (File > Save of an open .ipdx) replaces its data.
                doc.AddShape(Oval(7, 7, 7, 7));
                // The new oval went into the still-active Notes layer, so layer 1 now holds 3
                // shapes and layer 0 still holds 3; UpdateDataXml rewrites the existing package,
                // and both counts must read back as 3.
                IPDXPersister.UpdateDataXml(file, doc);
                IPDXPersister.Load(file, out bmp, out stream, out info, out xml);
                Doc reopened = NewDocument();
                DocumentPersister.ReadDocument(xml.DocumentElement, reopened, new CommonExportImageSettings());
                Assert.Equal(3, reopened.Layers[1].ShapesCount);
                Assert.Equal(3, reopened.Layers[0].ShapesCount);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AddDeleteAndReorder_GiveTheDrawOrder()
        {
            Doc doc = NewDocument();
            IShape a = Rect(0, 0, 10, 10, Color.Red), b = Oval(0, 0, 5, 5), c = Rect(1, 1, 2, 2, Color.Blue);
            doc.AddShape(a);
            doc.AddShape(b);
            doc.AddShape(c);
            // Normal order is the adding order, with the bottom shape first.
            Assert.Equal(new[] { a, b, c }, doc.GetActiveLayerShapesInNormalOrder());
            // Hit tests search the layer from the top.
            Assert.Equal(new[] { c, b, a }, doc.ActiveLayer);

            // BringShape2Front moves a to the end, SendShape2Back moves c to the start, and
            // SetShapeIndex(a, 1) turns [c, b, a] into [c, a, b].
            doc.BringShape2Front(a);
            Assert.Equal(new[] { b, c, a }, doc.GetActiveLayerShapesInNormalOrder());
            doc.SendShape2Back(c);
            Assert.Equal(new[] { c, b, a }, doc.GetActiveLayerShapesInNormalOrder());
            doc.SetShapeIndex(a, 1);
            Assert.Equal(new[] { c, a, b }, doc.GetActiveLayerShapesInNormalOrder());
            Assert.Equal(1, doc.GetShapeIndex(a));

            // DeleteShape reports whether the shape was present: true the first time, false after
            // that, and a missing shape's index is -1.
            Assert.True(doc.DeleteShape(a));
            Assert.False(doc.DeleteShape(a));
            Assert.Equal(-1, doc.GetShapeIndex(a));
            // AddShapeAt(a, 0) puts a at the bottom; adding b again is refused, so the count stays
            // 3.
            doc.AddShapeAt(a, 0);
            Assert.Equal(new[] { a, c, b }, doc.GetActiveLayerShapesInNormalOrder());
            Assert.False(doc.AddShape(b));
            Assert.Equal(3, doc.ActiveLayerShapeCount);
        }

        [Fact]
        public void UndoOfADelete_AddingThenSettingTheStoredIndexesRestoresTheOrder()
        {
            // The editor's undo adds the deleted shapes back in ascending stored index, then sets
            // each index.
            Doc doc = NewDocument();
            IShape a = Oval(0, 0, 1, 1), b = Oval(0, 0, 2, 2), c = Oval(0, 0, 3, 3), d = Oval(0, 0, 4, 4);
            doc.AddShapes(new List<IShape> { a, b, c, d });
            // The stored indexes are 1 for b and 3 for d.
            int ib = doc.GetShapeIndex(b), id = doc.GetShapeIndex(d);
            doc.DeleteShape(d);
            doc.DeleteShape(b);

            // Trace: after the deletes the layer is [a, c]; adding gives [a, c, b, d]; setting b
            // to 1 gives [a, b, c, d]; setting d to 3 leaves it there.
            doc.AddShape(b);
            doc.AddShape(d);
            doc.SetShapeIndex(b, ib);
            doc.SetShapeIndex(d, id);

            Assert.Equal(new[] { a, b, c, d }, doc.GetActiveLayerShapesInNormalOrder());
        }

        [Fact]
        public void Draw_PaintsLaterShapesOverEarlierOnesAndTheActiveLayerOnTop()
        {
            Doc doc = NewDocument();
            IShape red = Rect(0, 0, 20, 20, Color.Red);
            IShape blue = Rect(5, 5, 20, 20, Color.Blue);
            doc.AddShape(red);
            doc.AddShape(blue);
            // Blue was added last, so it covers red at (10,10) where they overlap; after
            // BringShape2Front(red), red shows there instead.
            Assert.Equal(Color.Blue.ToArgb(), DrawAndPick(doc, false, 10, 10));

            doc.BringShape2Front(red);
            Assert.Equal(Color.Red.ToArgb(), DrawAndPick(doc, false, 10, 10));

            // A green shape in a layer below; drawn normally the later layer wins, with the active
            // layer topmost the active (first) layer's shapes win.
            doc.SetActiveLayer("Top");
            // The lime square goes into the new Top layer and covers (10,10) in a normal draw.
            doc.AddShape(Rect(8, 8, 4, 4, Color.Lime));
            Assert.Equal(Color.Lime.ToArgb(), DrawAndPick(doc, false, 10, 10));
            doc.SetActiveLayer(Doc.DefaultLayerName);
            // With the default layer active again and drawn topmost, its red square covers the
            // lime one.
            Assert.Equal(Color.Red.ToArgb(), DrawAndPick(doc, true, 10, 10));
        }

        [Fact]
        public void Draw_HiddenShapesAreDrawnOnlyWhenForced()
        {
            // visible stays false, so the shape counts as hidden: a normal Draw leaves the pixel
            // white, and only the forcing true argument paints it red.
            bool visible = false;
            Doc doc = new Doc(new NumberStampSettings(), new LetterStampSettings(), () => visible);
            doc.AddShape(Rect(0, 0, 20, 20, Color.Red));

            Assert.Equal(Color.White.ToArgb(), DrawAndPick(doc, false, 10, 10));
            using (Bitmap bmp = new Bitmap(30, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The third argument true forces hidden shapes to be drawn.
                doc.Draw(g, new ImageSpaceConverter(30, 30), true);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            }
        }

        [Fact]
        public void GridOverlay_LinesAtTheSpacingOverOrUnderTheShapes()
        {
            Doc doc = NewDocument();
            doc.AddShape(Rect(12, 12, 18, 18, Color.Red));
            ImageGridOverlay grid = new ImageGridOverlay();
            // Reset first so only the settings set here apply; the border is off so that only grid
            // lines can mark the white area.
            grid.Reset();
            grid.HasGrid = true;
            grid.HasBorder = false;
            grid.VerticalLineSpacing = 10;
            grid.HorizontalLineSpacing = 10;
            // The grid takes effect only when handed to the document, and must be handed again
            // after each change, as the second call below shows.
            doc.UpdateWithGridOverlay(grid);

            // Over the shapes (the default): lines at 10 and 20 cross the red square.
            Assert.NotEqual(Color.White.ToArgb(), DrawAndPick(doc, false, 10, 5));
            // x = 15 lies midway between the lines at 10 and 20 and outside the square, so it
            // stays white; at (20,25) a line inside the square overrides the red.
            Assert.Equal(Color.White.ToArgb(), DrawAndPick(doc, false, 15, 5));
            Assert.NotEqual(Color.Red.ToArgb(), DrawAndPick(doc, false, 20, 25));

            grid.ZOrder = GridOverlayZOrder.UnderneathShapes;
            doc.UpdateWithGridOverlay(grid);
            // Under the shapes, the square's red hides the line at (20,25), while the line at x =
            // 10 outside the square still shows.
            Assert.Equal(Color.Red.ToArgb(), DrawAndPick(doc, false, 20, 25));
            Assert.NotEqual(Color.White.ToArgb(), DrawAndPick(doc, false, 10, 5));
        }

        [Fact]
        public void Watermark_IsDrawnAtItsAnchorAndKeptThroughTheDocumentData()
        {
            WatermarkInfo watermark = new WatermarkInfo();
            watermark.Name = "corner";
            watermark.ShapeInfo.AssignShape(Rect(0, 0, 10, 10, Color.Red));
            watermark.PositionInfo.Anchor.AnchorPosition = AnchorPosition.RightBottom;
            watermark.PositionInfo.Anchor.XOffset = 2;
            watermark.PositionInfo.Anchor.YOffset = 3;
            WatermarkInfoGroup group = new WatermarkInfoGroup();
            group.Add(watermark);
            // The group is marked valid after the watermark is added; HasWatermark is then
            // expected true once the group is set on the document.
            group.IsValid = true;

            Doc doc = NewDocument();
            doc.SetWatermarks(group);
            Assert.True(doc.HasWatermark);
            // 10 x 10 placed 2 from the right and 3 from the bottom of a 30 x 30 canvas.
            Assert.Equal(Color.Red.ToArgb(), DrawAndPick(doc, false, 22, 21));
            // On the 30 wide canvas the square spans x 18 to 28 and y 17 to 27, so (22,21) is
            // inside it and (16,21) is to its left.
            Assert.Equal(Color.White.ToArgb(), DrawAndPick(doc, false, 16, 21));

            // The watermark must survive SaveDocumentToXml and ReadDocument with both its name and
            // its drawn position.
            XmlDocument xml = DocumentPersister.SaveDocumentToXml(doc);
            Doc opened = NewDocument();
            DocumentPersister.ReadDocument(xml.DocumentElement, opened, new CommonExportImageSettings());

            Assert.True(opened.HasWatermark);
            Assert.Equal("corner", opened.Watermarks[0].Name);
            Assert.Equal(Color.Red.ToArgb(), DrawAndPick(opened, false, 22, 21));

            // After RemoveWatermark the same pixel is white again.
            opened.RemoveWatermark();
            Assert.Equal(Color.White.ToArgb(), DrawAndPick(opened, false, 22, 21));
        }

        [Fact]
        public void StampCounters_StartFromTheSettingsAndWrap()
        {
            NumberStampSettings numbers = new NumberStampSettings();
            numbers.StartNumber = 3;
            numbers.SecondLevelNumberSettings.UseSecondLevelNumber = true;
            // The test expects two increments to take 3.1 to 4.1, so the second level rolls over
            // into the first.
            numbers.SecondLevelNumberSettings.EndNumber = 3;
            LetterStampSettings letters = new LetterStampSettings();
            letters.StartChar = 'X';
            // Letters run from X to Y: two increments go X, then Y, then back to X.
            letters.EndChar = 'Y';
            Doc doc = new Doc(numbers, letters);

            Assert.Equal("3.1", doc.NextNumberStampStringValue);
            doc.IncreaseNextNumberStampValue();
            doc.IncreaseNextNumberStampValue();
            Assert.Equal("4.1", doc.NextNumberStampStringValue);

            Assert.Equal('X', doc.NextLetterStampValue);
            doc.IncreaseNextLetterStampValue();
            doc.IncreaseNextLetterStampValue();
            Assert.Equal('X', doc.NextLetterStampValue);

            // Clear resets the number counter to the settings' start, 3.1.
            doc.Clear();
            Assert.Equal("3.1", doc.NextNumberStampStringValue);
        }

        /// <summary>
        /// Draws the whole document onto a white 30 by 30 bitmap with a converter of the same size
        /// and returns one pixel's ARGB, so white means nothing was drawn at that point.
        /// </summary>
        private static int DrawAndPick(Doc doc, bool activeLayerTopMost, int x, int y)
        {
            using (Bitmap bmp = new Bitmap(30, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                ImageSpaceConverter converter = new ImageSpaceConverter(30, 30);
                // When true, DrawWithActiveLayerTopMost puts the active layer's shapes above all
                // the others.
                if (activeLayerTopMost)
                {
                    doc.DrawWithActiveLayerTopMost(g, converter);
                }
                else
                {
                    doc.Draw(g, converter);
                }
                return bmp.GetPixel(x, y).ToArgb();
            }
        }
    }
}
