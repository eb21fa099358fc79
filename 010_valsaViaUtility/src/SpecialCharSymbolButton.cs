/*
 * A gallery drop-down button for special characters. Its menu has an extra "More" item that opens
 * the full symbol dialog. A symbol picked in that dialog is held and takes precedence over the
 * gallery selection. TryGetSelectedSymbol hands it out once and then clears it, so the next call
 * falls back to the gallery index. InitWithSymbols fills the gallery from settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class SpecialCharSymbolButton : SelectGalleryItemButton
    {
        private char _selectedSymbolWithDialog;
        /// <summary>
        /// Set when the dialog returns OK and cleared after the first read in TryGetSelectedSymbol.
        /// </summary>
        private bool _selectedSymbolWithDialogValid;
        private SpecialCharSymbolDisplayer _specialCharSymbolDisplayer;

        public SpecialCharSymbolButton()
        {
            _selectedSymbolWithDialog = '\0';
            _selectedSymbolWithDialogValid = false;

            _specialCharSymbolDisplayer = new SpecialCharSymbolDisplayer();
            Init(_specialCharSymbolDisplayer);
        }
        
        protected override void AddNormalMenuItems(ContextMenuStrip menu, 
            int preferedItemWidth)
        {
            // 分隔符
            ToolStripSeparator theNewSeparator = new ToolStripSeparator();

            // 菜单“More ...”
            ToolStripMenuItem itemMoreSymbol = new ToolStripMenuItem(Properties.Resources.SpecialCharSymbolButton_MoreSymbols);
            // AutoSize is off so that the fixed height of 24 and the width passed in are kept.
            itemMoreSymbol.AutoSize = false;
            itemMoreSymbol.Height = 24;
            itemMoreSymbol.Width = preferedItemWidth;
            itemMoreSymbol.Click += itemMoreSymbol_Click;

            // 添加项
            menu.Items.AddRange(new ToolStripItem[]{
                    theNewSeparator, itemMoreSymbol}
                );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_specialCharSymbolDisplayer != null))
            {
                // The button owns the displayer it created, so it frees it before the base class
                // disposes.
                _specialCharSymbolDisplayer.Dispose();
                _specialCharSymbolDisplayer = null;
            }

            base.Dispose(disposing);
        }

        private void itemMoreSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormChooseSpecialCharSymbol frm = new FormChooseSpecialCharSymbol())
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        _selectedSymbolWithDialog = frm.GetCurrentSymbol();
                        _selectedSymbolWithDialogValid = true;
                        // Raised only after OK, once the symbol and its flag are stored, so a
                        // handler that calls TryGetSelectedSymbol gets the dialog's symbol.
                        FireEvent_DataChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 使用指定数据来初始化唯一值
        /// </summary>
        /// <param name="specialCharSymbols"></param>
        public void InitWithSymbols(ISpecialCharSymbolSettings specialCharSymbols)
        {
            // A null argument leaves the current items and tooltip setting unchanged.
            if (specialCharSymbols != null)
            {
                _specialCharSymbolDisplayer.SetOriginalData(specialCharSymbols.Items);
                this.ShowItemToolTip = specialCharSymbols.ShowNameAsHint;
            }
        }

        public bool TryGetSelectedSymbol(out char c)
        {
            bool success = false;
            c = '\0';

            if (_selectedSymbolWithDialogValid)
            {
                c = _selectedSymbolWithDialog;
                _selectedSymbolWithDialogValid = false;
                success = true;
            }
            else
            {
                // Used only when no unread dialog symbol is waiting. An invalid index returns
                // false with c set to '\0'.
                int selectedIndex = this.GetData();
                if (_specialCharSymbolDisplayer.IsIndexValid(selectedIndex))
                {
                    c = _specialCharSymbolDisplayer.GetSpecialCharSymbol(selectedIndex);
                    success = true;
                }
            }

            return success;
        }
    }
}
