/*
 * Tags tree node kinds; Unknown is -1, so Categories is zero.
 */
using System.Windows.Forms;

namespace valsaVia.Controls
{
	public enum CustItemTreeNodeType
	{
		Unknown = -1,
		Categories,
		Category,
		Item
	}
}
