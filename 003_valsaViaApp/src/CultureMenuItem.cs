/*
 * Pairs a tool strip menu entry with the CultureItem it stands for; both are public fields, set by
 * the constructor without any check.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.App
{
    /// <summary>
    /// 语言菜单项：一个菜单项与它所代表的语言
    /// </summary>
    public class CultureMenuItem
    {
        public ToolStripItem _menuItem;         //菜单项
        public CultureItem _cultureItem;        //对应的语言

        public CultureMenuItem(ToolStripItem menuItem, CultureItem cultureItem)
        {
            _menuItem = menuItem;
            _cultureItem = cultureItem;
        }
    }
}
