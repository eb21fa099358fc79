using System;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Xml;

using valsaVia.Document;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Tests.Domain;
using Xunit;

namespace valsaVia.Tests.Document
{
    /// <summary>
    /// File > Save of an .ipdx after deleting a shape writes a shorter Data.xml into the package;
    /// the old bytes past its end made it broken XML for any other reader.
    /// </summary>
    public class IpdxResaveTests
    {
        [Fact]
        public void ShorterDataXmlReplacesTheOldOneWhole()
        {
            valsaVia.Document.Document doc = new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
            ShapeRectangle shape = new ShapeRectangle();
            shape.SetData(new RectangleF(0, 0, 10, 10));
            doc.AddShape(shape);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ipdx");
            try
            {
                IPDXPersister.UpdateDataXml(file, doc);
                doc.DeleteShape(shape);
                IPDXPersister.UpdateDataXml(file, doc);

                using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
                using (Stream stream = package.GetPart(new Uri("/Image/Data.xml", UriKind.Relative)).GetStream())
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(stream);
                    Assert.Equal(0, xml.SelectNodes("//Layers/Layer/Shapes/Shape").Count);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// File > Save As .ipdx of an opened picture whose file has since been deleted: the package
        /// must still open, as a blank picture of the same size.
        /// </summary>
        [Fact]
        public void SaveAsIpdxAfterThePictureFileWasDeletedStillOpens()
        {
            string png = MainWindowHarness.NewTempPng("deleted", 64, 48);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ipdx");
            try
            {
                using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
                using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
                {
                    Assert.True(dc.LoadImage(png));
                    File.Delete(png);
                    IPDXPersister.Save(file, png, new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings()), true);
                }

                Bitmap bmp;
                Stream stream;
                IPDXFileInfo info;
                XmlDocument xml;
                IPDXPersister.Load(file, out bmp, out stream, out info, out xml);
                using (bmp)
                {
                    Assert.Equal(new Size(64, 48), bmp.Size);
                }
            }
            finally
            {
                File.Delete(png);
                File.Delete(file);
            }
        }
    }
}
