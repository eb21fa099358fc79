/*
 * Defines two small value holders: an integer low and high pair, and a file extension paired with
 * its description text.
 */
namespace valsaVia.Interface {
    /// <summary>
    /// Both bounds are stored exactly as given, and nothing checks that Low does not exceed High.
    /// </summary>
    public class RangeDef {
        private int _low;

        private int _high;

        public RangeDef() {
            this._low = 0;
            this._high = 0;
        }

        public RangeDef( int low, int high ) {
            this._low = low;
            this._high = high;
        }

        public int Low {
            get { return this._low; }
            set { this._low = value; }
        }

        public int High {
            get { return this._high; }
            set { this._high = value; }
        }
    }

    /// <summary>
    /// Either property may be null when the parameterless constructor is used.
    /// </summary>
    public class FileExtDescription {

        public FileExtDescription() {
        }

        public FileExtDescription( string ext, string desc ) {
            this.Extension = ext;
            this.Description = desc;
        }

        public string Extension { get; set; }

        public string Description { get; set; }
    }
}
