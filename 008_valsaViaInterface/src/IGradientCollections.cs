using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// The index getter and setter ignore out-of-range indices instead of throwing.
    /// </summary>
    public interface IGradientCollections : IEnumerable<GradientGalleryItem>
    {
        int Count { get; }

        /// <summary>
        /// GradientDef property. Set to default gradient if null is provided.
        /// If index is out of range, then nothing will be returned or saved.
        /// </summary>
        GradientGalleryItem this[int index] { get; set; }

        /// <summary>
        /// Access data.
        /// WARNING: This property is read only, never assign items to
        /// it"d cause inconsistency between elements and item count
        /// </summary>
        List<GradientGalleryItem> Data { get; set; }

        void Clear();

        /// <summary>
        /// AddItem appends an item to the collection.
        /// </summary>
        void AddItem(GradientGalleryItem item);

        /// <summary>
        /// SetValue replaces the contents with the given list.
        /// </summary>
        void SetValue(List<GradientGalleryItem> vItems);

        /// <summary>
        /// Delete gradient by given index. If index is out of range, 
        /// false is returned (no deletion)
        /// </summary>
        bool DeleteItem(int index);

        /// <summary>
        /// The index found for a matching name; what is returned for no match is not given by this
        /// contract.
        /// </summary>
        int FindByName(string name);

        /// <summary>
        /// Switch defs matched by indices
        /// </summary>
        bool SwitchItems(int index0, int index1);

        /// <summary>
        /// Copies every item from another collection.
        /// </summary>
        void CopyFrom(IGradientCollections data);
    }
}
