namespace valsaVia.Interface
{
    /// <summary>
    /// Text and style captured for format painting.
    /// </summary>
    public class FormatPainterData
    {
        public FormatPainterData()
        {
            _blockText = new BlockText();
            _styleSettings = new StyleSettings();
        }

        /// <summary>
        /// Copies into this instance's existing BlockText and StyleSettings, so references to them
        /// held elsewhere see the new values.
        /// </summary>
        public void CopyFrom(FormatPainterData data)
        {
            if (data != null)
            {
                this.BlockText.CopyFrom(data.BlockText);
                this.StyleSettings.CopyFrom(data.StyleSettings);
            }
        }

        public void Reset()
        {
            this.StyleSettings.Reset();
            this.BlockText.Reset();
        }

        public BlockText BlockText
        {
            get
            {
                return _blockText;
            }

            set
            {
                _blockText = value;
            }
        }

        public StyleSettings StyleSettings
        {
            get
            {
                return _styleSettings;
            }

            set
            {
                _styleSettings = value;
            }
        }

        private BlockText _blockText;
        private StyleSettings _styleSettings;
    }
}
