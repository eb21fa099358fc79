/*
 * Declares pixelation options: the cell size and whether cells are kept inside the boundary.
 */
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public interface IPixelationSettings
    {
        int CellSize { get; set; }
        bool ConstrainCellsInBoundary { get; set; }
    }
}
