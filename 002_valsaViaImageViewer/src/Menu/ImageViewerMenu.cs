namespace valsaVia.ImageViewer.Menu
{
    /// <summary>
    /// Namespace of the image viewer's menus; Domain's IImageProjectManager imports it as Menu.
    /// </summary>
    public static class ImageViewerMenu
    {
    }
}
