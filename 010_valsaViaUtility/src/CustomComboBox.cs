/*
 * An owner-drawn ComboBox that draws its own item text and reports which dropdown row is
 * highlighted. OnDrawItem paints the edit area with DrawStringInRegion and paints dropdown rows
 * with the standard background plus text. Each time a row is drawn in the selected state, it
 * stores that index and raises HighLightedItemChanged. The constructor sets the owner-draw mode,
 * keeps items unsorted and allows up to 20 visible dropdown rows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    public class CustomComboBox : ComboBox
    {
        const int MAX_ITEM_COUNT = 20;

        public event EventHandler HighLightedItemChanged;

        int _currentHighLightedIndex = -1;

        public CustomComboBox()
            : base()
        {
            // With IntegralHeight off, the dropdown is not resized to show only whole items.
            IntegralHeight = false;
            Sorted = false;
            DrawMode = DrawMode.OwnerDrawFixed;
            MaxDropDownItems = MAX_ITEM_COUNT;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool bHighLighted = false;
            // 不考虑有负项的情况
            if (e.Index < 0)
                return;
            Color cr;

            // Get the text to draw for the given item 
            string strItemText = GetItemText(e.Index);

            // Determine if the item is currently highlighted
            bHighLighted = (e.State & DrawItemState.Selected) != 0;

            // Drawing the text in the edit window of the combobox 
            // 选择后，上面显示的文字。
            if ((e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                // Returns early, so painting the edit portion never raises HighLightedItemChanged.
                DrawStringInRegion(e.Graphics, bHighLighted, e.Bounds, strItemText);
                base.OnDrawItem(e);
                return;
            }

            // Drawing the background 
            e.DrawBackground();

            // Drawing the text in the dropdown 
            cr = bHighLighted ? SystemColors.HighlightText : SystemColors.WindowText;
            DrawString(e.Graphics, Font, strItemText, e.Bounds.X, e.Bounds.Y, cr);
            // The event fires on every selected-state paint, so repainting the same highlighted
            // row raises it again.
            if (bHighLighted)
            {
                FireEvent_HighLightedItemChanged(e.Index);
            }
            base.OnDrawItem(e);
        }

        #region public methods

        public string GetItemText(int index)
        {
            string strReturn = "";
            // An out-of-range index yields an empty string instead of throwing.
            if (index >= 0 && index < Items.Count)
            {
                strReturn = Items[index].ToString();
            }
            return strReturn;
        }

        /// <summary>
        /// Stays -1 until a dropdown row is first drawn highlighted. After that it keeps the last
        /// such index, even after the list closes.
        /// </summary>
        public int CurrentHighLightedItemIndex
        {
            get { return _currentHighLightedIndex; }
        }

        #endregion

        #region private methods
        void FillRectangle(Graphics g, int x, int y, int width, int height, Color cr)
        {
            using (Brush br = new SolidBrush(cr))
            {
                g.FillRectangle(br, x, y, width, height);
            }

        }

        void DrawString(Graphics g, Font ft, string strTxt, int x, int y, Color cr)
        {
            using (Brush br = new SolidBrush(cr))
            {
                g.DrawString(strTxt, ft, br, (float)x, (float)y);
            }
        }

        /// <summary>
        /// The whole rectangle is filled before the text, so earlier drawing in the edit area is
        /// covered. bFocused picks the highlight or the window colours.
        /// </summary>
        void DrawStringInRegion(Graphics g, bool bFocused, Rectangle r, string s)
        {
            if (bFocused)
            {
                FillRectangle(g, r.X, r.Y, r.Width, r.Height, SystemColors.Highlight);
                DrawString(g, Font, s, r.X, r.Y, SystemColors.HighlightText);
            }
            else
            {
                FillRectangle(g, r.X, r.Y, r.Width, r.Height, SystemColors.Window);
                DrawString(g, Font, s, r.X, r.Y, SystemColors.WindowText);
            }
        }

        private void FireEvent_HighLightedItemChanged(int indexHighLightedItem)
        {
            _currentHighLightedIndex = indexHighLightedItem;
            if (HighLightedItemChanged != null)
            {
                EventArgs arg = new EventArgs();
                HighLightedItemChanged(this, arg);
            }
        }

        #endregion
    }


}
