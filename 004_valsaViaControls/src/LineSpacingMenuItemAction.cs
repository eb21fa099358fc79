/*
 * Holds what a line spacing menu item does: an action type plus its own LineSpacing data. Each
 * constructor creates a new LineSpacing, so items never share one. Without an action argument, the
 * action is SetLineSpacingFactor.
 */
namespace valsaVia.Controls {
    using System;
    using valsaVia.Interface;
    
    /// <summary>
    /// 行间距菜单项的状态数据
    /// </summary>
    internal class LineSpacingMenuItemAction {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LineSpacingMenuItemAction() {
            this.Action = LineSpacingMenuItemActionType.SetLineSpacingFactor;
            this.Data = new LineSpacing();
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="spacingFactor">行距系数</param>
        /// <param name="useStandardLineSpacing">是否使用标准行距</param>
        public LineSpacingMenuItemAction(double spacingFactor, bool useStandardLineSpacing = false) {
            // Example: new LineSpacingMenuItemAction(1.5) gives SetLineSpacingFactor with factor
            // 1.5 and UseStandardLineSpacing false.
            this.Action = LineSpacingMenuItemActionType.SetLineSpacingFactor;
            this.Data = new LineSpacing();
            this.Data.LineSpacingFactor = spacingFactor;
            this.Data.UseStandardLineSpacing = useStandardLineSpacing;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="action">动作类型</param>
        /// <param name="spacingFactor">行距系数</param>
        /// <param name="useStandardLineSpacing">是否使用标准行距</param>
        public LineSpacingMenuItemAction(LineSpacingMenuItemActionType action, double spacingFactor, bool useStandardLineSpacing = false) {
            this.Action = action;
            this.Data = new LineSpacing();
            this.Data.LineSpacingFactor = spacingFactor;
            this.Data.UseStandardLineSpacing = useStandardLineSpacing;
        }

        /// <summary>
        /// 获得或设置当前行间距数据
        /// </summary>
        public LineSpacing Data {
            // The property is settable, so a caller can replace the object or set it to null after
            // construction.
            get;
            set;
        }
        
        /// <summary>
        /// 获得或设置菜单项的动作类型
        /// </summary>
        public LineSpacingMenuItemActionType Action {
            get;
            set;
        }
    }
}
