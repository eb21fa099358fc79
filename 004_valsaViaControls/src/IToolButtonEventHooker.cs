using System.Windows.Forms;

namespace valsaVia.Controls
{
    /// <summary>
    /// 提供挂接事件接口
    /// </summary>
    internal interface IToolButtonEventHooker
    {
        /// <summary>
        /// 挂接工具按扭的事件
        /// </summary>
        /// <param name="item">工具按钮</param>
        void HookupEventForButton(ToolStripItem item);

        /// <summary>
        /// 解除工具按钮的事件挂接
        /// </summary>
        /// <param name="item">工具按钮</param>
        void RemoveEventForButton(ToolStripItem item);
    }
}
