/*
 * Runs image processing on a worker thread. SetBitmapPixels captures a bitmap's pixels and sizes
 * an output buffer. AsyncProcessImage stores new display settings and signals an event; the worker
 * then wakes, rebuilds the output from the stored pixels, and asks the previewer to show it.
 * UpdateBitmapWithProcessedPixels writes that output into a caller's bitmap, and ProcessImage does
 * the same rebuild on the caller's thread. Settings and pixels have separate locks, so a settings
 * update never waits on a processing pass. Pixels must be set before any processing, and
 * StartThread must run for asynchronous requests to be handled.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImageProcessThread:IDisposable
    {
        private bool _disposed;
        /// <summary>
        /// Volatile because the worker loop reads it while Dispose clears it from another thread.
        /// </summary>
        private volatile bool _running;

        /// <summary>
        /// The untouched source pixels; every processing pass starts from a fresh copy of them.
        /// </summary>
        private Color[] _vPixelsOrg;
        private Color[] _vPixelsProcessed;

        private int _orgImageWidth;
        private int _orgImageHeight;
        /// <summary>
        /// Size the processed image takes once the rotation in the settings is applied.
        /// </summary>
        private int _newImageWidth;
        private int _newImageHeight;

        private ImageDisplaySettings _data;
        private IAsyncImagePreviewer _imgPreviewer;
        private Thread _thread;
        /// <summary>
        /// Auto-reset, so several signals that arrive before the worker wakes collapse into one
        /// pass, which uses the latest settings.
        /// </summary>
        private AutoResetEvent _eventProcess;

        private object _objSyncSettings;
        private object _objSynPixels;

        #region Construction destruction

        public ImageProcessThread(IAsyncImagePreviewer imgPreviewer)
        {
            _imgPreviewer = imgPreviewer;
            _disposed = false;
            _eventProcess = new AutoResetEvent(false);
            _running = false;
            _data = new ImageDisplaySettings();
            _objSyncSettings = new object();
            _objSynPixels = new object(); 
        }

        ~ImageProcessThread()
        {
            Dispose(false);
        }
        /// <summary>
        /// Dispose(true) clears _running, then sets the event so a blocked WaitOne returns and the
        /// loop exits. The event is then closed and nulled, and ThreadProc checks for that on its
        /// next turn.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {
                if (_running)
                {
                    _running = false;
                }

                if (_eventProcess != null)
                {
                    _eventProcess.Set();
                    _eventProcess.Close();
                    _eventProcess = null;
                }
            }

            _disposed = true;
        }
        #endregion

        #region Public Properties

        public int OriginalImageWidth
        {
            get { return _orgImageWidth; }
        }

       public int OriginalImageHeight
        {
            get { return _orgImageHeight; }
        }

       public int NewImageWidth
       {
            get { return _newImageWidth; }
       }

       public int NewImageHeight
       {
            get { return _newImageHeight; }
       }

        #endregion

        #region Public Methods

        public void UpdateWithData(ImageDisplaySettings data)
        {
            _data.CopyFrom(data);
        }

        /// <summary>
        /// The rotation in the current settings decides the output size, so settings must be
        /// updated before this call for the buffer to match. A null bitmap gives zero sizes.
        /// </summary>
        public void SetBitmapPixels(Bitmap bmp)
        {
            lock (_objSynPixels)
            {
            _orgImageWidth  = (bmp == null) ? 0 : bmp.Width;
            _orgImageHeight = (bmp == null) ? 0 : bmp.Height;

            _newImageWidth = _orgImageWidth;
            _newImageHeight = _orgImageHeight;

            UtilImageRotation.CalcFinalImageSize(_data.Rotation,
                                                 ref _newImageWidth, ref _newImageHeight);

            _vPixelsOrg = UtilBitmap.GetBitmapPixels(bmp);
            // The buffer covers the rotated size, not the original one.
            _vPixelsProcessed = new Color[_newImageWidth * _newImageHeight];
            }
        }

        public void UpdateBitmapWithProcessedPixels(Bitmap bmp)
        {
            lock (_objSynPixels)
            {
                // Held under the pixel lock so the worker cannot be rewriting the buffer while it
                // is copied out.
                UtilBitmap.SetBitmap32Pixels(bmp, _vPixelsProcessed);
            }
        }

        /// <summary>
        /// Creates the thread only once. A Thread can be started only once, so a second call throws
        /// ThreadStateException.
        /// </summary>
        public void StartThread()
        {
            if (_thread == null)
            {
                _thread = new Thread(ThreadProc);
            }

            _running = true;
            _thread.Start();
        }

        public void AsyncProcessImage(ImageDisplaySettings data)
        {
            // Copying under the settings lock keeps the worker from reading half-updated settings.
            // Signalling after the copy means the wake sees the new values.
            lock (_objSyncSettings)
            {
                _data.CopyFrom(data);
            }

            if (_eventProcess != null)
            {
                _eventProcess.Set();
            }
        }

        public void ProcessImage(ImageDisplaySettings data)
        {
            _data.CopyFrom(data);
            ProcessImagePixels();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Method

        private void ThreadProc()
        {
           while (_running)
           {
               // Local copy, because Dispose may null the field between the check and the wait.
               AutoResetEvent eventProcess = _eventProcess;
               if (eventProcess == null) break;
               try
               {
                   eventProcess.WaitOne();
               }
               catch (ObjectDisposedException)
               {
                   // Closing the event during a wait ends the loop quietly.
                   break;
               }

               // Rechecked after waking, since the signal from Dispose also lands here and must
               // not trigger processing.
               if (_running)
               {
                   ProcessImagePixels();
                   _imgPreviewer.AskToPreviewImage();
               }

           }

        }

        private void ProcessImagePixels()
        {
            //make a copy in order to reduce time we occupyed
            ImageDisplaySettings tmpData = new ImageDisplaySettings();

            // The settings snapshot is taken under the short settings lock, so the pixel work
            // below holds only the pixel lock.
            lock (_objSyncSettings)
            {
                tmpData.CopyFrom(this._data);
            }

            lock (_objSynPixels)
            {
                // Restoring the original each time keeps repeated passes from compounding their
                // effects.
                _vPixelsOrg.CopyTo(_vPixelsProcessed, 0);

                // Copied into locals so the helper's ref changes to width and height leave the
                // fields untouched.
                int orgWidth = _orgImageWidth;
                int orgHeight = _orgImageHeight;
                bool isAutoCropped = false;

                ProcessImageHelper.ProcessImage(_vPixelsProcessed,
                                                ref orgWidth, ref orgHeight, 
                                                tmpData, out isAutoCropped);
            }
        }

        #endregion
    }
}
