/*
 * Describes one image type as a type value, a display name and a list of file extensions. Callers
 * add extensions one at a time through AddExtensions, then read them either through the Extensions
 * list or by enumerating the item itself, and both read the same list.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.App
{
    /// <summary>
    /// 图片类型定义
    /// </summary>
    public class ImageTypeItem : IEnumerable<string>
    {
        private ImageType _type;
        private string _dispName;
        private List<string> _vExts;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">图片类型</param>
        /// <param name="dispName">显示名称</param>
        public ImageTypeItem(ImageType type,string dispName)
        {
            _type = type;
            _dispName = dispName;
            _vExts = new List<string>();
        }

        /// <summary>
        /// 添加一个扩展名
        /// </summary>
        /// <param name="ext">扩展名</param>
        public void AddExtensions(string ext)
        {
            // No check is made for duplicates, null or letter case, so the same extension can be
            // stored more than once.
            _vExts.Add(ext);
        }

        /// <summary>
        /// 图片类型
        /// </summary>
        public ImageType ImageType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            get { return _dispName; }
            set { _dispName = value; }
        }

        /// <summary>
        /// 与该图片类型相关联的扩展名列表
        /// </summary>
        public List<string> Extensions
        {
            // Returns the live list rather than a copy, so items added or removed through it also
            // show up when the item is enumerated.
            get { return _vExts; }
        }
        
        #region IEnumerable 接口

        /// <summary>
        /// 返回枚举用于遍历其中包含的扩展名列表
        /// </summary>
        /// <returns>枚举</returns>
        public IEnumerator<string> GetEnumerator()
        {
            // Walks the live list lazily, so adding an extension while an enumeration is in
            // progress makes List throw InvalidOperationException.
            foreach (string extName in _vExts)
            {
                yield return extName;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic iterator, so both give the same
            // sequence.
            return GetEnumerator();
        }
        #endregion
    }
}
