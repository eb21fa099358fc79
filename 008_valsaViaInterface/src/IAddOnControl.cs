using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Interface
{
	/// <summary>
	/// Control is settable; AfterDrawImage is called with the Graphics after the image is drawn.
	/// </summary>
	public interface IAddOnControl
	{
		/// <summary>
		/// Bound Control object
		/// </summary>
		Control Control { get; set; }
		void AfterDrawImage(Graphics g);		
	}
}
