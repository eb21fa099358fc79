using System;
using System.Drawing;

namespace valsaVia.Interface
{
	public class DrawImageEventArgs : EventArgs
	{
		/// <summary>
		/// The Graphics is held by reference and handed out as is, so handlers draw onto the
		/// caller's surface.
		/// </summary>
		public DrawImageEventArgs(Graphics gp)
		{
			this.gp = gp;
		}

		/// <summary>
		/// Graphic object
		/// </summary>
		public Graphics Gp
		{
			get
			{
				return gp;
			}
		}

		private Graphics gp;

	}

	public delegate void AfterDrawImageEventHandler(object sender, DrawImageEventArgs e);
}
