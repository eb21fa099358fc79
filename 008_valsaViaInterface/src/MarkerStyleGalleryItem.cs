namespace valsaVia.Interface
{
    /// <summary>
    /// A named MarkerStyle shown in a gallery; Data is copied into, not replaced, by CopyFrom.
    /// </summary>
    public class MarkerStyleGalleryItem : IGalleryItem
    {
        private string _name;
        private MarkerStyle _data;

        public MarkerStyleGalleryItem()
        {
            _name = "";
            _data = new MarkerStyle();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public MarkerStyle Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public void CopyFrom(MarkerStyleGalleryItem data)
        {
            if (data != null)
            {
                this.Name = data.Name;
                this.Data.CopyFrom(data.Data);
            }
        }
    }
}
