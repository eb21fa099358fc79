/*
 * Holds the options for cutting an image into a grid of tiles: whether the grid is set by tile
 * count or by tile size, the resulting per-column widths and per-row heights, and output folder,
 * format and JPEG quality. UpdateTilesWithImageSize fills the width and height lists for a given
 * image size. GetTileExtent and the position helpers then read those lists to locate a tile, so
 * they see nothing until an update has run. The numeric setters clamp into the ranges set by the
 * constants at the end of the class, but Reset writes the fields directly.
 */
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface {
    public class SliceImageOptions {
        
        /// <summary>
        /// The lists must exist before Reset runs, because Reset clears them.
        /// </summary>
        public SliceImageOptions() {
            this._colWidth = new List<int>();
            this._rowHeight = new List<int>();
            this.Reset();
        }

        /// <summary>
        /// Writes fields directly, bypassing the setters. All the defaults already lie within the
        /// setter ranges.
        /// </summary>
        public void Reset() {
            this._tileSizeMode = SliceImageTileSizeMode.ByTileNumbers;
            this._tileWide = DefaultTileWidth;
            this._tileHeight = DefaultTileHeight;
            this._cols = DefaultColNumber;
            this._rows = DefaultRowNumber;
            this._colWidth.Clear();
            this._rowHeight.Clear();
            this._outputFolder = string.Empty;
            this._outputImageForamt = OutputImageFormat.SameAsOriginal;
            this._jpegQuality = DefaultJPEGQuality;
            this._lockTileSize = true;
        }

        /// <summary>
        /// The self-copy check matters because the list copies clear this instance's lists before
        /// enumerating the source's. Copying onto itself would empty the lists and lose the widths
        /// and heights. Scalar values pass through the setters and are clamped.
        /// </summary>
        public void CopyFrom(SliceImageOptions data) {
            if (data == null || (object)data == (object)this) {
                return;
            }
            this.TileSizeMode = data.TileSizeMode;
            this.TileWidth = data.TileWidth;
            this.TileHeight = data.TileHeight;
            this.TileRows = data.TileRows;
            this.TileCols = data.TileCols;
            this.LockTileSize = data.LockTileSize;
            this.TileColWidths.Clear();
            foreach (int item in data.TileColWidths) {
                this.TileColWidths.Add(item);
            }
            this.TileRowHeights.Clear();
            foreach (int item in data.TileRowHeights) {
                this.TileRowHeights.Add(item);
            }
            this.OutputFolder = data.OutputFolder;
            this.OutputImageFormat = data.OutputImageFormat;
            this.JpegQuality = data.JpegQuality;
        }

        /// <summary>
        /// When the lock is on, both sides become the smaller one. For example, 300 by 200 becomes
        /// 200 by 200.
        /// </summary>
        public void CheckLockTileSize() {
            if (this._lockTileSize) {
                int size = (_tileWide < _tileHeight) ? _tileWide : _tileHeight;
                this.TileWidth = size;
                this.TileHeight = size;
            }
        }

        public SliceImageTileSizeMode TileSizeMode {
            get { return this._tileSizeMode; }
            set { this._tileSizeMode = value; }
        }

        /// <summary>
        /// Values below MinTileSize (4) are raised to it. TileHeight below works the same way.
        /// </summary>
        public int TileWidth {
            get { return this._tileWide; }
            set {
                this._tileWide = value;
                if (this._tileWide < MinTileSize) {
                    this._tileWide = MinTileSize;
                }
            }
        }

        public int TileHeight {
            get { return this._tileHeight; }
            set {
                this._tileHeight = value;
                if (this._tileHeight < MinTileSize) {
                    this._tileHeight = MinTileSize;
                }
            }
        }

        /// <summary>
        /// Clamped to 1 through 1000. TileCols below works the same way.
        /// </summary>
        public int TileRows {
            get { return this._rows; }
            set {
                this._rows = value;
                UtilValueRange.ClampInt( ref this._rows, MinRowNumber, MaxRowNumber );
            }
        }

        public int TileCols {
            get { return this._cols; }
            set {
                this._cols = value;
                UtilValueRange.ClampInt( ref this._cols, MinColNumber, MaxColNumber );
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it change this instance.
        /// </summary>
        public List<int> TileColWidths {
            get { return this._colWidth; }
        }

        public List<int> TileRowHeights {
            get { return this._rowHeight; }
        }

        public bool LockTileSize {
            get { return this._lockTileSize; }
            set { this._lockTileSize = value; }
        }

        public string OutputFolder {
            get { return this._outputFolder; }
            set { this._outputFolder = value; }
        }

        public OutputImageFormat OutputImageFormat {
            get { return this._outputImageForamt; }
            set { this._outputImageForamt = value; }
        }

        /// <summary>
        /// Clamped to 0 through 100. DefaultJPEGQuality serves as both the default and the upper
        /// limit.
        /// </summary>
        public int JpegQuality {
            get { return this._jpegQuality; }
            set {
                this._jpegQuality = value;
                UtilValueRange.ClampInt( ref this._jpegQuality, 0, DefaultJPEGQuality );
            }
        }

        /// <summary>
        /// Picks the layout rule from TileSizeMode and rewrites the two lists in place. A null
        /// options object or an image with a non-positive side leaves the lists as they were, and
        /// so does any mode other than the two handled here.
        /// </summary>
        public static void UpdateTilesWithImageSize( SliceImageOptions data, Size imageSize ) {
            if (data == null || imageSize.Width <= 0 || imageSize.Height <= 0) {
                return;
            }
            List<int> rowHeights = data.TileRowHeights;
            List<int> colWidths = data.TileColWidths;
            switch (data.TileSizeMode) {
            case SliceImageTileSizeMode.ByTileNumbers:
                UpdateTilesByTileNumbers( rowHeights, colWidths, data.TileRows, data.TileCols, imageSize );
                break;
            case SliceImageTileSizeMode.ByTileSize:
                UpdateTilesByTileSize( rowHeights, colWidths, data.TileHeight, data.TileWidth, imageSize );
                break;
            }
        }

        /// <summary>
        /// Combines the cumulative offsets with the tile's own width and height. For example, row
        /// heights 256, 256, 88 and row index 2 give y = 512 and height 88. An index outside the
        /// lists returns false with an empty rectangle.
        /// </summary>
        public static bool GetTileExtent( SliceImageOptions data, int rowIndex, int colIndex, out Rectangle box ) {
            box = new Rectangle();
            if (data == null || rowIndex < 0 || colIndex < 0) {
                return false;
            }
            int rowCount = data.TileRowHeights.Count;
            int colCount = data.TileColWidths.Count;
            if (rowIndex >= rowCount || colIndex >= colCount) {
                return false;
            }
            int x = GetTileColPosition( data, colIndex );
            int y = GetTileRowPosition( data, rowIndex );
            int width = data.TileColWidths[colIndex];
            int height = data.TileRowHeights[rowIndex];
            box = new Rectangle( x, y, width, height );
            return true;
        }

        /// <summary>
        /// Sums the heights of the rows above the given index. For example, heights 100, 100, 56
        /// and index 2 give 200. Invalid input returns -1. GetTileColPosition below does the same
        /// with column widths.
        /// </summary>
        public static int GetTileRowPosition( SliceImageOptions data, int rowIndex ) {
            if (data == null || rowIndex < 0) {
                return -1;
            }
            int rowCount = data.TileRowHeights.Count;
            if (rowIndex >= rowCount) {
                return -1;
            }
            int pos = 0;
            for (int i = 0; i < rowIndex; ++i) {
                pos += data.TileRowHeights[i];
            }
            return pos;
        }

        public static int GetTileColPosition( SliceImageOptions data, int colIndex ) {
            if (data == null || colIndex < 0) {
                return -1;
            }
            int colCount = data.TileColWidths.Count;
            if (colIndex >= colCount) {
                return -1;
            }
            int pos = 0;
            for (int i = 0; i < colIndex; ++i) {
                pos += data.TileColWidths[i];
            }
            return pos;
        }

        /// <summary>
        /// Divides evenly and gives the remainder to the last tile. For example, a width of 1000
        /// with 3 columns gives 333, 333 and 334. An image with fewer pixels than requested tiles
        /// on either side returns before clearing, so the old lists remain.
        /// </summary>
        private static void UpdateTilesByTileNumbers( List<int> tileRowHeights, List<int> tileColWidths, int rows, int cols, Size imageSize ) {
            if (rows <= 0 || cols <= 0 || imageSize.Width < cols || imageSize.Height < rows) {
                return;
            }
            int width = imageSize.Width / cols;
            int height = imageSize.Height / rows;
            tileRowHeights.Clear();
            for (int i = 0; i < rows - 1; ++i) {
                tileRowHeights.Add( height );
            }
            // The last row takes whatever the equal rows leave, so the heights always add up to
            // the image height.
            int lastHei = imageSize.Height - (rows - 1) * height;
            tileRowHeights.Add( lastHei );
            tileColWidths.Clear();
            for (int i = 0; i < cols - 1; ++i) {
                tileColWidths.Add( width );
            }
            int lastWid = imageSize.Width - (cols - 1) * width;
            tileColWidths.Add( lastWid );
        }

        /// <summary>
        /// Uses full tiles with a smaller last tile. For example, a height of 600 with a tile
        /// height of 256 gives rows = (600 + 255) / 256 = 3. Since 3 × 256 = 768 exceeds 600, the
        /// last row becomes 600 % 256 = 88, giving 256, 256, 88.
        /// </summary>
        private static void UpdateTilesByTileSize( List<int> tileRowHeights, List<int> tileColWidths, int tileHeight, int tileWidth, Size imageSize ) {
            if (tileHeight <= 0 || tileWidth <= 0 || imageSize.Width <= 0 || imageSize.Height <= 0) {
                return;
            }
            // Rounds the division up, so a partial tile at the edge still gets its own row.
            int rows = (imageSize.Height + tileHeight - 1) / tileHeight;
            int cols = (imageSize.Width + tileWidth - 1) / tileWidth;
            tileRowHeights.Clear();
            for (int i = 0; i < rows; ++i) {
                tileRowHeights.Add( tileHeight );
            }
            // When the image is an exact multiple of the tile size, this is skipped, which also
            // avoids a last tile of 600 % 600 = 0.
            if (tileHeight * rows > imageSize.Height) {
                tileRowHeights[rows - 1] = imageSize.Height % tileHeight;
            }
            tileColWidths.Clear();
            for (int i = 0; i < cols; ++i) {
                tileColWidths.Add( tileWidth );
            }
            if (tileWidth * cols > imageSize.Width) {
                tileColWidths[cols - 1] = imageSize.Width % tileWidth;
            }
        }

        public const int DefaultRowNumber = 2;

        public const int DefaultColNumber = 2;

        public const int DefaultTileWidth = 256;

        public const int DefaultTileHeight = 256;

        public const int MinTileSize = 4;

        public const int DefaultJPEGQuality = 100;

        public const int MaxRowNumber = 1000;

        public const int MinRowNumber = 1;

        public const int MaxColNumber = 1000;

        public const int MinColNumber = 1;

        private SliceImageTileSizeMode _tileSizeMode;

        private int _tileWide;

        private int _tileHeight;

        private int _cols;

        private int _rows;

        private List<int> _colWidth;

        private List<int> _rowHeight;

        private string _outputFolder;

        private OutputImageFormat _outputImageForamt;

        private int _jpegQuality;

        private bool _lockTileSize;
    }
}
