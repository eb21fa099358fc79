/*
 * Enumerable store of extended toolbox button categories; categories and buttons are keyed by
 * Guid, each category has a default button, and DataChanged can be raised through
 * TriggerEvent_DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IExtendedButtonsProvider : IEnumerable<ExtendedButtonCategoryInfo>
    {
        event EventHandler DataChanged;

        int CategoryCount { get; }

        bool IsDirty { get; set; }

        /// <summary>
        /// GetButtonCategory reads by integer index, while every other lookup takes a Guid id.
        /// </summary>
        ExtendedButtonCategoryInfo GetButtonCategory(int index);

        Image GetImageForCategory(Guid idCat);
        string GetDisplayTextForCategory(Guid idCat);

        int GetButtonNumForCategory(Guid idCat);
        
        List<ExtendedButtonInfo> GetButtonsForCategory(Guid idCat);

        Image GetImageForButton(Guid idButton);
        
        Guid GetDefaultButton(Guid idCat);
        void SetDefaultButton(Guid idCat, Guid idButton);

        /// <summary>
        /// SearchItem looks an item up by Guid and returns it as a CustomToolItem.
        /// </summary>
        CustomToolItem SearchItem(Guid idItem);

        void TriggerEvent_DataChanged();

        void Clear();        

        void SetupButtonsResource();
    }
}
