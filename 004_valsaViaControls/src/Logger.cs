using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Controls {
	/// <summary>
	/// ILogger.
	/// </summary>
	public class Logger : ILogger {
		/// <summary>
		/// One dialog instance is reused by every ShowError call. Each call overwrites its text and
		/// blocks until it is closed.
		/// </summary>
		FormErrorDialog _errDialog;

		/// <summary>

		/// Constructor

		/// </summary>
		public Logger() {
			_errDialog = new FormErrorDialog();
		}

		/// <summary>

		/// Interface ILogger method

		/// </summary>

		/// <param name="ex"></param>
		public void LogError(System.Exception ex) {
            // LogError shows only the exception message in a standard message box, not the details
            // dialog.
            MessageBox.Show(ex.Message);
		}

		/// <summary>

		/// Interface ILogger method

		/// </summary>

		/// <param name="ex"></param>
		public void SilentLogError(System.Exception ex) {
		}

		/// <summary>

		/// Interface ILogger method

		/// </summary>

		/// <param name="ex"></param>
		public void ShowError(System.Exception ex) {
			_errDialog.SetError(ex);
			// ShowDialog is modal, so the caller waits until the user closes the dialog.
			_errDialog.ShowDialog();
		}

		/// <summary>

		/// Interface ILogger method

		/// </summary>

		/// <param name="strErrorMsg"></param>
		public void ShowError(string strErrorMsg) {
			_errDialog.SetError(strErrorMsg);
			_errDialog.ShowDialog();
		}

		/// <summary>

		/// Interface ILogger method

		/// </summary>

		/// <param name="strErrorMsg"></param>
		public void ShowError(string strErrorMsg, Exception ex) {
			_errDialog.SetError(strErrorMsg, ex);
			_errDialog.ShowDialog();
		}
	}
}
