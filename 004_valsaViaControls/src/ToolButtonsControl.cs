using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 工具按钮控件: the drawing toolbox that ToolbarManager drives. It shows one button per tool
    /// category (in the order of the categories given), keeps exactly one of them pushed, and lets
    /// a right click on a category with several tools pick the tool shown on its button. The
    /// buttons of plug-in categories are added after the built-in ones.
    /// </summary>
    public class ToolButtonsControl : UserControl, IToolButtonEventHooker
    {
        private IToolButtonsEventAgent _eventAgent;
        private ToolButtonCategories _categories;
        private readonly ButtonGroupController _buttonGroupController;
        private readonly ToolButtonInfoManager _btnInfoManager;
        private readonly ExtendedButtonsController _extendedButtonsController;
        private readonly PopupMenuManager _popupMenuManager;
        /// <summary>
        /// Category button whose popup menu is open; a menu item click applies to it.
        /// </summary>
        private ToolStripButton _btnWithPopup;

        public ToolButtonsControl()
        {
            InitializeComponent();

            _buttonGroupController = new ButtonGroupController();
            _buttonGroupController.SelectedButtonChanged += OnSelectedButtonChanged;
            _btnInfoManager = new ToolButtonInfoManager();
            _extendedButtonsController = new ExtendedButtonsController(this, _toolStrip);
            _popupMenuManager = new PopupMenuManager(_menuSubButtons, _btnInfoManager, _extendedButtonsController);
            _menuSubButtons.ItemClicked += OnSubButtonMenu_ItemClicked;
        }

        /// <summary>
        /// The agent is told whenever the pushed button or the tool of the pushed category changes.
        /// </summary>
        public void Init(IToolButtonsEventAgent eventAgent)
        {
            _eventAgent = eventAgent;
        }

        /// <summary>
        /// Builds one button per category. The button ids in ButtonGroupController are the
        /// category positions, so the first category (Select) is button 0.
        /// </summary>
        public void SetButtonCategories(ToolButtonCategories categories)
        {
            _categories = categories;
            _popupMenuManager.SetButtonCategories(categories);

            int id = 0;
            foreach (ToolButtonCategory category in categories)
            {
                ToolStripButton btn = new ToolStripButton();
                btn.Name = category.ButtonCategoryType.ToString();
                btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btn.AutoSize = false;
                btn.Size = new Size(27, 25);
                btn.Image = category.DefaultButtonImage;
                btn.ToolTipText = category.DefaultButtonName;
                btn.MouseUp += OnButton_MouseUp;

                _toolStrip.Items.Add(btn);
                _btnInfoManager.AddButtonInfo(btn, category.ButtonCategoryType);
                _buttonGroupController.AddButton(id++, btn);
            }
        }

        public ButtonGroupController ButtonGroupController
        {
            get { return _buttonGroupController; }
        }

        /// <summary>
        /// Category of the pushed button: ExtendedButtonCategory for a plug-in button, Unknown
        /// when none is pushed.
        /// </summary>
        public ButtonCategoryType CurrentCategoryType
        {
            get
            {
                ToolStripButton btn = PushedButton;
                if (btn == null)
                    return ButtonCategoryType.Unknown;
                if (_extendedButtonsController.ContainsButton(btn))
                    return ButtonCategoryType.ExtendedButtonCategory;
                return _btnInfoManager.GetButtonCategoryType(btn);
            }
        }

        /// <summary>
        /// Category ID of the pushed plug-in button, Guid.Empty for a built-in one.
        /// </summary>
        public Guid CurrentExtendedButtonCategoryID
        {
            get { return _extendedButtonsController.GetCategoryIDForButton(PushedButton); }
        }

        public void SetButtonImage(ButtonCategoryType type, Image img, string displayName)
        {
            ToolStripButton btn = _btnInfoManager.SearchButton(type);
            if (btn != null)
            {
                btn.Image = img;
                btn.ToolTipText = displayName;
            }
        }

        public void SetSubButtonNumber(ButtonCategoryType type, int number)
        {
            ButtonItemInfo item = _btnInfoManager.SearchButtonItem(type);
            if (item != null)
                item._numSubButtons = number;
        }

        public void SetupExtendedButtons(IExtenedButtonsProvider extendedButtons)
        {
            _popupMenuManager.SetExtendedButtonsProvider(extendedButtons);
            _extendedButtonsController.SetupExtendedButtons(extendedButtons);
        }

        #region IToolButtonEventHooker

        /// <summary>
        /// Plug-in buttons join the button group after the built-in ones.
        /// </summary>
        public void HookupEventForButton(ToolStripItem item)
        {
            ToolStripButton btn = item as ToolStripButton;
            if (btn == null)
                return;
            _buttonGroupController.AddButton(NextButtonID(), btn);
            btn.MouseUp += OnButton_MouseUp;
        }

        public void RemoveEventForButton(ToolStripItem item)
        {
            ToolStripButton btn = item as ToolStripButton;
            if (btn == null)
                return;
            _buttonGroupController.RemoveButton(btn);
            btn.MouseUp -= OnButton_MouseUp;
        }

        #endregion

        #region private

        private ToolStripButton PushedButton
        {
            get
            {
                foreach (ToolStripItem item in _toolStrip.Items)
                {
                    ToolStripButton btn = item as ToolStripButton;
                    if (btn != null && btn.Checked)
                        return btn;
                }
                return null;
            }
        }

        private int NextButtonID()
        {
            int id = 0;
            foreach (ToolStripItem item in _toolStrip.Items)
            {
                if (item is ToolStripButton)
                    id++;
            }
            return id;
        }

        private void OnSelectedButtonChanged(object sender, EventArgs e)
        {
            try
            {
                if (_eventAgent != null)
                    _eventAgent.FireSelectedButtonChangedEvent();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A right click opens the menu of the category's tools (only when it has more than one).
        /// </summary>
        private void OnButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                    return;
                _btnWithPopup = sender as ToolStripButton;
                _popupMenuManager.ShowPopupMenu(_btnWithPopup);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The chosen tool becomes the default of its category, is shown on the category button,
        /// and the button is pushed.
        /// </summary>
        private void OnSubButtonMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ToolStripButton btn = _btnWithPopup;
                if (btn == null)
                    return;

                if (_btnInfoManager.ContainButton(btn))
                {
                    ToolButtonCategory category = _categories.SearchCategory(_btnInfoManager.GetButtonCategoryType(btn));
                    if (category == null)
                        return;
                    category.DefaultButton = _popupMenuManager.GetActionItem(category, e.ClickedItem);
                    SetButtonImage(category.ButtonCategoryType, category.DefaultButtonImage, category.DefaultButtonName);
                }
                else
                {
                    ExtendedButtonInfo info = e.ClickedItem.Tag as ExtendedButtonInfo;
                    if (info == null)
                        return;
                    bool changed;
                    _extendedButtonsController.SetDefaultButton(btn, info.ID, out changed);
                    if (changed)
                        _toolStrip.Invalidate();
                }

                // Pushing the button tells the agent, also when it was pushed already, so the new
                // tool is taken up.
                _buttonGroupController.ClickOnButton(btn);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region designer

        private System.ComponentModel.IContainer components;
        private ToolStrip _toolStrip;
        private ContextMenuStrip _menuSubButtons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._menuSubButtons = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._toolStrip.Name = "_toolStrip";
            // 
            // _menuSubButtons
            // 
            this._menuSubButtons.Name = "_menuSubButtons";
            // 
            // ToolButtonsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toolStrip);
            this.Name = "ToolButtonsControl";
            this.Size = new System.Drawing.Size(60, 400);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
