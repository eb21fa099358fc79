using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Enumerating the provider yields the extended button categories. The per-category lookups key
    /// each category by its Guid.
    /// </summary>
    public interface IExtenedButtonsProvider : IEnumerable<ExtendedButtonCategoryInfo>
    {
        int CategoryCount { get; }
        ExtendedButtonCategoryInfo GetButtonCategory(int index);
        /// <summary>
        /// Settable so callers can clear the flag after applying changes.
        /// </summary>
        bool IsDirty { get; set; }
        Image GetImageForCategory(Guid idCat);
        string GetDisplayTextForCategory(Guid idCat);
        int GetButtonNumForCategory(Guid idCat);
        List<ExtendedButtonInfo> GetButtonsForCategory(Guid idCat);
        /// <summary>
        /// Buttons are looked up by their own Guid, not by category.
        /// </summary>
        Image GetImageForButton(Guid idButton);
        /// <summary>
        /// Get default button type for category type
        /// </summary>
        /// <param name="idCat">Category</param>
        /// <returns>button type guid id</returns>
        Guid GetDefaultButton(Guid idCat);
        /// <summary>
        /// set default button for category
        /// </summary>
        /// <param name="idCat">Category</param>
        /// <param name="idButton">button type guid id</param>
        void SetDefaultButton(Guid idCat, Guid idButton);

        /// <summary>
        /// search item by item guid id, return null for no found
        /// </summary>
        /// <param name="idItem"></param>
        /// <returns>return null for no found</returns>
        CustDrawItem SearchItem(Guid idItem);

    }

}
