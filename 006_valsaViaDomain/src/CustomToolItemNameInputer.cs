/*
 * Asks the user for a new custom tool item name through a shared simple-text input form, and also
 * serves as that form's validator. Unlike the category prompt, it only rejects blank names and
 * checks for no duplicates.
 */
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class CustomToolItemNameInputer : IInputValidator
    {
        private FormInputSimpleText _frm;
        private IWin32Window _frmOwner;
        public CustomToolItemNameInputer(FormInputSimpleText frm, IWin32Window frmOwner)
        {
            _frm = frm;
            _frmOwner = frmOwner;
        }
        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            strInput = strInput.Trim();
            if (string.IsNullOrEmpty(strInput))
            {
                // Reuses the category prompt's empty-name message resource.
                strErr = Properties.Resources.CustomToolItemCategoryNameInputer_EmptyName;
                return false;
            }
            return true;
        }
        public bool InputNewItemName(out string name)
        {
            bool ok = false;
            name = "";
            // Resets the validator, captions and input on the shared form before every modal
            // showing.
            _frm.Validator = this;
            _frm.TextTitle = Properties.Resources.CustomToolItemNameInputer_NewText;
            _frm.Text = Properties.Resources.CustomToolItemNameInputer_NewTitle;
            _frm.TextInput = "";
            // Only an OK result yields a name; any other result returns false with name left
            // empty.
            if (_frm.ShowDialog(_frmOwner) == DialogResult.OK)
            {
                name = _frm.TextInput.Trim();
                ok = true;
            }
            return ok;
        }
    }
}
