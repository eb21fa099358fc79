/*
 * Edits the categories and custom tool items of the extended toolbox in a dialog, with a tree on
 * the left, a content area on the right and buttons below. CustomToolItemTreeController holds the
 * tree, and each node's Tag holds a category or an item. CustomToolItemContentOrganizer shows the
 * panel that matches the selected node and copies edited values back into an item. _shownNode
 * tracks the node whose values are on screen; its edits are collected into its item before each
 * selection change, on closing and in GetData. SetData fills the tree before the dialog is used,
 * and GetData replaces the caller's categories with those in the tree.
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
    /// Manages the custom tool items of the extended toolbox: a tree of categories and their
    /// items (new category, delete, move up and down), and the settings of the item or category
    /// selected. It works on a copy; GetData hands the result back.
    /// </summary>
    internal class FormExtendedToolboxItems : Form
    {
        private readonly TreeView _tree = new TreeView();
        private readonly Panel _panelContent = new Panel();
        private readonly Panel _panelGroups = new Panel();
        private readonly Panel _panelGroup = new Panel();
        private readonly Panel _panelItem = new Panel();
        private readonly UCCustomToolImageItem _ucImageItem = new UCCustomToolImageItem();
        private readonly UCCustomToolShapeItem _ucShapeItem = new UCCustomToolShapeItem();
        private readonly CustomToolItemTreeController _treeController;
        private readonly CustomToolItemContentOrganizer _organizer;
        /// <summary>
        /// One text input form is shared by every new-category prompt; it is not in Controls, so
        /// Dispose releases it explicitly.
        /// </summary>
        private readonly FormInputSimpleText _frmInput;
        private readonly NewToolBoxItemController _newItemController;
        /// <summary>
        /// The node whose item values are in the content panels; it is null when nothing is shown,
        /// after a delete and after SetData.
        /// </summary>
        private TreeNode _shownNode;

        public FormExtendedToolboxItems(IFileService service, IPicDocument picDoc, DialogFactory dialogFactory,
            Interface.IImageProjectManager projectManager)
        {
            _tree.Location = new Point(8, 8);
            _tree.Size = new Size(240, 330);
            _tree.HideSelection = false;
            // The organizer docks the three panels to fill their parent, so they share one host
            // panel right of the tree instead of filling the form over the tree and the buttons.
            _panelContent.Location = new Point(256, 8);
            _panelContent.Size = new Size(290, 330);
            foreach (Panel panel in new[] { _panelGroups, _panelGroup, _panelItem })
            {
                _panelContent.Controls.Add(panel);
            }
            _panelGroups.Controls.Add(new Label { Text = Properties.Resources.FormExtendedToolboxItems_CategoriesInfo, Dock = DockStyle.Fill });
            _panelGroup.Controls.Add(new Label { Text = Properties.Resources.FormExtendedToolboxItems_CategoryInfo, AutoSize = true });
            _panelItem.Controls.Add(_ucImageItem);
            _panelItem.Controls.Add(_ucShapeItem);
            Button btnNew = new Button { Text = Properties.Resources.FormExtendedToolboxItems_NewCategory, Location = new Point(8, 346), Width = 110 };
            Button btnDelete = new Button { Text = Properties.Resources.Dialog_Delete, Location = new Point(124, 346), Width = 60 };
            Button btnUp = new Button { Text = Properties.Resources.Dialog_Up, Location = new Point(190, 346), Width = 40 };
            Button btnDown = new Button { Text = Properties.Resources.Dialog_Down, Location = new Point(236, 346), Width = 50 };
            // a new image or shape item goes into the selected category
            Button btnNewItem = new Button { Text = Properties.Resources.FormExtendedToolboxItems_NewItem, Location = new Point(292, 346), Width = 92, Enabled = false };
            Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Location = new Point(390, 346) };
            Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(471, 346) };
            Controls.AddRange(new Control[] { _tree, _panelContent, btnNew, btnDelete, btnUp, btnDown, btnNewItem, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(554, 380);
            Text = Properties.Resources.FormExtendedToolboxItems_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _treeController = new CustomToolItemTreeController(_tree);
            _organizer = new CustomToolItemContentOrganizer(_panelGroups, _panelGroup, _panelItem, _ucImageItem, _ucShapeItem);
            _frmInput = new FormInputSimpleText(null);
            _newItemController = new NewToolBoxItemController(service, picDoc, dialogFactory, projectManager, this);
            // BeforeSelect fires while the old node is still selected, so the values on screen go
            // back into the old node's item before ShowNode replaces them.
            _tree.BeforeSelect += (s, e) => CollectShownItem();
            _tree.AfterSelect += (s, e) => ShowNode(e.Node);
            // New items can be added only while a category node is selected.
            _tree.AfterSelect += (s, e) => btnNewItem.Enabled = _treeController.GetTreeNodeType(e.Node) == CustItemTreeNodeType.Category;
            btnNewItem.Click += OnNewItemClick;
            btnNew.Click += OnNewCategoryClick;
            // _shownNode is cleared first so that no later CollectShownItem writes the panel
            // values into the removed node; the node selected afterwards is then shown.
            btnDelete.Click += (s, e) => { _shownNode = null; _treeController.RemoveCurrentNode(); ShowNode(_tree.SelectedNode); };
            btnUp.Click += (s, e) => _treeController.MoveUpCurrentNode();
            btnDown.Click += (s, e) => _treeController.MoveDownCurrentNode();
            // Edits of the item on screen are collected on closing, whether the dialog is closed
            // by OK or Cancel.
            FormClosing += (s, e) => CollectShownItem();
        }

        /// <summary>
        /// Copies of the categories are edited.
        /// </summary>
        public void SetData(CustomToolItemCategories data)
        {
            // The tree is filled with new category objects made by CopyFrom, not with the caller's
            // objects.
            List<CustomToolItemCategory> copies = new List<CustomToolItemCategory>();
            foreach (CustomToolItemCategory category in data)
            {
                CustomToolItemCategory copy = new CustomToolItemCategory();
                copy.CopyFrom(category);
                copies.Add(copy);
            }
            // The nodes of the previous tree are gone, so the old shown node no longer applies.
            _shownNode = null;
            _treeController.PopluateTree(copies);
        }

        public void GetData(CustomToolItemCategories data)
        {
            // Collects first, so edits of the item still on screen are included.
            CollectShownItem();
            // The caller's categories are rebuilt from the tree, in the tree's order.
            data.Clear();
            foreach (CustomToolItemCategory category in _treeController.CollectDataFromTree())
            {
                data.AddCategory(category);
            }
        }

        private void ShowNode(TreeNode node)
        {
            _shownNode = node;
            // With no node, the organizer gets a null tag instead of a category or an item.
            _organizer.OrganizeContent(node != null ? node.Tag : null);
        }

        /// <summary>
        /// The edited values of the item shown go back into it, and its node takes its name.
        /// </summary>
        private void CollectShownItem()
        {
            // Only items are collected; a category node or no node leaves nothing to copy.
            CustomToolItem item = _shownNode != null ? _shownNode.Tag as CustomToolItem : null;
            if (item != null)
            {
                _organizer.CollectItemData(item);
                // The node text follows the item's name, so a rename shows in the tree.
                _shownNode.Text = item.Name;
            }
        }

        private void OnNewCategoryClick(object sender, EventArgs e)
        {
            try
            {
                string name;
                CustomToolItemCategoryNameInputer inputer = new CustomToolItemCategoryNameInputer(_frmInput, _treeController, this);
                // A category with the entered name is added only when the prompt returns true.
                if (inputer.InputNewCategoryName(out name))
                {
                    _treeController.AddNewCategory(name);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnNewItemClick(object sender, EventArgs e)
        {
            try
            {
                CustomToolItem item = _newItemController.CreateNewItem();
                // When the controller returns null, nothing is added to the tree.
                if (item != null)
                {
                    _treeController.AddNewItem(item);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _frmInput.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
