/*
 * Converts a Document to and from an XML tree. Reading starts from a file, an XmlDocument or an
 * element, and fills an existing Document in place section by section: version, export settings,
 * image options, watermarks, scale info, grid overlay, layers with their shapes and locked-shape
 * indices, and snapshots. Saving builds a new XmlDocument with a "Document" root and appends one
 * child element per section, using the same element and attribute names the readers look up.
 * Shapes, watermarks, canvas, flip, colour replacement and grid overlay content are handed to
 * other persister classes. A missing section usually leaves the target object as it was, but
 * layers are replaced by a new list on every read.
 */
#region

using System;
using System.Collections.Generic;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

#endregion

namespace valsaVia.Document
{
    /// <summary>
    /// Read/Save document
    /// </summary>
    internal class DocumentPersister
    {
        /// <summary>
        /// Loads the file and, if a document comes back, fills doc from its root element. Any load
        /// failure is rethrown as a new exception whose localized message includes the file name,
        /// with the original as inner exception. A null result from the loader leaves doc
        /// untouched.
        /// </summary>
        public static void ReadDocument(string file, Document doc,
            CommonExportImageSettings defaultExportImageSettings)
        {
            // Declared outside the try block so the loaded document is still in scope after the
            // exception handling.
            XmlDocument xml = null;
            try
            {
                xml = UtilXML.LoadXml(file);
            }
            catch (Exception e)
            {
                throw new Exception(
                    String.Format(Properties.Resources.DocumentPersister_ErrRead, file), e);
            }

            if (xml != null)
            {
                ReadDocument(xml.DocumentElement, doc, defaultExportImageSettings);
            }
        }

        /// <summary>
        /// Lighter read that fills only image options and layers from the root element, the same
        /// two sections SaveDocContentToXMLString writes. Version, export settings, watermarks,
        /// scale info, grid overlay and snapshots of doc are not touched. A null xml or doc makes
        /// the call do nothing.
        /// </summary>
        public static void ReadDocument2(XmlDocument xml, Document doc)
        {
            if (xml == null || doc == null)
            {
                return;
            }

            // The sections are looked up directly under the root, whatever the root element is
            // named.
            XmlElement root = xml.DocumentElement;
            ReadImageOptions(root.SelectSingleNode("ImageOptions"), doc.ImageSettings);
            List<Layer> lyrs;
            ReadLayers(root.SelectSingleNode("Layers"), out lyrs);
            // Replaced even when there is no Layers element, in which case the document ends up
            // with an empty layer list.
            doc.Layers = lyrs;
        }

        /// <summary>
        /// The XML tree is built before the try block, so only failures while writing the file are
        /// wrapped with the localized save message; errors from building the tree propagate as they
        /// are.
        /// </summary>
        public static void SaveDocument(string file, Document doc)
        {
            XmlDocument xml = SaveDocumentToXml(doc);
            try
            {
                UtilXML.SaveXml(file, xml);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format(Properties.Resources.DocumentPersister_ErrSave, file), e);
            }
        }

        /// <summary>
        /// Header call first, then the "Document" root, then every section is appended under that
        /// root by the private SaveDocument.
        /// </summary>
        public static XmlDocument SaveDocumentToXml(Document doc)
        {
            var xml = new XmlDocument();
            UtilXML.SaveXMLHeader(xml, "Document");
            XmlNode node = UtilXML.AppendRootNode(xml, "Document");

            SaveDocument(node, doc);

            return xml;
        }

        /// <summary>
        /// Writes no header and takes the root name from the caller. Only image options and layers
        /// go into the tree, which is then returned as a string.
        /// </summary>
        public static string SaveDocContentToXMLString(string nodeName, Document doc)
        {
            var xml = new XmlDocument();
            XmlNode node = UtilXML.AppendRootNode(xml, nodeName);

            SaveImageOptionsAndLayers(node, doc);

            return UtilXML.Xml2String(xml);
        }

