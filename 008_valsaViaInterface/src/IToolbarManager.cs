using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// 工具条管理接口
    /// </summary>
    public interface IToolbarManager
    {
        /// <summary>
        /// 选中的按钮变化事件
        /// </summary>
        event SelectedButtonChangedEventHandler SelectedButtonChanged;
        /// <summary>
        /// 当前的按钮对应的操作类型
        /// </summary>
        ImageActionType CurrentAction{get;set;}
        /// <summary>
        /// 工具条是否可用
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// ext button mgr
        /// </summary>
        IExtenedButtonsProvider ExtendedButtonsManager { set; }

        /// <summary>
        /// 弹出缺省操作按钮
        /// </summary>
        void PushDefaultButton();
        /// <summary>
        /// 更新工具条按钮状态和可见度
        /// </summary>
        void UpdateButtons();
        /// <summary>
        /// 初始化工具条按钮
        /// </summary>
        void InitButtons();
        /// <summary>
        /// 读取缺省操作
        /// </summary>
        /// <returns>各个按钮种类的缺省操作集合</returns>
        List<ButtonCategoryAction> GetDefaultActions();
        /// <summary>
        /// 将缺省操作赋予对应按钮种类
        /// </summary>
        /// <param name="vActions">缺省操作</param>
        void UpdateWithDefaultActions(List<ButtonCategoryAction> vActions);
        /// <summary>
        /// 更新扩展按钮
        /// </summary>
        void  UpdateExtendedButtons();
    }
}
