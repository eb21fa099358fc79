namespace valsaVia.Controls
{
    /// <summary>
    /// 提供工具按钮事件代理接口
    /// </summary>
    public interface IToolButtonsEventAgent
    {
        /// <summary>
        /// 触发选中按钮触发的事件
        /// </summary>
        void FireSelectedButtonChangedEvent();
    }
}
