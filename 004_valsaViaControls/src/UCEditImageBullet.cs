/*
 * Edits the image-bullet part of a bulleted-list setting: it keeps its own copy of the settings
 * plus an image store, shows spacing, vertical position and size factor in spin boxes, and lets
 * the user replace the bullet image from a file or the clipboard. Callers push settings in with
 * SetData and read them back with GetData; between those, spin-box edits and image loads change
 * only the private copy and raise DataChanged. The _changedByCode flag keeps value writes made by
 * the control itself from being treated as user edits. The UI is filled at SetData if the window
 * handle exists, otherwise later in the Load handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    internal partial class UCEditImageBullet : UserControl
    {
        public event EventHandler DataChanged;
        public event EventHandler TransientDataChanged;
        public event EventHandler DataUnchanged;

        /// <summary>
        /// Starts true so that ValueChanged events raised while InitializeComponent and InitMembers
        /// set up the spin boxes are ignored; the constructor clears it only after both have run.
        /// </summary>
        private bool _changedByCode = true;

        /// <summary>
        /// SetData copies into this object instead of keeping the caller's, so edits reach the
        /// caller only when GetData copies them out.
        /// </summary>
        BulletedListSettings _data;       // copy content of "data"
        ImageStorage _imgStorage;

        public UCEditImageBullet()
        {
            InitializeComponent();
            InitMembers();
            _changedByCode = false;
        }

        private void InitMembers()
        {
            _data = new BulletedListSettings();
            _imgStorage = new ImageStorage();

            // UpdateUI assigns stored values straight to these spin boxes, so settings must lie
            // inside the ranges set here; a NumericUpDown throws when Value is outside its limits.
            UtilUI.SetValueRange(_spinSpacing, 0, 1000);
            UtilUI.SetValueRange(_spinVerticalPosition, -1000, 1000);
            UtilUI.SetValueRange(_spinSizeFactor, 10, 1000);
        }

        #region Interface functions

        public void SetData(BulletedListSettings data)
        {
            _data.CopyFrom(data);

            _imgStorage.SetImage(data.BulletImage.ImageData);

            // Without a handle the refresh is left to UCEditImageBullet_Load, which runs the same
            // UpdateUI and PreviewImage steps once the control is shown.
            if (this.IsHandleCreated)
            {
                UpdateUI();
                SetControlStatus();
                PreviewImage();
            }
        }

        // Fill 'data' with data in the UI
        public void GetData(BulletedListSettings data)
        {
            if (data != null)
            {
                // copy all properties, except BulletType. This is necessary because the user may
                // have changed type after closing image bullet UI.
                BulletType bt = data.BulletType;
                // For example, if the caller's BulletType changed after SetData, the value saved
                // just above is written back over the one copied from _data.
                data.CopyFrom(_data);
                data.BulletType = bt;
            }
        }

        #endregion

        #region Private functions

        // Save UI values to "_data"
        private void CollectDataFromUI()
        {
            _data.Spacing = (double)_spinSpacing.Value;
            _data.VerticalPosAdjustment = (double)_spinVerticalPosition.Value;
            _data.SizeFactor = (double)_spinSizeFactor.Value; 
        }

        // Set Data in _data to UI
        private void UpdateUI()
        {
            // The old flag value is restored in finally rather than set to false, so a call from
            // OnDataChanged returns to the state it started in even if a spin-box assignment
            // throws.
            bool bak = _changedByCode;
            _changedByCode = true;
            try
            {
                _spinSpacing.Value = (decimal) _data.Spacing;
                _spinVerticalPosition.Value = (decimal) _data.VerticalPosAdjustment;
                _spinSizeFactor.Value = (decimal)_data.SizeFactor;
            }
            finally
            {
                _changedByCode = bak;
            }
        }

        private void SetControlStatus()
        {
        }

        private void UpdateImageFromFile()
        {
            string filePath;
            byte[] data = null;

            SystemEnv.GetInstance().FileService.ChooseOpenImage(out filePath, out data);
            // Null data leaves the bullet image unchanged and raises no event.
            if (data != null)
            {
                // Bytes that are not image data are rejected before they reach _data or the image
                // store.
                if (UtilImage.IsImageData(data) == true)
                {
                    //  user chooses an image file
                    _data.BulletImage.ImageData = data;
                    _imgStorage.SetImage(data);
                    PreviewImage();
                    FireEvent_DataChanged();
                }
                else
                {
                    LogHelper.ShowError( MessageResources.GetErrMsg_ImageFileNotSupported(filePath));
                }
            }
        }

        private void UpdateImageFromClipboard()
        {
            if (CopyImageFromClipboard() == false) return;

            // The clipboard image is encoded to bytes so that _data holds the same image the store
            // and the preview show.
            _data.BulletImage.ImageData = UtilImage.SaveImageToBytes(_imgStorage.Image);

            PreviewImage();
            FireEvent_DataChanged();
        }

        /// <summary>
        /// Update "_imgStorage" according to image in the clipboard.
        /// Return: whether control save some image (whether there is image in the clipboard
        /// </summary>
        private bool CopyImageFromClipboard()
        {
            Image img = null;
            if (Clipboard.ContainsImage())
            {
                img = Clipboard.GetImage();
            }

            if (img == null)
            {
                UtilMsgBox.ShowErrorMsg(MessageResources.NoImageOnClipboard);
                return false;
            }

            _imgStorage.SetImage(img, (Stream)null);
            return true;
        }

        private void PreviewImage()
        {
            _imagePreviewControl.SetImage(_imgStorage.Image, true);
            _imagePreviewControl.SetImageSize(_imgStorage.ImageSize, true);
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }

        #endregion

        #region Event handler

        private void UCEditImageBullet_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                PreviewImage();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnLoadImage_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UpdateImageFromFile();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            // Reset after the try block, so the wait cursor is also cleared when an exception was
            // caught and shown.
            this.Cursor = Cursors.Default;
        }

        private void _btnFromClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UpdateImageFromClipboard();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Without this check, the writes UpdateUI makes below would raise ValueChanged again
            // and call this handler from inside itself.
            if (_changedByCode == true) return;

            try
            {
                CollectDataFromUI();
                // Writes the just-collected values back with the flag set, so the spin boxes show
                // exactly what _data holds before DataChanged is raised.
                UpdateUI();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataUnchanged(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
