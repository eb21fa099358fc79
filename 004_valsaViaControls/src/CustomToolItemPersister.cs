/*
 * Keeps toolbox items grouped in named categories and saves or loads them as XML.
 * CustomToolItemCategories holds an ordered list of CustomToolItemCategory objects, and each of
 * those holds an ordered list of CustomToolItem objects and remembers a default item by ID.
 * CustomToolItemPersister walks this two-level tree. Saving writes a root element with one
 * Category element per category and one Item element per item, using attributes for the scalar
 * fields and a child element for image or shape payloads. Reading rebuilds fresh objects from the
 * same layout. Both collections enumerate their live lists, so callers must not add or remove
 * entries while iterating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using valsaVia.Controls.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 自定义工具项目分类
    /// </summary>
    public class CustomToolItemCategories : IEnumerable<CustomToolItemCategory>
    {
        /// <summary>
        /// Backing list in insertion order; this order is what callers see through the indexer, the
        /// enumerator and the saved XML.
        /// </summary>
        List<CustomToolItemCategory> _vItems;

        /// <summary>
        /// 构造函数.
        /// </summary>
        public CustomToolItemCategories()
        {
            _vItems = new List<CustomToolItemCategory>();
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        /// <param name="category">Category</param>
        public void AddCategory(CustomToolItemCategory category)
        {
            // Stores the given instance itself, not a copy, with no check for null or duplicates;
            // a null entry makes the later name and ID searches throw when they reach it.
            _vItems.Add(category);
        }

        /// <summary>
        /// 添加名称的类别
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public CustomToolItemCategory AddCategory(string name)
        {
            // The new category gets a fresh ID from its constructor; it is appended and returned
            // so the caller can fill in items, and a duplicate name is not rejected.
            var category = new CustomToolItemCategory();
            category.Name = name;
            _vItems.Add(category);

            return category;
        }

        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public bool RemoveCategory(int index)
        {
            // Bounds handling and the returned flag come from the shared UtilCollections helper.
            return UtilCollections.RemoveItem(_vItems, index);
        }

        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="id">Category Identifier</param>
        public bool RemoveCategory(Guid id)
        {
            int i;
            bool b = false;

            // Walks backwards so that RemoveAt does not shift entries still to be visited. Every
            // category with the ID is removed, not only the first, and true means at least one was
            // removed; with no match or an empty list it returns false.
            for (i = (_vItems != null ? _vItems.Count : 0) - 1; i >= 0; i--)
            {
                if (_vItems[i].ID.Equals(id))
                {
                    _vItems.RemoveAt(i);
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// 移动项目位置
        /// </summary>
        /// <param name="indexFrom">索引开始</param>
        /// <param name="indexTo">结束索引</param>
        /// <returns></returns>
        public bool MoveItem(int indexFrom, int indexTo)
        {
            return UtilCollections.MoveItem(_vItems, indexFrom, indexTo);
        }

        /// <summary>
        /// 清除类别集合
        /// </summary>
        public void Clear()
        {
            _vItems.Clear();
        }

        /// <summary>
        /// 类别存在
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public bool ContainsName(string name)
        {
            foreach (CustomToolItemCategory category in _vItems)
            {
                // Compares with the invariant culture ignoring case, so "Shapes" matches "shapes";
                // a null name matches only a category whose Name is null.
                if (string.Equals(name, category.Name, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 搜索类别
        /// </summary>
        /// <param name="id">类别ID</param>
        /// <returns></returns>
        public CustomToolItemCategory SearchCategory(Guid id)
        {
            foreach (CustomToolItemCategory category in _vItems)
            {
                // Returns the first match, so if several categories share an ID the later ones
                // cannot be reached here.
                if (id.Equals(category.ID))
                    return category;
            }

            return null;
        }

        /// <summary>
        /// 按名称查找类别.
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="bCaseSensitive">是否敏感字符串大小写</param>
        /// <returns></returns>
        public CustomToolItemCategory SearchCategoryByName(string name, bool bCaseSensitive)
        {
            // Both branches call Equals on category.Name, so a category whose Name was set to null
            // throws here whichever branch runs.
            if (bCaseSensitive)
            {
                foreach (CustomToolItemCategory category in _vItems)
                {
                    if (category.Name.Equals(name))
                        return category;
                }
            }
            else
            {
                foreach (CustomToolItemCategory category in _vItems)
                {
                    if (category.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        return category;
                }
            }

            return null;
        }

        /// <summary>
        /// 查找item.
        /// </summary>
        /// <param name="idItem">Item id</param>
        /// <returns>Item, if existed, or null.</returns>
        public CustomToolItem SearchItem(Guid idItem)
        {
            // Categories are searched in list order and the first item found is returned, which
            // treats an item ID as unique across all categories.
            foreach (CustomToolItemCategory category in _vItems)
            {
                CustomToolItem item = category.SearchItem(idItem);
                if (item != null)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// 检查类别.
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>类别对象,如果无匹配查找类别而时，创建新类,并返回新类别</returns>
        public CustomToolItemCategory CheckCategoryByName(string name)
        {
            // The search here is case-sensitive, so with an existing "Shapes" a call with "shapes"
            // creates and returns a second category, even though ContainsName would report that
            // name as present.
            var category = SearchCategoryByName(name, true);
            if (category == null)
                category = AddCategory(name);

            return category;
        }

        /// <summary>
        /// 获取集合计数.
        /// </summary>
        public int Count
        {
            get { return _vItems.Count; }
        }

        /// <summary>
        /// 类别的索引器
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>索引值</returns>
        public CustomToolItemCategory this[int index]
        {
            get { return _vItems[index]; }
            set { _vItems[index] = value; }
        }

        /// <summary>
        /// Item集合数据.
        /// </summary>
        public List<CustomToolItemCategory> Data
        {
            get { return _vItems; }
            // The setter makes the caller's list the backing store, so later changes through
            // either reference affect both.
            set { _vItems = value; }
        }

        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < _vItems.Count;
        }

        #region IEnumerable<CustomToolItemCategory> 成员

        /// <summary>
        /// 获取枚举
        /// </summary>
        /// <returns>枚举</returns>
        public IEnumerator<CustomToolItemCategory> GetEnumerator()
        {
            // Yields straight from the live list; adding or removing categories during the loop
            // makes the List enumerator throw InvalidOperationException.
            foreach (CustomToolItemCategory category in _vItems)
            {
                yield return category;
            }
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IO Data

        /// <summary>
        /// 复制数据.
        /// </summary>
        /// <param name="data">复制的数据</param>
        public void CopyFrom(CustomToolItemCategories data)
        {
            // A null source leaves the current contents untouched rather than clearing them.
            if (data == null)
                return;

            // Clearing comes first, so copying a collection into itself leaves it empty, because
            // the source is then the same, already emptied list.
            _vItems.Clear();
            foreach (CustomToolItemCategory category in data)
            {
                if (category != null)
                {
                    // New category and item objects are built with the same IDs, so the two
                    // collections share no category or item instances; null entries are dropped.
                    var newData = new CustomToolItemCategory();
                    newData.CopyFrom(category);
                    _vItems.Add(newData);
                }
            }

        }

        #endregion

    }

    /// <summary>
    /// 自定义工具项目文件持有者.
    /// </summary>
    public class CustomToolItemPersister
    {
        /// <summary>
        /// 从文件中读数据.
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="data">数据</param>
        public static void ReadItemsFromFile(string file, CustomToolItemCategories data)
        {
            XmlDocument doc=null;

            // A null target returns before anything is read or thrown.
            if (data == null)
                return;
            // Cleared before the existence check, so a missing file leaves an empty collection
            // instead of the previous contents.
            data.Clear();

            if (!File.Exists(file))
                return;

            try
            {
                // A load failure is rethrown as a new Exception whose message is the resource text
                // formatted with the file path, with the original kept as InnerException.
                doc = UtilXML.LoadXml(file);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CustomToolItemPersister_ErrLoadFile,
                    file), ex);
            }

            // Only the Category children of the document element are read, whatever the root
            // element is named.
            if (doc != null)
            {
                ReadDataFromXml(doc.DocumentElement, data);
            }
        }

        /// <summary>
        /// 保存items到文件
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="data">数据</param>
        public static void SaveItemsToFile(string file, CustomToolItemCategories data)
        {
            XmlDocument doc = new XmlDocument();
            // The root is named ExtendedToolboxItems; the reading side does not check this name.
            XmlNode root = UtilXML.AppendRootNode(doc, "ExtendedToolboxItems");

            // The whole tree is built in memory before the save call, so nothing is written if
            // building it throws.
            SaveData(root, data);
            UtilXML.SaveXml(file, doc);
        }

        /// <summary>
        /// 从XML节点中读取数据.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data">数据</param>
        public static void ReadDataFromXml(XmlNode node, CustomToolItemCategories data)
        {
            if (node == null || data == null)
                return;

            // Only direct Category children are taken; any other child elements are ignored.
            XmlNodeList nlist = node.SelectNodes("Category");
            if (nlist == null)
                return;

            // Clearing happens only after the query returns a list, so a null list leaves the
            // existing contents in place.
            data.Clear();

            foreach (XmlNode nCategory in nlist)
            {
                // The ID set by the constructor is replaced in ReadCategory by the attribute
                // value, or by another new Guid when the attribute is missing.
                CustomToolItemCategory toolCategory = new CustomToolItemCategory();
                ReadCategory(nCategory, toolCategory);
                data.AddCategory(toolCategory);
            }
        }

        /// <summary>
        /// 写数据到XML节点.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data"></param>
        public static void SaveData(XmlNode node, CustomToolItemCategories data)
        {
            // A null collection writes nothing, so the node is left without Category children.
            if (data == null)
                return;

            foreach (CustomToolItemCategory category in data)
            {
                // Each category gets its own appended child element in list order, so reading it
                // back restores the same order.
                SaveCategory(UtilXML.AppendChildNode(node, "Category"), category);
            }
        }

        #region 私有成员函数

        /// <summary>
        /// 从节点中读取类别数据.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data">数据</param>
        private static void ReadCategory(XmlNode node, CustomToolItemCategory data)
        {
            if (node == null || data == null)
                return;

            // A missing ID gets a new Guid, so such a category has a different ID after every
            // load. A missing DefaultItem becomes Guid.Empty, which CheckDefaultItem later
            // replaces with the first item's ID.
            data.ID = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.NewGuid());
            data.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            data.DefaultItem = UtilXML.GetXMLAttrWithDefaultValue(node, "DefaultItem", Guid.Empty);

            // Item elements are read in document order; a category without any loads empty.
            XmlNodeList nList = node.SelectNodes("Item");
            if (nList == null)
                return;

            //读取每个item
            foreach (XmlNode nodeItem in nList)
            {
                CustomToolItem item = new CustomToolItem();
                ReadItem(nodeItem, item);

                // AddItem skips nulls, but item is never null here, so every Item element yields
                // an item.
                data.AddItem(item);
            }
        }

        /// <summary>
        /// 从节点中读取数据.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data">数据</param>
        private static void ReadItem(XmlNode node, CustomToolItem data)
        {
            if (node == null || data == null)
                return;

            // Defaults when an attribute is missing: a new Guid for ID, an empty name, rotation 0
            // and alpha 255.
            data.ID = UtilXML.GetXMLAttrWithDefaultValue(node, "ID", Guid.NewGuid());
            data.Name = UtilXML.GetXMLAttrWithDefaultValue(node, "Name", "");
            data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(node, "Rotation", 0d);
            data.Alpha = UtilXML.GetXMLAttrWithDefaultValue(node, "Alpha", 255);
            string strType = UtilXML.GetXMLAttrWithDefaultValue(node, "Type", "");
            // The type is stored as a name string and mapped back through NameTypeConverter, the
            // counterpart of the GetCustomToolItemTypeName call used when saving.
            data.ItemType = NameTypeConverter.GetCustomToolItemTypeByName(strType);

            XmlNode n;//临时节点
            // Only Image and Shape items carry a payload; for any other type no child element is
            // read and neither ImageData nor ShapeData is set here.
            switch (data.ItemType)
            {
                case ExtendedToolboxItemType.Image:
                    n = node.SelectSingleNode("ImageData");
                    data.ImageData = UtilXML.GetBinaryData(n);
                    break;
                case ExtendedToolboxItemType.Shape:
                    n = node.SelectSingleNode("ShapeData");
                    data.ShapeData = UtilXML.GetInnerXmlString(n);
                    break;
            }
        }

        /// <summary>
        /// 写数据到节点.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data">数据</param>
        private static void SaveCategory(XmlNode node, CustomToolItemCategory data)
        {
            if (node == null || data == null)
                return;

            // IDs are written with Guid.ToString's default hyphenated format.
            UtilXML.SaveXMLAttrValue(node, "ID", data.ID.ToString());
            UtilXML.SaveXMLAttrValue(node, "Name", data.Name);
            UtilXML.SaveXMLAttrValue(node, "DefaultItem", data.DefaultItem.ToString());

            // Items are written in list order, each into its own appended Item element.
            foreach (CustomToolItem item in data)
            {
                SaveItem(UtilXML.AppendChildNode(node, "Item"), item);
            }
        }

        /// <summary>
        /// 写数据到节点.
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="data">数据</param>
        private static void SaveItem(XmlNode node, CustomToolItem data)
        {
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "ID", data.ID.ToString());
            UtilXML.SaveXMLAttrValue(node, "Name", data.Name);
            // Rotation and Alpha are passed as numbers and the type as its name string, matching
            // the defaults and the conversion used by ReadItem.
            UtilXML.SaveXMLAttrValue(node, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(node, "Alpha", data.Alpha);
            UtilXML.SaveXMLAttrValue(node, "Type",
                NameTypeConverter.GetCustomToolItemTypeName(data.ItemType));

            // Payload elements are written only for Image and Shape, mirroring ReadItem, so other
            // types round-trip with their attributes alone.
            switch (data.ItemType)
            {
                case ExtendedToolboxItemType.Image:
                    {
                        XmlNode n = UtilXML.AppendChildNode(node, "ImageData");
                        UtilXML.SaveBinaryData(n, data.ImageData);
                    }
                    break;
                case ExtendedToolboxItemType.Shape:
                    {
                        XmlNode n = UtilXML.AppendChildNode(node, "ShapeData");
                        UtilXML.SetInnerXmlString(n, data.ShapeData);
                    }
                    break;
            }
        }

        #endregion

    }

    /// <summary>
    /// 自定义工具项目分类
    /// </summary>
    public class CustomToolItemCategory : IEnumerable<CustomToolItem>
    {
        /// <summary>
        /// Set to a new Guid by the constructor; CopyFrom and the XML reader overwrite it.
        /// </summary>
        Guid _id;//分类ID
        string _name;//类别名称
        List<CustomToolItem> _vItems;//Item对象集合
        Guid _idDefaultItem;//缺省项目ID,上一次绘制时的缺省工具项目.

        /// <summary>
        /// 构造函数.
        /// </summary>
        public CustomToolItemCategory()
        {
            _id = Guid.NewGuid();
            _idDefaultItem = Guid.Empty;
            _name = "";
            _vItems = new List<CustomToolItem>();
        }

        /// <summary>
        /// 添加item.
        /// </summary>
        /// <param name="name">Item名称</param>
        /// <param name="rotation">Item旋转值</param>
        /// <param name="alpha">Item Alpha值</param>
        /// <param name="dataImage">二进制数据</param>
        public void AddItem(string name, double rotation, int alpha, byte[] dataImage)
        {
            var newItem = new CustomToolItem(name, rotation, alpha, dataImage);

            _vItems.Add(newItem);
        }

        /// <summary>
        /// 添加item.
        /// </summary>
        /// <param name="item">要添加的item</param>
        public void AddItem(CustomToolItem item)
        {
            // Null is ignored silently, and duplicates are accepted.
            if (item == null)
                return;

            _vItems.Add(item);
        }

        /// <summary>
        /// 通过索引删除
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public bool RemoveItem(int index)
        {
            return UtilCollections.RemoveItem(_vItems, index);
        }

        /// <summary>
        /// 删除item.
        /// </summary>
        /// <param name="id">Item Identifier</param>
        public bool RemoveItem(Guid id)
        {
            int i;
            bool b = false;

            // Same backward removal as in the category collection: every item with the ID is
            // removed and the flag reports whether any was. DefaultItem is not updated, so call
            // CheckDefaultItem afterwards if the removed item might have been the default.
            for (i = (_vItems != null ? _vItems.Count : 0) - 1; i >= 0; i--)
            {
                if (_vItems[i].ID.Equals(id))
                {
                    _vItems.RemoveAt(i);
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// 移动Item位置
        /// </summary>
        /// <param name="indexFrom">索引开始</param>
        /// <param name="indexTo">结束索引</param>
        /// <returns></returns>
        public bool MoveItemTo(int indexFrom, int indexTo)
        {
            return UtilCollections.MoveItem(_vItems, indexFrom, indexTo);
        }

        /// <summary>
        /// 检查缺省项目 
        /// </summary>
        public void CheckDefaultItem()
        {
            // If the stored default is no longer in the list, it falls back to the first item's
            // ID, or to Guid.Empty when the list is empty. Example: with items A and B and default
            // C, the default becomes A; with default B it stays B.
            if (SearchItem(_idDefaultItem) == null)
            {
                if (Count > 0)
                    _idDefaultItem = _vItems[0].ID;
                else
                    _idDefaultItem = Guid.Empty;
            }
        }

        /// <summary>
        /// 查找item.
        /// </summary>
        /// <param name="idItem">Item id</param>
        /// <returns>Item, if existed, or null.</returns>
        public CustomToolItem SearchItem(Guid idItem)
        {
            // Linear scan; the first item with the ID is returned.
            foreach (CustomToolItem item in _vItems)
            {
                if (item.ID.Equals(idItem))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// 清除item集合
        /// </summary>
        public void Clear()
        {
            _vItems.Clear();
        }

        /// <summary>
        /// 获取集合计数.
        /// </summary>
        public int Count
        {
            get { return _vItems.Count; }
        }

        /// <summary>
        /// 类别名称属性.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        ///<summary>
        ///类别ID
        ///</summary>
        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        ///<summary>
        ///缺省item项目ID.
        ///</summary>
        public Guid DefaultItem
        {
            set { _idDefaultItem = value; }
            get { return _idDefaultItem; }
        }

        #region IEnumerable<CustomToolItem> 成员

        /// <summary>
        /// 获取枚举
        /// </summary>
        /// <returns>枚举</returns>
        public IEnumerator<CustomToolItem> GetEnumerator()
        {
            // Yields from the live list, so the list must not change during enumeration.
            foreach (CustomToolItem item in _vItems)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IO Data

        /// <summary>
        /// 复制类别数据.
        /// </summary>
        /// <param name="data">复制的数据</param>
        public void CopyFrom(CustomToolItemCategory data)
        {
            if (data == null)
                return;

            _name = data.Name;
            // The ID is copied as well, so the copy has the same identity as the source and is not
            // a new category.
            _id = data.ID;
            _idDefaultItem = data.DefaultItem;

            // Items are replaced with new CustomToolItem instances filled by CopyFrom, and null
            // entries in the source are dropped.
            _vItems.Clear();
            foreach (CustomToolItem item in data)
            {
                if (item != null)
                {
                    var newData = new CustomToolItem();
                    newData.CopyFrom(item);
                    _vItems.Add(newData);
                }
            }
        }

        #endregion

        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < _vItems.Count;
        }

    }
}
