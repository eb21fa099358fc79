/*
 * Rejects input that is empty or only whitespace, and hands back ErrorText as the message.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class NoEmptyInputValidator : IInputValidator
    {
        #region IInputValidator Members

        public string ErrorText
        {
            get
            {
                return _errText;
            }
            set
            {
                _errText = value;
            }
        }

        /// <summary>
        /// strInput must not be null, since Trim is called on it first. On success strErr is the
        /// empty string.
        /// </summary>
        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            strInput = strInput.Trim();

            if (string.IsNullOrWhiteSpace(strInput))
            {
                strErr = _errText;
                return false;
            }

            return true;
        }

        #endregion

        private string _errText;
    }
}
