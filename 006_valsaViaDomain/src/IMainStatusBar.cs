using System.Windows.Forms;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    /// <summary>
    /// Provides functions for main status bar
    /// </summary>
    public interface IMainStatusBar
    {
        /// <summary>
        /// Inits the status bar
        /// </summary>
        /// <param name="picBox">The pic box where will get chaged events from</param>
        /// <param name="imgProject">The image project where will get chaged events from</param>
        /// <param name="rulerSettings">The ruler settings for configuration of ruler displaying</param>
        void Init(Interface.IPicBox picBox, Interface.IImageProjectManager imgProject, Interface.RulerSettings rulerSettings);
        
        /// <summary>
        /// Updates the status bar
        /// </summary>
        void UpdateStatusBar();

        /// <summary>
        /// gets the progress updater
        /// </summary>
        Interface.IProgressUpdater ProgressUpdater { get;}
    }
}
