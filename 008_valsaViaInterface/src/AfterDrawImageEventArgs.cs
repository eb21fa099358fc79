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
		/// Raised after the picture box drew the image: the graphics, the clip rectangle, and
		/// whether drawing is at the view's current zoom (false when drawing at image size).
		/// </summary>
		public DrawImageEventArgs(Graphics gp, Rectangle clipRectangle, bool useCurrentZoomFactor)
		{
			this.gp = gp;
			this.ClipRectangle = clipRectangle;
			this.UseCurrentZoomFactor = useCurrentZoomFactor;
		}

		public Graphics Graphics
		{
			get { return gp; }
		}

		public Rectangle ClipRectangle { get; private set; }

		public bool UseCurrentZoomFactor { get; private set; }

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
