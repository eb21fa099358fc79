/*
 * Previews a batch watermark on a picture box. PreviewWatermark copies the caller's group into
 * _currentWatermark. PreviewCurrentWatermark then copies that into _previewWatermark, substitutes
 * text variables for the current image file, and has the drawer paint the result. LoadImageFile
 * repeats this after loading each image, so the chosen watermark follows the user from image to
 * image. Both groups belong to this class and are released only through Dispose().
 */
using System;
using valsaVia.Editor;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Preview
    /// </summary>
    class BatchWatermarkPreviewer : BatchImageProcessPreviewer, IDisposable
    {
        #region data members
        PicBoxWatermarkDrawer _drawer;
        /// <summary>
        /// Template copy of the caller's watermarks, with its variables left unsubstituted. It
        /// stays null until the first non-null call to PreviewWatermark.
        /// </summary>
        WatermarkInfoGroup _currentWatermark;
        /// <summary>
        /// Working copy rebuilt from _currentWatermark on every redraw and handed to the drawer.
        /// </summary>
        WatermarkInfoGroup _previewWatermark;
        private bool _disposed;
        #endregion Data Members

        #region Constructors

        public BatchWatermarkPreviewer(IPicBox picBox)
            : base(picBox)
        {
            _drawer = new PicBoxWatermarkDrawer(picBox);
            _disposed = false;
        }

        ~BatchWatermarkPreviewer()
        {
            Dispose(false);
        }
        #endregion constructors

        #region Implementation of IDisposable
        /// <summary>
        /// Both watermark groups are released only on the explicit Dispose path. A second call
        /// returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                if (_previewWatermark != null)
                {
                    _previewWatermark.Dispose();
                    _previewWatermark = null;
                }
                if(_currentWatermark != null)
                {
                    _currentWatermark.Dispose();
                    _currentWatermark = null;
                }
            }
            _disposed = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null argument is ignored, so the previous watermark stays. The group is copied into
        /// one this class owns, so later changes by the caller appear only after another call.
        /// </summary>
        public void PreviewWatermark(WatermarkInfoGroup watermarks)
        {
            if(watermarks != null)
            {
                if(_currentWatermark == null)
                {
                    _currentWatermark = new WatermarkInfoGroup();
                }
                _currentWatermark.CopyFrom(watermarks);
                
                PreviewCurrentWatermark();
            }
        }

        public override void LoadImageFile()
        {
            // The base load runs first, so the watermark is redrawn only after the new image has
            // been loaded.
            base.LoadImageFile();
            PreviewCurrentWatermark();
        }
        #endregion

        /// <summary>
        /// Preview current watermark.
        /// </summary>
        public void PreviewCurrentWatermark()
        {
            // Nothing is drawn until PreviewWatermark has supplied a group.
            if(_currentWatermark != null)
            {
                if (_previewWatermark == null)
                {
                    _previewWatermark = new WatermarkInfoGroup();
                }
                _previewWatermark.CopyFrom(_currentWatermark);
                // Substitution works on the copy, which leaves the template's variables intact for
                // the next image.
                WatermarkVariableSubstituter.SubstituteTextVariables(_previewWatermark, _currentImageFile, _picBox);

                _drawer.SetWatermarkReference(_previewWatermark);
                _drawer.Draw();
            }
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
