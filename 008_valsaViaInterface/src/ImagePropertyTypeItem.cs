/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace valsaVia.Interface
{
    public class ImagePropertyTypeItem
    {
        public ImagePropertyTypeItem()
        {
        }
    }
}
