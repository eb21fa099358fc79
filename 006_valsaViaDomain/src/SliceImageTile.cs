using System.Drawing;

namespace valsaVia.Domain
{
    /// <summary>
    /// To record the definition and map Size of an image tile.
    /// </summary>
    internal class SliceImageTile
    {
        public Size Size { get; set; }
        /// <summary>
        /// Left and Top hold the tile's position, and Size holds its dimensions.
        /// </summary>
        public int Left { get; set; }
        public int Top { get; set; }
        public string OutputFile { get; set; }
    }
}
