/*
 * Drives a ribbon button's drop-down menu of line-spacing choices and reports the results through
 * data events. It holds two LineSpacing copies. One is the committed value, changed by clicks and
 * by the settings dialog. The other is a transient preview, rebuilt from the committed value each
 * time the hovered menu item changes and then altered by that item's action. Clicks fire a
 * data-changed event and hovering fires a transient-changed event. The controller is also passed
 * to the settings dialog and, as an IDataEventListener, turns data received in OnDataChanged into
 * preview updates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 文字行间距菜单控制,用于flyout菜单的控制
    /// </summary>
    internal class LineSpacingMenuController : ButtonMenuController, IDataEventListener
    {
        /// <summary>
        /// Passed to ShowDialog as the parent window of the settings dialog; it stays null until
        /// SetOwner is called.
        /// </summary>
        IWin32Window _owner;
        /// <summary>
        /// Committed settings; menu clicks change this object in place.
        /// </summary>
        LineSpacing _data;
        LineSpacing _transientData;//临时数据，用于反映当前鼠标所选项目的设置


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="menu"></param>
        public LineSpacingMenuController(RibbonMenuButton btn, ContextMenuStrip menu)
            : base(btn, menu)
        {
            // Both copies are private instances, and values move in and out only through CopyFrom,
            // so callers never hold references to them.
            _data = new LineSpacing();
            _transientData = new LineSpacing();

            // Menu items are added before the monitor is initialized on the menu, and the hover
            // handler is attached last.
            SetMenuItems();
            _menuItemMonitor.Init(_menu);
            _menuItemMonitor.SelectedMenuItemChanged
                += _menuItemMonitor_SelectedMenuItemChanged;
        }

        /// <summary>
        /// 设置所有者（一般为主窗口）
        /// </summary>
        /// <param name="owner"></param>
        public void SetOwner(IWin32Window owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// 设置数据.
        /// </summary>
        /// <param name="data"></param>
        public void SetData(LineSpacing data)
        {
            // Copies the caller's values instead of keeping the caller's object, then resets the
            // preview to match the new committed value.
            _data.CopyFrom(data);

            SynchronizeData();
        }

        /// <summary>
        /// 取得数据.
        /// </summary>
        /// <param name="data"></param>
        public void GetData(LineSpacing data)
        {
            // Null targets are ignored; otherwise the committed values are copied out.
            if (data != null)
                data.CopyFrom(_data);
        }

        /// <summary>
        /// 取得数据.
        /// </summary>
        /// <param name="data"></param>
        public void GetTransientData(LineSpacing data)
        {
            // Gives the preview set by hovering or by the dialog, which can differ from the
            // committed value.
            if (data != null)
                data.CopyFrom(_transientData);
        }

        /// <summary>
        /// 设置菜单项
        /// </summary>
        protected override void SetMenuItems()
        {
            // Seven preset factors, each tagged with an action of the set-factor kind.
            AddMenuItem(0.9);
            AddMenuItem(1.0);
            AddMenuItem(1.2);
            AddMenuItem(1.5);
            AddMenuItem(2.0);
            AddMenuItem(2.5);
            AddMenuItem(3.0);

            // The standard entry uses factor 1.0 with the flag set, which the SetLineSpacingFactor
            // case copies into UseStandardLineSpacing.
            LineSpacingMenuItemAction act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.SetLineSpacingFactor, 1.0, true);
            AddMenuItem(Properties.Resources.LineSpacingMenuController_Standard, act);

            // Separators carry no Tag, so both handlers return early for them.
            _menu.Items.Add(new ToolStripSeparator());

            //段落前间距
            act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.AddBeforeParagraphSpacing, 1.0);
            AddMenuItem(Properties.Resources.LineSpacingMenuController_AddSpaceBeforeParagraph,
                act, Properties.Resources.paragraph_before_spacing);

            act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.RemoveBeforeParagraphSpacing, 1.0);

            AddMenuItem(Properties.Resources.LineSpacingMenuController_RemoveSpaceBeforeParagraph,
                act, Properties.Resources.paragraph_no_before_spacing);

            //段后间距
            act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.AddAfterParagraphSpacing, 1.0);
            AddMenuItem(Properties.Resources.LineSpacingMenuController_AddSpaceAfterParagraph,
                act, Properties.Resources.paragraph_after_spacing);

            act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.RemoveAfterParagraphSpacing, 1.0);

            AddMenuItem(Properties.Resources.LineSpacingMenuController_RemoveSpaceAfterParagraph,
                act, Properties.Resources.paragraph_no_after_spacing);

            _menu.Items.Add(new ToolStripSeparator());

            // Opens the settings dialog on click; the hover handler has no case for it, so it
            // shows no preview.
            act = new LineSpacingMenuItemAction(
                LineSpacingMenuItemActionType.MoreOptions, 1.0);
            AddMenuItem(Properties.Resources.LineSpacingMenuController_MoreOptions, act);
        }

        /// <summary>
        /// 菜单项点击.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItem_Clicked(object sender,
            ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A Tag of any other type makes this cast throw; the exception is caught below and
                // shown through LogHelper.
                LineSpacingMenuItemAction action = e.ClickedItem == null ? null :
                    (LineSpacingMenuItemAction)e.ClickedItem.Tag;

                if (action == null)
                    return;

                // data is the same object as _data, so the changes below commit directly and leave
                // the preview untouched.
                LineSpacing data = _data;

                switch (action.Action)
                {
                    case LineSpacingMenuItemActionType.SetLineSpacingFactor:
                        data.LineSpacingFactor = action.Data.LineSpacingFactor;
                        data.UseStandardLineSpacing = action.Data.UseStandardLineSpacing;

                        this.FireEvent_DataChanged();
                        break;

                    case LineSpacingMenuItemActionType.AddBeforeParagraphSpacing:
                        // The add items set the spacing to a fixed 8 and the remove items set it
                        // to 0.
                        data.BeforeParagraphSpacing = 8;
                        this.FireEvent_DataChanged();
                        break;

                    case LineSpacingMenuItemActionType.RemoveBeforeParagraphSpacing:
                        data.BeforeParagraphSpacing = 0;
                        this.FireEvent_DataChanged();
                        break;

                    case LineSpacingMenuItemActionType.AddAfterParagraphSpacing:
                        data.AfterParagraphSpacing = 8;
                        this.FireEvent_DataChanged();
                        break;

                    case LineSpacingMenuItemActionType.RemoveAfterParagraphSpacing:
                        data.AfterParagraphSpacing = 0;
                        this.FireEvent_DataChanged();
                        break;

                    case LineSpacingMenuItemActionType.MoreOptions:
                        // ShowMoreOptions fires its own event depending on the dialog result, so
                        // none is fired here.
                        this.ShowMoreOptions();
                        break;
                }
            }
            catch (Exception err)
            {
                LogHelper.ShowError(err);
            }
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="lineSpacineFactor"></param>
        void AddMenuItem(double lineSpacineFactor)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = UtilConverter.ToString(lineSpacineFactor, 1);
            // The action built from the factor alone is what the SetLineSpacingFactor case reads
            // through action.Data.
            LineSpacingMenuItemAction act = new LineSpacingMenuItemAction(
                lineSpacineFactor);
            item.Tag = act;

            _menu.Items.Add(item);
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="text">菜单标识</param>
        /// <param name="action">菜单项对应动作</param>
        void AddMenuItem(string text, LineSpacingMenuItemAction action)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = text;
            item.Tag = action;

            _menu.Items.Add(item);
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="text">菜单标识</param>
        /// <param name="action">菜单项对应动作</param>
        /// <param name="image">菜单项对应图标</param>
        void AddMenuItem(string text, LineSpacingMenuItemAction action, Image image)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = text;
            item.Tag = action;
            item.Image = image;

            _menu.Items.Add(item);
        }

        /// <summary>
        /// 显示更多选项.
        /// </summary>
        void ShowMoreOptions()
        {
            // The dialog receives this controller as its listener and is disposed when the using
            // block ends.
            using (FormLineSpacingSettings dlg = new FormLineSpacingSettings(
                this))
            {
                // The dialog starts from a copy of the committed values.
                dlg.SetData(_data);

                // OK copies the dialog's values into _data and fires DataChanged; any other result
                // fires DataUnchanged and leaves _data as it was.
                if (dlg.ShowDialog(_owner) == DialogResult.OK)
                {
                    dlg.GetData(_data);

                    this.FireEvent_DataChanged();
                }
                else
                {
                    this.FireEvent_DataUnchanged();
                }
            }
        }

        /// <summary>
        /// 同步数据.
        /// </summary>
        void SynchronizeData()
        {
            // Overwrites every preview field with the committed values.
            _transientData.CopyFrom(_data);
        }

        /// <summary>
        /// 选择项目改变.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _menuItemMonitor_SelectedMenuItemChanged(object sender,
            EventArgs e)
        {
            try
            {
                // Resetting first means each hover previews a single action on top of the
                // committed value. Example: with a committed before-spacing of 0, hovering the
                // add-before item gives 8; moving on to 1.5 resets it to 0 and sets the factor to
                // 1.5.
                SynchronizeData();

                // A null CurrentItem ends the handler after the reset.
                ToolStripItem item = _menuItemMonitor.CurrentItem;
                LineSpacingMenuItemAction action = item == null ? null :
                    (LineSpacingMenuItemAction)item.Tag;

                if (action == null)
                    return;

                LineSpacing data = _transientData;

                // MoreOptions has no case here, so hovering it leaves the preview equal to _data
                // without firing an event.
                switch (action.Action)
                {
                    case LineSpacingMenuItemActionType.SetLineSpacingFactor:
                        data.LineSpacingFactor = action.Data.LineSpacingFactor;
                        data.UseStandardLineSpacing = action.Data.UseStandardLineSpacing;
                        this.FireEvent_TransientDataChanged();
                        break;

                    case LineSpacingMenuItemActionType.AddBeforeParagraphSpacing:
                        data.BeforeParagraphSpacing = 8;
                        this.FireEvent_TransientDataChanged();
                        break;

                    case LineSpacingMenuItemActionType.RemoveBeforeParagraphSpacing:
                        data.BeforeParagraphSpacing = 0;
                        this.FireEvent_TransientDataChanged();
                        break;

                    case LineSpacingMenuItemActionType.AddAfterParagraphSpacing:
                        data.AfterParagraphSpacing = 8;
                        this.FireEvent_TransientDataChanged();
                        break;

                    case LineSpacingMenuItemActionType.RemoveAfterParagraphSpacing:
                        data.AfterParagraphSpacing = 0;
                        this.FireEvent_TransientDataChanged();
                        break;
                }
            }
            catch (Exception err)
            {
                LogHelper.ShowError(err);
            }
        }

        #region IDataEventListener 成员(owner为LineSpacingMenuController类型)

        /// <summary>
        /// 临时数据改变.
        /// </summary>
        /// <param name="data"></param>
        public void OnDataChanged(object data)
        {
            try
            {
                // Only the preview changes here; _data is updated only when the dialog closes with
                // OK and ShowMoreOptions copies its result.
                _transientData.CopyFrom(data as LineSpacing);
                this.FireEvent_TransientDataChanged();
            }
            catch (Exception err)
            {
                LogHelper.ShowError(err);
            }
        }

        #endregion
    }
}
