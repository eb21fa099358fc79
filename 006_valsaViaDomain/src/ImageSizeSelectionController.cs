/*
 * Fills a button's context menu with display sizes and then page sizes, taken from the application
 * settings, and remembers the one the user clicks. GetSelectedImageSize turns that choice into
 * pixel dimensions and fills the advanced settings with the chosen unit and the screen DPI.
 */
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    class ImageSizeSelectionController : ButtonMenuController
    {
        DisplaySizes _displaySizes;
        PageSizes _pageSizes;
        object _currentItem;

        int _screenDPI;
        
        public ImageSizeSelectionController(RibbonMenuButton btn, ContextMenuStrip menu)
            : base(btn, menu)
        {
            InitMembers();
        }

        /// <summary>
        /// The lists are copied into new objects once, here, so the menu shows the settings as they
        /// were when the controller was built.
        /// </summary>
        private void InitMembers()
        {
            AppSettings appSettings = AppEnvironment.GetInstance().AppSettings;

            _displaySizes = new DisplaySizes();
            _displaySizes.CopyFrom(appSettings.DisplaySizes);

            _pageSizes = new PageSizes();
            _pageSizes.CopyFrom(appSettings.PageSizes);

            // Adding 0.5 before the cast rounds to the nearest integer, so 95.7 becomes 96.
            _screenDPI = (int)(UtilScreen.ScreenDPI + 0.5);

            SetMenuItems();
        }

        /// <summary>
        /// Returns false with width and height 0 when no item has been chosen. Display sizes are
        /// used as pixels unchanged. Page sizes are in inches and are converted at the rounded
        /// screen DPI.
        /// </summary>
        public bool GetSelectedImageSize(out int width, out int height, AdvancedImageSizeSettings advancedSettings)
        {
            bool res = false;
            width = 0;
            height = 0;

            if (_currentItem is DisplaySize)
            {
                DisplaySize size = (_currentItem as DisplaySize);
                width = size.Width;
                height = size.Height;

                advancedSettings.DPI = _screenDPI;
                advancedSettings.PageSizeName = size.Name;
                advancedSettings.PageUnit = DisplayUnit.Pixel;
                advancedSettings.WidthInPageUnit = width;
                advancedSettings.HeightInPageUnit = height;

                res = true;
            }
            else if (_currentItem is PageSize)
            {
                PageSize size = (_currentItem as PageSize);
                width = UnitConverter.InchToPixels(_screenDPI, size.Width);
                height = UnitConverter.InchToPixels(_screenDPI, size.Height); 

                advancedSettings.DPI = _screenDPI;
                advancedSettings.PageSizeName = size.Name;
                advancedSettings.PageUnit = DisplayUnit.Inch;
                advancedSettings.WidthInPageUnit = size.Width;
                advancedSettings.HeightInPageUnit = size.Height;

                res = true;
            }

            return res;
        }

        protected override void SetMenuItems()
        {
            int count1 = _displaySizes.Count;
            int count2 = _pageSizes.Count;
            // With both lists empty the menu is left as it was instead of being cleared.
            if (count1 <= 0 && count2 <= 0)
            {
                return;
            }

            this._menu.SuspendLayout();
            try
            {
                this._menu.Items.Clear();
                int index = 0;

                for (; index < count1; index++)
                {
                    ToolStripMenuItem sender = new ToolStripMenuItem();
                    sender.Text = _displaySizes[index].Name;
                    sender.Tag = _displaySizes[index];
                    this._menu.Items.Add(sender);
                }

                // The separator is added only when both groups exist, so it never ends or starts
                // the menu.
                if (count1 > 0 && count2 > 0)
                {
                    ToolStripSeparator separator = new ToolStripSeparator();
                    this._menu.Items.Add(separator);
                }                

                for (index = 0; index < count2; index++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = _pageSizes[index].Name;
                    item.Tag = _pageSizes[index];
                    this._menu.Items.Add(item);
                }
            }
            finally
            {
                this._menu.ResumeLayout();
            }
        }

        protected override void OnMenuItem_Clicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                int index = GetItemIndex(e.ClickedItem);
                // Each item's Tag holds its size object. An index out of range, or an item with no
                // Tag such as the separator, leaves _currentItem null, and no event fires.
                if (index >= 0 && index < _menu.Items.Count)
                {
                    _currentItem = _menu.Items[index].Tag;
                }
                else
                {
                    _currentItem = null;
                }

                if (_currentItem != null)
                {
                    FireEvent_DataChanged();
                }
            }
            catch (System.Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
    }
}
