/*
 * A named category with its own Guid, an ordered list of CustDrawItem and the id of a default
 * item. The default is stored only as a Guid, so removing or clearing items can leave it pointing
 * at nothing. CheckDefaultItem repairs this by falling back to the first item or Guid.Empty.
 * CopyFrom copies name, ID and default, and rebuilds each item through CustDrawItem.CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    /// <summary>
    /// 类别
    /// </summary>
    public class CustDrawItemCategory : IEnumerable<CustDrawItem>
    {
        private Guid _id;
        private string _name;
        private List<CustDrawItem> _vItems;
        /// <summary>
        /// Guid.Empty means no default. The value may name an id no longer in the list until
        /// CheckDefaultItem runs.
        /// </summary>
        private Guid _idDefaultItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustDrawItemCategory()
        {
            // Each new category gets a unique id; CopyFrom later overwrites it with the source's
            // id.
            _id = Guid.NewGuid();
            _idDefaultItem = Guid.Empty;
            _name = "";
            _vItems = new List<CustDrawItem>();
        }

        /// <summary>
        /// 添加Item
        /// </summary>
        public void AddItem(string name, double rotation, int alpha, byte[] dataImage)
        {
            // Unlike the other overload, this one always adds, building the item from the raw
            // image bytes given.
            CustDrawItem item = new CustDrawItem(name, rotation, alpha, dataImage);
            _vItems.Add(item);
        }

        /// <summary>
        /// 添加Item
        /// </summary>
        public void AddItem(CustDrawItem item)
        {
            // A null item is ignored silently rather than stored.
            if (item != null)
            {
                _vItems.Add(item);
            }
        }

        /// <summary>
        /// 移除Item
        /// </summary>
        public bool RemoveItem(int index)
        {
            return UtilCollections.RemoveItem(_vItems, index);
        }

        /// <summary>
        /// 移除子项
        /// </summary>
        public bool RemoveItem(Guid id)
        {
            bool bIsSucceed = false;
            int iCount = _vItems == null ? 0 : _vItems.Count;
            // The loop runs backwards so RemoveAt does not skip entries. It removes every item
            // with the id and reports whether any was removed.
            for (int i = iCount - 1; i >= 0; i--)
            {
                if (_vItems[i].ID.Equals(id))
                {
                    _vItems.RemoveAt(i);
                    bIsSucceed = true;
                }
            }

            return bIsSucceed;
        }

        /// <summary>
        /// 将index1指向的项移至index2
        /// </summary>
        public bool MoveItemTo(int indexFrom, int indexTo)
        {
            return UtilCollections.MoveItem(_vItems, indexFrom, indexTo);
        }

        /// <summary>
        /// 校验默认Item
        /// </summary>
        public void CheckDefaultItem()
        {
            // Example: if the default item was removed and three items remain, the default becomes
            // the first item's id. If no items remain, it becomes Guid.Empty. A default that still
            // exists is left unchanged.
            CustDrawItem city = SearchItem(_idDefaultItem);
            if (city == null)
            {
                if (Count > 0)
                {
                    _idDefaultItem = _vItems[0].ID;
                }
                else
                {
                    _idDefaultItem = Guid.Empty;
                }
            }
        }

        /// <summary>
        /// 查找子项
        /// </summary>
        public CustDrawItem SearchItem(Guid idItem)
        {
            foreach (CustDrawItem item in _vItems)
            {
                // Linear search that returns the first match, or null when the id is absent.
                if (item.ID.Equals(idItem))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 清除所有Item
        /// </summary>
        public void Clear()
        {
            // The default id is not reset here, so call CheckDefaultItem afterwards to keep it
            // consistent.
            _vItems.Clear();
        }

        #region 属性

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return _vItems.Count; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 默认绘制项
        /// </summary>
        public Guid DefaultItem
        {
            get { return _idDefaultItem; }
            set { _idDefaultItem = value; }
        }

        #endregion

        /// <summary>
        /// 枚举
        /// </summary>
        public IEnumerator<CustDrawItem> GetEnumerator()
        {
            foreach (CustDrawItem item in _vItems)
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void CopyFrom(CustDrawItemCategory data)
        {
            if (data == null)
            {
                return;
            }
            _name = data.Name;
            // The ID is copied as well, so the copy and the source answer to the same id.
            _id = data.ID;
            _idDefaultItem = data.DefaultItem;
            _vItems.Clear();
            foreach(CustDrawItem item in data)
            {
                if(item != null)
                {
                    // Each item is recreated rather than shared, so later edits to one category's
                    // items do not touch the other's.
                    CustDrawItem city = new CustDrawItem();
                    city.CopyFrom(item);
                    _vItems.Add(city);
                }
            }
        }

        /// <summary>
        /// 校验索引是否有效
        /// </summary>
        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < _vItems.Count;
        }
    }
}
