/*
 * Keeps ToolStripButtons keyed by integer ID and makes them act as a radio group, where checking
 * one button unchecks the rest. AddButton hooks each button's Click to OnButtonClick. That handler
 * calls ClickOnButton, which is also the path external code takes by reference, by ID or through
 * the CurrentPushedButton setter. ClickOnButton raises SelectedButtonChanged after every accepted
 * selection, even if the button was already checked. RemoveButton and Clear unhook Click, so
 * buttons that leave the group stop driving it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// 按钮组管理类。<para/>
    /// 组中只允许一个按钮Enable
    /// 由于目标是用于工具栏，所以实现用ToolStripButton，但也可以实现它兼容其他类型的Checkable窗口对象
    /// </summary>
    public class ButtonGroupController
    {
        Dictionary<int, ToolStripButton> _buttons;

        public ButtonGroupController() 
        {
            _buttons = new Dictionary<int, ToolStripButton>();
        }

        public event EventHandler SelectedButtonChanged;

        #region public methods

        /// <summary>
        /// 添加一个按钮
        /// </summary>
        /// <param name="id">按钮ID</param>
        /// <param name="btn">ToolStripButton</param>
        public bool AddButton(int id, ToolStripButton btn)
        {
            if (btn == null)
                return false;

            // The indexer lets a duplicate ID replace the earlier button, but the replaced button
            // stays subscribed to OnButtonClick. Adding the same button twice subscribes it twice.
            _buttons[id] = btn;
            btn.Click += new EventHandler(OnButtonClick);
            return true;
        }

        public bool RemoveButton(ToolStripButton btn)
        {
            bool bHasRemove = false;
            int indexBtn = FindButtonID(btn);
            if (indexBtn >= 0)
            {
                // A new delegate built from the same instance method removes the existing
                // subscription, because delegate equality compares target and method.
                btn.Click -= new EventHandler(OnButtonClick);
                _buttons.Remove(indexBtn);
                bHasRemove = true;
            }

            return bHasRemove;
        }

        public void Clear()
        {
            foreach(ToolStripButton btn in _buttons.Values)
            {
                if (btn != null)
                {
                    btn.Click -= new EventHandler(OnButtonClick);
                }
            }
            _buttons.Clear();
        }

        public void ClickOnButton(ToolStripButton btn)
        {
            // 不是已注册的按钮，返回
            if (FindButtonID(btn) < 0)
                return;
            
            // Every registered button is visited, so only the one passed in is left checked.
            foreach (KeyValuePair<int, ToolStripButton> kv in _buttons)
            {
                if (kv.Value != null)
                {
                    // Casting to object forces a reference comparison, so any overloaded equality
                    // is not used.
                    if ((object)kv.Value == (object)btn)
                        kv.Value.Checked = true;
                    else
                        kv.Value.Checked = false;
                }
            }

            // 由于此函数也可以被外部代码调用，则也需要触发事件
            FireSelectedButtonChangedEvent();           
        }

        /// <summary>
        /// An unknown ID gives null from FindButtonByID, and FindButtonID then rejects it, so
        /// nothing changes and no event fires.
        /// </summary>
        public void ClickOnButton(int idButton)
        {
            ToolStripButton btn = FindButtonByID(idButton);
            ClickOnButton(btn);
        }

        public int Count
        {
            get { return _buttons.Count; }
        }

        /// <summary>
        /// Returns the key of the first checked button in dictionary enumeration order, or -1 when
        /// none is checked.
        /// </summary>
        public int CurrentPushedButton
        {
            get
            {
                foreach (KeyValuePair<int, ToolStripButton> kv in _buttons)
                {
                    if (kv.Value != null && kv.Value.Checked)
                        return kv.Key;
                }
                return -1;
            }

            set { ClickOnButton(value); }
        }

        #endregion

        #region Privates


        /// <summary>
        /// Absence is reported as -1, and callers test for &gt;= 0, so buttons registered under
        /// negative IDs can't be removed or clicked through this class.
        /// </summary>
        int FindButtonID(ToolStripButton btn)
        {
            foreach (KeyValuePair<int, ToolStripButton> kv in _buttons)
            {
                if ((object)kv.Value == (object)btn)
                    return kv.Key;
            }
            return -1;
        }

        ToolStripButton FindButtonByID(int id)
        {
            if (_buttons.ContainsKey(id))
                return _buttons[id];
            return null;
        }


        private void FireSelectedButtonChangedEvent()
        {
            if (SelectedButtonChanged != null)
            {
                EventArgs arg = new EventArgs();
                SelectedButtonChanged(this, arg);
            }
        }

        
        private void OnButtonClick(object sender, EventArgs e)
        {
            ClickOnButton((ToolStripButton)sender);
        }

        #endregion
    }
}
