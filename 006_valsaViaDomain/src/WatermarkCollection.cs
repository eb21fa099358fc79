/*
 * Holds the program's watermarks in a BindingList that the collection owns and disposes. AddItem,
 * UpdateWithData, CopyFrom and CopyTo work on clones, so callers keep their own instances.
 * UpdateWithDataReference, the Data setter and the indexer setter take instances as given. None of
 * the changing methods raises DataChanged; callers raise it through TriggerEvent_DataChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    /// <summary>
    /// The watermarks of the program (the system watermarks offered for images and batch jobs).
    /// Items added are copies; the collection disposes what it holds.
    /// </summary>
    public class WatermarkCollection : IWatermarkCollection
    {
        public const string DefaultWatermarkName = "Copyright";
        public const string DefaultWatermarkText = "\u00A9";

        /// <summary>
        /// BindingList lets a bound list control follow additions, removals and swaps without extra
        /// wiring.
        /// </summary>
        private BindingList<WatermarkInfo> _vItems = new BindingList<WatermarkInfo>();
        private bool _disposed;

        public event EventHandler DataChanged;

        public int Count
        {
            get { return _vItems.Count; }
        }

        public WatermarkInfo this[int index]
        {
            get { return _vItems[index]; }
            set { _vItems[index] = value; }
        }

        public BindingList<WatermarkInfo> Data
        {
            get { return _vItems; }
            // A null assignment becomes an empty list, so the other members never meet a null
            // list.
            set { _vItems = value ?? new BindingList<WatermarkInfo>(); }
        }

        public void Clear()
        {
            // Each item is disposed before removal because the collection owns what it holds.
            foreach (WatermarkInfo item in _vItems)
            {
                item.Dispose();
            }
            _vItems.Clear();
        }

        public void AddItem(WatermarkInfo item)
        {
            if (item != null)
            {
                // A clone is stored, so later changes or disposal by the caller do not reach this
                // collection. A null item is skipped silently.
                _vItems.Add((WatermarkInfo)item.Clone());
            }
        }

        /// <summary>
        /// Replaces the watermarks with the one system watermark: a copyright sign at the right
        /// bottom corner.
        /// </summary>
        public void InitWithSystemWatermarks()
        {
            Clear();
            WatermarkInfo info = new WatermarkInfo();
            info.Name = DefaultWatermarkName;
            ShapeText shape = WatermarkHelper.ConstructDefaultWatermarkShape();
            shape.BlockText.Text = DefaultWatermarkText;
            info.ShapeInfo.AssignShape(shape);
            info.PositionInfo.PositionType = WatermarkPositionType.Anchor;
            info.PositionInfo.Anchor.AnchorPosition = AnchorPosition.RightBottom;
            info.PositionInfo.Anchor.XOffset = 10;
            info.PositionInfo.Anchor.YOffset = 10;
            _vItems.Add(info);
        }

        public bool MoveUp(int index)
        {
            // Moving the first item up becomes SwitchItems(0, -1), which returns false and leaves
            // the order unchanged. Moving the last item down fails the same way.
            return SwitchItems(index, index - 1);
        }

        public bool MoveDown(int index)
        {
            return SwitchItems(index, index + 1);
        }

        public void UpdateWithData(BindingList<WatermarkInfo> items)
        {
            // Disposes the current items, then stores clones of the given ones. A null argument
            // leaves the collection empty.
            Clear();
            if (items != null)
            {
                foreach (WatermarkInfo item in items)
                {
                    AddItem(item);
                }
            }
        }

        /// <summary>
        /// Takes the given items themselves (no copies).
        /// </summary>
        public void UpdateWithDataReference(List<WatermarkInfo> items)
        {
            // Wraps the caller's list without cloning. The previous items are not disposed here,
            // and the new ones are later disposed by Clear or DeleteItem.
            _vItems = new BindingList<WatermarkInfo>(items ?? new List<WatermarkInfo>());
        }

        public bool DeleteItem(int index)
        {
            if (index < 0 || index >= _vItems.Count)
            {
                return false;
            }
            // The item is disposed before RemoveAt, because once it leaves the list the collection
            // no longer holds it.
            _vItems[index].Dispose();
            _vItems.RemoveAt(index);
            return true;
        }

        public int FindByName(string name)
        {
            for (int i = 0; i < _vItems.Count; i++)
            {
                if (string.Equals(_vItems[i].Name, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool SwitchItems(int index0, int index1)
        {
            // Both indexes must be in range. Equal indexes pass and swap an item with itself.
            if (index0 < 0 || index0 >= _vItems.Count || index1 < 0 || index1 >= _vItems.Count)
            {
                return false;
            }
            WatermarkInfo tmp = _vItems[index0];
            _vItems[index0] = _vItems[index1];
            _vItems[index1] = tmp;
            return true;
        }

        /// <summary>
        /// The watermarks that have a shape to draw.
        /// </summary>
        public List<WatermarkInfo> GetAvailableWatermarks()
        {
            List<WatermarkInfo> list = new List<WatermarkInfo>();
            foreach (WatermarkInfo item in _vItems)
            {
                if (item.ShapeInfo != null && item.ShapeInfo.Shape != null)
                {
                    // The returned list holds the stored instances, not clones, so disposing or
                    // editing them affects this collection.
                    list.Add(item);
                }
            }
            return list;
        }

        public void CopyFrom(IWatermarkCollection data)
        {
            // The current items are disposed first, and then clones of every item in data are
            // added.
            Clear();
            if (data != null)
            {
                foreach (WatermarkInfo item in data)
                {
                    AddItem(item);
                }
            }
        }

        public void CopyTo(List<WatermarkInfo> vItems)
        {
            // The target list is emptied and refilled with clones, so the caller owns and must
            // dispose them.
            vItems.Clear();
            foreach (WatermarkInfo item in _vItems)
            {
                vItems.Add((WatermarkInfo)item.Clone());
            }
        }

        public void TriggerEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        public IEnumerator<WatermarkInfo> GetEnumerator()
        {
            // The enumerator walks the live list, so changing the collection while enumerating it
            // throws.
            return _vItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls harmless: only the first one clears and
            // disposes the items.
            if (!_disposed)
            {
                Clear();
                _disposed = true;
            }
        }
    }
}
