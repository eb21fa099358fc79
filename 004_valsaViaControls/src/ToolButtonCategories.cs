/*
 * Keeps an ordered list of tool button categories and finds one by its ButtonCategoryType. The
 * search walks the list in insertion order and returns null when no category has the type. The
 * collection can be enumerated in that same order.
 */
using System.Collections;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    /// <summary>
    /// 工具按钮类别集
    /// </summary>
    public class ToolButtonCategories : IEnumerable<ToolButtonCategory>
    {
        private List<ToolButtonCategory> _vCategories;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ToolButtonCategories()
        {
            _vCategories = new List<ToolButtonCategory>();
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        public void AddCategory(ToolButtonCategory category)
        {
            _vCategories.Add(category);
        }

        /// <summary>
        /// 查找类别
        /// </summary>
        public ToolButtonCategory SearchCategory(ButtonCategoryType type)
        {
            foreach (ToolButtonCategory category in _vCategories)
            {
                // If two categories share a type, the one added first is always returned.
                if (category.ButtonCategoryType == type)
                {
                    return category;
                }
            }

            return null;
        }

        /// <summary>
        /// 枚举
        /// </summary>
        public IEnumerator<ToolButtonCategory> GetEnumerator()
        {
            foreach (ToolButtonCategory item in _vCategories)
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
