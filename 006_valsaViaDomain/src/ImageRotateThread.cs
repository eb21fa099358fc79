/*
 * Rotates a bitmap on a background worker thread and hands each result to a previewer.
 * AsyncRotateImage stores the newest angle under a lock and signals an AutoResetEvent, and its
 * first call starts the worker. The worker waits on the event, disposes its previous result,
 * rotates the original image by the most recently stored angle and passes the new bitmap to the
 * previewer. Because the event is auto-reset, several requests that arrive while a rotation is
 * running collapse into one further pass that uses only the last angle. Dispose clears the running
 * flag, then sets and closes the event, so a waiting worker wakes and leaves its loop.
 */
using System;
using System.Drawing;
using System.Threading;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Rotate Image Thread for real-time view.
    /// </summary>
    internal class ImageRotateThread : IDisposable
    {
        #region Fields

        private IAsyncImagePreviewer2 _previewer;
        private Bitmap _originalImage;
        private Bitmap _newImage;
        private double _rotation;
        private Thread _thread;
        private AutoResetEvent _eventProcess;
        private bool _disposed;
        /// <summary>
        /// Volatile, so the worker's loop sees the false written by Dispose on another thread.
        /// </summary>
        volatile bool _running;
        /// <summary>
        /// Guards _rotation, which the caller writes and the worker reads; _objSynRotation below
        /// only wraps the rotation call.
        /// </summary>
        private object _objSyncDataAccess;
        private object _objSynRotation;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="previewer"></param>
        public ImageRotateThread(Bitmap originalImage, IAsyncImagePreviewer2 previewer)
        {
            _originalImage = originalImage;
            _previewer = previewer;
            _disposed = false;
            _eventProcess = new AutoResetEvent(false);
            _running = false;
            _rotation = 0;
            _objSyncDataAccess = new object();
            _objSynRotation = new object();
        }

        /// <summary>
        /// Passes false, so only _disposed is set and no managed objects are touched.
        /// </summary>
        ~ImageRotateThread()
        {
            Dispose(false);
        }
        #endregion

        #region Methods
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (_running)
                {
                    _running = false;
                }
                // Order matters: _running is cleared first, so the worker woken by the Set inside
                // ReleaseEvent sees false and exits instead of rotating again.
                ReleaseEvent();
                ReleaseImage();
            }
            _disposed = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Asynchronously Rotate Image, and send preview image to IAsyncImagePreviewer2.
        /// </summary>
        /// <param name="rotation"></param>
        public void AsyncRotateImage(double rotation)
        {
            // Only the first call starts the worker; later calls just store the angle and signal
            // it.
            if (!_running)
            {
                StartThread();
            }

            lock (_objSyncDataAccess)
            {
                // Only the latest angle is kept, e.g. calls with 10 and then 20 while the worker
                // is busy produce one more pass at 20.
                _rotation = rotation;
            }

            if (_eventProcess != null)
            {
                // Repeated Set calls before the worker waits count as one signal.
                _eventProcess.Set();
            }
        }
        #endregion

        #region Implements
        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Does thread initialization.
        /// </summary>
        private void StartThread()
        {
            if (_thread == null)
            {
                _thread = new Thread(new ThreadStart(ThreadProc));
            }

            _running = true;
            _thread.Start();
        }

        /// <summary>
        /// The core work thread method.
        /// </summary>
        private void ThreadProc()
        {
            while(_running)
            {
                // Blocks until AsyncRotateImage or ReleaseEvent signals.
                _eventProcess.WaitOne();

                // Checked again after waking, because Dispose signals the event only to end the
                // loop.
                if(_running)
                {
                    // The previous rotated bitmap is disposed before a new one is made, so at most
                    // one result is held at a time.
                    ReleaseImage();
                    _newImage = InternalRotateImage();

                    _previewer.AsyncPreviewImage(_newImage);
                }
            }
        }
        
        /// <summary>
        /// Does rotate the origianl image and and return the new rotated image.
        /// </summary>
        /// <returns></returns>
        private Bitmap InternalRotateImage()
        {
            Bitmap bitmap = null;
            double temp = 0.0;

            lock (_objSyncDataAccess)
            {
                // The angle is copied under the lock so the rotation uses a single value while
                // callers keep writing.
                temp = _rotation;
            }

            lock (_objSynRotation)
            {
                // Areas outside the rotated original are filled with transparent pixels.
                bitmap = UtilImageRotation.GenerateRotatedImage(_originalImage, temp, Color.Transparent);
            }
            return bitmap;
        }

        /// <summary>
        /// Release the rotated image object.
        /// </summary>
        private void ReleaseImage()
        {
            if (_newImage != null)
            {
                _newImage.Dispose();
                _newImage = null;
            }
        }

        /// <summary>
        /// Release event object.
        /// </summary>
        private void ReleaseEvent()
        {
            if (_eventProcess != null)
            {
                _eventProcess.Set();            // To stop thread
                _eventProcess.Close();          // Release the object
                // Nulling the field makes the null check in AsyncRotateImage skip signalling a
                // closed event.
                _eventProcess = null;
            }
        }
        #endregion
    }
}
