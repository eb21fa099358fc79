/*
 * Groups a shape's style settings with its block text. Copying and resetting are passed on to
 * those two parts in place.
 */
namespace valsaVia.Interface {
    public class ShapeProperties {
        
        public ShapeProperties() {
            _styleSettings = new StyleSettings();
            _blockText = new BlockText();
        }

        public StyleSettings StyleSettings {
            get { return this._styleSettings; }
            set { this._styleSettings = value; }
        }

        public BlockText BlockText {
            get { return this._blockText; }
            set { this._blockText = value; }
        }

        /// <summary>
        /// Copies into the existing StyleSettings and BlockText objects, so both must be non-null
        /// here. Neither object is shared with the source.
        /// </summary>
        public void CopyFrom( ShapeProperties data ) {
            if (data != null) {
                this.StyleSettings.CopyFrom( data.StyleSettings );
                this.BlockText.CopyFrom( data.BlockText );
            }
        }

        /// <summary>
        /// Delegates to each part's own Reset.
        /// </summary>
        public void Reset() {
            this.StyleSettings.Reset();
            this.BlockText.Reset();
        }

        private StyleSettings _styleSettings;

        private BlockText _blockText;
    }
}
