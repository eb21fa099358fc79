using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Utility
{
    /// <summary>
    /// Sets a clip on the Graphics for this object's lifetime and restores the earlier clip on
    /// Dispose. Use it in a using block. Clip changes made in between are overwritten.
    /// </summary>
    public class AutoClipRegionSetter : IDisposable
    {
        private Graphics _graphics;
        private GraphicsPath _gp;
        private Region _regPrevious;

        private bool _disposed = false;

        /// <summary>
        /// By default the path is owned and disposed on cleanup. Pass false to keep it usable by
        /// the caller.
        /// </summary>
        private bool _disposeGraphicsPath = true;


        public AutoClipRegionSetter(Graphics g, GraphicsPath gp)
        {
            _graphics = g;
            _gp = gp;

            SetUp(_gp);
        }

        public AutoClipRegionSetter(Graphics g, GraphicsPath gp, bool disposeGrpahicsPath)
        {
            _graphics = g;
            _gp = gp;

            _disposeGraphicsPath = disposeGrpahicsPath;

            SetUp(_gp);
        }

        /// <summary>
        /// No path is stored here, so cleanup has nothing to dispose.
        /// </summary>
        public AutoClipRegionSetter(Graphics g, RectangleF r)
        {
            _graphics = g;

            SetUp(r);
        }


        ~AutoClipRegionSetter()
        {
            // called when the garbage collector "believes" this
            // class may no-longer be needed, therefore calls Dispose
            // with the disposing flag set to 'false' as we are doing
            // garbage collection, and not manually disposing
            this.Dispose(false);
        }


        /// <summary>
        /// Only explicit Dispose restores the clip. The finalizer path just sets the flag, since
        /// the Graphics may already be gone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            // if 'disposing' = true then clean-up managed and
            // unmanaged resources
            if (disposing)
            {
                CleanUp();
            }

            // indicate that this instance has been cleaned-up
            // by setting the flag
            _disposed = true;
        }

        // we need to implement IDisposable so that the Dispose
        // method can be called at any time manually
        public void Dispose()
        {
            // call the Dispose method, setting 'disposing' to
            // true instructing the Dispose method to clean-up
            // managed and unmanaged resources
            this.Dispose(true);

            // The object has been manually cleaned-up by the developer
            // now supress Dispose from being called once again by the
            // GC by calling the GC.SuppressFinalize method
            GC.SuppressFinalize(this);
        }


        private void SetUp(GraphicsPath gp)
        {
            if (_graphics != null)
            {
                // The Clip getter returns a copy, so the saved region is not changed by SetClip.
                _regPrevious = _graphics.Clip;
                if (gp != null)
                {
                    // A null path leaves the clip as it was, but the saved one is still restored
                    // later.
                    _graphics.SetClip(gp);
                }
            }
        }

        private void SetUp(RectangleF r)
        {
            if (_graphics != null)
            {
                _regPrevious = _graphics.Clip;
                _graphics.SetClip(r);
            }
        }

        private void CleanUp()
        {
            if (_graphics != null)
            {
                _graphics.Clip = _regPrevious;
            }

            if (_disposeGraphicsPath && _gp != null)
            {
                _gp.Dispose();
                _gp = null;
            }
        }
    }
}
