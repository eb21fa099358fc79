namespace valsaVia.Interface
{
    /// <summary>
    /// Available application command, which must be subscribed by external
    /// </summary>
    public enum AppCommand
    {
        /// <summary>
        /// Commands are raised for an outside subscriber to handle; this enum only names them.
        /// </summary>
        OpenImageFile,
        ZoomImageTo,
        AppOpen = OpenImageFile,
        ZoomTo = ZoomImageTo,
    }
}
