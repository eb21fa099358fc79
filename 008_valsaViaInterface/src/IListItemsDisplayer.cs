/*
 * Index-based list source with a count, per-index drawing with highlight, index validation and
 * preferred item dimensions.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IListItemsDisplayer
    {
        int Count { get; }
        void DrawItem(Graphics g, int index, Rectangle r, bool highLighted);
        bool IsIndexValid(int index);
        int PreferedItemWidth { get; }
        int PreferedItemHeight { get; }
    }
}
