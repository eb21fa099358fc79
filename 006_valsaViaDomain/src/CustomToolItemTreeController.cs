/*
 * Maps a list of tool item categories onto a WinForms tree with three fixed levels: one root node,
 * category nodes under it, and item nodes under each category. Each category and item node carries
 * its data object in Tag, and CollectDataFromTree rebuilds every category's item list from the
 * order of its child nodes. Adds, renames, moves and removals done through the tree reach the data
 * objects only when the data is collected again. Node kinds come from depth alone through
 * GetTreeNodeType, and the edit methods use that kind to decide what they may touch. Methods that
 * reach the root through GetRootNode need PopluateTree to have run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// 自定义工具箱目录的结构关系
    ///     根
    ///         - 目录1
    ///             - 项目1
    ///             - 项目2
    ///         - 目录2
    ///             - 项目3
    ///             - 项目4
    /// </summary>
    internal class CustomToolItemTreeController : ICustomToolItemSearcher
    {
        /// <summary>
        /// Image list indexes, set as both ImageIndex and SelectedImageIndex so a node keeps the
        /// same icon when it is selected.
        /// </summary>
        private const int CategoriesIconIndex = 0;
        private const int CategoryIconIndex = 1;
        private const int ItemIconIndex = 2;

        private TreeView _tree = null;
        public CustomToolItemTreeController(TreeView tree)
        {
            _tree = tree;
        }


        /// <summary>
        /// 向目录树添加数据
        /// </summary>
        public void PopluateTree(List<CustomToolItemCategory> lst)
        {
            _tree.BeginUpdate();

            try
            {
                // Clearing first leaves exactly one top-level node, which GetRootNode reads as
                // Nodes[0].
                _tree.Nodes.Clear();
                //添加根
                TreeNode nodeRoot = _tree.Nodes.Add(Properties.Resources.CustomToolItemTreeController_Collections);
                nodeRoot.ImageIndex = CategoriesIconIndex;
                nodeRoot.SelectedImageIndex = CategoriesIconIndex;


                // A null list gives a tree that holds only the root.
                if (lst != null)
                {
                    foreach (CustomToolItemCategory category in lst)
                    {
                        //添加目录
                        AddCategoryNode(category);
                    }
                }

                // With the root selected, AddNewItem returns false until the user selects a
                // category.
                _tree.SelectedNode = nodeRoot;
            }
            finally
            {
                _tree.EndUpdate();
            }
        }


        /// <summary>
        /// 从目录树收集数据
        /// </summary>
        public List<CustomToolItemCategory> CollectDataFromTree()
        {
            List<CustomToolItemCategory> lst = new List<CustomToolItemCategory>();
            // Only direct children of the root are read, and nodes whose Tag is not a category are
            // skipped.
            foreach (TreeNode nodeCategory in GetRootNode().Nodes)
            {
                CustomToolItemCategory category = nodeCategory.Tag as CustomToolItemCategory;
                if (category != null)
                {
                    // The category object from Tag is reused and its contents replaced, so the
                    // list holds the populated instances in tree order; if item B was moved above
                    // A in category X, X now holds B then A.
                    CollectItemFromCategoryNode(nodeCategory, category);
                    lst.Add(category);
                }

            }

            return lst;
        }

        /// <summary>
        /// 得到当前选中的节点的类型
        /// </summary>
        public CustItemTreeNodeType GetCurrentTreeNodeType()
        {
            TreeNode node = _tree.SelectedNode;
            return GetTreeNodeType(node);
        }

        /// <summary>
        /// 得到目录树上某个节点的类型
        /// </summary>
        public CustItemTreeNodeType GetTreeNodeType(TreeNode node)
        {
            // With nothing selected the type is Unknown, which every caller treats as "not
            // allowed".
            if (node == null)
            {
                return CustItemTreeNodeType.Unknown;
            }

            // Any top-level node counts as the root level.
            if (node.Parent == null)
            {
                return CustItemTreeNodeType.Categories;
            }


            // Second level is a category, and the third level or deeper is an item.
            if (node.Parent != null && node.Parent.Parent == null)
            {
                return CustItemTreeNodeType.Category;
            }


            return CustItemTreeNodeType.Item;
        }

        /// <summary>
        /// 检测是否能够拖动选中项
        /// </summary>
        public bool CanDragNode(TreeNode node)
        {
            // Items are the only draggable kind, matching MoveItemToCategory, which only accepts
            // items.
            return GetTreeNodeType(node) == CustItemTreeNodeType.Item;
        }



        /// <summary>
        /// 添加目录
        /// </summary>
        public void AddNewCategory(string name)
        {
            // The name is stored as given, untrimmed, while ContainsCategory compares trimmed
            // names.
            TreeNode nodeRoot = GetRootNode();
            CustomToolItemCategory category = new CustomToolItemCategory();

            category.Name = name;

            TreeNode node = new TreeNode(name);
            node.ImageIndex = CategoryIconIndex;
            node.SelectedImageIndex = CategoryIconIndex;

            // New categories go after the existing ones and start with no items, so collecting the
            // tree yields an empty category for them.
            nodeRoot.Nodes.Add(node);

            node.Tag = category;
            _tree.SelectedNode = node;
        }

        public bool AddNewItem(CustomToolItem item)
        {
            if (item == null)
            {
                return false;
            }

            TreeNode node = _tree.SelectedNode;


            // An item can only be added while a category is selected; with an item selected this
            // returns false instead of using the item's parent category.
            if (GetTreeNodeType(node) != CustItemTreeNodeType.Category)
            {
                return false;
            }

            // The item goes last in the category and becomes the selected node.
            TreeNode nodeAdd = node.Nodes.Add(item.Name);
            nodeAdd.ImageIndex = ItemIconIndex;
            nodeAdd.SelectedImageIndex = ItemIconIndex;
            nodeAdd.Tag = item;

            _tree.SelectedNode = nodeAdd;


            return true;
        }

        public bool RemoveCurrentNode()
        {
            bool ret = false;

            TreeNode node = _tree.SelectedNode;
            // The root stays, like in moving and dragging: collecting the data starts from it.
            if (node != null && GetTreeNodeType(node) != CustItemTreeNodeType.Categories)
            {
                // Removing a node also removes its child nodes, so removing a category drops its
                // items from the collected data. The node removes itself from its parent's
                // collection: the tree's own collection holds only the root.
                node.Remove();
                ret = true;
            }

            return ret;
        }


        public void UpdateCurrentNodeName()
        {
            TreeNode node = _tree.SelectedNode;

            if (node != null)
            {
                // Refreshes the text after the caller has changed the tagged object's Name; the
                // root has no Tag, so its text stays as it is.
                object tag = node.Tag;

                if (tag is CustomToolItem)
                {
                    node.Text = ((CustomToolItem)tag).Name;
                }
                else if (tag is CustomToolItemCategory)
                {
                    node.Text = ((CustomToolItemCategory)tag).Name;
                }
            }
        }

        /// <summary>
        /// 将当前选中的项目向上移动
        /// </summary>
        public void MoveUpCurrentNode()
        {
            TreeNode nodeCurrent = _tree.SelectedNode;
            if (nodeCurrent == null)
            {
                return;
            }

            // The first child has no previous sibling, so it cannot move up and nothing happens.
            TreeNode nodePrev = nodeCurrent.PrevNode;
            if (nodePrev == null)
            {
                return;
            }

            TreeNode nodeParent = nodeCurrent.Parent;
            if (nodeParent == null)
            {
                return;
            }

            CustItemTreeNodeType nodeType = GetTreeNodeType(nodeCurrent);
            // The root is also stopped earlier, because it is the only top-level node and has no
            // previous sibling.
            if (nodeType != CustItemTreeNodeType.Category && nodeType != CustItemTreeNodeType.Item)
            {
                return;
            }



            // The previous sibling's index is read before removal and is not shifted by it,
            // because that sibling lies earlier; with the current node at 2 and the previous at 1,
            // the current node ends at 1 and the previous at 2.
            int idx = nodePrev.Index;
            nodeParent.Nodes.Remove(nodeCurrent);
            nodeParent.Nodes.Insert(idx, nodeCurrent);

            // Selection is set again after the remove and insert so the moved node stays current
            // for repeated moves.
            _tree.SelectedNode = nodeCurrent;
            _tree.Focus();
        }

        /// <summary>
        /// 将当前选中的项目向下移动
        /// </summary>
        public void MoveDownCurrentNode()
        {
            TreeNode nodeCurrent = _tree.SelectedNode;
            if (nodeCurrent == null)
            {
                return;
            }

            // The last child has no next sibling and cannot move down.
            TreeNode nodeNext = nodeCurrent.NextNode;
            if (nodeNext == null)
            {
                return;
            }

            TreeNode nodeParent = nodeCurrent.Parent;
            if (nodeParent == null)
            {
                return;
            }

            CustItemTreeNodeType nodeType = GetTreeNodeType(nodeCurrent);
            if (nodeType != CustItemTreeNodeType.Category && nodeType != CustItemTreeNodeType.Item)
            {
                return;
            }



            // Moves the next sibling above the current node instead; with the current node at 1
            // and the next at 2, the next is inserted at 1 and the current node shifts to 2.
            int idx = nodeCurrent.Index;
            nodeParent.Nodes.Remove(nodeNext);
            nodeParent.Nodes.Insert(idx, nodeNext);

            _tree.SelectedNode = nodeCurrent;
            _tree.Focus();
        }


        /// <summary>
        /// 将项目项移动到目录里
        /// </summary>
        public void MoveItemToCategory(TreeNode nodeItem, TreeNode nodeCategory)
        {

            TreeNode nodeParent = null;
            if (nodeItem == null || nodeCategory == null)
            {
                return;
            }

            if (GetTreeNodeType(nodeItem) != CustItemTreeNodeType.Item ||
                GetTreeNodeType(nodeCategory) != CustItemTreeNodeType.Category)
            {
                return;
            }

            nodeParent = nodeItem.Parent;
            if (nodeParent == null)
            {
                return;
            }

            // Dropping an item on its own category leaves it at its current position.
            if (nodeParent == nodeCategory)
            {
                return;
            }

            nodeParent.Nodes.Remove(nodeItem);
            // A moved item is appended after the target category's existing items.
            nodeCategory.Nodes.Add(nodeItem);

            _tree.SelectedNode = nodeItem;

        }

        #region =====================私有方法====================

        /// <summary>
        /// 得到根节点
        /// </summary>
        private TreeNode GetRootNode()
        {
            // On an empty tree the collection indexer throws, so PopluateTree must have added the
            // root.
            return _tree.Nodes[0];
        }

        private void AddCategoryNode(CustomToolItemCategory category)
        {
            TreeNode nodeRoot = GetRootNode();

            if (category != null)
            {
                TreeNode node = nodeRoot.Nodes.Add(category.Name);
                node.ImageIndex = CategoryIconIndex;
                node.SelectedImageIndex = CategoryIconIndex;

                node.Tag = category;

                // Items are added in the category's enumeration order, which sets the initial
                // order of the child nodes.
                foreach (CustomToolItem item in category)
                {
                    AddItemNode(node, item);
                }
            }
        }

        /// <summary>
        /// 添加项目节点
        /// </summary>
        private void AddItemNode(TreeNode nodeCategory, CustomToolItem item)
        {
            // A null item is skipped, so it will not appear when the data is collected.
            if (nodeCategory == null || item == null)
            {
                return;
            }

            TreeNode nodeAdd = nodeCategory.Nodes.Add(item.Name);
            nodeAdd.ImageIndex = ItemIconIndex;
            nodeAdd.SelectedImageIndex = ItemIconIndex;
            nodeAdd.Tag = item;
        }



        /// <summary>
        /// 从目录收集项目数据
        /// </summary>
        private void CollectItemFromCategoryNode(TreeNode nodeCategory, CustomToolItemCategory category)
        {

            if (nodeCategory == null || category == null)
            {
                return;
            }

            // The category is emptied and refilled from its child nodes, so the tree order
            // replaces the old order; child nodes whose Tag is not an item are dropped.
            category.Clear();

            foreach (TreeNode nodeItem in nodeCategory.Nodes)
            {

                CustomToolItem item = nodeItem.Tag as CustomToolItem;
                if (item != null)
                {
                    category.AddItem(item);
                }
            }
        }

        #endregion

        #region ICustomToolItemSearcher 成员

        public bool ContainsCategory(string name)
        {
            // The name must not be null. Both sides are trimmed and compared case-sensitively, so
            // " Tools " matches "Tools" but not "tools".
            name = name.Trim();

            foreach (TreeNode node in GetRootNode().Nodes)
            {
                CustomToolItemCategory category = node.Tag as CustomToolItemCategory;
                if (category != null && category.Name.Trim().Equals(name))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
