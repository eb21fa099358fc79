using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Domain
{
	/// <summary>
	/// screenshot data
	/// </summary>
	internal class ScreenSnapshot
	{
        /// <summary>
        /// Screen
        /// </summary>
        public Screen Screen { set; get; }

        /// <summary>
        /// bitmap
        /// </summary>
        public Bitmap Bitmap { set; get; }

        /// <summary>
        /// whether is selected
        /// </summary>
        public bool Selected { set; get; }

        /// <summary>
        /// content area
        /// </summary>
        public Rectangle ContentArea { set; get; }
    }
}
