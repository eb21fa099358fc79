namespace valsaVia.Interface
{
    /// <summary>
    /// A zoom request: the new factor and, when ZoomToCenter is set, the view point (in view
    /// pixels) that stays under the cursor.
    /// </summary>
    public class ZoomOptions
    {
        public float ZoomFactor { get; set; }

        public bool ZoomToCenter { get; set; }

        public int CenterAtX { get; set; }

        public int CenterAtY { get; set; }
    }
}
