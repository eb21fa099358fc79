/*
 * Process-wide settings for selection handles (their size, fill colour and outline colour),
 * reached through a single instance that is created on first request.
 */
namespace valsaVia.Render
{
	#region

	using System.Drawing;

	#endregion

	internal class Settings
    {
        #region Private Methods

        private Settings()
        {
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Gets a singlton instance of this class.
        /// </summary>
        public static Settings GetInstance()
        {
            // The instance is created under s_syncObject, so concurrent first calls get the same
            // object. The property setters themselves take no lock.
            lock (s_syncObject)
            {
                if (_settings == null)
                {
                    _settings = new Settings();
                }
            }
            return _settings;
        }

        #endregion

        public int HandleSize
        {
            get
            {
                return _handleSize;
            }
            set
            {
                _handleSize = value;
                // Sizes of zero or less are stored as 0. For example, setting -3 leaves HandleSize
                // at 0.
                if (_handleSize <= 0)
                {
                    _handleSize = 0;
                }
            }
        }

        public Color HandleFillColor
        {
            get
            {
                return _crHandleFill;
            }
            set
            {
                _crHandleFill = value;
            }
        }

        public Color HandleOutlineColor
        {
            get
            {
                return _crHandleOutline;
            }
            set
            {
                _crHandleOutline = value;
            }
        }

        #region Private Fields

        private static Settings _settings;
        private static object s_syncObject = new object();

        /// <summary>
        /// The defaults are a handle size of 10, a white fill and a black outline.
        /// </summary>
        private int _handleSize = 10;
        private Color _crHandleFill = Color.White;
        private Color _crHandleOutline = Color.Black;

        #endregion
    }
}
