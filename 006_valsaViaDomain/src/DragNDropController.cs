/*
 * Handles drops on the picture box: the constructor turns on dropping, DragEnter accepts file
 * lists or text, and DragDrop turns the drop into one local file. That file is the first listed
 * file, the local path of a file address, or a downloaded web image. The drop remembers that file
 * and its point; it then either opens the file at once or shows the drop menu. The menu's choice
 * comes back through HandleAction, which reads the remembered file and point, so it always acts on
 * the latest drop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Handles image files (or image addresses) dropped on the image view. Without an open image
    /// the dropped file is opened; otherwise the drop menu asks whether to open it as a new
    /// image, add it to the current one as a picture shape, or fill the current shape with it.
    /// </summary>
    internal class DragNDropController : IActionHandler
    {
        private readonly MainImageControl _imageControl;
        private readonly DomainController _domainController;
        private readonly IUIResourceManager _uiResources;
        private readonly IPicBox _picBox;
        private readonly IProgressUpdater _progressUpdater;

        /// <summary>
        /// Set by each drop and read by HandleAction; it is never cleared here, so a later drop
        /// overwrites it and a repeated action reuses the same file.
        /// </summary>
        private string _droppedFile;
        /// <summary>
        /// Screen coordinates as DragEventArgs gives them; only adding a picture shape turns them
        /// into client and then image coordinates.
        /// </summary>
        private Point _dropPoint;

        public DragNDropController(MainImageControl imageControl, DomainController domainController,
            IUIResourceManager uiResources, IPicBox picBox, IProgressUpdater progressUpdater)
        {
            _imageControl = imageControl;
            _domainController = domainController;
            _uiResources = uiResources;
            _picBox = picBox;
            _progressUpdater = progressUpdater;

            // AllowDrop must be true, or the control never raises DragEnter and DragDrop.
            Control target = (Control)_imageControl.PicBoxControl;
            target.AllowDrop = true;
            target.DragEnter += OnDragEnter;
            target.DragDrop += OnDragDrop;
        }

        private static bool HasDroppableData(IDataObject data)
        {
            // Any text is accepted here; GetDroppedFile later ignores text that is not an absolute
            // address.
            return data.GetDataPresent(DataFormats.FileDrop) || data.GetDataPresent(DataFormats.Text);
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Copy shows the copy cursor and lets the drop happen; None refuses it.
            e.Effect = HasDroppableData(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // A web address is downloaded synchronously inside this handler, before the menu
                // appears.
                string file = GetDroppedFile(e.Data);
                if (string.IsNullOrEmpty(file))
                {
                    return;
                }
                _droppedFile = file;
                _dropPoint = new Point(e.X, e.Y);
                // With no image open there is nothing to add to or fill, so the file is opened as
                // a new image without asking.
                if (!_picBox.HasImageOpened)
                {
                    HandleAction((int)DragNDropImageOperation.OpenImageNew);
                }
                else
                {
                    _uiResources.ShowContextMenu((Control)_imageControl.PicBoxControl,
                        (int)ContextMenuEnumID.ContextMenuIDDragDropMenuItems, e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving or opening the drop is shown to the user rather than
                // thrown out of the event.
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The first dropped file, or a dropped web address downloaded to a temporary file.
        /// </summary>
        private string GetDroppedFile(IDataObject data)
        {
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = data.GetData(DataFormats.FileDrop) as string[];
                // Only the first file counts: dropping three files uses files[0] and ignores the
                // rest.
                return files != null && files.Length > 0 ? files[0] : null;
            }
            // Trim removes spaces or line breaks that come with a dragged address.
            string text = (data.GetData(DataFormats.Text) as string ?? string.Empty).Trim();
            Uri uri;
            if (Uri.TryCreate(text, UriKind.Absolute, out uri))
            {
                if (uri.IsFile)
                {
                    return uri.LocalPath;
                }
                return DownloadImage(uri);
            }
            // Text that is not an absolute address, such as a relative path, yields null, so the
            // drop is ignored.
            return null;
        }

        private string DownloadImage(Uri uri)
        {
            // The extension comes from the address path without its query; /a/pic.jpg?x=1 gives
            // ".jpg", and a path with no extension is saved as .png.
            string ext = Path.GetExtension(uri.AbsolutePath);
            // The "N" format writes the Guid as 32 hex digits without hyphens, so each download
            // gets its own name in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "valsaVia_" + Guid.NewGuid().ToString("N") + (string.IsNullOrEmpty(ext) ? ".png" : ext));
            try
            {
                _progressUpdater.ShowStatus(uri.ToString());
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(uri, file);
                }
                return file;
            }
            catch (Exception ex)
            {
                // The error is shown here and null is returned, so OnDragDrop ignores this drop.
                LogHelper.ShowError(string.Format(Properties.Resources.DragNDropFileController_ErrDownloadImage, uri), ex);
                return null;
            }
            finally
            {
                // The status is reset whether the download worked or failed.
                _progressUpdater.Reset();
            }
        }

        /// <summary>
        /// Carries out the operation chosen in the drop menu (a DragNDropImageOperation value).
        /// </summary>
        public void HandleAction(int idAction)
        {
            // The menu hands in an int; a value outside the enum still casts and matches no case
            // below, so nothing happens.
            DragNDropImageOperation op = (DragNDropImageOperation)idAction;
            string file = _droppedFile;
            if (string.IsNullOrEmpty(file) || op == DragNDropImageOperation.Cancel || op == DragNDropImageOperation.Unknown)
            {
                return;
            }
            // Checked again because the file may have gone between the drop and the menu choice.
            if (!File.Exists(file))
            {
                LogHelper.ShowError(string.Format(Properties.Resources.ImagePersister_ErrFileNotExists, file));
                return;
            }
            switch (op)
            {
                case DragNDropImageOperation.OpenImageNew:
                    _domainController.OpenFile(file);
                    break;
                case DragNDropImageOperation.OpenImageAdd:
                    {
                        // The point goes from screen to client to image coordinates, so the shape
                        // lands where the image was dropped at any zoom or scroll.
                        Point p = ((Control)_imageControl.PicBoxControl).PointToClient(_dropPoint);
                        float x, y;
                        _picBox.FromViewToImage(p.X, p.Y, out x, out y);
                        // ReadImageData throws InvalidDataException for a file that is not an
                        // image, and nothing here catches it.
                        _domainController.EditController.CreateImageShape(Path.GetFileName(file), ReadImageData(file), x, y);
                        _domainController.UpdateControlStatus();
                    }
                    break;
                case DragNDropImageOperation.OpenImageFill:
                    _domainController.EditController.FillCurrentShapeWithImage(Path.GetFileName(file), ReadImageData(file));
                    _domainController.UpdateControlStatus();
                    break;
            }
        }

        /// <summary>
        /// The file's bytes, after checking that they are an image.
        /// </summary>
        private static byte[] ReadImageData(string file)
        {
            // The bytes are kept and returned rather than a decoded Image, so the shape gets the
            // file's data as it is.
            byte[] data = File.ReadAllBytes(file);
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    // The image is decoded only to check the data and is disposed at once.
                    Image.FromStream(ms).Dispose();
                }
            }
            catch (Exception ex)
            {
                // The message names the file, and the decoding error is kept as the inner
                // exception.
                throw new InvalidDataException(string.Format(Properties.Resources.DragNDropFileController_ErrLoadImage, file), ex);
            }
            return data;
        }
    }
}
