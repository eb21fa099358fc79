/*
 * Reads the executing assembly's version: Major and Minor as text, or the Build number alone. For
 * example, Major 2, Minor 5 and Build 310 give "V2.5" and 310.
 */
using System;
using System.Reflection;

namespace valsaVia.App
{
    class UtilApp
    {
        public static string GetCurrentVersionString()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string strVer = string.Format("V{0}.{1}", version.Major, version.Minor);

            return strVer;
        }

        public static int GetCurrentBuildVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.Build;
        }
    }
}
