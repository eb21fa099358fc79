/*
 * Shows modal message boxes with captions from the localized Resources and a fixed set of buttons
 * and icon, returning the button the user chose. The TopMost variants use a temporary top-most
 * Form as the owner so the box appears above other windows, and dispose the form once the box
 * closes. SyncShowErrorMsg runs ShowErrorMsg on ctrl's UI thread through Control.Invoke, so the
 * calling thread waits until the box is dismissed.
 */
using System;
using System.Windows.Forms;

using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
	public class UtilMsgBox
	{
		#region StatusBox
		public static DialogResult ShowWarningMsg(string msg)
		{
			string caption = Resources.UtilMsgBox_Warning;
			return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static DialogResult ShowInfoMsg(string msg)
		{
			string caption = Resources.UtilMsgBox_Info;
			return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		public static DialogResult ShowErrorMsg(string msg)
		{
			string caption = Resources.UtilMsgBox_Error;
			return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult ShowErrorMsgTopMost(string msg)
		{
			string caption = Resources.UtilMsgBox_Error;
			DialogResult ret = DialogResult.OK;
            // The owner form is never shown. It only supplies the TopMost setting, and disposing
            // it after Show returns releases it.
            using (Form fm = new Form())
            {
                fm.TopMost = true;
                ret = MessageBox.Show(fm, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
		}

		public static DialogResult ShowConfirmMsg2(string msg)
		{
			string caption = Resources.UtilMsgBox_Confirm;
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult ShowConfirmMsg2TopMost(string msg)
		{
			string caption = Resources.UtilMsgBox_Confirm;
			// This start value is overwritten by Show, which returns the button the user clicked.
			DialogResult ret = DialogResult.No;
            using (Form fm = new Form())
            {
                fm.TopMost = true;
                ret = MessageBox.Show(fm, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            return ret;
		}
		
		public static DialogResult ShowConfirmMsg3(string msg)
		{
			string caption = Resources.UtilMsgBox_Confirm;
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
		#endregion

        #region Sync show on Form, may be called by another thread
        private delegate DialogResult DelegateShowMessage(string msg);

        /// <summary>
        /// Control.Invoke needs ctrl's window handle to exist. The result comes back as object and
        /// is cast back to DialogResult.
        /// </summary>
        public static DialogResult SyncShowErrorMsg(Control ctrl, string msg)
        {
            Delegate dlg = new DelegateShowMessage(UtilMsgBox.ShowErrorMsg);
            return (DialogResult)ctrl.Invoke(dlg, new object[] { msg });
        }
        #endregion
    }
}
