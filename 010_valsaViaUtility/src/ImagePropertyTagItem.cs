/*
 * Pairs an image property's numeric id and name with a set of values kept in a dictionary by
 * integer key, so each key holds at most one value. Either AddItem overload stores a value, and a
 * repeated key overwrites the earlier entry instead of throwing. GetValue reads values back as
 * strings.
 */
namespace valsaVia.Utility {
    /// <summary>
    /// 图像属性标记
    /// </summary>
    internal class ImagePropertyTagItem {
        /// <summary>
        /// 图像属性Id
        /// </summary>
        private int _id;

        /// <summary>
        /// 图像属性名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 属性值
        /// </summary>
        private System.Collections.Generic.Dictionary<int, ImagePropertyValueItem> _vValueItems;

        #region " 构&析 "
        public ImagePropertyTagItem() {
            // -1 and an empty name mark an id and name not yet set. The dictionary is still
            // created, so adds and lookups work at once.
            _id = -1;
            _name = "";
            _vValueItems = new System.Collections.Generic.Dictionary<int, ImagePropertyValueItem>();
        }

        /// <summary>
        /// 带参构
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public ImagePropertyTagItem(int id, string name) {
            _id = id;
            _name = name;
            _vValueItems = new System.Collections.Generic.Dictionary<int, ImagePropertyValueItem>();
        }
        #endregion
        #region " 属性 "
        /// <summary>
        /// 获取或设置图像属性Id
        /// </summary>
        public int ID {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取或设置图像属性名称
        /// </summary>
        public string Name {
            get { return _name; }
            set { _name = value; }
        }
        #endregion
        #region " 方法 "
        /// <summary>
        /// 是否存在指定的值
        /// </summary>
        /// <param name="key">值ID</param>
        /// <returns>存在，返回true，否则返回false</returns>
        public bool ContainsKey(int key) {
            return _vValueItems.ContainsKey(key);
        }

        /// <summary>
        /// 根据ID识别属性值
        /// </summary>
        /// <param name="key">属性值ID</param>
        /// <returns>属性值</returns>
        public string GetValue(int key) {
            // Checking the key first avoids the KeyNotFoundException the indexer would throw. A
            // missing key returns "", so callers cannot tell it apart from a stored empty value.
            if (_vValueItems.ContainsKey(key)) {
                return _vValueItems[key].Value;
            }
            return "";
        }

        /// <summary>
        /// 为属性添加新值
        /// </summary>
        /// <param name="key">值ID</param>
        /// <param name="value">值</param>
        public void AddItem(int key, string value) {
            ImagePropertyValueItem item = new ImagePropertyValueItem(key, value);
            // Assigning through the indexer replaces an existing entry, where Dictionary.Add would
            // throw on a duplicate; e.g. AddItem(3,"a") then AddItem(3,"b") leaves only "b" under
            // key 3.
            if (_vValueItems.ContainsKey(key)) {
                _vValueItems[key] = item;
            } else {
                _vValueItems.Add(key, item);
            }
        }

        /// <summary>
        /// 为属性添加新值
        /// </summary>
        /// <param name="item">图像属性值</param>
        public void AddItem(ImagePropertyValueItem item) {
            // A null item is silently ignored. Otherwise the item's own ID becomes its key,
            // replacing any earlier value with that ID.
            if (item == null) { return; }
            int id = item.ID;
            if (_vValueItems.ContainsKey(id)) {
                _vValueItems[id] = item;
            } else {
                _vValueItems.Add(id, item);
            }
        }
        #endregion
    }
}
