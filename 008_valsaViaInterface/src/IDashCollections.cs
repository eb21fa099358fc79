/*
 * Indexed, enumerable list of DashDef entries with a DataChanged event, which callers can also
 * raise through TriggerEvent_DataChanged.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public interface IDashCollections : IEnumerable<DashDef>
    {
        event EventHandler DataChanged;

        int Count { get; }

        DashDef this[int index] { get; set; }

        List<DashDef> Data { get; set; }

        /// <summary>
        /// UpdateWithData and the Data setter both take a whole List of DashDef rather than single
        /// entries.
        /// </summary>
        void UpdateWithData(List<DashDef> vItems);

        void Clear();

        void AddItem(DashDef item);

        bool DeleteItem(int index);

        void TriggerEvent_DataChanged();
    }
}
