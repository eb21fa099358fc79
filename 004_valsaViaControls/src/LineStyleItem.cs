/*
 * Plain holder pairing a dash style with its display name and image.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls {
	class LineStyleItem {
		public DashStyle _dashStyle;
		public string _name;
		public Image _img;
	}
}
