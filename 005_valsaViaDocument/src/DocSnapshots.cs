using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Document
{
    /// <summary>
    /// One saved editing snapshot: its SnapshotInfo (which holds the ID used for lookup) plus an
    /// XML string that starts empty, never null.
    /// </summary>
    public class DocSnapshot
    {
        private SnapshotInfo  _info;
        private string _strXml;

        public DocSnapshot()
        {
            _info = new SnapshotInfo();
            _strXml = "";
        }

        public SnapshotInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public string XmlString
        {
            get { return _strXml; }
            set { _strXml = value; }
        }

    }

    /// <summary>
    /// Ordered list of snapshots looked up by Info.ID. IDs are not forced to be unique: AddSnapshot
    /// accepts duplicates, and lookups return the first match.
    /// </summary>
    public class DocSnapshots : IEnumerable<DocSnapshot>
    {
        private List<DocSnapshot> _vSnapshots;

        public DocSnapshots()
        {
            _vSnapshots = new List<DocSnapshot>();
        }

        /// <summary>
        /// Removes the snapshots with the specified id.
        /// </summary>
        /// <param name="id">The snapshot id</param>
        public void RemoveSnapshot(Guid id)
        {
            // Walks backwards so RemoveAt does not shift elements that are still unvisited. This
            // is why every duplicate with the ID is removed, not just the first.
            for (int i = _vSnapshots.Count - 1; i >= 0; i--)
            {
                if (_vSnapshots[i].Info.ID == id)
                    _vSnapshots.RemoveAt(i);
            }
        }

        /// <summary>
        /// Adds a snapshot.
        /// </summary>
        /// <param name="snapshot">The snapshot to add</param>
        public void AddSnapshot(DocSnapshot snapshot)
        {
            // Null snapshots are silently dropped, so lookups can read ds.Info without a null
            // check on the entry.
            if (snapshot != null)
                _vSnapshots.Add(snapshot);
        }

        public void Clear() 
        {
            _vSnapshots.Clear();
        }

        /// <summary>
        /// Checks whether a snapshot with the specified id exists
        /// </summary>
        /// <param name="id">The snapshot id</param>
        /// <returns>Does it contain the specified snapshot id</returns>
        public bool ContainSnapshot(System.Guid id) 
        {
            bool bExist = false;
            foreach (DocSnapshot ds in _vSnapshots)
            {
                if (ds.Info.ID.Equals(id))
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }

        /// <summary>
        /// Gets the specified snapshot
        /// </summary>
        /// <param name="id">The snapshot id</param>
        /// <returns>the specified snapshot</returns>
        public DocSnapshot GetSnapshot(System.Guid id) 
        {
            // Stays null when no snapshot has the ID; callers must check before use.
            DocSnapshot ds = null;
            foreach (DocSnapshot ss in _vSnapshots)
            {
                if (ss.Info.ID.Equals(id))
                {
                    ds = ss;
                    break;
                }
            }
            return ds;
        }
        /// <summary>
        /// GetEnumerator method
        /// </summary>
        /// <returns>Returns the enumerator</returns>
        public IEnumerator<DocSnapshot> GetEnumerator()
        {
            // Yields the live list, so adding or removing snapshots during enumeration makes List
            // throw.
            foreach (DocSnapshot sp in _vSnapshots)
            {
                yield return sp;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
