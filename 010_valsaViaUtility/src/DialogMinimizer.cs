/*
 * Minimizes every open form while an instance is alive and restores each form's window state on
 * Dispose. The constructor records each form's state in _frmStates before minimizing it, and
 * RestoreWindowsState replays those states. The constructor can block the calling thread to give
 * the minimize time to take effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace valsaVia.Utility
{
	public class DialogMinimizer : IDisposable
	{
		private bool _disposed;
		private Dictionary<Form, FormWindowState> _frmStates;
		private int _dialogMinimizedTime;
		private bool _forceDelay;
		public DialogMinimizer(int dialogMinimizedTime, bool forceDelay = false)
		{
			_frmStates = new Dictionary<Form, FormWindowState>();
			_forceDelay = forceDelay;
			_dialogMinimizedTime = dialogMinimizedTime;
			MinimizeWindows();
		}

		/// <summary>
		/// The finalizer path leaves the forms alone; window states are restored only by an
		/// explicit Dispose().
		/// </summary>
		~DialogMinimizer()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				this.RestoreWindowsState();
			}

			_disposed = true;
		}

		private void MinimizeWindows()
		{
            // Set when at least one form actually changes state, so the delay is skipped when
            // every form was already minimized.
            bool bNeedRestore = false;
			_frmStates.Clear();
			FormCollection forms = Application.OpenForms;
			if (forms.IsNotNull())
			{
				foreach (Form frm in forms)
				{
					_frmStates.Add(frm, frm.WindowState);
					if (frm.WindowState != FormWindowState.Minimized)
					{
						bNeedRestore = true;
					}
					frm.WindowState = FormWindowState.Minimized;
				}
			}

			// Sleeps _dialogMinimizedTime milliseconds. For example, if all forms were already
			// minimized and forceDelay is false, the constructor returns at once.
			if (bNeedRestore || _forceDelay)
			{
				Thread.Sleep(_dialogMinimizedTime);
			}
		}

		/// <summary>
		/// Like the other overload, but skips frmExceptional and never sleeps.
		/// </summary>
		private void MinimizeWindows(Form frmExceptional)
		{
			_frmStates.Clear();
			FormCollection forms = Application.OpenForms;
			if (forms.IsNotNull())
			{
				foreach (Form frm in forms)
				{
					if (frm != frmExceptional)
					{
						_frmStates.Add(frm, frm.WindowState);
						frm.WindowState = FormWindowState.Minimized;
					}
				}
			}
		}

		private void RestoreWindowsState()
		{
			foreach (KeyValuePair<Form, FormWindowState> state in _frmStates)
			{
				Form frm = state.Key;
				FormWindowState frmState = state.Value;
				frm.WindowState = frmState;
			}
			// Clearing makes any later call a no-op, so states are replayed at most once.
			_frmStates.Clear();
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
