namespace valsaVia.Domain
{
    /// <summary>
    /// Identifies the items of the menu shown when an image file is dropped on the window.
    /// </summary>
    public enum DragNDropMenuItemID
    {
        OpenImageAdd,
        OpenImageCancel,
        OpenImageFill,
        OpenImageNew
    }
}
