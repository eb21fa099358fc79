using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Defines utility functions for the application.
    /// </summary>
    internal class UtilApp
    {
        #region Internal functions

        public static string GetCurrentVersionString()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return string.Format("V{0}.{1}", ver.Major, ver.Minor);
        }

        /// <summary>
        /// Same as above without the prefix, e.g. "3.7".
        /// </summary>
        public static string GetCurrentVersion()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return string.Format("{0}.{1}", ver.Major, ver.Minor);
        }

        /// <summary>
        /// Gets the current version object.
        /// </summary>
        public static Version GetCurentVersionObject()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Gets the build number of the app.
        /// </summary>
        public static int GetCurrentBuildVersion()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return ver.Build;
        }

        /// <summary>
        /// Runs the application with parameters.
        /// </summary>
        public static void RunAppWithParams(string arguments)
        {
            // Starts a separate process of this same executable; the current instance keeps
            // running.
            Process.Start(Application.ExecutablePath, arguments);
        }

        /// <summary>
        /// Checks whether another instance of the app is running.
        /// </summary>
        public static bool AnotherInstanceRunning()
        {
            // Matches by process name only, so any unrelated process with the same name is counted
            // too.
            Process[] ps = Process.GetProcessesByName(SystemEnv.GetInstance().ApplicationName);
            return ps != null && ps.Length > 1;
        }

        #endregion
    }
}
