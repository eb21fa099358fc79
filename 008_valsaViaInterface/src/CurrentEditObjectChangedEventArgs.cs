using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// The args type is declared outside these files; this is only the handler signature.
    /// </summary>
    public delegate void CurrentEditObjectChangedEventHandler(object sender, CurrentEditObjectChangedEventArgs e);

    /// <summary>
    /// Carries the shapes selected after a selection change. CurrentObject is the first of them,
    /// or null when nothing is selected.
    /// </summary>
    public class CurrentEditObjectChangedEventArgs : EventArgs
    {
        private List<IShape> _shapes;

        public CurrentEditObjectChangedEventArgs(List<IShape> shapes)
        {
            _shapes = shapes ?? new List<IShape>();
        }

        public List<IShape> Shapes
        {
            get { return _shapes; }
        }

        public IShape CurrentObject
        {
            get { return _shapes.Count > 0 ? _shapes[0] : null; }
        }
    }
}
