/*
 * Keeps a bounded, oldest-first list of colors that holds no two entries with the same RGB. When
 * an add pushes the count past the limit, the oldest colors are dropped. SetColors replaces the
 * contents by clearing and then re-adding each color through AddColor. The lock is static, so all
 * instances share it.
 */
using System.Collections.Generic;

using System.Drawing;

namespace valsaVia.Utility

{
    /// <summary>
    /// 色の入った配列です。
    /// </summary>
    public class ColorQueue : IEnumerable<System.Drawing.Color>
    {
        /// <summary>
        /// Nested locking, as in AddColor calling SearchColor or Colors reading Count, works
        /// because Monitor locks are re-entrant.
        /// </summary>
        private static object s_syncObject = new object();
        private int _max;
        private Queue<System.Drawing.Color> _queue;

        public ColorQueue(int max)
        {
            _max = max;
            _queue = new Queue<Color>();
        }

        public void AddColor(System.Drawing.Color cr)
        {
            lock (s_syncObject)
            {
                // A color already present is skipped and keeps its old position, so re-adding it
                // does not make it newer. For example, with max 3 holding A,B,C, adding B changes
                // nothing, while adding D drops A.
                if (SearchColor(cr) < 0)
                {
                    _queue.Enqueue(cr);
                    while (_queue.Count > _max)
                    {
                        _queue.Dequeue();
                    }
                }
            }
        }

        public void SetColors(List<System.Drawing.Color> v)
        {
            lock (s_syncObject)
            {
                _queue.Clear();
                // Null input leaves the queue empty.
                if (v == null) return;
                foreach (Color cr in v)
                {
                    AddColor(cr);
                }
            }
        }
        public void SetColors(List<valsaVia.Interface.SimpleColor> v)
        {
            lock (s_syncObject)
            {
                _queue.Clear();
                if (v == null) return;
                foreach (valsaVia.Interface.SimpleColor cr in v)
                {
                    AddColor(valsaVia.Interface.SimpleColor.ToDotNetColor(cr));
                }
            }
        }
        /// <summary>
        /// Returns the zero-based position counted from the oldest entry, or -1 if there is no
        /// match. Alpha is ignored, so opaque red and transparent red match.
        /// </summary>
        public int SearchColor(System.Drawing.Color cr)
        {
            int iCnt = 0;
            int iAns = -1;

            byte r = cr.R, g = cr.G, b = cr.B;
            lock (s_syncObject)
            {
                foreach (Color col in _queue)
                {
                    if (col.R == r && col.G == g && col.B == b)
                    {
                        iAns = iCnt;
                        break;
                    }
                    iCnt++;
                }
            }
            return iAns;
        }

        public void Clear()
        {
            _queue.Clear();
        }

        public int Count
        {
            get
            {
                lock (s_syncObject)
                {
                    return _queue.Count;
                }
            }
        }
        public List<System.Drawing.Color> Colors
        {
            get
            {
                lock (s_syncObject)
                {
                    List<System.Drawing.Color> cs = new List<Color>();
                    cs.Capacity = this.Count;
                    foreach (Color cr in _queue)
                    {
                        cs.Add(cr);
                    }
                    return cs;
                }
            }
        }

        #region IEnumerable<Color> メンバ

        /// <summary>
        /// Yields colors oldest first, in queue order.
        /// </summary>
        public IEnumerator<Color> GetEnumerator()
        {
            foreach (Color cr in _queue)
            {
                yield return cr;
            }
        }

        #endregion

        #region IEnumerable メンバ

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
