using System;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Xml;

using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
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
    }
}
