using System;
using System.Windows.Forms;
using System.IO;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
    /// <summary>
    /// Input validation functions
    /// </summary>
    public class UtilValidation
    {
        /// <summary>
        /// Parses with double.Parse under the current culture. Any exception, including one for a
        /// null argument, lands in the empty catch and leaves false, so "1.5" gives true and "" or
        /// "abc" give false.
        /// </summary>
        public static bool IsValidNumber(string strData)
        {
            bool bRet = false;
            try
            {
                double.Parse(strData);
                bRet = true;
            }
            catch { }

            return bRet;
        }

        /// <summary>
        /// Zero is rejected because the test is strictly greater than 0: "0" gives false and
        /// "0.001" gives true, and unparsable text also gives false.
        /// </summary>
        public static bool IsValidPositiveNumber(string strData)
        {
            bool bRet = false;
            try
            {
                double fValue = double.Parse(strData);
                bRet = fValue > 0;
            }
            catch { }

            return bRet;
        }

        /// <summary>
        /// HexNumber style accepts hex digits with optional surrounding whitespace but no sign or
        /// 0x prefix, so "1A" is true and "0x1A" is false. Up to eight digits fit, with "FFFFFFFF"
        /// parsing as -1, and nine or more overflow into false.
        /// </summary>
        public static bool IsValidHexNumber(string strData)
        {
            bool bRet = false;
            try
            {
                int.Parse(strData, System.Globalization.NumberStyles.HexNumber);
                bRet = true;
            }
            catch { }

            return bRet;
        }

        /// <summary>
        /// A null box returns false with no message; any other failure shows strErr and moves focus
        /// back to the box.
        /// </summary>
        public static bool ValidateNumericInput(TextBox txtBox, string strErr)
        {
            bool bRet = false;
            if (txtBox == null)
                return false;

            if (IsValidNumber(txtBox.Text))
                bRet = true;
            else
                ShowErrorMessageAndBackToControl(strErr, txtBox);

            return bRet;
        }

        public static bool ValidateNumericInputForField(TextBox txtBox, string fieldName)
        {
            string msg = string.Format(Resources.UtilValidation_InvalidNumber, fieldName);
            return ValidateNumericInput(txtBox, msg);
        }
        /// <summary>
        /// Bounds are inclusive and only warn: with minValue 1 and maxValue 10, "0.5" asks for
        /// confirmation, and only a No answer refocuses the box and returns false, while any other
        /// answer keeps the value and returns true. Non-numeric text is a hard failure reported
        /// before the range check, which also stops a null box being dereferenced below.
        /// </summary>
        public static bool ValidateNumericInputForField(TextBox txtBox, int minValue, int maxValue, string fieldName)
        {
            string msg = string.Format(Resources.UtilValidation_InvalidNumber, fieldName);
            if (!ValidateNumericInput(txtBox, msg))
                return false;

            double fValue = UtilConverter.ToDouble(txtBox.Text);
            if (fValue < minValue)
            {
                msg = string.Format(Resources.UtilValidation_WarnTooSmall, fieldName, minValue);
                if (UtilMsgBox.ShowConfirmMsg2(msg) == DialogResult.No)
                {
                    txtBox.SelectAll();
                    txtBox.Focus();
                    return false;
                }
            }
            else if (fValue > maxValue)
            {
                msg = string.Format(Resources.UtilValidation_WarnTooLarge, fieldName, maxValue);
                if (UtilMsgBox.ShowConfirmMsg2(msg) == DialogResult.No)
                {
                    txtBox.SelectAll();
                    txtBox.Focus();
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// The lower bound is strict: with minValue 0, "0" is rejected and "0.5" is accepted. A
        /// violation is shown as an error, not as a confirmation like the range overload above.
        /// </summary>
        public static bool ValidateNumericFieldGreaterThan(TextBox txtBox, double minValue, string fieldName)
        {
            //validate number
            string strErr = string.Format(Resources.UtilValidation_InvalidNumber, fieldName);
            if (!ValidateNumericInput(txtBox, strErr))
                return false;

            if (UtilConverter.ToDouble(txtBox.Text) <= minValue)
            {
                strErr = string.Format(Resources.UtilValidation_ErrMustGreaterThan, fieldName, minValue);
                UtilMsgBox.ShowErrorMsg(strErr);
                txtBox.SelectAll();
                txtBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like the strict version except that a value equal to minValue passes, so with
        /// minValue 0 the text "0" is accepted.
        /// </summary>
        public static bool ValidateNumericFieldGreaterThanOrEqual(TextBox txtBox, double minValue, string fieldName)
        {
            //validate number
            string strErr = string.Format(Resources.UtilValidation_InvalidNumber, fieldName);
            if (!ValidateNumericInput(txtBox, strErr))
                return false;

            if (UtilConverter.ToDouble(txtBox.Text) < minValue)
            {
                strErr = string.Format(Resources.UtilValidation_ErrMustGreaterThanOrEqual, fieldName, minValue);
                UtilMsgBox.ShowErrorMsg(strErr);
                txtBox.SelectAll();
                txtBox.Focus();
                return false;
            }

            return true;
        }

        public static bool ValidateNonEmptyTextInput(TextBox txtBox, string strErr)
        {
            bool bRet = false;
            if (txtBox == null)
                return false;

            // Trimming first makes whitespace-only text count as empty.
            if (string.IsNullOrEmpty(txtBox.Text.Trim()))
                ShowErrorMessageAndBackToControl(strErr, txtBox);
            else
                bRet = true;

            return bRet;
        }


        /// <summary>
        /// Works on raw text with no control to refocus; IsNullOrWhiteSpace also treats a null
        /// string as empty.
        /// </summary>
        public static bool ValidateNonEmptyTextInput(string text, string fieldName) {
            bool b = false;
            if (string.IsNullOrWhiteSpace(text)) {
                UtilMsgBox.ShowErrorMsg(string.Format(Resources.UtilValidation_ErrEmptyString, fieldName));
            } else {
                b = true;
            }
            return b;
        }
        /// <summary>
        /// Uses the same strict comparison and messages as the TextBox version, but nothing is
        /// selected or focused afterwards.
        /// </summary>
        public static bool ValidateNumericFieldGreaterThan(string text, double minValue, string fieldName) {
            //validate number
            if (!IsValidNumber(text)) {
                UtilMsgBox.ShowErrorMsg(string.Format(Resources.UtilValidation_InvalidNumber, fieldName));
                return false;
            }
            if (UtilConverter.ToDouble(text) <= minValue) {
                UtilMsgBox.ShowErrorMsg(string.Format(Resources.UtilValidation_ErrMustGreaterThan, fieldName, minValue));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true without asking when no file exists at the trimmed path. File.Exists is also
        /// false for a directory or an invalid path, so those pass too. An existing file prompts,
        /// and any answer but Yes returns false and refocuses the box.
        /// </summary>
        public static bool ConfirmFileOverwrite(TextBox txtBox)
        {
            bool bRet = false;
            if (txtBox == null)
                return false;

            string strTargetFilePath = txtBox.Text.Trim();
            string strFmt = Resources.UtilValidation_ConfirmFileOverwrite;
            if (File.Exists(strTargetFilePath))
            {
                if (UtilMsgBox.ShowConfirmMsg2(string.Format(strFmt, strTargetFilePath)) == DialogResult.Yes)
                    bRet = true;
            }
            else
                bRet = true;

            if (!bRet)
            {
                txtBox.SelectAll();
                txtBox.Focus();
            }

            return bRet;
        }

        /// <summary>
        /// txtBox must not be null; both callers in this class check that before calling.
        /// </summary>
        public static void ShowErrorMessageAndBackToControl(string msg, TextBox txtBox)
        {
            UtilMsgBox.ShowErrorMsg(msg);
            txtBox.SelectAll();
            txtBox.Focus();
        }
    }
}
