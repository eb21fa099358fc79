/*
 * Asks the user for a new custom tool item category name through a shared simple-text input form,
 * and also serves as that form's validator. InputNewCategoryName resets the form, registers this
 * object as its validator and shows it modally over the owner window. IsDataValid rejects blank
 * names and names the searcher reports as an existing category.
 */
using System;
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class CustomToolItemCategoryNameInputer : IInputValidator
    {
        private FormInputSimpleText _frmInput;
        private ICustomToolItemSearcher _searcher;
        private IWin32Window _frmOwner;

        public CustomToolItemCategoryNameInputer(FormInputSimpleText frm,
            ICustomToolItemSearcher searcher, IWin32Window frmOwner)
        {
            _frmInput = frm;
            _searcher = searcher;
            _frmOwner = frmOwner;
        }
        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            // Trimming first makes a name of only spaces count as empty, and "  A " is checked for
            // duplicates as "A".
            strInput = strInput.Trim();
            if (string.IsNullOrEmpty(strInput))
            {
                strErr = Properties.Resources.CustomToolItemCategoryNameInputer_EmptyName;
                return false;
            }
            if (_searcher.ContainsCategory(strInput))
            {
                strErr = string.Format(Properties.Resources.CustomToolItemCategoryNameInputer_NameDuplicated,
                    strInput);
                return false;
            }
            return true;
        }
        public bool InputNewCategoryName(out string name)
        {
            bool ok = false;
            name = "";
            // The form instance is shared, so the validator, captions and input are all reset
            // before each showing, so nothing from an earlier prompt carries over.
            _frmInput.Validator = this;
            _frmInput.TextTitle = Properties.Resources.CustomToolItemCategoryNameInputer_NewText;
            _frmInput.Text = Properties.Resources.CustomToolItemCategoryNameInputer_NewTitle;
            _frmInput.TextInput = "";
            if (_frmInput.ShowDialog(_frmOwner) == DialogResult.OK)
            {
                // Trimmed again so the returned name is the same form of the text that IsDataValid
                // checked.
                name = _frmInput.TextInput.Trim();
                ok = true;
            }
            return ok;
        }
    }
}
