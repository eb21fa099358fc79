/*
 * Defines a pairing of an arrow head with its arrow type, and a named style entry whose Name and
 * Data changes are announced through INotifyPropertyChanged. StyleItem.CopyFrom clones the data,
 * so copied entries do not share style objects.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace valsaVia.Interface {
    public class LineArrowHeadData {

        /// <summary>
        /// Starts with type Unknown and no arrow head data.
        /// </summary>
        public LineArrowHeadData() {
            _arrowHeadType = LineArrowHeadType.Unknown;
        }

        /// <summary>
        /// Keeps a reference to the given arrow head, not a copy.
        /// </summary>
        public LineArrowHeadData( LineArrowHead data, LineArrowHeadType arrowType ) {
            this._data = data;
            this._arrowHeadType = arrowType;
        }

        public LineArrowHead LineArrowHead {
            get { return this._data; }
            set { this._data = value; }
        }

        public LineArrowHeadType LineArrowType {
            get { return this._arrowHeadType; }
            set { this._arrowHeadType = value; }
        }

        private LineArrowHead _data;

        private LineArrowHeadType _arrowHeadType;
    }

    public class StyleItem : INotifyPropertyChanged {

        public StyleItem() {
        }

        public StyleItem( string name, IStyleData data ) {
            _name = name;
            _data = data;
        }

        public string Name {
            get { return this._name; }
            // The event fires on every assignment, even when the value is unchanged.
            set { this._name = value; NotifyPropertyChanged( PropertyName ); }
        }

        public IStyleData Data {
            get { return this._data; }
            set { this._data = value; NotifyPropertyChanged( PropertyData ); }
        }

        /// <summary>
        /// A null source changes nothing. Otherwise Name is assigned, and Data is either cleared or
        /// replaced by a clone of the source data, so both setters raise PropertyChanged.
        /// </summary>
        public void CopyFrom( StyleItem data ) {
            if (data == null) {
                return;
            }
            this.Name = data.Name;
            if (data.Data == null) {
                this.Data = null;
                return;
            } 
            this.Data = (IStyleData)data.Data.Clone();
        }

        /// <summary>
        /// When no handler is attached, the event is simply not raised.
        /// </summary>
        protected void NotifyPropertyChanged( string propertyName = "" ) {
            if (PropertyChanged != null) {
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public const string PropertyData = "Data";

        public const string PropertyName = "Name";
       
        private string _name;

        private IStyleData _data;
    }
}
