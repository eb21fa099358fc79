/*
 * Keeps a list of locked shapes without duplicates and lets callers test, add, remove and
 * enumerate them. Locking checks membership by reference before adding, and unlocking walks the
 * list backwards to remove matches.
 */
using System.Collections;
using System.Collections.Generic;

using valsaVia.Interface;

namespace valsaVia.Editor
{
    public class LockedShapeManager : IEnumerable<IShape>
    {
        private List<IShape> _vLockedShapes;
        public LockedShapeManager()
        {
            _vLockedShapes = new List<IShape>();
        }
        public void Clear()
        {
            _vLockedShapes.Clear();
        }

        /// <summary>
        /// Compares by reference with ==, so a different object that merely compares equal counts
        /// as unlocked.
        /// </summary>
        public bool IsShapeLocked(IShape shape)
        {
            bool res=false;
            foreach(IShape lks in _vLockedShapes)
            {
                if(lks==shape)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }
        public void LockShape(IShape shape)
        {
            if(!this.IsShapeLocked(shape))
            {
                this._vLockedShapes.Add(shape);
            }
        }

        public void LockShapes(List<IShape> shapes)
        {
            if(shapes==null)
            {
                return;
            }

            foreach (IShape fig in shapes)
            {
                if (!this.IsShapeLocked(fig))
                {
                    this._vLockedShapes.Add(fig);
                }
            }
        }
        public void UnlockShapes(List<IShape> shapes)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited. Matching uses
            // List.Contains, which relies on Equals rather than the reference test in
            // IsShapeLocked; shapes must be non-null whenever any shape is locked.
            for (int i = this._vLockedShapes.Count - 1; i >= 0; i--)
            {
                IShape fig = this._vLockedShapes[i];
                if (shapes.Contains(fig))
                {
                    this._vLockedShapes.RemoveAt(i);
                }
            }
        }
        public void UnlockAll()
        {
            _vLockedShapes.Clear();
        }

        public int Count
        {
            get
            {
                return _vLockedShapes.Count;
            }
        }

        #region IEnumerable<IShape> Members

        /// <summary>
        /// Yields from the live list, so locking or unlocking during enumeration makes the list's
        /// enumerator throw.
        /// </summary>
        public IEnumerator<IShape> GetEnumerator()
        {
            foreach (IShape fig in _vLockedShapes)
            {
                yield return fig;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
