using System;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Domain;


namespace valsaVia.App
{
    /// <summary>
    /// Startup steps, each reported on the splash screen before it runs.
    /// </summary>
    class StartProcess
    {
        /// <summary>
        /// Starts up the application.
        /// </summary>
        public void StartUp()
        {

            InitEnvrionment initEnv = InitEnvrionment.GetInstance();

            // prepare data structures (check paths)
            UpdateStatus(Properties.Resources.StartProcess_CheckPath);
            // No exception handling here, so a failed path check stops startup.
            initEnv.CheckPaths();

            // load configuration
            try
            {
                UpdateStatus(Properties.Resources.StartProcess_LoadSysSettings);
                initEnv.LoadSettings();
            }
            catch (Exception ex)
            {
                // keeps going even if the settings cannot be loaded.
                LogHelper.ShowError(ex);
            }

        }

        private void UpdateStatus(string strMsg)
        {
            // The status is posted to the splash screen without waiting for it to be shown.
            SplashScreenController.GetInstance().AsyncShowStatus(strMsg);
        }
    }
}
