/*
 * Names the kind of context menu used over the image.
 */
namespace valsaVia.Domain
{
    enum ImageContextMenuType
    {
        Unknown = -1,
        ImageOperation,
        DragNDrop,
    }
}
