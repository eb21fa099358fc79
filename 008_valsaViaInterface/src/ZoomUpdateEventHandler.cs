namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box after its zoom changed.
    /// </summary>
    public delegate void ZoomUpdateEventHandler(object sender, ZoomUpdateEventArgs e);
}
