/*
 * Pairs a ShapeSettingsType with the TabPage that shows it. Both public fields are assigned by the
 * constructor.
 */
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Editor;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    internal class TabPageItem
    {
        public ShapeSettingsType _properties;
        public TabPage _tabPage;
        public TabPageItem(ShapeSettingsType properties, TabPage tabPage)
        {
            _properties = properties;
            _tabPage = tabPage;
        }
    }
}
