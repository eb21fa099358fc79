/*
 * Origin of dragged data; Unknown is -1 and ImageFile is 0.
 */
namespace valsaVia.Interface
{
    public enum DragSource
    {
        Unknown = -1,
        ImageFile = 0,
        UrlImage,
        Text,
    }
}
