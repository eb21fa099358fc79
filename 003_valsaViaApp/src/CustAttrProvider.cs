/*
 * Asks the user for a new category name or item name through a FormInputSimpleText dialog. Each
 * inputer sets itself as the form's Validator and resets the prompt texts and the input before
 * ShowDialog. It returns the trimmed text only when the dialog ends with OK. The category inputer
 * rejects blank names and names that its ICustomToolItemSearcher already holds; the item inputer
 * rejects only blank names.
 */
using System;

using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Domain;

namespace valsaVia.App
{
    class CustItemCategoryNameInputer : IInputValidator
    {
        private Utility.FormInputSimpleText _frm;
        private ICustomToolItemSearcher _searcher;
        public CustItemCategoryNameInputer(Utility.FormInputSimpleText frm, 
                                           ICustomToolItemSearcher searcher)
        {
            _frm = frm;
            _searcher = searcher;
        }
            
        #region IInputValidator 成员

        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            // Trimming first makes a run of spaces count as empty, and " Tools " is checked for
            // duplicates as "Tools", the same text the dialog methods return.
            strInput = strInput.Trim();
            if (string.IsNullOrEmpty(strInput))
            {
                strErr = Properties.Resources.CustItemCategoryNameInputer_EmptyName;
                return false;
            }
            if (_searcher.ContainsCategory(strInput))
            {
                strErr = string.Format(Properties.Resources.CustItemCategoryNameInputer_NameDuplicated, strInput);
                return false;
            }

            return true;
        }

        public bool InputNewCategoryName(out string name)
        {
            bool r = false;
            name = "";
            // The validator and all texts are set on every call, so one form instance can serve
            // repeated prompts without showing the last input.
            _frm.Validator = this;
            _frm.TextTitle = Properties.Resources.CustItemCategoryNameInputer_NewText;
            _frm.Text = Properties.Resources.CustItemCategoryNameInputer_NewTitle;
            _frm.TextInput = "";

            // On Cancel or any other result, name stays empty and false is returned.
            System.Windows.Forms.DialogResult res = _frm.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                name = _frm.TextInput.Trim();
                r = true;
            }

            return r;
        }

        #endregion
    }

    class CustDrawItemNameInputer : IInputValidator
    {
        private Utility.FormInputSimpleText _frm;
        public CustDrawItemNameInputer(Utility.FormInputSimpleText frm)
        {
            _frm = frm;
        }

        #region IInputValidator 成员

        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            strInput = strInput.Trim();
            // There is no duplicate check here, so two items may share a name; the empty-name
            // message is the same one the category inputer uses.
            if (string.IsNullOrEmpty(strInput))
            {
                strErr = Properties.Resources.CustItemCategoryNameInputer_EmptyName;
                return false;
            }
            return true;
        }

        public bool InputNewItemName(out string name)
        {
            bool r = false;
            name = "";
            _frm.Validator = this;
            _frm.TextTitle = Properties.Resources.CustDrawItemNameInputer_NewText;
            _frm.Text = Properties.Resources.CustDrawItemNameInputer_NewTitle;
            _frm.TextInput = "";

            System.Windows.Forms.DialogResult res = _frm.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                name = _frm.TextInput.Trim();
                r = true;
            }

            return r;
        }

        #endregion
    }
}