        /// <summary>
        /// Reads the sections in a fixed order into objects already owned by doc. Only layers,
        /// watermarks and the version are assigned as new values; the other sections are written
        /// into doc's existing setting objects.
        /// </summary>
        public static void ReadDocument(XmlNode node, Document doc,
            CommonExportImageSettings defaultExportImageSettings)
        {
            // Starts empty so that a missing or empty FileVersion attribute selects the "1.0"
            // fallback below.
            String version = "";
            UtilXML.GetXMLAttrValue(node, "FileVersion", ref version);
            if (version.Length > 0)
            {
                doc.Version = version;
            }
            else
            {
                doc.Version = "1.0";
            }

            // Unlike the other sections, a missing ExportImageSettings element is not ignored: the
            // caller's defaults are copied in instead.
            ReadExportImageSettings(node.SelectSingleNode("ExportImageSettings"),
                doc.ExportImageSettings, defaultExportImageSettings);
            ReadImageOptions(node.SelectSingleNode("ImageOptions"), doc.ImageSettings);
            // Watermarks are gathered into a fresh list and assigned as a whole. The reader is
            // given the document node itself, while saving places them in a "Watermarks" child.
            var watermarks = new List<WatermarkInfo>();
            WatermarkPersister.ReadWatermarksFromParent(node, watermarks);
            doc.AssignWatermarks(watermarks);
            ReadImageLengthScaleInfo(node.SelectSingleNode("ScaleInfo"), doc.ScaleInfo);
            CommonDocDataPersister.ReadImageGridOverlay(node.SelectSingleNode("GridOverlay"), doc.GridOverlay);

            List<Layer> lyrs;
            ReadLayers(node.SelectSingleNode("Layers"), out lyrs);
            doc.Layers = lyrs;
            // Snapshots come last; the existing snapshot collection is cleared only when a
            // Snapshots element exists.
            ReadSnapshots(node.SelectSingleNode("Snapshots"), doc.Snapshots);
        }

        #region Layer

        /// <summary>
        /// Always returns a non-null list, empty when the Layers element or its Layer children are
        /// missing. Layer order follows document order, and entries for which ReadLayer yields null
        /// are skipped.
        /// </summary>
        private static void ReadLayers(XmlNode node, out List<Layer> lyrs)
        {
            lyrs = new List<Layer>();
            if (node == null)
            {
                return;
            }
            XmlNodeList nodeList = node.SelectNodes("Layer");
            if (nodeList == null)
            {
                return;
            }

            foreach (XmlNode n in nodeList)
            {
                Layer lyr = null;
                ReadLayer(n, out lyr);
                if (lyr != null)
                {
                    lyrs.Add(lyr);
                }
            }
        }

        /// <summary>
        /// Name defaults to an empty string and Visible to false when the attributes are absent.
        /// The layer is created before shapes are read, so a Layer element without a Shapes child
        /// still yields a layer with no shapes.
        /// </summary>
        private static void ReadLayer(XmlNode node, out Layer lyr)
        {
            String name = "";
            Boolean visible = false;
            lyr = null;

            if (node == null)
            {
                return;
            }
            UtilXML.GetXMLAttrValue(node, "Name", ref name);
            UtilXML.GetXMLAttrValue(node, "Visible", ref visible);
            lyr = new Layer(name);
            lyr.Visible = visible;

            XmlNode shapesNode = node.SelectSingleNode("Shapes");
            // Returning here also skips ReadLockedShapes, so a layer without a Shapes element
            // keeps whatever locked state a new Layer starts with.
            if (shapesNode == null)
            {
                return;
            }
            XmlNodeList nodeList = shapesNode.SelectNodes("Shape");
            if (nodeList == null)
            {
                return;
            }

            foreach (XmlNode n in nodeList)
            {
                IShape shape = null;
                ReadShape(n, out shape);
                if (shape != null)
                {
                    // Shapes were saved from top to bottom, so adding each one at the bottom
                    // restores the stacking: saved A, B, C gives A added, B under A, C under B,
                    // which is again A, B, C from the top.
                    lyr.AddShapeAtBottom(shape);
                }
            }
            // Locked indices are applied only after every shape has been added.
            ReadLockedShapes(node, lyr);
        }

        /// <summary>
        /// The LockedShapesIndex attribute holds the text IntList.ToString produced on save; it is
        /// parsed back by IntList and a copy of the parsed values is passed to the layer.
        /// </summary>
        private static void ReadLockedShapes(XmlNode node, Layer lyr)
        {
            String lockedShapesIndex = "";
            UtilXML.GetXMLAttrValue(node, "LockedShapesIndex", ref lockedShapesIndex);
            var intList = new IntList();
            intList.ParseFromString(lockedShapesIndex);
            List<int> lockedShapesIndexList = intList.GetDataCopy();

            lyr.SetLockedShapes(lockedShapesIndexList);
        }

        private static void ReadShape(XmlNode node, out IShape shape)
        {
            shape = ShapePersister.ReadShape(node);
        }

