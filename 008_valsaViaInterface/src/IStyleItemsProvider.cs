/*
 * Declares an enumerable source of IDataSettings style items that can list them, create a new one,
 * count them and draw one into a rectangle.
 */
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IStyleItemsProvider:IEnumerable<IDataSettings>
    {
        List<IDataSettings> GetItems();

        IDataSettings CreateNewItem();

        int Count { get; }

        void DrawItem(Graphics g, Rectangle r, IDataSettings item);
    }
}
