namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Zoom direction of the zoom tool while a mouse button is held; (ZoomOperationType)(-1) stands
    /// for no zoom in progress.
    /// </summary>
    public enum ZoomOperationType
    {
        ZoomIn = 0,
        ZoomOut = 1
    }
}