        #endregion

        #region ImageOptions

        /// <summary>
        /// Missing attributes fall back to defaults (false for the three effect flags, 0 for
        /// rotation), while a missing child element leaves the matching sub-object unchanged.
        /// Rotation is passed through UtilValue.NormalizeRotation before it is stored.
        /// </summary>
        private static void ReadImageOptions(XmlNode node, IImageDisplaySettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.IsNegative = UtilXML.GetXMLAttrWithDefaultValue(node, "IsNegative", false);
            data.IsGrayscale = UtilXML.GetXMLAttrWithDefaultValue(node, "IsGrayscale", false);
            data.IsSepia = UtilXML.GetXMLAttrWithDefaultValue(node, "IsSepia", false);
            Double rot = UtilXML.GetXMLAttrWithDefaultValue(node, "Rotation", Convert.ToDouble(0));
            data.Rotation = UtilValue.NormalizeRotation(rot);

            ReadBrightnessContrast(node.SelectSingleNode("BrightnessContrast"), data.BrightnessContrastAdjustment);
            ReadHueSaturation(node.SelectSingleNode("HueSaturation"), data.HueSaturationAdjustment);
            ReadEmbossSettings(node.SelectSingleNode("EmbossSettings"), data.EmbossSettings);
            CommonDataPersister.ReadCanvas(node.SelectSingleNode("Canvas"), data.CanvasSettings);
            PersistCommon.ReadFlipSettings(node.SelectSingleNode("Flip"), data.ImageFlip);
            CommonDataPersister.ReadColorReplacementSettings(node.SelectSingleNode("ColorReplacementSettings"),
                data.ColorReplacementSettings);
        }

        /// <summary>
        /// Brightness and Contrast each default to 0 when their attributes are absent.
        /// </summary>
        private static void ReadBrightnessContrast(XmlNode node, BrightnessContrastAdjustment data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Brightness = UtilXML.GetXMLAttrWithDefaultValue(node, "Brightness", Convert.ToInt32(0));
            data.Contrast = UtilXML.GetXMLAttrWithDefaultValue(node, "Contrast", Convert.ToInt32(0));
        }

        /// <summary>
        /// Hue, Saturation and Lightness each default to 0 when absent.
        /// </summary>
        private static void ReadHueSaturation(XmlNode node, HueSaturationAdjustment data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Hue = UtilXML.GetXMLAttrWithDefaultValue(node, "Hue", Convert.ToInt32(0));
            data.Saturation = UtilXML.GetXMLAttrWithDefaultValue(node, "Saturation", Convert.ToInt32(0));
            data.Lightness = UtilXML.GetXMLAttrWithDefaultValue(node, "Lightness", Convert.ToInt32(0));
        }

        /// <summary>
        /// Defaults used when attributes are absent: emboss off, angle 45, strength 10, grey level
        /// 160.
        /// </summary>
        private static void ReadEmbossSettings(XmlNode node, EmbossSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.UseEmboss = UtilXML.GetXMLAttrWithDefaultValue(node, "UseEmboss", false);
            data.Angle = UtilXML.GetXMLAttrWithDefaultValue(node, "Angle", Convert.ToDouble(45));
            data.Strength = UtilXML.GetXMLAttrWithDefaultValue(node, "Strength", Convert.ToInt32(10));
            data.GreyLevel = UtilXML.GetXMLAttrWithDefaultValue(node, "GreyLevel", Convert.ToInt32(160));
        }

        #endregion

        #region ExportImageSettings

        /// <summary>
        /// Chooses between two sources: a missing element copies the caller's defaults via
        /// UpdateExportImageSettings, a present element is read attribute by attribute. A present
        /// element with null data does nothing.
        /// </summary>
        private static void ReadExportImageSettings(XmlNode node, ExportImageSettings data,
            CommonExportImageSettings defaultExportImageSettings)
        {
            if (node == null)
            {
                if (data != null)
                {
                    data.UpdateExportImageSettings(defaultExportImageSettings);
                }
            }
            else
            {
                ReadExportImageSettings(node, data);
            }
        }

