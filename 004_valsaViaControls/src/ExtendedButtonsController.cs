/*
 * Creates one ToolStripButton per category offered by an IExtenedButtonsProvider and adds it to
 * the toolstrip. Each button's Tag holds its ExtendedButtonCategoryInfo, which is how every query
 * maps a button back to its category. Image and tooltip come from the provider and are refreshed
 * when a category's default changes. Click handling is attached and removed through the
 * IToolButtonEventHooker. Each SetupExtendedButtons call first tears down the buttons from the
 * previous call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Controls
{
    /// <summary>
    /// 控制 扩展按钮
    /// </summary>
    internal class ExtendedButtonsController
    {
        /// <summary>
        /// Holds only the buttons this controller created; it owns their removal from the toolstrip
        /// and their disposal.
        /// </summary>
        private List<ToolStripItem> _vButtons;
        private ToolStrip _toolstrip;
        private IToolButtonEventHooker _btnEventHooker = null;
        private IExtenedButtonsProvider _extendedButtons = null;


        /// <summary>
        /// 构造函数
        /// </summary>
        public ExtendedButtonsController(IToolButtonEventHooker btnEventHooker, ToolStrip toolstrip)
        {
            _vButtons = new List<ToolStripItem>();
            _btnEventHooker = btnEventHooker;
            _toolstrip = toolstrip;
        }

        /// <summary>
        /// 清除所有按钮
        /// </summary>
        public void Clear()
        {
            // Events are revoked first, while the buttons are still listed in _vButtons, and only
            // then removed and disposed.
            RevokeEventForButtons();
            foreach (ToolStripButton btn in _vButtons)
            {
                _toolstrip.Items.Remove(btn);
                btn.Dispose();
            }
            _vButtons.Clear();
        }

        /// <summary>
        /// 生成扩展的按钮
        /// </summary>
        /// <param name="extendedButtons">接口</param>
        public void SetupExtendedButtons(IExtenedButtonsProvider extendedButtons)
        {
            // The provider is stored before the early return, so a null provider also replaces the
            // old one. The query methods then return 0 or Guid.Empty.
            _extendedButtons = extendedButtons;//保留供使用
            Clear();
            // Clear has already run, so an empty or missing provider leaves no extended buttons on
            // the toolstrip.
            if (extendedButtons == null || extendedButtons.CategoryCount <= 0)
            {
                return;
            }


            //构造菜单项
            int iCount = 0;
            foreach (ExtendedButtonCategoryInfo info in extendedButtons)
            {
                ToolStripButton btn = new ToolStripButton();
                // Names run Extended0, Extended1 and so on in enumeration order, restarting at 0
                // on every setup.
                btn.Name = string.Format("Extended{0}", iCount++);
                // With AutoSize off, every extended button keeps this fixed 27x25 size.
                btn.Size = new Size(27, 25);
                btn.AutoSize = false;
                btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // The category info in Tag is the only link from the button back to its category.
                btn.Tag = info;

                //设置按钮
                SetImageAndTextForCatButton(btn);

                //加入
                _toolstrip.Items.Add(btn);
                _vButtons.Add(btn);
            }

            // Hooked once per button after all of them are added, which mirrors
            // RevokeEventForButtons in Clear.
            HookupEventForButtons();
        }

        /// <summary>
        /// 获取扩展图标按钮的子图标个数
        /// </summary>
        /// <param name="btn">执行扩展按钮</param>
        /// <returns>子图标</returns>
        public int GetButtonNumForCategory(ToolStripItem btn)
        {
            if (btn == null)
            {
                return 0;
            }

            //获取ExtendedButtonCategoryInfo
            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            // A button without category info in its Tag, such as a built-in one, reports zero
            // sub-buttons.
            if (info == null || _extendedButtons == null)
            {
                return 0;
            }

            //获取子图标个数
            return _extendedButtons.GetButtonNumForCategory(info.ID);
        }

        /// <summary>
        /// 获取扩展按钮组图标的ID
        /// </summary>
        /// <param name="btn">扩展按钮组图标</param>
        /// <returns>扩展按钮组图标的ID</returns>
        public Guid GetCategoryIDForButton(ToolStripItem btn)
        {
            if (btn == null)
            {
                return Guid.Empty;
            }

            //获取ExtendedButtonCategoryInfo
            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            if (info == null || _extendedButtons == null)
            {
                return Guid.Empty;
            }

            //获取类别ID
            return info.ID;
        }

        /// <summary>
        /// 查询按钮是否在当前控制器控制中
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        public bool ContainsButton(ToolStripItem btn)
        {
            return _vButtons.Contains(btn);
        }

        /// <summary>
        /// 设置扩展按钮组图标的默认图标
        /// </summary>
        /// <param name="btnCategory">扩展按钮组图标</param>
        /// <param name="idItemButton">按钮组图标的子图标ID</param>
        /// <param name="bChanged">发生是否发生改变；用于外部判定是否刷新绘制容器</param>
        public void SetDefaultButton(ToolStripItem btnCategory, Guid idItemButton, out bool bChanged)
        {
            bChanged = false;

            // btnCategory must not be null, because its Tag is read without a check.
            ExtendedButtonCategoryInfo info = btnCategory.Tag as ExtendedButtonCategoryInfo;
            if (info != null)
            {
                Guid idCategory = info.ID;

                //与之前默认的不一致时才执行修改
                if (!_extendedButtons.GetDefaultButton(idCategory).Equals(idItemButton))
                {
                    _extendedButtons.SetDefaultButton(idCategory, idItemButton);
                    // Icon and tooltip are requested again from the provider so the button shows
                    // the state after the new default is set.
                    SetImageAndTextForCatButton(btnCategory);
                    bChanged = true;
                }
            }
        }

        /// <summary>
        /// 设置 扩展按钮组图标的图标和描述文本
        /// </summary>
        /// <param name="btn">扩展按钮组图标</param>
        private void SetImageAndTextForCatButton(ToolStripItem btn)
        {
            if (btn == null)
            {
                return;
            }

            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            if (info == null)
            {
                return;
            }

            // Image and tooltip are requested by category id on every call rather than cached on
            // the button.
            btn.Image = _extendedButtons.GetImageForCategory(info.ID);
            btn.ToolTipText = _extendedButtons.GetDisplayTextForCategory(info.ID);
        }

        /// <summary>
        /// 扩展按钮组图标个数
        /// </summary>
        public int Count
        {
            get { return _vButtons.Count; }
        }

        /// <summary>
        /// 返回指定index的扩展按钮组图标
        /// </summary>
        /// <param name="index">按钮组图标的序号</param>
        /// <returns>返回指定序号的扩展按钮组图标</returns>
        public ToolStripItem this[int index]
        {
            get { return _vButtons[index]; }
        }

        /// <summary>
        /// 将扩展图标按钮组挂接到插件提示的按钮点击相应事件上
        /// </summary>
        private void HookupEventForButtons()
        {
            foreach (ToolStripItem item in _vButtons)
            {
                // The hooker decides which handlers are attached; this class only passes each
                // button through.
                _btnEventHooker.HookupEventForButton(item);
            }
        }

        /// <summary>
        /// 解除相应的按钮点击事件的挂接
        /// </summary>
        private void RevokeEventForButtons()
        {
            foreach (ToolStripItem item in _vButtons)
            {
                _btnEventHooker.RemoveEventForButton(item);
            }
        }
    }
}
