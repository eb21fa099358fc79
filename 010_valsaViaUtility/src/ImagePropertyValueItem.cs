namespace valsaVia.Utility {
    /// <summary>
    /// 图像属性值: one value of an image property tag, with its ID and its text.
    /// </summary>
    internal class ImagePropertyValueItem {
        private int _id;
        private string _value;

        public ImagePropertyValueItem(int id, string value) {
            _id = id;
            _value = value;
        }

        public int ID {
            get { return _id; }
            set { _id = value; }
        }

        public string Value {
            get { return _value; }
            set { _value = value; }
        }
    }
}
