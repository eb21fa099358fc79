namespace valsaVia.Interface
{
    /// <summary>
    /// A point with double coordinates; a value type, so copies never share state.
    /// </summary>
    public struct Point2D
    {
        private double _x;
        private double _y;

        public Point2D(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }
}
