using System;

namespace valsaVia.Utility
{
    /// <summary>
    /// A version compare tool.
    /// </summary>
    public static class VersionComparer
    {
        /// <summary>
        /// Compare two version.
        /// </summary>
        /// <param name="data0">Version 0.</param>
        /// <param name="data1">Version 1.</param>
        /// <returns>Return -1 if Version 0 is eariler than version 1; return 0
        /// if two version value is same; return 1 if version 0 is later than
        /// version 1; return -1 if the version value is invalid.
        /// </returns>
        public static int CompareVersions(Version data0, Version data1)
        {
            // Null on either side returns -1, the same value as "earlier", so callers cannot tell
            // the two apart.
            if (data0 == null || data1 == null)
            {
                return -1;
            }

            // Only Major, Minor and Build are compared; Revision is ignored. An omitted Build is
            // -1 in System.Version, so 1.2 sorts before 1.2.0.
            if (data0.Major < data1.Major ||
                (data0.Major == data1.Major && data0.Minor < data1.Minor) ||
                (data0.Major == data1.Major && data0.Minor == data1.Minor && data0.Build < data1.Build))
            {
                return -1;
            }
            else if (data0.Major == data1.Major && data0.Minor == data1.Minor && data0.Build == data1.Build)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }
}
