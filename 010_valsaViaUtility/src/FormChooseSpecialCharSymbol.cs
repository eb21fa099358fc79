/*
 * Dialog for picking a character from one Unicode category at a time. The constructor loads the
 * category names into a combo box. Picking a category refills a symbol list that is shared with
 * the gallery's displayer, then redraws the gallery. The current gallery item is shown as a hex
 * code in a text box. OK, a double-click or Return turns that text back into a char, which
 * GetCurrentSymbol returns once the dialog has closed with OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public partial class FormChooseSpecialCharSymbol : Form, ISupportLayoutPersist
    {
        /// <summary>
        /// The same list instance is given to the displayer, so refilling it changes what the
        /// gallery shows without passing the list again.
        /// </summary>
        private List<SpecialCharSymbol> _vItems;    // 当前选项所对应的数据
        private SpecialCharSymbolDisplayer _displayer;
        private ComboDropList _cbListSubset;        // 辅助

        /// <summary>
        /// Stays '\0' unless one of the accept handlers parsed the code text.
        /// </summary>
        private char _currentSymbol;

        public FormChooseSpecialCharSymbol()
        {
            InitializeComponent();

            InitMembers();
        }

        /// <summary>
        /// 初始化成员变量
        /// </summary>
        private void InitMembers()
        {
            _vItems = new List<SpecialCharSymbol>();
            _displayer = new SpecialCharSymbolDisplayer();
            // The displayer is disposed with the form in Dispose(bool).
            _displayer.SetOriginalData(_vItems);
            _displayer.SetDisplayFontSize(20);// 暂不用作参数
            
            _ucGalleryItemList.Init(_displayer);

            _cbListSubset = new ComboDropList();
            _cbListSubset.Init(_cboxSubset);

            // 按UnicodeCategory次序加载各个分类
            AddSubsetToComboBox(UnicodeCategory.CurrencySymbol);
            AddSubsetToComboBox(UnicodeCategory.MathSymbol);
            AddSubsetToComboBox(UnicodeCategory.ModifierSymbol);
            AddSubsetToComboBox(UnicodeCategory.OtherSymbol);
            AddSubsetToComboBox(UnicodeCategory.LowercaseLetter);
            AddSubsetToComboBox(UnicodeCategory.UppercaseLetter);
            AddSubsetToComboBox(UnicodeCategory.ModifierLetter);
            AddSubsetToComboBox(UnicodeCategory.OtherLetter);
            AddSubsetToComboBox(UnicodeCategory.DecimalDigitNumber);
            AddSubsetToComboBox(UnicodeCategory.LetterNumber);
            AddSubsetToComboBox(UnicodeCategory.OtherNumber);
            AddSubsetToComboBox(UnicodeCategory.OtherPunctuation);
            AddSubsetToComboBox(UnicodeCategory.OtherNotAssigned);
            AddSubsetToComboBox(UnicodeCategory.SpaceSeparator);
        }

        /// <summary>
        /// 获取当前已选符号
        /// </summary>
        /// <returns></returns>
        public char GetCurrentSymbol()
        {
            return _currentSymbol;
        }

        private void AddSubsetToComboBox(UnicodeCategory cat)
        {
            // 根据传入的分类信息，获取这个分类的名字
            string strCatName = SystemAllSpecialCharSymbols.GetInstance().GetCategoryName(cat);
            // Each entry is keyed by the category's enum value, which the selection handler casts
            // back to UnicodeCategory.
            _cbListSubset.AddItem((int)cat, strCatName);
        }

        private bool IsIndexValid(int index)
        {
            return ((index >= 0) && 
                (index < _vItems.Count));
        }

        private void UpdateUIForCurrentItem()
        {
            // Hex
            int index = _ucGalleryItemList.CurrentItemIndex;
            // An index of -1, or any index into an empty category list, clears the code box.
            if (IsIndexValid(index))
            {
                _txtCode.Text = UtilGeneralConversion.CharToHexString(
                    _vItems[index].Symbol);
            }
            else
            {
                _txtCode.Text = string.Empty;
            }
        }



        //////////////////////////////////////////////////////////////////////////
        // Events and event handlers

        private void FormChooseSpecialCharSymbol_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = SystemEnv.GetInstance().ApplicationIcon;

                // 为了让UI更好一点，此处把_btnOK & _btnCancel设置为水平居中。
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);

                // 缺省为第一个选项
                _cbListSubset.CurrentItemInt = 0;

                // 给各个控件初始化
                UpdateUIForCurrentItem();

                // 当打开对话框时，让画廊列表获得焦点
                this.ActiveControl = _ucGalleryItemList;
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormChooseSpecialCharSymbol_Resize(object sender, EventArgs e)
        {
            try
            {
                // 为了让UI更好一点，此处把_btnOK & _btnCancel设置为水平居中。
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _cboxSubset_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UnicodeCategory cat = (UnicodeCategory)_cbListSubset.CurrentItemInt;
                // Refills the shared list for the chosen category. The gallery must then redraw
                // and reset its selection to 0, because the old index may not exist in the new
                // list.
                SystemAllSpecialCharSymbols.GetInstance().GetSymbolsForCategory(cat, _vItems);

                // 给画廊数据控件初始化
                _ucGalleryItemList.UpdateUI();
                _ucGalleryItemList.CurrentItemIndex = 0;

                // 给各个控件初始化
                UpdateUIForCurrentItem();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _ucGalleryItemList_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                // 给各个控件初始化
                UpdateUIForCurrentItem();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is read from the text box and not from the gallery, so a code the
                // user typed wins over the highlighted item. If parsing throws, the error is shown
                // and the dialog stays open.
                int code = UtilConverter.HexStringToInt32(_txtCode.Text);
                _currentSymbol = (char)code;
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _ucGalleryItemList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int index = _ucGalleryItemList.CurrentItemIndex;
                // Unlike OK, a double-click or Return accepts only when a gallery item is
                // selected, though it still reads the code box.
                if (IsIndexValid(index))
                {
                    int code = UtilConverter.HexStringToInt32(_txtCode.Text);
                    _currentSymbol = (char)code;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _ucGalleryItemList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int index = _ucGalleryItemList.CurrentItemIndex;
                // Any other key, or Return with no valid item, does nothing here.
                if ((e.KeyCode == Keys.Return)&&
                    IsIndexValid(index))
                {
                    int code = UtilConverter.HexStringToInt32(_txtCode.Text);
                    _currentSymbol = (char)code;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
