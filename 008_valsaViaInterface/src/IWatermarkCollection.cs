/*
 * Declares a disposable, enumerable WatermarkInfo list held as a BindingList, with indexed access,
 * moves and swaps, name lookup and copying. TriggerEvent_DataChanged lets callers raise
 * DataChanged directly. UpdateWithData takes a BindingList, while UpdateWithDataReference takes a
 * plain List.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace valsaVia.Interface
{
    public interface IWatermarkCollection: IEnumerable<WatermarkInfo>,IDisposable
    {
        event EventHandler DataChanged;

        int Count { get;}
        WatermarkInfo this[int index] { get;set;}
        BindingList<WatermarkInfo> Data { get; set;}

        void Clear();

        void AddItem(WatermarkInfo item);

        bool MoveUp(int index);

        bool MoveDown(int index);

        void UpdateWithData(BindingList<WatermarkInfo> items);

        void UpdateWithDataReference(List<WatermarkInfo> items);


        bool DeleteItem(int index);

        int FindByName(String name);


        bool SwitchItems(int index0, int index1);

        /// <summary>
        /// GetAvailableWatermarks returns a new List type rather than the BindingList exposed by
        /// Data.
        /// </summary>
        List<WatermarkInfo> GetAvailableWatermarks();

        void CopyFrom(IWatermarkCollection data);

        void CopyTo(List<WatermarkInfo> vItems);

        void TriggerEvent_DataChanged();
    }
}
