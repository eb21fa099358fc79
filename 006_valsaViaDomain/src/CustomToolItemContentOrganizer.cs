/*
 * Switches one screen area between three overlapping panels, a list of groups, a single group and
 * an item editor, depending on what kind of object is selected. Inside the item panel it shows
 * either an image-processing editor or a shape-fill editor. OrganizeContent picks the view.
 * ShowItem loads the item into the matching editor through SetData, and CollectItemData later
 * reads edited values back through GetData on the editor for that same item type.
 */
using valsaVia.Interface;
using System;
using System.Windows.Forms;

namespace valsaVia.Domain
{
    internal class CustomToolItemContentOrganizer
    {
        /// <summary>
        /// Every panel and editor is docked to Fill so they stack in the same space and visibility
        /// alone decides what shows. Both editors start hidden until ShowItem chooses one.
        /// </summary>
        public CustomToolItemContentOrganizer(Panel panelGroups,Panel panelGroup ,Panel panelItem, UCCustomToolImageItem ucImageItem, UCCustomToolShapeItem ucShapeItem)
        {
            _panelGroups = panelGroups;
            _panelGroup = panelGroup;
            _panelItem = panelItem;


            _panelGroups.Dock = DockStyle.Fill;
            _panelGroup.Dock = DockStyle.Fill;
            _panelItem.Dock = DockStyle.Fill;

            _ucShapeItem = ucShapeItem;
            _ucShapeItem.Dock = DockStyle.Fill;
            _ucShapeItem.Visible = false;

            _ucImageItem = ucImageItem;
            _ucImageItem.Dock = DockStyle.Fill;
            _ucImageItem.Visible = false;
        }

        private Panel _panelGroups;
        private Panel _panelGroup;
        private Panel _panelItem;
        private UCCustomToolShapeItem _ucShapeItem;
        private UCCustomToolImageItem _ucImageItem;

        public void OrganizeContent(object obj)
        {
            if(obj == null){
                ShowGroups();
                return;
            }

            Type type = obj.GetType();
            // The check compares exact types, so a subclass of CustomToolItem goes to ShowGroups,
            // not ShowItem.
            if (type == typeof(valsaVia.Interface.CustomToolItem)) {
                ShowItem(obj as valsaVia.Interface.CustomToolItem);
                return;
            }
            else if (type == typeof(valsaVia.Controls.CustomToolItemCategory)) {
                ShowGroup();
                return;
            }

            ShowGroups();
        }

        /// <summary>
        /// Unlike the Show methods, which always leave exactly one panel visible, this hides all
        /// three.
        /// </summary>
        public void Clear()
        {
            _panelGroup.Visible = false;
            _panelItem.Visible = false;
            _panelGroups.Visible = false;
        }

        public void CollectItemData(valsaVia.Interface.CustomToolItem item)
        {
            if (item == null) return;

            // For item types other than ImageProcess and ShapeFill, nothing is collected.
            switch (item.ItemType)
            {
                case ExtendedToolboxItemType.ImageProcess:
                    _ucImageItem.GetData(item);
                    break;
                case ExtendedToolboxItemType.ShapeFill:
                    _ucShapeItem.GetData(item);
                    break;
                default:
                    break;
            }
        }

        private void ShowGroups()
        {
            _panelGroup.Visible = false;
            _panelItem.Visible = false;
            _panelGroups.Visible = true;
        }

        private void ShowGroup()
        {
            _panelGroups.Visible = false;
            _panelItem.Visible = false;
            _panelGroup.Visible = true;
        }

        private void ShowItem(valsaVia.Interface.CustomToolItem data)
        {
            _panelGroups.Visible = false;
            _panelGroup.Visible = false;
            _panelItem.Visible = true;

            // For any other item type the item panel is shown but neither editor's visibility
            // changes, so whichever editor was showing before stays visible.
            switch (data.ItemType)
            {
                case ExtendedToolboxItemType.ImageProcess:
                    _ucShapeItem.Visible = false;
                    _ucImageItem.Visible = true;
                    _ucImageItem.SetData(data);
                    break;
                case ExtendedToolboxItemType.ShapeFill:
                    _ucImageItem.Visible = false;
                    _ucShapeItem.Visible = true;
                    _ucShapeItem.SetData(data);
                    break;
                default:
                    break;
            }
        }
    }
}
