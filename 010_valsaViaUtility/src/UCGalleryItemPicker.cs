/*
 * Declares the picker's child controls: its scroll bar, tooltip and their container.
 */
namespace valsaVia.Utility
{
	public partial class UCGalleryItemPicker : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.VScrollBar _vScrollBar;
		private System.Windows.Forms.ToolTip _toolTip;
	}
}
