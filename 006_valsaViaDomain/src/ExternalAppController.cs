using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Sends the current image (with its shapes, as a temporary file) to the first external
    /// application of the settings; its parameters name the file as &lt;%F&gt;. Without an
    /// application the user is asked to configure one in the options.
    /// </summary>
    internal class ExternalAppController
    {
        public const string FileVariable = "<%F>";

        private readonly IWin32Window _owner;
        private readonly AppEnvironment _appEnv;
        private readonly DialogFactory _dialogFactory;
        private readonly OptionsController _optionsController;
        private readonly ExportImageController _imgExporter;

        public ExternalAppController(IWin32Window owner, AppEnvironment appEnv, DialogFactory dialogFactory,
            OptionsController optionsController, ExportImageController imgExporter)
        {
            _owner = owner;
            _appEnv = appEnv;
            _dialogFactory = dialogFactory;
            _optionsController = optionsController;
            _imgExporter = imgExporter;
        }

        public bool SendCurrentImageToExternalApp()
        {
            ExternalAppSettings apps = _appEnv.AppSettings.ExternalAppSettings;
            if (!apps.HasItems || string.IsNullOrEmpty(apps.FirstExternalApp.File))
            {
                UtilMsgBox.ShowInfoMsg(Properties.Resources.ExternalAppController_ConfigBeforeUse);
                if (_optionsController.Config(_dialogFactory))
                {
                    _appEnv.SaveSettings();
                }
                return false;
            }
            int width, height;
            string file = ExternalAppImageExporter.ExportImageToFile(_imgExporter, out width, out height);
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            ExternalApp app = apps.FirstExternalApp;
            UtilProcess.ExecuteApp(app.File, BuildParameters(app.Parameters, file));
            return true;
        }

        /// <summary>
        /// The parameters with the file put in for &lt;%F&gt;; without the variable the file is
        /// appended, quoted.
        /// </summary>
        public static string BuildParameters(string parameters, string file)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return "\"" + file + "\"";
            }
            if (parameters.Contains(FileVariable))
            {
                return parameters.Replace(FileVariable, file);
            }
            return parameters + " \"" + file + "\"";
        }
    }
}
