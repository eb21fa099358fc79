using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Utility
{
    /// <summary>
    /// Clips the Graphics to a rectangle until Dispose. This class builds and owns its own Region,
    /// unlike AutoClipRegionSetter.
    /// </summary>
    public class ClipRegionSetter : IDisposable
    {
        private bool _disposed = false;

        private Graphics _graphics;
        private Region _regionCurrent;
        private Region _regionOrigion;


        public ClipRegionSetter(Graphics g, RectangleF rRegion)
        {
            _graphics = g;
            _regionCurrent = new Region(rRegion);

            // With a null Graphics the region is still created, and Dispose still frees it.
            if (_graphics != null)
            {
                _regionOrigion = _graphics.Clip;
                _graphics.Clip = _regionCurrent;
            }
        }

        public ClipRegionSetter(Graphics g, Rectangle rRegion)
        {
            _graphics = g;
            _regionCurrent = new Region(rRegion);

            if (_graphics != null)
            {
                _regionOrigion = _graphics.Clip;
                _graphics.Clip = _regionCurrent;
            }
        }

        ~ClipRegionSetter()
        {
            // called when the garbage collector "believes" this
            // class may no-longer be needed, therefore calls Dispose
            // with the disposing flag set to 'false' as we are doing
            // garbage collection, and not manually disposing
            this.Dispose(false);
        }


        /// <summary>
        /// The finalizer path does not touch the Graphics or the region. Only explicit Dispose
        /// restores and frees them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            // if 'disposing' = true then clean-up managed and
            // unmanaged resources
            if (disposing)
            {
                if (_graphics != null)
                {
                    // Restore the original clip before disposing _regionCurrent, so the Graphics
                    // never keeps a freed region as its clip.
                    _graphics.Clip = _regionOrigion;
                }
                if (_regionCurrent != null)
                {
                    _regionCurrent.Dispose();
                    _regionCurrent = null;
                }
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
    }
}
