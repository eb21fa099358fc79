using System;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Specfic for access main window, avoid dependency on IMainScreen, IMainScreen2
    /// which involve more modules (libraries).
    /// </summary>
    public interface IMainForm
    {
        /// <summary>
        /// Errors and messages are reported through the main window.
        /// </summary>
        void ShowException(Exception ex);
        void ShowErrorMessage(string msg);
        /// <summary>
        /// ShowNotifyBalloon shows a tray balloon with the given icon.
        /// </summary>
        void ShowNotifyBalloon(string msg, ToolTipIcon iconType);
        /// <summary>
        /// ShowInfoBalloon shows an information balloon.
        /// </summary>
        void ShowInfoBalloon(string msg);
        /// <summary>
        /// ApplyLayoutToMainWindow applies the saved layout.
        /// </summary>
        void ApplyLayoutToMainWindow();
        /// <summary>
        /// OnLoadingCompleted is called when startup loading has finished.
        /// </summary>
        void OnLoadingCompleted();
    }
}
