using System;
using System.Collections.Generic;

namespace valsaVia.Domain
{
    /// <summary>
    /// One release of the program: its version, date and change lists per language.
    /// </summary>
    public class SoftwareReleaseInfo
    {
        private readonly List<SoftwareUpdateInfo> _updates = new List<SoftwareUpdateInfo>();

        public Version Version { get; set; }

        public DateTime ReleaseDate { get; set; }

        public void AddUpdates(SoftwareUpdateInfo info)
        {
            _updates.Add(info);
        }

        /// <summary>
        /// The change list of the language (compared ignoring case); else the one without a
        /// language; else the first; null when there are none.
        /// </summary>
        public SoftwareUpdateInfo SearchForUpdateInfo(string language)
        {
            SoftwareUpdateInfo found = _updates.Find(u => string.Equals(u.Language ?? string.Empty, language ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                found = _updates.Find(u => string.IsNullOrEmpty(u.Language));
            }
            if (found == null && _updates.Count > 0)
            {
                found = _updates[0];
            }
            return found;
        }
    }
}
