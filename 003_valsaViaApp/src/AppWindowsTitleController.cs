using System.IO;
using System.Windows.Forms;
using valsaVia.Domain;

namespace valsaVia.App
{
    /// <summary>
    /// Shows the name of the current image file and the application name in the main window's title.
    /// </summary>
    class AppWindowsTitleController
    {
        private Form _frmMain;
        private IDomainController _domainController;

        public AppWindowsTitleController(Form frmMain, IDomainController domainController)
        {
            _frmMain = frmMain;
            _domainController = domainController;
        }

        /// <summary>
        /// "photo.png - valsaVia" while a saved file is open, the application name alone otherwise.
        /// </summary>
        public void Update()
        {
            string title = Interface.Constants.AppName;
            string file = _domainController.CurrentImageFile;
            if (_domainController.HasImageOpened && !string.IsNullOrEmpty(file))
            {
                title = string.Format("{0} - {1}", Path.GetFileName(file), title);
            }

            _frmMain.Text = title;
        }
    }
}
