/*
 * Places a watermark either once at an anchor or tiled, as chosen by PositionType. Anchor and tile
 * settings are both kept side by side, created in the constructor and refilled by CopyFrom, so
 * switching PositionType keeps the other mode's values.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// Where a watermark goes: once at an anchor, or tiled over the image.
    /// </summary>
    public class WatermarkPositionInfo
    {
        private WatermarkPositionType _positionType;
        private AnchorSettings _anchor;
        private TileDef _tile;

        public WatermarkPositionInfo()
        {
            _positionType = WatermarkPositionType.Anchor;
            _anchor = new AnchorSettings();
            _tile = new TileDef();
        }

        public WatermarkPositionType PositionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }

        public AnchorSettings Anchor
        {
            get { return _anchor; }
        }

        public TileDef Tile
        {
            get { return _tile; }
        }

        public void CopyFrom(WatermarkPositionInfo data)
        {
            if (data != null)
            {
                _positionType = data.PositionType;
                _anchor.CopyFrom(data.Anchor);
                // Both parts are copied whatever PositionType is, so the inactive mode's settings
                // travel along too.
                _tile.CopyFrom(data.Tile);
            }
        }
    }
}
