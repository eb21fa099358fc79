/*
 * Wraps a list of DashDef entries behind index, count, add, delete and enumeration members. The
 * Data property and the indexer give direct access to the live list, and the Data setter can
 * replace it, so edits made through them apply here at once. DataChanged is raised only when
 * TriggerEvent_DataChanged is called, so callers must call it after changing the contents.
 */
using System.Collections.Generic;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{
	class DashCollections: IDashCollections
	{
		List<DashDef> _vItems;

		public DashCollections()
		{
			_vItems = new List<DashDef>();
		}

		public event System.EventHandler DataChanged;

		public int Count
		{
			get { return _vItems.Count; }
		}

		public DashDef this[int index] //indexer
		{
			set
			{
				_vItems[index] = value;
			}
			get
			{
				return _vItems[index];
			}
		}

		public List<DashDef> Data
		{
			set
			{
				_vItems = value;
			}
			get
			{
				return _vItems;
			}
		}

		public void Clear()
		{
			_vItems.Clear();
		}

		public void AddItem(DashDef item)
		{
			_vItems.Add(item);
		}

		/// <summary>
		/// An index that is negative or at least Count returns false instead of throwing.
		/// </summary>
		public bool DeleteItem(int index)
		{
			bool ret = false;
			if (index >= 0 && index < Count)
			{
				_vItems.RemoveAt(index);
				ret = true;
			}

			return ret;
		}

		public void UpdateWithData(List<DashDef> vItems)
		{
			UtilCollections.CopyArray(vItems, _vItems);
		}

		public void TriggerEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new System.EventArgs());
			}
		}

		#region IEnumerable<DashDef> Members

		public IEnumerator<DashDef> GetEnumerator()
		{
			foreach (DashDef item in _vItems)
			{
				yield return item;
			}
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
