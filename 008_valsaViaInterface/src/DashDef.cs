namespace valsaVia.Interface
{
    /// <summary>
    /// A line dash: its pattern (a DashStyle name such as "Solid" or "Dash", or a custom pattern
    /// text) and the offset the pattern starts at.
    /// </summary>
    public class DashDef
    {
        private string _pattern;
        private double _offset;

        public DashDef()
            : this("Solid", 0.0)
        {
        }

        public DashDef(string pattern, double offset)
        {
            _pattern = pattern;
            _offset = offset;
        }

        public string Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public double Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public void CopyFrom(DashDef data)
        {
            if (data != null)
            {
                _pattern = data.Pattern;
                _offset = data.Offset;
            }
        }
    }
}
