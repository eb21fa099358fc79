/*
 * Shows the wait cursor while an instance is alive: the constructor saves Cursor.Current and
 * switches to the wait cursor, and Dispose(true) puts the saved cursor back.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
	public class AutoWaitCursor : IDisposable
	{
		private Cursor _cursorOrg;
		public AutoWaitCursor()
		{
			_cursorOrg = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		private bool _disposed;

		~AutoWaitCursor()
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
				this.CleanUp();
			}

			_disposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void CleanUp()
		{
			Cursor.Current = _cursorOrg;
		}
	}
}
