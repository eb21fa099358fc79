using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    /// <summary>
    /// The index getter and setter ignore out-of-range indices instead of throwing.
    /// </summary>
    public interface ILineStyleCollection : IEnumerable<LineStyleGalleryItem>
    {
        /// <summary>
        /// Raise DataChanged through TriggerEvent_DataChanged after editing the collection.
        /// </summary>
        event EventHandler DataChanged;

        int Count { get; }

        /// <summary>
        /// LineStyle property. Set to default LineStyle if null is
        /// provided. If index is out of range, then nothing will 
        /// be returned or saved.
        /// </summary>
        LineStyleGalleryItem this[int index] { get; set; }

        /// <summary>
        /// Access data.
        /// WARNING: This property is read only, never assign items to
        /// it"d cause inconsistency between elements and item count
        /// </summary>
        List<LineStyleGalleryItem> Data { get; set; } 

        /// <summary>
        /// Clear empties the collection; InitWithSystemLineStyles adds the two system styles back.
        /// </summary>
        void Clear();

        /// <summary>
        /// Init the collection to include 2 System styles whose names
        /// are "Solid Line" and "Broad Line" respectively.
        /// </summary>
        void InitWithSystemLineStyles();

        /// <summary>
        /// Add a new data, the collection will manage a internal copy
        /// of the data provided.
        /// </summary>
        void AddItem(LineStyleGalleryItem item);

        /// <summary>
        /// UpdateWithData replaces the contents with the given list.
        /// </summary>
        void UpdateWithData(List<LineStyleGalleryItem> vItems);

        /// <summary>
        /// Delete an item calculated from the index, if index is invalid (out of range)
        /// false will be returned.
        /// </summary>
        bool DeleteItem(int index);

        /// <summary>
        /// FindByName looks up a style by its Name.
        /// </summary>
        int FindByName(string name);

        /// <summary>
        /// Switch defs matched by indices
        /// </summary>
        bool SwitchItems(int index0, int index1);
        
        /// <summary>
        /// CopyFrom replaces this collection's items with those of another collection.
        /// </summary>
        void CopyFrom(ILineStyleCollection data);

        /// <summary>
        /// CopyTo fills the passed list rather than returning a new one.
        /// </summary>
        void CopyTo(List<LineStyleGalleryItem> vItems);

        /// <summary>
        /// Change events are raised only when this is called.
        /// </summary>
        void TriggerEvent_DataChanged();
    }
}
