/*
 * Converts shapes to and from XML strings by building an XmlDocument and handing each element to
 * ShapePersister for the shape-specific content. A single shape is written under a root "Shape"
 * element, and a list is written as "Shape" children of a root "Shapes" element. The restore
 * methods load the string with no XmlResolver and read the root, or each direct "Shape" child of
 * the root. Any failure while restoring is rethrown as a new exception carrying the localized
 * restore error message.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using valsaVia.Curve;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render.Properties;

namespace valsaVia.Render
{
    public class PersistHelper
    {
        public static string PersistShapeToString(IShape shape)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = UtilXML.AppendRootNode(doc, "Shape");
            // ShapePersister fills the root element itself, so the root is the shape node that
            // RestoreShapeFromString later passes to ReadShape.
            ShapePersister.SaveShape(node, shape);
            return UtilXML.Xml2String(doc);
        }
        public static string PersistShapesToString(List<IShape> shapes)
        {
            // A null list is treated as empty and still yields a "Shapes" root with no children.
            int count = shapes == null ? 0 : shapes.Count;
            XmlDocument doc = new XmlDocument();
            XmlNode node = UtilXML.AppendRootNode(doc, "Shapes");
            for (int i = 0; i < count; ++i)
            {
                XmlNode childNode = UtilXML.AppendChildNode(node, "Shape");
                ShapePersister.SaveShape(childNode, shapes[i]);
            }
            return UtilXML.Xml2String(doc);
        }
        public static IShape RestoreShapeFromString(string str)
        {
            IShape shape = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs or entities are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.LoadXml(str);
                shape = ShapePersister.ReadShape(doc.DocumentElement);
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(Resources.PersistHelper_ErrRestore, e);
            }
            return shape;
        }
        public static List<IShape> RestoreShapesFromString(string str)
        {
            List<IShape> shapes = new List<IShape>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(str);
                // The XPath "Shape" matches only direct children of the root, so nested elements
                // with that name are not read as separate shapes.
                XmlNodeList shapeNodes = doc.DocumentElement.SelectNodes("Shape");
                if (shapeNodes != null)
                {
                    foreach (XmlNode shapeNode in shapeNodes)
                    {
                        IShape shape = ShapePersister.ReadShape(shapeNode);
                        // Shapes that ReadShape returns as null are dropped, so the result may
                        // hold fewer items than there are "Shape" elements.
                        if (shape != null)
                        {
                            shapes.Add(shape);
                        }
                    }
                }
            }
            catch
            {
                throw new Exception(Resources.PersistHelper_ErrRestore);
            }
            return shapes;
        }

    }
}
