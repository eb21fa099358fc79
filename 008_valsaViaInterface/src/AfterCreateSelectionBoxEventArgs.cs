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
		public AfterCreateSelectionBoxEventArgs(RectangleF rect)
		{
            SelectionBox = rect;
            Rect = Rectangle.Round(rect);
		}

		/// <summary>
		/// Creating selection box rectangle
		/// </summary>
		public Rectangle Rect { get; private set; }

		/// <summary>
		/// The box as given, in image coordinates; Rect is the same box rounded to whole pixels.
		/// </summary>
		public RectangleF SelectionBox { get; private set; }

	}

	/// <summary>
	/// The delegate name says Section while the args type says Selection; both names are used as
	/// they stand.
	/// </summary>
	public delegate void AfterCreateSectionBoxEventHandler(object sender, AfterCreateSelectionBoxEventArgs e);
}
