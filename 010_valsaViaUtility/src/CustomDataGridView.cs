/*
 * A DataGridView with double buffering switched on when it is created.
 */
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            this.DoubleBuffered = true;
        }
    }
}
