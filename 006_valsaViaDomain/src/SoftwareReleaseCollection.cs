/*
 * Holds release entries in the order they are added and picks out the highest version among them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace valsaVia.Domain
{
    /// <summary>
    /// The releases listed by the update server.
    /// </summary>
    public class SoftwareReleaseCollection : IEnumerable<SoftwareReleaseInfo>
    {
        /// <summary>
        /// Duplicates are allowed, and the enumerator walks this list directly.
        /// </summary>
        private readonly List<SoftwareReleaseInfo> _items = new List<SoftwareReleaseInfo>();

        public int Count
        {
            get { return _items.Count; }
        }

        public void AddItem(SoftwareReleaseInfo item)
        {
            _items.Add(item);
        }

        /// <summary>
        /// The highest version listed; null when there is none.
        /// </summary>
        public Version GetLatestVersion()
        {
            Version latest = null;
            foreach (SoftwareReleaseInfo item in _items)
            {
                // Entries without a version are skipped. Version compares component by component,
                // so among 1.2, 1.10 and a missing version the result is 1.10.
                if (item.Version != null && (latest == null || item.Version > latest))
                {
                    latest = item.Version;
                }
            }
            return latest;
        }

        public IEnumerator<SoftwareReleaseInfo> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
