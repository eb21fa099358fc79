/*
 * Shows hint text beside an icon in a disabled, read-only text box.
 */
using System.Windows.Forms;


namespace valsaVia.Controls.Common.HintsControl
{
	public partial class HintsControl : UserControl
	{
		public HintsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores nothing itself; reads and writes the inner text box's Text.
		/// </summary>
		public string HintText
		{
			get
			{
				return _txtBox.Text;
			}
			set
			{
				_txtBox.Text = value;
			}
		}
	}
}
