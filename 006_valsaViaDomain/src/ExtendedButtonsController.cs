/*
 * Builds one toolstrip item per category of an IExtendedButtonsProvider, stores the category info
 * in each item's Tag, and keeps the items in _vButtons so they can later be unhooked, removed and
 * disposed. SetupExtendedButtons clears the previous items, then creates and adds the new ones,
 * and only afterwards has the toolbox hook their events. The query methods and SetDefaultButton
 * read the category back from Tag and pass its ID to the provider.
 */
using valsaVia.Interface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace valsaVia.Domain
{
    /// <summary>
    /// Maintains the extended category buttons shown on the main toolstrip.
    /// </summary>
    class ExtendedButtonsController
    {
        #region Members
        /// <summary>
        /// Collection of buttons added to main tool.
        /// </summary>
        List<ToolStripItem> _vButtons;

        ToolStrip _toolstrip;
        IMainToolbox _mainToolboxControl;

        /// <summary>
        /// Set by every SetupExtendedButtons call, including with null, so the queries below return
        /// 0 or Guid.Empty after an empty setup.
        /// </summary>
        IExtendedButtonsProvider _extendedButtons;
        #endregion

        public ExtendedButtonsController(IMainToolbox mainToolboxControl, ToolStrip toolstrip)
        {
            _vButtons = new List<ToolStripItem>();
            _mainToolboxControl = mainToolboxControl;
            _toolstrip = toolstrip;
        }

        public void Clear()
        {
            // Events are revoked first, while _vButtons still lists every item that was hooked.
            RevokeEventForButtons();

            // Only SetupExtendedButtons adds to _vButtons: buttons and split buttons.
            foreach (ToolStripItem b in _vButtons)
            {
                _toolstrip.Items.Remove(b);
                b.Dispose();
            }
            _vButtons.Clear();
        }

        public void SetupExtendedButtons(IExtendedButtonsProvider extendedButtons)
        {
            _extendedButtons = extendedButtons;

            Clear();

            // With no provider or zero categories, the strip is left with no extended items at
            // all.
            if (extendedButtons == null || extendedButtons.CategoryCount <= 0)
                return;

            int iButtonIndex = 0;

            foreach (ExtendedButtonCategoryInfo cat in extendedButtons)
            {
                /* Create the buttons and add fixed properties */
                // A category with several items is a split button like the fixed groups; its list
                // offers the items.
                ToolStripItem btnNew = extendedButtons.GetButtonNumForCategory(cat.ID) > 1 ? new ToolStripSplitButton() : (ToolStripItem)new ToolStripButton();
                // The counter restarts at 0 on each setup, so the names run Extended0, Extended1
                // and so on in category order.
                btnNew.Name = string.Format("Extended{0}", iButtonIndex++);
                btnNew.Size = new Size(27, 25);
                // Sized by the toolstrip like the category buttons: under Mono a fixed-size button in
                // the vertical toolbox draws its frame at 27 pixels but its image across the strip.
                btnNew.AutoSize = true;
                btnNew.ImageScaling = ToolStripItemImageScaling.None;
                btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnNew.Tag = cat;
                // This has to follow the Tag assignment, because the image and tooltip are looked
                // up from the category info in Tag.
                SetImageAndTextForCatButton(btnNew);
                ToolStripSplitButton split = btnNew as ToolStripSplitButton;
                if (split != null)
                {
                    foreach (ExtendedButtonInfo child in extendedButtons.GetButtonsForCategory(cat.ID))
                    {
                        // The item's info in Tag tells which item the pick makes the default.
                        split.DropDownItems.Add(child.Name, extendedButtons.GetImageForButton(child.ID)).Tag = child;
                    }
                }

                _toolstrip.Items.Add(btnNew);

                _vButtons.Add(btnNew);
            }

            // Hooking happens after the loop, so the toolbox sees items that are already on the
            // strip.
            HookupEventForButtons();
        }
        #region Properties
        public int Count => _vButtons.Count;

        /// <summary>
        /// Indexes follow creation order, which is the provider's category order.
        /// </summary>
        public ToolStripItem this[int index] => _vButtons[index];

        #endregion

        public int GetButtonNumForCategory(ToolStripItem btn)
        {
            if (btn == null)
                return 0;

            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            if (info == null || _extendedButtons == null)
                return 0;

            return _extendedButtons.GetButtonNumForCategory(info.ID);
        }

        public Guid GetCategoryIDForButton(ToolStripItem btn)
        {
            if (btn == null)
                return Guid.Empty;

            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            // Returns Guid.Empty when no provider is set, even if the item still carries category
            // info.
            if (info == null || _extendedButtons == null)
                return Guid.Empty;

            return info.ID;
        }

        public bool ContainsButton(ToolStripItem btn)
        {
            return _vButtons.Contains(btn);
        }

        /// <summary>
        /// bChanged becomes true only when the provider's current default differs from
        /// idItemButton. In that case the new default is stored and the category item's image and
        /// tooltip are refreshed. Passing the current default changes nothing. Items without
        /// category info in Tag are ignored.
        /// </summary>
        public void SetDefaultButton(ToolStripItem btnCategory, Guid idItemButton, out bool bChanged)
        {
            bChanged = false;

            ExtendedButtonCategoryInfo info = btnCategory.Tag as ExtendedButtonCategoryInfo;
            if (info != null)
            {
                Guid idCategory = info.ID;
                if (!_extendedButtons.GetDefaultButton(idCategory).Equals(idItemButton))
                {
                    _extendedButtons.SetDefaultButton(idCategory, idItemButton);
                    SetImageAndTextForCatButton(btnCategory);
                    bChanged = true;
                }
            }
        }
        /// <summary>
        /// The image and tooltip are asked for by category ID, so after a default change they
        /// reflect whatever the provider now returns for that category.
        /// </summary>
        void SetImageAndTextForCatButton(ToolStripItem btn)
        {
            if (btn == null)
                return;

            ExtendedButtonCategoryInfo info = btn.Tag as ExtendedButtonCategoryInfo;
            if (info == null)
                return;

            btn.Image = _extendedButtons.GetImageForCategory(info.ID);
            btn.ToolTipText = _extendedButtons.GetDisplayTextForCategory(info.ID);
        }
        void HookupEventForButtons()
        {
            foreach (ToolStripItem b in _vButtons)
            {
                _mainToolboxControl.HookupEventForButton(b);
            }
        }

        /// <summary>
        /// Uses the toolbox's own removal call for each tracked item, mirroring
        /// HookupEventForButtons.
        /// </summary>
        void RevokeEventForButtons()
        {
            foreach (ToolStripItem b in _vButtons)
            {
                _mainToolboxControl.RemoveEventForButton(b);
            }
        }
    }
}
