/*
 * Runs a modal text-entry dialog and remembers the last confirmed text and right-to-left setting.
 * The stored text prefills the next dialog shown by the same instance, and Text and RightToLeft
 * let callers seed or read both values.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    public class TextInputController
    {
        #region constructor

        public TextInputController(ISpecialCharSymbolSettings specialCharSettings)
        {
            _specialCharSettings = specialCharSettings;
        }

        #endregion

        #region attribute

        private ISpecialCharSymbolSettings _specialCharSettings;
        private string  _strText =  "";
        private TextRightToLeft _rtl  = TextRightToLeft.OFF;

        #endregion

        #region function

        /// <summary>
        /// Returns true only on OK, copying the dialog's text and direction into both the fields
        /// and the out parameters; on any other result the outs are an empty string and OFF, and
        /// the stored values stay unchanged.
        /// </summary>
        public bool  EditText(out string strText, out TextRightToLeft rtl)
        {
             bool ret = false;
            strText = "";
            rtl = TextRightToLeft.OFF;

            using (FormInputText frmInputText =  new FormInputText())
            {
                frmInputText.InputText = _strText;
                frmInputText.Init(_specialCharSettings);
               if(frmInputText.ShowDialog()== DialogResult.OK)
               {
                   _strText = frmInputText.InputText;
                   _rtl = frmInputText.TextRightToLeft;
                   strText = _strText;
                   rtl = _rtl;
                   ret = true;
               }
            }

            return ret;
        }

        #endregion

        #region properties

        public string Text
     {
         set
         {
                _strText =  value;
         }

         get
         {
             return _strText;
         }
     }

        public TextRightToLeft  RightToLeft
     {
         set
         {
             _rtl = value;
         }
         
         get
         {
             return _rtl;
         }
     }

        #endregion
    }
}
