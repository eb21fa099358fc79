using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Snapshots of the document: a snapshot keeps the image options and layers (the shapes) as
    /// they are, and restoring one puts them back.
    /// </summary>
    internal class SnapshotController
    {
        public const string SnapshotNodeName = "Snapshot";

        private readonly IPicBox _picBox;
        private readonly DocumentControl _docControl;
        private readonly DialogFactory _dialogFactory;
        private readonly IWin32Window _owner;

        public SnapshotController(IPicBox picBox, DocumentControl docControl, DialogFactory dialogFactory, IWin32Window owner)
        {
            _picBox = picBox;
            _docControl = docControl;
            _dialogFactory = dialogFactory;
            _owner = owner;
        }

        /// <summary>
        /// Adds a snapshot of the current shapes, named after the time it is taken; false without
        /// an open image.
        /// </summary>
        public bool CreateSnapshot()
        {
            if (!_picBox.HasImageOpened)
            {
                return false;
            }
            Document.Document doc = _docControl.Document;
            DocSnapshot snapshot = new DocSnapshot();
            snapshot.Info.ID = Guid.NewGuid();
            snapshot.Info.CreateTime = DateTime.Now;
            snapshot.Info.Name = snapshot.Info.CreateTime.ToString("G", CultureInfo.CurrentCulture);
            snapshot.Info.Description = string.Format(CultureInfo.CurrentCulture, "{0} shapes", doc.ActiveLayerShapeCount);
            snapshot.XmlString = DocumentPersister.SaveDocContentToXMLString(SnapshotNodeName, doc);
            doc.Snapshots.AddSnapshot(snapshot);
            return true;
        }

        /// <summary>
        /// Lets the user pick a snapshot (and delete some) and restores the one picked. When the
        /// dialog is left without restoring but snapshots were deleted, isCanceled tells that the
        /// document changed all the same.
        /// </summary>
        public bool RestoreSnapshot(out bool isCanceled)
        {
            isCanceled = false;
            if (!_picBox.HasImageOpened)
            {
                return false;
            }
            using (FormRestoreSnapshot frm = new FormRestoreSnapshot())
            {
                frm.Init(_docControl);
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    isCanceled = frm.IsDataChanged;
                    return false;
                }
                return RestoreSnapshot(frm.SelectedSnapshotID);
            }
        }

        /// <summary>
        /// Puts the shapes of the snapshot back into the document; false for an unknown one.
        /// </summary>
        public bool RestoreSnapshot(Guid id)
        {
            Document.Document doc = _docControl.Document;
            DocSnapshot snapshot = doc.Snapshots.GetSnapshot(id);
            if (snapshot == null || string.IsNullOrEmpty(snapshot.XmlString))
            {
                return false;
            }
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(snapshot.XmlString);
            DocumentPersister.ReadDocument2(xml, doc);
            // The restored image options (flip, colours, canvas) go to the view, which redraws with them.
            _picBox.SetImageSettings(doc.ImageSettings);
            return true;
        }
    }
}
