/*
 * A dialog lets the user pick a rotation angle for an image and shows a live preview. Load clones
 * the picture box's original image, shrunk to fit the preview, and applies the non-rotation
 * display settings to it once. It then hands the result to an ImageRotateThread with this form as
 * previewer. Each change from the spinner or the angle control updates _data and asks the thread
 * for a new rotation. Rotated bitmaps arrive through AsyncPreviewImage, which may run off the UI
 * thread, and are copied under _syncObject and rebuilt on the UI thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal partial class FormRotateImage : Form, IAsyncImagePreviewer2
    {
        /// <summary>
        /// Working copy of the caller's settings filled by Init; Rotation and HasChange read from
        /// it, with HasChange comparing against _originalRotation.
        /// </summary>
        private ImageDisplaySettings _data;
        private double _originalRotation;
        /// <summary>
        /// _bmpCopy is the possibly downscaled clone and _bmpIntermediate its processed form fed to
        /// the rotation thread; the form owns both and disposes them in ReleaseResources.
        /// </summary>
        private Bitmap _bmpIntermediate;
        private Bitmap _bmpCopy;
        private ImageRotateThread _rotationThread;
        private IPicBox _picBox;

        private Bitmap _bmpPreview;
        /// <summary>
        /// Latest rotated pixels and their size, written by AsyncPreviewImage and read by
        /// CreatePreviewImage, always under _syncObject.
        /// </summary>
        private byte[] _imageData;
        private int _previewImageWidth;
        private int _previewImageHeight;
        private PixelFormat _previewImageFormat = PixelFormat.Format32bppArgb;
        /// <summary>
        /// Starts true so control events raised during construction and Load are ignored; Load
        /// clears it at the end.
        /// </summary>
        private bool _changedByCode = true;
        private object _syncObject = new object();

        public FormRotateImage(IPicBox picBox)
        {
            _picBox = picBox;
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new ImageDisplaySettings();
            _imagePreviewControl.ShowImageBorder = false;
            _imagePreviewControl.ImageBGColor = _imagePreviewControl.BackColor;
        }

        public void Init(ImageDisplaySettings data)
        {
            _data.CopyFrom(data);
            _originalRotation = _data.Rotation;
        }

        public double Rotation { get { return _data.Rotation; } }
        public bool HasChange { get { return !UtilValue.DoubleValueIdentical(_originalRotation, _data.Rotation); } }

        /// <summary>
        /// Saves and restores the flag instead of forcing it false, so a call made while it is
        /// already set keeps it set. The spinner value must lie within its range or the setter
        /// throws.
        /// </summary>
        private void UpdateUI()
        {
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                _spinRotation.Value = (decimal)_data.Rotation;
                _angleControl.Angle = _data.Rotation;
            }
            finally
            {
                _changedByCode = old;
            }
        }

        private void ReleaseImageCopy()
        {
            if (_bmpCopy != null)
            {
                _bmpCopy.Dispose();
                _bmpCopy = null;
            }
        }

        private void ReleasePreviewImage()
        {
            if (_bmpPreview != null)
            {
                _bmpPreview.Dispose();
                _bmpPreview = null;
            }
        }

        private void ReleaseIntermediateImage()
        {
            if (_bmpIntermediate != null)
            {
                _bmpIntermediate.Dispose();
                _bmpIntermediate = null;
            }
        }

        private void ReleaseThread()
        {
            if (_rotationThread != null)
            {
                _rotationThread.Dispose();
                _rotationThread = null;
            }
        }

        private void ReleaseResources()
        {
            ReleaseImageCopy();
            ReleaseIntermediateImage();
            ReleasePreviewImage();

            ReleaseThread();
        }

        private void PreviewImage()
        {
            RotateImage();
        }

        /// <summary>
        /// Off the UI thread it re-posts itself with BeginInvoke and returns. The new bitmap is
        /// handed to the preview control before the previous _bmpPreview is disposed, so the
        /// control never shows a disposed image.
        /// </summary>
        private void InternalPreviewImage()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    InternalPreviewImage(); }));
                return;
            }

            Bitmap bmp = CreatePreviewImage();
            if (bmp != null)
            {
                _imagePreviewControl.SetImage(bmp, false);
                _imagePreviewControl.SetImageSize(bmp.Size, false);
                _imagePreviewControl.Invalidate();

                ReleasePreviewImage();
                _bmpPreview = bmp;
            }
        }

        private void CloneOriginalImage()
        {
            ReleaseImageCopy();
            
            Bitmap srcImg = _picBox.GetOriginalImage();
            int srcWidth = _picBox.OriginalImageSize.Width;
            int srcHeight = _picBox.OriginalImageSize.Height;

            // The target is 1.2 times the preview area; e.g. a 400x300 preview gives 480x360, and
            // a 1600x900 source (ratio 1.78 > 1.33) keeps width 480 with height 480/1.78+0.5,
            // truncated to 270.
            int dstWidth = (int)(_imagePreviewControl.Width*1.2);
            int dstHeight = (int)(_imagePreviewControl.Height*1.2);
            // A full-size clone is made when any size is non-positive or the source already fits
            // the target in either dimension.
            if (srcWidth <= 0 || srcHeight <= 0 || srcWidth <= dstWidth || srcHeight <= dstHeight || dstWidth <= 0 || dstHeight <= 0)
            {
                _bmpCopy = UtilImage.CloneBitmap(srcImg);
                return;
            }

            double ratio = ((double)srcWidth) / srcHeight;
            if (ratio > ((double)dstWidth)/dstHeight)
            {
                dstHeight = (int)(dstWidth/ratio + 0.5);
            }
            else
            {
                dstWidth = (int)(dstHeight*ratio + 0.5);
            }

            _bmpCopy = UtilImage.CloneBitmap(srcImg, new Size(dstWidth, dstHeight));
        }
        private void ProcessImageWithoutRotation()
        {
            // Needs _bmpCopy from CloneOriginalImage. Doing this once means later steps only have
            // to rotate.
            Color[] pixels = UtilBitmap.GetBitmapPixels(_bmpCopy);
            int width = _bmpCopy.Width;
            int height = _bmpCopy.Height;
            ProcessImageHelper.ProcessImageNoRotation(pixels, width, height, _data);
            _bmpIntermediate = UtilBitmap.CreateBitmapFromPixels(width, height, pixels);
        }

        private void RotateImage()
        {
            // Returns without waiting for the result; _rotationThread exists only after Load has
            // created it.
            _rotationThread.AsyncRotateImage(_data.ActualRotation);
        }

        /// <summary>
        /// Returns null until pixel data of a positive size has arrived; the buffer is copied into
        /// the new bitmap while the lock is held.
        /// </summary>
        private Bitmap CreatePreviewImage()
        {
            Bitmap bmp = null;
            lock (_syncObject)
            {
                if (_imageData != null && _previewImageWidth > 0 && _previewImageHeight > 0)
                {
                    bmp = new Bitmap(_previewImageWidth, _previewImageHeight, PixelFormat.Format32bppArgb);
                    UtilBitmap.SetBitmapPixels(bmp, new Rectangle(0, 0, _previewImageWidth, _previewImageHeight), _imageData);
                }
            }

            return bmp;
        }

        #region events
        private void FormRotateImage_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);

                CloneOriginalImage();
                ProcessImageWithoutRotation();
                // The thread receives the processed image and this form as the target for its
                // results.
                _rotationThread = new ImageRotateThread(_bmpIntermediate, this);
                
                RotateImage();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // Cleared even if Load failed, so later user edits are handled.
            _changedByCode = false;
        }

        private void FormRotateImage_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        
        /// <summary>
        /// The control that raised the event is taken as the source: its value goes into _data and
        /// is mirrored onto the other control before a new preview is requested. The spinner holds
        /// two decimal places.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;
            try
            {
                if (sender == _angleControl)
                {
                    _data.Rotation = _angleControl.Angle;
                    _spinRotation.Value = (decimal)_data.Rotation;
                }
                else if (sender == _spinRotation)
                {
                    _data.Rotation = (double)_spinRotation.Value;
                    _angleControl.Angle = _data.Rotation;
                }

                PreviewImage();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _cboxGridLine_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _imagePreviewControl.ShowGridLines = _cboxGridLine.Checked;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region IImagePreviewer
        /// <summary>
        /// The caller's bitmap is not kept: its pixels are copied into _imageData under the lock. A
        /// null image is ignored, and nothing is drawn before the window handle exists.
        /// </summary>
        public void AsyncPreviewImage(Bitmap img)
        {
            try
            {   
                if(img != null)
                {
                    lock (_syncObject)
                    {
                        _imageData = UtilBitmap.GetBitmapPixelsArray(img);
                        _previewImageWidth = img.Width;
                        _previewImageHeight = img.Height;
                        _previewImageFormat = img.PixelFormat;
                    }

                    if (this.IsHandleCreated)
                    {
                        InternalPreviewImage();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(this, ex);
            }
        }
        #endregion
    }
}
