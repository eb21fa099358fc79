/*
 * Performs the startup steps: sets up logging once, makes sure the program's data folders exist,
 * and loads the settings held by the AppEnvironment singleton. Settings loading runs in a fixed
 * order: read the file, apply its culture, rename hotkeys, then fill defaults.
 */
using valsaVia.Utility;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    public class InitEnvrionment
    {
        private static InitEnvrionment _instance;

        public static InitEnvrionment GetInstance()
        {
            lock (s_syncObject)
            {
                if (_instance == null)
                {
                    _instance = new InitEnvrionment();
                    // Logging is set up inside the lock at first creation, before any other method
                    // here can call LogHelper.
                    LogHelper.Init(new Logger());
                }
            }
            return _instance;
        }

        private static object s_syncObject = new object();

        private InitEnvrionment()
        {
        }

        public void LoadSettings()
        {
            AppEnvironment appEnv = AppEnvironment.GetInstance();
            LoadSysSettings(appEnv);

            CultureManager.GetInstance().ApplyCulture(appEnv.AppSettings.Layout.CurrentCultureCode);
            // Runs after the culture change so that the hotkey names are in the newly applied
            // language.
            GlobalHotkeyHelper.UpdateHotkeyNamesInCurrentCulture();

            // Runs last so that defaults only fill lists the settings file left empty.
            appEnv.ApplySystemDefaultSettings();
        }

        public void CheckPaths()
        {
            UtilPath.CheckDirectory(UtilPath.DataPath);
            UtilPath.CheckDirectory(UtilPath.LogPath);
            UtilPath.CheckDirectory(UtilPath.TempExportImagePath);
            UtilPath.CheckDirectory(UtilPath.UpdatesPath);
            UtilPath.CheckDirectory(UtilPath.OfficePath);
        }

        private void LoadSysSettings(AppEnvironment appEnv)
        {
            // A read failure is shown and then ignored, so startup continues with the default
            // settings.
            try
            {
                appEnv.LoadSettings();
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
