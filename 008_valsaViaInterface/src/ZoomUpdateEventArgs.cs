using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// The zoom state after a change: the factor, whether the view shows the full extent, and
    /// whether no image is shown.
    /// </summary>
    public class ZoomUpdateEventArgs : EventArgs
    {
        public bool IsFullExtent { get; set; }

        public float ZoomFactor { get; set; }

        public bool IsEmpty { get; set; }
    }
}
