using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// Shared drawing resources of the application, made once.
    /// </summary>
    public class AppResources
    {
        private static AppResources _instance;
        private static readonly object _lock = new object();

        private Font _menuFont;

        private AppResources()
        {
            _menuFont = SystemFonts.MenuFont;
        }

        public static AppResources GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new AppResources();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The font of menus, used for menu items and hint boxes drawn by the program.
        /// </summary>
        public Font MenuFont
        {
            get { return _menuFont; }
        }
    }
}
