/*
 * Lays out a vertical tool strip with one button per tool category and keeps at most one button
 * pushed at a time. SetButtonCategories builds the buttons from the categories, and SetButtonImage
 * gives them their images and names. PushCategory or a click pushes a button and fires the agent's
 * selection event; the choice is then read back through CurrentCategoryType and
 * CurrentExtendedButtonCategoryID. The extended buttons live in the same strip but are built and
 * tracked by ExtendedButtonsController and wired through HookupEventForButton and
 * RemoveEventForButton. Init must run before a push can be reported, since the agent is null until
 * then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The main window's toolbox: one button per tool category (a split button with a drop-down
    /// of its tools when the category holds several), followed by the extended (custom tool)
    /// buttons. ToolBoxManager drives it; a pushed button is reported back through
    /// IToolButtonsEventAgent.
    /// </summary>
    public class MainToolboxControl : UserControl, IMainToolbox
    {
        private ToolStrip _toolStrip;
        /// <summary>
        /// Receives FireSelectedButtonChangedEvent after every push; null until Init.
        /// </summary>
        private IToolButtonsEventAgent _agent;
        /// <summary>
        /// The agent cast to ToolBoxManager, or null when the agent is another type; used only to
        /// store a drop-down tool as its category's default action.
        /// </summary>
        private ToolBoxManager _manager;
        private IExtendedButtonsProvider _extendedButtonsProvider;
        private ExtendedButtonsController _extendedButtonsController;
        /// <summary>
        /// Holds only the built-in category buttons; extended buttons are tracked by the
        /// controller.
        /// </summary>
        private readonly Dictionary<ButtonCategoryType, ToolStripItem> _vCategoryButtons = new Dictionary<ButtonCategoryType, ToolStripItem>();
        /// <summary>
        /// The one button drawn as pushed, either a category or an extended button; null before the
        /// first push.
        /// </summary>
        private ToolStripItem _pushedButton;

        public MainToolboxControl()
        {
            InitializeComponent();
            // Created after InitializeComponent, because the strip it is given only exists from
            // then on.
            _extendedButtonsController = new ExtendedButtonsController(this, _toolStrip);
        }

        private void InitializeComponent()
        {
            this._toolStrip = new ToolStrip();
            this.SuspendLayout();
            this._toolStrip.Dock = DockStyle.Fill;
            this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this._toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.ImageScalingSize = new Size(24, 24);
            this._toolStrip.MouseDown += OnToolStripMouseDown;
            this.Controls.Add(this._toolStrip);
            this.Name = "MainToolboxControl";
            this.Size = new Size(36, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal void Init(IToolButtonsEventAgent agent)
        {
            _agent = agent;
            _manager = agent as ToolBoxManager;
        }

        /// <summary>
        /// Creates the category buttons; the tools of a category are its drop-down items.
        /// </summary>
        internal void SetButtonCategories(ToolButtonCategories categories)
        {
            foreach (ToolButtonCategory category in categories)
            {
                ToolStripItem btn;
                // For example, a category with three tools becomes a split button with three
                // drop-down items, and a category with one tool becomes a plain button without a
                // list.
                if (category.ButtonCounts > 1)
                {
                    ToolStripSplitButton split = new ToolStripSplitButton();
                    foreach (ToolButtonItem item in category)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem(item.DisplayName, item.Image);
                        // The item's Tag holds the tool's action, which OnToolItemClicked reads
                        // back.
                        menuItem.Tag = item.Action;
                        menuItem.Click += OnToolItemClicked;
                        split.DropDownItems.Add(menuItem);
                    }
                    // Clicking the split button's main part pushes the category; the arrow opens
                    // the list.
                    split.ButtonClick += OnCategoryButtonClicked;
                    btn = split;
                }
                else
                {
                    ToolStripButton button = new ToolStripButton();
                    button.Click += OnCategoryButtonClicked;
                    btn = button;
                }
                btn.Name = category.ButtonCategoryType.ToString();
                // The category type in Tag is what CurrentCategoryType and OnToolItemClicked read
                // back.
                btn.Tag = category.ButtonCategoryType;
                btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // With scaling off, images are drawn at their own size rather than at the strip's
                // 24 by 24.
                btn.ImageScaling = ToolStripItemImageScaling.None;
                _vCategoryButtons[category.ButtonCategoryType] = btn;
                _toolStrip.Items.Add(btn);
            }
        }

        internal void SetButtonImage(ButtonCategoryType type, Image img, string name)
        {
            ToolStripItem btn;
            // A type without a button is ignored.
            if (_vCategoryButtons.TryGetValue(type, out btn))
            {
                btn.Image = img;
                btn.ToolTipText = name;
                btn.Text = name;
                // Without an image the name is shown, so the tool stays recognisable.
                btn.DisplayStyle = img != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            }
        }

        /// <summary>
        /// Pushes the button of the category and reports the new selection.
        /// </summary>
        internal void PushCategory(ButtonCategoryType type)
        {
            ToolStripItem btn;
            if (_vCategoryButtons.TryGetValue(type, out btn))
            {
                PushButton(btn);
            }
        }

        private void PushButton(ToolStripItem btn)
        {
            // Unpushing first lets the same button be pushed again, and the event is fired even
            // when the selection did not change.
            SetPushed(_pushedButton, false);
            _pushedButton = btn;
            SetPushed(_pushedButton, true);
            if (_agent != null)
            {
                _agent.FireSelectedButtonChangedEvent();
            }
        }

        private static void SetPushed(ToolStripItem btn, bool pushed)
        {
            // Split buttons have no Checked state, so a highlight colour marks them instead, and
            // Color.Empty returns them to the strip's own colour.
            ToolStripButton button = btn as ToolStripButton;
            if (button != null)
            {
                button.Checked = pushed;
            }
            else if (btn != null)
            {
                btn.BackColor = pushed ? SystemColors.GradientActiveCaption : Color.Empty;
            }
        }

        public ButtonCategoryType CurrentCategoryType
        {
            get
            {
                // Unknown when nothing is pushed.
                if (_pushedButton == null)
                {
                    return ButtonCategoryType.Unknown;
                }
                // Checked before the Tag is read, so an extended button reports Extended whatever
                // its Tag holds.
                if (_extendedButtonsController.ContainsButton(_pushedButton))
                {
                    return ButtonCategoryType.Extended;
                }
                return (ButtonCategoryType)_pushedButton.Tag;
            }
        }

        public Guid CurrentExtendedButtonCategoryID
        {
            get
            {
                if (_pushedButton != null && _extendedButtonsController.ContainsButton(_pushedButton))
                {
                    return _extendedButtonsController.GetCategoryIDForButton(_pushedButton);
                }
                // Empty when nothing is pushed or when a built-in category button is pushed.
                return Guid.Empty;
            }
        }

        public Color ToolboxBackColor
        {
            get { return _toolStrip.BackColor; }
            set { _toolStrip.BackColor = value; }
        }

        #region IMainToolbox

        public IExtendedButtonsProvider ExtendedButtonsProvider
        {
            set { _extendedButtonsProvider = value; }
        }

        public void SetupExtendedButtons()
        {
            // Must be read before the rebuild, since afterwards the controller no longer knows the
            // old button.
            bool extendedPushed = _pushedButton != null && _extendedButtonsController.ContainsButton(_pushedButton);
            _extendedButtonsController.SetupExtendedButtons(_extendedButtonsProvider);
            // The pushed extended button is gone after a rebuild, so the select tool takes over.
            if (extendedPushed)
            {
                // Cleared so PushButton does not try to unpush the removed button; SetPushed
                // ignores null.
                _pushedButton = null;
                PushCategory(ButtonCategoryType.Select);
            }
        }

        /// <summary>
        /// Split buttons get ButtonClick and DropDownItemClicked instead of Click, so a picked item
        /// goes to OnExtendedItemClicked; RemoveEventForButton detaches exactly these handlers.
        /// </summary>
        public void HookupEventForButton(ToolStripItem item)
        {
            ToolStripSplitButton split = item as ToolStripSplitButton;
            if (split != null)
            {
                split.ButtonClick += OnExtendedButtonClicked;
                split.DropDownItemClicked += OnExtendedItemClicked;
                return;
            }
            item.Click += OnExtendedButtonClicked;
        }

        public void RemoveEventForButton(ToolStripItem item)
        {
            ToolStripSplitButton split = item as ToolStripSplitButton;
            if (split != null)
            {
                split.ButtonClick -= OnExtendedButtonClicked;
                split.DropDownItemClicked -= OnExtendedItemClicked;
                return;
            }
            item.Click -= OnExtendedButtonClicked;
        }

        public void EnableCategoryButton(ButtonCategoryType type, bool bEnabled)
        {
            if (type == ButtonCategoryType.Extended)
            {
                // Extended is one type shared by every custom button, so all of them are switched
                // together.
                for (int i = 0; i < _extendedButtonsController.Count; i++)
                {
                    _extendedButtonsController[i].Enabled = bEnabled;
                }
                return;
            }
            ToolStripItem btn;
            if (_vCategoryButtons.TryGetValue(type, out btn))
            {
                btn.Enabled = bEnabled;
            }
        }

        #endregion

        private void OnCategoryButtonClicked(object sender, EventArgs e)
        {
            try
            {
                PushButton(sender as ToolStripItem);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Mono hands a split button the mouse in the strip's coordinates but keeps its arrow's
        /// bounds at the strip's top, so in this vertical strip only the topmost arrow opened its
        /// list by itself; the click on any other group's arrow reaches the strip and opens it here.
        /// </summary>
        private void OnToolStripMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ToolStripSplitButton split = _toolStrip.GetItemAt(e.Location) as ToolStripSplitButton;
                // The X test places the click in the arrow column, and the Contains test leaves
                // out the arrow whose bounds match, which opens by itself, so no list is opened
                // twice.
                if (split != null && split.Enabled && e.X >= split.DropDownButtonBounds.Left && !split.DropDownButtonBounds.Contains(e.Location))
                {
                    split.ShowDropDown();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnToolItemClicked(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                // A drop-down item's OwnerItem is the split button that holds it, and that
                // button's Tag is the category type.
                ToolStripItem owner = menuItem.OwnerItem;
                ButtonCategoryType type = (ButtonCategoryType)owner.Tag;
                if (_manager != null)
                {
                    // The picked action is stored through the manager as the category's default
                    // before the button is pushed.
                    _manager.SetDefaultAction(type, (ImageActionType)menuItem.Tag);
                }
                PushButton(owner);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The item picked from a custom category's list becomes the category's default, is shown
        /// on its button and the button is pushed, so the item is drawn next.
        /// </summary>
        private void OnExtendedItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ToolStripItem owner = sender as ToolStripItem;
                bool changed;
                // The clicked item's Tag holds an ExtendedButtonInfo whose ID picks the new
                // default; the changed flag is not used.
                _extendedButtonsController.SetDefaultButton(owner, ((ExtendedButtonInfo)e.ClickedItem.Tag).ID, out changed);
                PushButton(owner);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnExtendedButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Plain extended buttons and the main part of extended split buttons both arrive
                // here.
                PushButton(sender as ToolStripItem);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
