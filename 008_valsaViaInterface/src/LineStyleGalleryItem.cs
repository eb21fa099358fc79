namespace valsaVia.Interface
{
    /// <summary>
    /// A named LineStyle shown in a gallery; Data is copied into, not replaced, by CopyFrom.
    /// </summary>
    public class LineStyleGalleryItem : IGalleryItem
    {
        private string _name;
        private LineStyle _data;

        public LineStyleGalleryItem()
        {
            _name = "";
            _data = new LineStyle();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public LineStyle Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public void CopyFrom(LineStyleGalleryItem data)
        {
            if (data != null)
            {
                this.Name = data.Name;
                this.Data.CopyFrom(data.Data);
            }
        }
    }
}
