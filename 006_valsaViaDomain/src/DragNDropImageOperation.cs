namespace valsaVia.Domain
{
    /// <summary>
    /// What to do with an image dropped on the window, as chosen in the drop menu.
    /// </summary>
    public enum DragNDropImageOperation
    {
        Unknown,
        Cancel,
        OpenImageAdd,
        OpenImageFill,
        OpenImageNew
    }
}
