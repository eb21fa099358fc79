using System;
using System.Drawing;
using System.IO;
using System.Xml;
using valsaVia.Document;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Holds the current document (shapes, export settings, snapshots, metadata) and its
    /// settings associated with the image file; reads and writes the document's data file that
    /// lies beside an ordinary image.
    /// </summary>
    public class DocumentControl
    {
        private readonly Document.Document _document;
        private readonly DocAssociatedSettings _associatedSettings = new DocAssociatedSettings();
        private readonly CommonExportImageSettings _defaultExportImageSettings = new CommonExportImageSettings();

        public DocumentControl(NumberStampSettings numberStampSettings, LetterStampSettings letterStampSettings,
            VisibilitySettings visibilitySettings)
        {
            // The document asks the visibility settings each time whether shapes are shown.
            _document = new Document.Document(numberStampSettings, letterStampSettings,
                () => visibilitySettings == null || visibilitySettings.ShapesVisible);
        }

        public Document.Document Document
        {
            get { return _document; }
        }

        public string ActiveLayerName
        {
            get { return _document.ActiveLayer != null ? _document.ActiveLayer.Name : valsaVia.Document.Document.DefaultLayerName; }
        }

        public DocAssociatedSettings AssociatedSettings
        {
            get { return _associatedSettings; }
        }

        public void SetDefaultExportImageSettings(CommonExportImageSettings data)
        {
            _defaultExportImageSettings.CopyFrom(data);
        }

        /// <summary>
        /// A fresh, empty document that takes the default export settings.
        /// </summary>
        public void NewDocument()
        {
            _document.Clear();
            _document.InitWithExportImageSettings(_defaultExportImageSettings);
        }

        public void Clear()
        {
            _document.Clear();
            _associatedSettings.Clear();
        }

        /// <summary>
        /// Reads the document from its data file; a failure leaves the message in errorMsg and
        /// the document as far as it was read.
        /// </summary>
        public void LoadDocumentWithDataFile(string dataFile, out string errorMsg)
        {
            errorMsg = string.Empty;
            _document.Clear();
            try
            {
                DocumentPersister.ReadDocument(dataFile, _document, _defaultExportImageSettings);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
                errorMsg = ex.Message;
            }
        }

        /// <summary>
        /// Reads the document from the XML metadata of a valsaVia file.
        /// </summary>
        public void UpdateWithXmlData(XmlDocument xmlData, out string errorMsg)
        {
            errorMsg = string.Empty;
            _document.Clear();
            if (xmlData == null || xmlData.DocumentElement == null)
            {
                _document.InitWithExportImageSettings(_defaultExportImageSettings);
                return;
            }
            try
            {
                DocumentPersister.ReadDocument(xmlData.DocumentElement, _document, _defaultExportImageSettings);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
                errorMsg = ex.Message;
            }
        }

        /// <summary>
        /// Writes the document to the data file beside the image file.
        /// </summary>
        public void SaveDocument(string imageFile)
        {
            string dataFile = UtilAppImage.ConstructDataFileName(imageFile);
            DocumentPersister.SaveDocument(dataFile, _document);
        }

        /// <summary>
        /// The settings kept with the image file: the FTP upload takes the image's name and
        /// type.
        /// </summary>
        public void UpdateDocAssociatedSettings(string imageFile)
        {
            _associatedSettings.Clear();
            if (string.IsNullOrEmpty(imageFile))
            {
                return;
            }
            _associatedSettings.FtpImageData.ImageName = Path.GetFileNameWithoutExtension(imageFile);
            ImageType imageType = UtilImageType.GetImageTypeByFile(imageFile);
            if (imageType != ImageType.Undefined && imageType != ImageType.IPDX)
            {
                _associatedSettings.FtpImageData.ImageType = imageType;
            }
        }

        public void UpdateMetaDataWithImage(Image img)
        {
            UtilImageBasicMetaData.ReadBasicMetaData(img, _document.BasicMetaData);
        }

        /// <summary>
        /// A copy of the document's export settings, so the caller can edit it and compare it
        /// with the stored one.
        /// </summary>
        public ExportImageSettings GetExportImageSettingsForCurrentDocument()
        {
            return _document.ExportImageSettings.Clone();
        }

        public void UpdateExportImageSettingsForCurrentDocument(ExportImageSettings data)
        {
            _document.ExportImageSettings.CopyFrom(data);
        }

        public void RemoveSnapshot(Guid id)
        {
            _document.Snapshots.RemoveSnapshot(id);
        }
    }
}
