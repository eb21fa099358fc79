using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// The index getter and setter ignore out-of-range indices instead of throwing.
    /// </summary>
    public interface IMarkerStyleCollection : IEnumerable<MarkerStyleGalleryItem>     
    {
        /// <summary>
        /// Raise DataChanged through TriggerEvent_DataChanged after editing.
        /// </summary>
        event EventHandler DataChanged;

        int Count { get; }

        /// <summary>
        /// MarkerStyle property. Set to default MarkerStyle if null is
        /// provided. If index is out of range, then nothing will 
        /// be returned or saved.
        /// </summary>
        MarkerStyleGalleryItem this[int index] { get; set; }

        /// <summary>
        /// Access data.
        /// WARNING: This property is read only, never assign items to
        /// it"d cause inconsistency between elements and item count
        /// </summary>
        List<MarkerStyleGalleryItem> Data { get; set; }

        /// <summary>
        /// Clear empties the collection.
        /// </summary>
        void Clear();

        /// <summary>
        /// Add a new data, the collection will manage a internal copy
        /// of the data provided.
        /// </summary>
        void AddItem(MarkerStyleGalleryItem item);

        /// <summary>
        /// UpdateWithData replaces the contents with the given list.
        /// </summary>
        void UpdateWithData(List<MarkerStyleGalleryItem> vItems);

        /// <summary>
        /// Delete an item calculated from the index, if index is invalid (out of range)
        /// false will be returned.
        /// </summary>
        bool DeleteItem(int index);

        /// <summary>
        /// FindByName looks up an item by its Name.
        /// </summary>
        int FindByName(string name);

        /// <summary>
        /// Switch defs matched by indices
        /// </summary>
        bool SwitchItems(int index0, int index1);

        /// <summary>
        /// CopyFrom replaces this collection's items with those of another collection.
        /// </summary>
        void CopyFrom(IMarkerStyleCollection data);

        /// <summary>
        /// CopyTo fills the passed list rather than returning a new one.
        /// </summary>
        void CopyTo(List<MarkerStyleGalleryItem> vItems);

        /// <summary>
        /// Listeners are notified only when this is called.
        /// </summary>
        void TriggerEvent_DataChanged();
    }
}