        /// <summary>
        /// Defaults when absent: empty file name, JPEG quality 95, zoom factor 100, resize width
        /// and height 0. Resize mode and image type are stored as names and turned back into values
        /// by NameTypeConverter; a missing attribute passes an empty name to the converter.
        /// </summary>
        private static void ReadExportImageSettings(XmlNode node, ExportImageSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.FileName = UtilXML.GetXMLAttrWithDefaultValue(node, "FileName", "");
            data.JpegQuality = UtilXML.GetXMLAttrWithDefaultValue(node, "JpegQuality", 95);
            var mode = UtilXML.GetXMLAttrWithDefaultValue(node, "ResizeMode", "");
            data.ResizeMode = NameTypeConverter.GetImageResizeModeByName(mode);
            data.ImageZoomFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageZoomFactor", 100);
            data.ImageResizeWidth = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageResizeWidth", 0);
            data.ImageResizeHeight = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageResizeHeight", 0);
            var type = UtilXML.GetXMLAttrWithDefaultValue(node, "ImageType", "");
            data.ImageType = NameTypeConverter.GetImageTypeByName(type);
        }

        #endregion

        #region Snapshots

        /// <summary>
        /// Clears the collection only after confirming the element exists, so a Snapshots element
        /// with no Snapshot children leaves it empty. Snapshot order follows document order.
        /// </summary>
        private static void ReadSnapshots(XmlNode node, DocSnapshots data)
        {
            if (node == null || data == null)
            {
                return;
            }
            data.Clear();
            XmlNodeList nodeList = node.SelectNodes("Snapshot");
            if (nodeList == null)
            {
                return;
            }

            foreach (XmlNode n in nodeList)
            {
                DocSnapshot snap = null;
                ReadSnapshot(n, out snap);
                if (snap != null)
                {
                    data.AddSnapshot(snap);
                }
            }
        }

        /// <summary>
        /// The snapshot's attributes go into its Info, and the element's inner XML is kept as a
        /// string without being parsed into a document.
        /// </summary>
        private static void ReadSnapshot(XmlNode node, out DocSnapshot data)
        {
            data = null;
            if (node == null)
            {
                return;
            }
            data = new DocSnapshot();
            ReadSnapshotInfo(node, data.Info);

            data.XmlString = UtilXML.GetInnerXmlString(node);
        }

