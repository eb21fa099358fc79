/*
 * Binds a custom combo box to four arrow-head entries and paints each entry as an image: Unknown
 * with the CapNone picture, SolidArrow, OpenArrow and Circle. It keeps three values: the original
 * one set through the ArrowHeadType property, the committed current selection and a transient
 * value for the entry under the mouse. A user selection raises DataChanged, moving the highlight
 * raises TransientDataChanged, and closing the drop-down on the original value raises
 * DataUnchanged. While the property setter changes the box, _bChangedByCode stops these handlers
 * from reacting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Controls.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    class ArrowHeadChooseController
    {
        #region Events

        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        #endregion

        #region Methods

        public ArrowHeadChooseController(CustomComboBox comboBox,bool isBeginArrowHead)
        {
            _comboBox = comboBox;
            
            // Every row gets the same 22-pixel height, which is the space each centred cap image
            // is drawn into.
            _comboBox.ItemHeight = 22;
            _comboBox.Items.Clear();
            // The four blank strings are only placeholders. The picture comes from _vItems at the
            // same position, so this count must match the four entries added in InitMembers. A
            // type added there without a matching placeholder row never appears in the list.
            _comboBox.Items.Add("         ");
            _comboBox.Items.Add("         ");
            _comboBox.Items.Add("         ");
            _comboBox.Items.Add("         ");
            
            _comboBox.DrawItem += new DrawItemEventHandler(OnComboBox_DrawItem);
            _comboBox.SelectedIndexChanged +=new EventHandler(OnComboBox_SelectedIndexChanged);
            _comboBox.DropDownClosed += new EventHandler(OnComboBox_DropDownClosed);
            _comboBox.HighLightedItemChanged +=new EventHandler(OnComboBox_HighLightedItemChanged);

            _isBeginArrowHead = isBeginArrowHead;

            InitMembers();
        }

        private void InitMembers()
        {
            // The order of the entries fixes the index mapping. Index 0 is Unknown, so the getter
            // reports Unknown both for the first row and for no selection at all (-1).
            _vItems = new List<SimpleArrowHeadItem>();

            SimpleArrowHeadItem item = new SimpleArrowHeadItem();
            item._type = ArrowHeadType.Unknown;
            item._img = Resources.CapNone;
            _vItems.Add(item);

            item = new SimpleArrowHeadItem();
            item._type = ArrowHeadType.SolidArrow;
            item._img = Resources.CapSolidArrow;
            _vItems.Add(item);

            item = new SimpleArrowHeadItem();
            item._type = ArrowHeadType.OpenArrow;
            item._img = Resources.CapOpenArrow;
            _vItems.Add(item);

            item = new SimpleArrowHeadItem();
            item._type = ArrowHeadType.Circle;
            item._img = Resources.CapCircle;
            _vItems.Add(item);
        }

        /// <summary>
        /// This helper draws a cap image for a given type outside the combo box. A type not in
        /// _vItems has no image and draws nothing. An end cap goes through the horizontal-flip
        /// helper; a begin cap is drawn as stored.
        /// </summary>
        public void DrawArrowHead(Graphics g, Rectangle r, ArrowHeadType typeArrowHead, bool bAtBegin)
        {
            Image img = GetImageForCap(typeArrowHead);
            if (img == null)
                return;

            if (bAtBegin)
            {
                UtilDrawing.DrawImageAtCenter(g, img, r);
            }
            else
            {
                UtilDrawing.DrawHFlipImageAtCenter(g, img, r);
            }
        }

        //注意使用场合：元素参数改变而导致的界面更新
        public ArrowHeadType ArrowHeadType
        {
            get
            {
                // SelectedIndex is -1 when nothing is selected, which falls through to Unknown.
                int selectedIndex = _comboBox.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < _vItems.Count)
                    return _vItems[selectedIndex]._type;
                return ArrowHeadType.Unknown;
            }

            set 
            {
                // The flag is raised before SelectedIndex is assigned, so the SelectedIndexChanged
                // handler returns early and this code-driven change raises no DataChanged. The
                // finally block clears the flag even if the assignment throws.
                _bChangedByCode = true;
                try
                {
                    // A type missing from _vItems gives -1, which clears the selection.
                    int index = GetArrowHeadIndex(value);
                    _comboBox.SelectedIndex = index;

                    // All three values become the new baseline that DropDownClosed compares
                    // against.
                    _originalArrowHead = value;
                    _currentArrowHead = value;
                    _transientArrowHead = value;
                }
                finally
                {
                    _bChangedByCode = false;
                }
            }
        }

        public ArrowHeadType TransientArrowHeadType
        {
            get
            {
                // While the list is open this is the highlighted entry; otherwise it equals the
                // committed value.
                return _transientArrowHead;
            }
        }

        private Image GetImageByIndex(int index)
        {
            // Out-of-range indexes, such as -1, return null instead of throwing.
            if (index >= 0 && index < _vItems.Count)
                return _vItems[index]._img;
            return null;
        }

        private int GetArrowHeadIndex(ArrowHeadType type)
        {
            int count = _vItems.Count;
            // This is a linear search that returns the first match, or -1 if there is none.
            for (int i = 0; i < count; i++)
            {
                if (_vItems[i]._type == type)
                {
                    return i;
                }
            }
            return -1;
        }

        private ArrowHeadType GetArrowTypeByIndex(int index)
        {
            if (index >= 0 && index < _vItems.Count)
                return _vItems[index]._type;
            return ArrowHeadType.Unknown;
        }

        private Image GetImageForCap(ArrowHeadType type)
        {
            foreach (SimpleArrowHeadItem sai in _vItems)
            {
                if(sai._type == type)
                {
                    return sai._img;
                }
            }
            return null;
        }

        private void UpdateCurrentArrowType()
        {
            // The selection is committed and the preview is reset to it, so after the list closes
            // the transient value no longer shows a hovered entry.
            int index = _comboBox.SelectedIndex;
            _currentArrowHead = GetArrowTypeByIndex(index);
            _transientArrowHead = _currentArrowHead;
        }

        #endregion

        #region Windows Event Handlers

        private void OnComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Rectangle rect = e.Bounds;
                Graphics g = e.Graphics;

                // Only the focused row gets the highlight colour; every other row is filled with
                // the window colour before its image is drawn.
                bool hasFocus = ((e.State & DrawItemState.Focus) != 0);
                Color backColor = hasFocus ? SystemColors.Highlight : SystemColors.Window;
                UtilDrawing.FillRectangle(g, rect, backColor);

                Image img = GetImageByIndex(e.Index);
                if (_isBeginArrowHead)
                {
                    UtilDrawing.DrawImageAtCenter(g, img, rect);
                }
                else 
                {
                    UtilDrawing.DrawHFlipImageAtCenter(g, img, rect);
                }               
            }
            catch (Exception ex)
            {
                // Painting errors are only logged, while the other handlers call ShowError.
                LogHelper.LogError(ex);
            }
        }

        //数据变更，需要由开起者触发数据变更命令
        private void OnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes made by the ArrowHeadType setter return here without firing events.
                if (_bChangedByCode)
                    return;
                UpdateCurrentArrowType();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        //修改临时属性，为了更新界面
        private void OnComboBox_HighLightedItemChanged(object sender, EventArgs e)
        {
            if (_bChangedByCode)
                return;
            try
            {
                // The combo box reports which entry the mouse is over. An index outside _vItems
                // turns the preview into Unknown.
                int index = _comboBox.CurrentHighLightedItemIndex;
                _transientArrowHead = GetArrowTypeByIndex(index);
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        //用户选择数据，但可能未发生变诶
        private void OnComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (_bChangedByCode)
                return;
            try
            {
                UpdateCurrentArrowType();
                // DataUnchanged fires only when the closed list ends on the original value.
                // Example: the original is SolidArrow, the user hovers Circle and closes without
                // clicking. The index stays 1, so current is SolidArrow, the transient value
                // resets to SolidArrow and DataUnchanged fires. When the values differ, nothing
                // fires here because SelectedIndexChanged already raised DataChanged.
                if (_currentArrowHead == _originalArrowHead)
                {
                    FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region Fire Events

        private void FireEvent_TransientDataChanged()
        {
            // Each event is raised only if someone subscribed, and each call gets a new EventArgs.
            if (TransientDataChanged != null)
                TransientDataChanged(this, new EventArgs());
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
                DataUnchanged(this, new EventArgs());
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// _originalArrowHead changes only through the ArrowHeadType setter. _currentArrowHead
        /// follows user selections, and _transientArrowHead follows the highlight.
        /// </summary>
        private ArrowHeadType _originalArrowHead = ArrowHeadType.Unknown;
        private ArrowHeadType _currentArrowHead = ArrowHeadType.Unknown;
        private ArrowHeadType _transientArrowHead = ArrowHeadType.Unknown;

        private List<SimpleArrowHeadItem> _vItems;
        private CustomComboBox _comboBox;

        private bool _isBeginArrowHead = false;
        /// <summary>
        /// This flag is true only inside the ArrowHeadType setter.
        /// </summary>
        private bool _bChangedByCode = false;

        #endregion
    }
}
