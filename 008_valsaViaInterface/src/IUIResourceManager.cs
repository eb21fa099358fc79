/*
 * Declares context menu handling by int ids: each item is addressed by menu id and item id for
 * visibility, enabling and checking, and a menu is shown at a point on a control.
 */
using System.Windows.Forms;

namespace valsaVia.Interface
{
    public interface IUIResourceManager
    {
        void SetMenuItemVisible(int idContextMenu, int idMenuItem, bool isVisible);
        void SetMenuItemEnabled(int idContextMenu, int idMenuItem, bool isEnabled);
        void SetMenuItemChecked(int idContextMenu, int idMenuItem, bool isChecked);
        void ShowContextMenu(Control control, int idContextMenu, int x, int y);
    }
}
