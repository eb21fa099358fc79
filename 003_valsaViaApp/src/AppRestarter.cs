/*
 * Remembers that a restart is wanted and, at preparation time, records command-line arguments that
 * reopen the current image at its current extent. RestartApp then exits the application and
 * launches the executable again with those arguments. The DomainController setter must be called
 * before PrepareForRestart, because building the arguments reads from it.
 */
using System.Diagnostics;
using System.Windows.Forms;
using valsaVia.Domain;

namespace valsaVia.App
{
    public class AppRestarter
    {
        /// <summary>
        /// Set by PrepareForRestart and readable or resettable from outside; RestartApp itself does
        /// not check it.
        /// </summary>
        private bool _needRestart = false;
        private DomainController _domainController;
        private string _strCommandLineArguments = string.Empty;

        public AppRestarter()
        {

        }

        /// <summary>
        /// Uses the arguments captured by the last PrepareForRestart. Without a preparation they
        /// stay empty and the new instance starts without a file.
        /// </summary>
        public void RestartApp()
        {
            // exit/restart the application.
            Application.Exit();
            Process.Start(Application.ExecutablePath, _strCommandLineArguments);            
        }

        public void PrepareForRestart()
        {
            _needRestart = true;

            _strCommandLineArguments = BuildUpCommandLineParams();
        }

        public bool NeedRestart
        {
            get
            {
                return _needRestart;
            }
            set
            {
                _needRestart = value;
            }
        }

        public DomainController DomainController
        {
            set
            {
                _domainController = value;
            }
        }

        private string BuildUpCommandLineParams()
        {
            string strParams = "";
            string file = _domainController.CurrentImageFile;

            // With no open image the arguments stay an empty string.
            if (!string.IsNullOrEmpty(file))
            {
                CmdLineParameters parameters = new CmdLineParameters();
                parameters.OpenFile = file;
                parameters.ZoomTo = _domainController.CurrentImageExtent;
                strParams = CmdLineBuilder.BuildCommandLine(parameters);
            }

            return strParams;
        }
    }
}
