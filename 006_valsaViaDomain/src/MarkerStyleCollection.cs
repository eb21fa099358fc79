/*
 * A gallery collection of marker styles; CopyFrom hands the source to the base CopyFromItems, and
 * CopyItem makes each item copy.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The marker styles of the program.
    /// </summary>
    public class MarkerStyleCollection : GalleryItemCollection<MarkerStyleGalleryItem>, IMarkerStyleCollection
    {
        protected override MarkerStyleGalleryItem CopyItem(MarkerStyleGalleryItem item)
        {
            // A fresh item, so the copy is never the source object itself.
            MarkerStyleGalleryItem copy = new MarkerStyleGalleryItem();
            copy.CopyFrom(item);
            return copy;
        }

        public void CopyFrom(IMarkerStyleCollection data)
        {
            CopyFromItems(data);
        }
    }
}
