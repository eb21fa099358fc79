/*
 * Index-based gallery source: items counted, drawn and named by index, with IsIndexValid to check
 * an index and preferred item size, column count and visible rows.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IGalleryItemsDisplayer
    {
        int Count { get; }
        void DrawItem(Graphics g, int index, Rectangle r);
        void DrawItem(Graphics g, int index, Rectangle r, bool highLighted);
        bool IsIndexValid(int index);
        string GetItemName(int index);
        Size PreferedItemSize { get; }
        int PreferedColumnCount { get; }
        int PreferedRowCountInView { get; }        
    }
}
