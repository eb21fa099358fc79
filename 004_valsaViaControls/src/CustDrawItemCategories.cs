/*
 * Keeps an ordered list of drawing-item categories, each holding its own CustDrawItem entries.
 * Categories are found by Guid, and names are compared case-insensitively. SearchItem walks the
 * categories in list order and returns the first item with a matching id. CopyFrom rebuilds the
 * list from fresh copies made by CustDrawItemCategory.CopyFrom, so the copies keep the source IDs.
 * Data hands out the live list, so changes made through it change this collection directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    /// <summary>
    /// 类别集
    /// </summary>
    public class CustDrawItemCategories : IEnumerable<CustDrawItemCategory>
    {
        /// <summary>
        /// Order matters: SearchItem, MoveItem and the indexer all work on list positions.
        /// </summary>
        private List<CustDrawItemCategory> _vItems;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustDrawItemCategories()
        {
            _vItems = new List<CustDrawItemCategory>();
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        public void AddCategory(CustDrawItemCategory category)
        {
            _vItems.Add(category);
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        public void AddCategory(string name)
        {
            // The new category gets a fresh Guid from its constructor. Name uniqueness is not
            // enforced here; ContainsName is the separate check.
            CustDrawItemCategory category = new CustDrawItemCategory();
            category.Name = name;
            _vItems.Add(category);
        }

        /// <summary>
        /// 移除类别
        /// </summary>
        public bool RemoveCategory(int index)
        {
            return UtilCollections.RemoveItem(_vItems, index);
        }

        /// <summary>
        /// 移除类别
        /// </summary>
        public bool RemoveCategory(Guid id)
        {
            bool bIsSucceed = false;
            int iCount = _vItems == null ? 0 : _vItems.Count;
            // Walking backwards means RemoveAt never shifts an entry that is still to be visited.
            // Every category with the id is removed, not just the first, and the result is true if
            // at least one was removed.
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
        /// 交换位置
        /// </summary>
        public bool MoveItem(int indexFrom, int indexTo)
        {
            return UtilCollections.MoveItem(_vItems, indexFrom, indexTo);
        }

        /// <summary>
        /// 清除所有类别
        /// </summary>
        public void Clear()
        {
            _vItems.Clear();
        }

        /// <summary>
        /// 查询类别名称是否已存在
        /// </summary>
        public bool ContainsName(string name)
        {
            foreach (CustDrawItemCategory category in _vItems)
            {
                // Uses an invariant, case-insensitive comparison, so "Solid" matches "SOLID". A
                // null name matches only a category whose name is also null.
                if (string.Equals(name, category.Name,
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 查找类别
        /// </summary>
        public CustDrawItemCategory SearchCategory(Guid id)
        {
            foreach (CustDrawItemCategory category in _vItems)
            {
                if (id.Equals(category.ID))
                {
                    return category;
                }
            }

            return null;
        }

        /// <summary>
        /// 查找绘制项
        /// </summary>
        public CustDrawItem SearchItem(Guid idItem)
        {
            foreach (CustDrawItemCategory category in _vItems)
            {
                // The first category in list order that contains the id wins, even if a later
                // category holds an item with the same id.
                CustDrawItem item = category.SearchItem(idItem);
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return _vItems.Count; }
        }

        /// <summary>
        /// 通过索引查询
        /// </summary>
        public CustDrawItemCategory this[int index]
        {
            get { return _vItems[index]; }
            set { _vItems[index] = value; }
        }

        /// <summary>
        /// 本地数据
        /// </summary>
        public List<CustDrawItemCategory> Data
        {
            // Returns and replaces the list reference itself rather than a copy, so callers share
            // state with this object.
            get { return _vItems; }
            set { _vItems = value; }
        }

        /// <summary>
        /// 校验索引是否有效
        /// </summary>
        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < _vItems.Count;
        }

        /// <summary>
        /// 枚举
        /// </summary>
        public IEnumerator<CustDrawItemCategory> GetEnumerator()
        {
            // Enumerates the live list, so adding or removing categories during a foreach throws
            // InvalidOperationException.
            foreach (CustDrawItemCategory item in _vItems)
            {
                yield return item;
            }
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// 复制
        /// </summary>
        public void CopyFrom(CustDrawItemCategories data)
        {
            if (data == null)
            {
                return;
            }
            // The list is cleared before the source is read, so passing this same instance as data
            // leaves it empty.
            _vItems.Clear();
            foreach (CustDrawItemCategory category in data)
            {
                if (category != null)
                {
                    // Null entries in the source are skipped. Each category is deep-copied,
                    // including its ID and default item, so both collections resolve the same ids.
                    CustDrawItemCategory city = new CustDrawItemCategory();
                    city.CopyFrom(category);
                    _vItems.Add(city);
                }
            }
        }
    }
}
