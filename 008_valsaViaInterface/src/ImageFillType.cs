/*
 * Declares how a fill image covers an area: stretched or tiled.
 */
namespace valsaVia.Interface
{
    public enum ImageFillType
    {
        Stretch=0,
        /// <summary>
        /// Tile takes the value 1, following Stretch's explicit 0.
        /// </summary>
        Tile
    }
}