        /// <summary>
        /// A missing ID becomes Guid.Empty, and a missing CreateTime becomes the time of reading
        /// rather than a stored value.
        /// </summary>
        private static void ReadSnapshotInfo(XmlNode node, SnapshotInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.ID = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.Empty);
            data.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            data.Description = UtilXML.GetXMLAttrWithDefaultValue(node, "Description", "");
            data.CreateTime = UtilXML.GetXMLAttrWithDefaultValue(node, "CreateTime", DateTime.Now);
        }

        #endregion

        #region ImageLengthScaleInfo

        /// <summary>
        /// The Unit attribute fills UnitID. Both distances default to 1, which gives a 1:1
        /// pixel-to-unit ratio when neither is stored.
        /// </summary>
        private static void ReadImageLengthScaleInfo(XmlNode node, ImageLengthScaleInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            data.Enabled = UtilXML.GetXMLAttrWithDefaultValue(node, "Enabled", false);
            data.UnitID = UtilXML.GetXMLAttrWithDefaultValue(node, "Unit", String.Empty);
            data.DistanceInPixels = UtilXML.GetXMLAttrWithDefaultValue(node, "DistanceInPixels", Convert.ToDouble(1));
            data.DistanceInUnits = UtilXML.GetXMLAttrWithDefaultValue(node, "DistanceInUnits", Convert.ToDouble(1));
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes the sections under the names ReadDocument looks up. Watermarks are written only
        /// when the document reports it has any, and the grid overlay only when it exists and is
        /// initialized; every other section element is always appended, even when it ends up empty.
        /// </summary>
        private static void SaveDocument(XmlNode node, Document doc)
        {
            UtilXML.SaveXMLAttrValue(node, "FileVersion", doc.Version);

            SaveExportImageSettings(UtilXML.AppendChildNode(node, "ExportImageSettings"),
                doc.ExportImageSettings);
            SaveImageOptions(UtilXML.AppendChildNode(node, "ImageOptions"), doc.ImageSettings);
            if (doc.HasWatermark)
            {
                WatermarkPersister.SaveWatermarks(UtilXML.AppendChildNode(node, "Watermarks"),
                    doc.Watermarks);
            }
            SaveImageLengthScaleInfo(UtilXML.AppendChildNode(node, "ScaleInfo"), doc.ScaleInfo);

            if (doc.GridOverlay != null && doc.GridOverlay.Initialized)
            {
                CommonDocDataPersister.SaveImageGridOverlay(UtilXML.AppendChildNode(node, "GridOverlay"),
                    doc.GridOverlay);
            }

            SaveLayers(UtilXML.AppendChildNode(node, "Layers"), doc.Layers);
            SaveSnapshots(UtilXML.AppendChildNode(node, "Snapshots"), doc.Snapshots);
        }

        /// <summary>
        /// Writes the same two sections ReadDocument2 reads back.
        /// </summary>
        private static void SaveImageOptionsAndLayers(XmlNode node, Document doc)
        {
            SaveImageOptions(UtilXML.AppendChildNode(node, "ImageOptions"), doc.ImageSettings);
            SaveLayers(UtilXML.AppendChildNode(node, "Layers"), doc.Layers);
        }

        /// <summary>
        /// The caller has already appended the Layers element, so a null list still produces an
        /// empty Layers element. Each list entry gets its own Layer child, including null entries,
        /// which stay without attributes.
        /// </summary>
        private static void SaveLayers(XmlNode node, List<Layer> lyrs)
        {
            if (lyrs == null)
            {
                return;
            }
            foreach (Layer lyr in lyrs)
            {
                XmlNode lyrNode = UtilXML.AppendChildNode(node, "Layer");
                SaveLayer(lyrNode, lyr);
            }
        }

        /// <summary>
        /// A null layer leaves its Layer element bare; read back, such an element becomes a layer
        /// with an empty name, Visible false and no shapes.
        /// </summary>
        private static void SaveLayer(XmlNode node, Layer lyr)
        {
            if (lyr == null)
            {
                return;
            }
            UtilXML.SaveXMLAttrValue(node, "Name", lyr.Name);
            UtilXML.SaveXMLAttrValue(node, "Visible", lyr.Visible);

            // Written as an attribute of the Layer element itself, before the Shapes child is
            // appended.
            SaveLockedShapes(node, lyr);
            // node Shapes
            XmlNode nodeShapes = UtilXML.AppendChildNode(node, "Shapes");
            // Top-to-bottom order here pairs with AddShapeAtBottom in ReadLayer to preserve
            // stacking.
            IList<IShape> shapes = lyr.GetShapesFromTopToBottom();
            foreach (IShape shape in shapes)
            {
                XmlNode nodeShape = UtilXML.AppendChildNode(nodeShapes, "Shape");
                ShapePersister.SaveShape(nodeShape, shape);
            }
        }

        /// <summary>
        /// Indices are packed into one attribute string through IntList, the format
        /// ReadLockedShapes parses.
        /// </summary>
        private static void SaveLockedShapes(XmlNode node, Layer lyr)
        {
            List<int> lockedShapesIndexList = lyr.GetLockedShapesIndex();
            var intList = new IntList();
            intList.Add(lockedShapesIndexList);
            String lockedShapesIndex = intList.ToString();

            UtilXML.SaveXMLAttrValue(node, "LockedShapesIndex", lockedShapesIndex);
        }

        #region ImageOptions

        /// <summary>
        /// Flags and rotation go in as attributes of ImageOptions. The caller's ImageOptions
        /// element is created even when data is null, and each child element is appended before its
        /// sub-object is checked, so a null sub-object still yields an empty element.
        /// </summary>
        private static void SaveImageOptions(XmlNode node, IImageDisplaySettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "IsNegative", data.IsNegative);
            UtilXML.SaveXMLAttrValue(node, "IsGrayscale", data.IsGrayscale);
            UtilXML.SaveXMLAttrValue(node, "IsSepia", data.IsSepia);
            UtilXML.SaveXMLAttrValue(node, "Rotation", data.Rotation);

            SaveBrightnessContrast(UtilXML.AppendChildNode(node, "BrightnessContrast"),
                data.BrightnessContrastAdjustment);
            SaveHueSaturation(UtilXML.AppendChildNode(node, "HueSaturation"), data.HueSaturationAdjustment);
            SaveEmbossSettings(UtilXML.AppendChildNode(node, "EmbossSettings"), data.EmbossSettings);
            CommonDataPersister.SaveCanvas(UtilXML.AppendChildNode(node, "Canvas"), data.CanvasSettings);
            PersistCommon.SaveFlipSettings(UtilXML.AppendChildNode(node, "Flip"), data.ImageFlip);
            CommonDataPersister.SaveColorReplacementSettings(
                UtilXML.AppendChildNode(node, "ColorReplacementSettings"), data.ColorReplacementSettings);
        }

        /// <summary>
        /// Two attributes, Brightness and Contrast, matching ReadBrightnessContrast.
        /// </summary>
        private static void SaveBrightnessContrast(XmlNode node, BrightnessContrastAdjustment data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Brightness", data.Brightness);
            UtilXML.SaveXMLAttrValue(node, "Contrast", data.Contrast);
        }

        /// <summary>
        /// Three attributes matching ReadHueSaturation.
        /// </summary>
        private static void SaveHueSaturation(XmlNode node, HueSaturationAdjustment data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Hue", data.Hue);
            UtilXML.SaveXMLAttrValue(node, "Saturation", data.Saturation);
            UtilXML.SaveXMLAttrValue(node, "Lightness", data.Lightness);
        }

        /// <summary>
        /// Four attributes matching ReadEmbossSettings.
        /// </summary>
        private static void SaveEmbossSettings(XmlNode node, EmbossSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "UseEmboss", data.UseEmboss);
            UtilXML.SaveXMLAttrValue(node, "Angle", data.Angle);
            UtilXML.SaveXMLAttrValue(node, "Strength", data.Strength);
            UtilXML.SaveXMLAttrValue(node, "GreyLevel", data.GreyLevel);
        }

        #endregion

        #region ExportImageSettings

        /// <summary>
        /// Public so other code can write the same export block; resize mode and image type are
        /// saved by name through NameTypeConverter so the reader can map them back.
        /// </summary>
        public static void SaveExportImageSettings(XmlNode node, ExportImageSettings data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "FileName", data.FileName);
            UtilXML.SaveXMLAttrValue(node, "JpegQuality", data.JpegQuality);
            string resizeMode = NameTypeConverter.GetImageResizeModeName(data.ResizeMode);
            UtilXML.SaveXMLAttrValue(node, "ResizeMode", resizeMode);
            UtilXML.SaveXMLAttrValue(node, "ImageZoomFactor", data.ImageZoomFactor);
            UtilXML.SaveXMLAttrValue(node, "ImageResizeWidth", data.ImageResizeWidth);
            UtilXML.SaveXMLAttrValue(node, "ImageResizeHeight", data.ImageResizeHeight);
            string type = NameTypeConverter.GetImageTypeName(data.ImageType);
            UtilXML.SaveXMLAttrValue(node, "ImageType", type);
        }

        #endregion

        #region Snapshots

        /// <summary>
        /// One Snapshot element per entry, in the collection's enumeration order.
        /// </summary>
        private static void SaveSnapshots(XmlNode node, DocSnapshots data)
        {
            if (node == null || data == null)
            {
                return;
            }

            foreach (DocSnapshot snap in data)
            {
                SaveSnapshot(UtilXML.AppendChildNode(node, "Snapshot"), snap);
            }
        }

        /// <summary>
        /// Info becomes attributes of the Snapshot element, and the stored XML string is placed
        /// back as its inner content, the counterpart of GetInnerXmlString on read.
        /// </summary>
        private static void SaveSnapshot(XmlNode node, DocSnapshot data)
        {
            if (node == null)
            {
                return;
            }

            SaveSnapshotInfo(node, data.Info);
            UtilXML.SetInnerXmlString(node, data.XmlString);
        }

        /// <summary>
        /// ID, Name, Description and CreateTime attributes, matching ReadSnapshotInfo.
        /// </summary>
        private static void SaveSnapshotInfo(XmlNode node, SnapshotInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "ID", data.ID);
            UtilXML.SaveXMLAttrValue(node, "Name", data.Name);
            UtilXML.SaveXMLAttrValue(node, "Description", data.Description);
            UtilXML.SaveXMLAttrValue(node, "CreateTime", data.CreateTime);
        }

        #endregion

        #region ImageLengthScaleInfo

        /// <summary>
        /// Writes the four attributes ReadImageLengthScaleInfo reads, with UnitID stored under the
        /// name Unit.
        /// </summary>
        private static void SaveImageLengthScaleInfo(XmlNode node, ImageLengthScaleInfo data)
        {
            if (node == null || data == null)
            {
                return;
            }

            UtilXML.SaveXMLAttrValue(node, "Enabled", data.Enabled);
            UtilXML.SaveXMLAttrValue(node, "Unit", data.UnitID);
            UtilXML.SaveXMLAttrValue(node, "DistanceInPixels", data.DistanceInPixels);
            UtilXML.SaveXMLAttrValue(node, "DistanceInUnits", data.DistanceInUnits);
        }

        #endregion

        #endregion
    }
}
