using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Exports the program settings to a file of the user's choice, imports them from one (and
    /// keeps them as the program's settings) and resets them to the defaults.
    /// </summary>
    internal class ImportExportSettingsController
    {
        private readonly IWin32Window _owner;
        private readonly AppEnvironment _appEnv;
        private readonly IFileService _fileService;
        private readonly CommandShortcutController _commandShortcutController;

        public ImportExportSettingsController(IWin32Window owner, AppEnvironment appEnv, IFileService fileService,
            CommandShortcutController commandShortcutController)
        {
            _owner = owner;
            _appEnv = appEnv;
            _fileService = fileService;
            _commandShortcutController = commandShortcutController;
        }

        /// <summary>
        /// Writes the settings to the chosen file; false when cancelled.
        /// </summary>
        public bool ExportSettings(bool exportAll)
        {
            ImportExportSettings data = _appEnv.AppSettings.ImportExportSettings;
            string file = _fileService.ChooseSaveAppSettingsFile(data.LastFile);
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            data.LastFile = file;
            if (exportAll)
            {
                _appEnv.AppSettings.GradientItems = ((GradientCollections)_appEnv.Gradients).GetItems();
            }
            AppSettingsPersister.SaveSettingsToFile(file, _appEnv.AppSettings);
            return true;
        }

        /// <summary>
        /// Reads the settings from the chosen file into the program's settings and saves them as
        /// the program's own; false when cancelled or when the file is no settings file.
        /// </summary>
        public bool ImportSettings()
        {
            string file = _fileService.ChooseOpenAppSettingsFile();
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            if (!File.Exists(file))
            {
                UtilMsgBox.ShowErrorMsg(string.Format(Properties.Resources.FormImportSettings_ErrFileNotExisting, file));
                return false;
            }
            bool read;
            try
            {
                read = AppSettingsPersister.ReadSettingsFromFile(file, _appEnv.AppSettings);
            }
            catch (XmlException)
            {
                // A file that is no XML at all is no settings file either.
                read = false;
            }
            if (!read)
            {
                UtilMsgBox.ShowErrorMsg(string.Format(Properties.Resources.FormImportSettings_ErrFileFormat, file));
                return false;
            }
            _appEnv.AppSettings.ImportExportSettings.LastFile = file;
            _appEnv.Gradients.Data = _appEnv.AppSettings.GradientItems;
            _commandShortcutController.UpdateShortcutSettingsWithDefaultValue();
            _appEnv.SaveSettings();
            return true;
        }

        /// <summary>
        /// After the user confirms, every setting goes back to its default and is saved.
        /// </summary>
        public bool ResetSettings()
        {
            if (UtilMsgBox.ShowConfirmMsg2(Properties.Resources.ImportExportSettingsController_ResetConfirm) != DialogResult.Yes)
            {
                return false;
            }
            _appEnv.Reset();
            _commandShortcutController.UpdateShortcutSettingsWithDefaultValue();
            _appEnv.SaveSettings();
            return true;
        }
    }
}
