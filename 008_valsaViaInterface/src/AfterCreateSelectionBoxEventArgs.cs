using System;
using System.Drawing;

namespace valsaVia.Interface
{
	public class AfterCreateSelectionBoxEventArgs : EventArgs
	{
		/// <summary>
		/// Rect is fixed at construction and cannot be changed by handlers, since its setter is
		/// private.
		/// </summary>
		public AfterCreateSelectionBoxEventArgs(Rectangle rect)
		{
            Rect = rect;
		}

		/// <summary>
		/// Creating selection box rectangle
		/// </summary>
		public Rectangle Rect { get; private set; }

	}

	/// <summary>
	/// The delegate name says Section while the args type says Selection; both names are used as
	/// they stand.
	/// </summary>
	public delegate void AfterCreateSectionBoxEventHandler(object sender, AfterCreateSelectionBoxEventArgs e);
}
