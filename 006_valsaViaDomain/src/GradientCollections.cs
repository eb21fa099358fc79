/*
 * Keeps an ordered list of GradientGalleryItem entries with lookup by name, swapping, deletion and
 * bulk loading. The bulk loaders differ in ownership: CopyFrom and SetValue build fresh copies of
 * each item, while AppendItems and InitWithSystemGradients add the given objects themselves. Data
 * and GetItems hand out the live list, so callers can change it without going through these
 * methods. Edits by index check the range with IsIndexValid and return false on failure.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	class GradientCollections : IGradientCollections
	{
		List<GradientGalleryItem> _vItems;

		public GradientCollections()
		{
			_vItems = new List<GradientGalleryItem>();
		}

		public int Count
		{
			get { return _vItems.Count; }
		}

		public GradientGalleryItem this[int index] //indexer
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

		public List<GradientGalleryItem> Data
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

		public void AddItem(GradientGalleryItem item)
		{
			_vItems.Add(item);
		}

		public bool DeleteItem(int index)
		{
			bool ret = false;
			if (IsIndexValid(index))
			{
				_vItems.RemoveAt(index);
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Scans in order with a case-sensitive string.Compare and returns the first match; for
		/// names A, B, B and a search for B the result is 1, and it is -1 when nothing matches.
		/// </summary>
		public int FindByName(string name)
		{
			int index = 0;

			foreach (GradientGalleryItem item in _vItems)
			{
				if (string.Compare(item.Name, name) == 0)
				{
					return index;
				}

				index++;
			}

			return -1;
		}

		/// <summary>
		/// A null source leaves the current items untouched; otherwise each entry is deep-copied,
		/// and null entries are kept as nulls so positions match the source.
		/// </summary>
		public void CopyFrom(IGradientCollections data)
		{
			if (data == null)
			{
				return;
			}

			_vItems.Clear();

			foreach (GradientGalleryItem item in data)
			{
				GradientGalleryItem newItem = null;
				
				if (item != null)
				{
					newItem = new GradientGalleryItem();
					newItem.CopyFrom(item);
				}

				_vItems.Add(newItem);
			}
		}

		public void Clear()
		{
			_vItems.Clear();
		}

		public void SetValue(List<GradientGalleryItem> vItems)
		{
			_vItems.Clear();

			if (vItems != null)
			{
				foreach (GradientGalleryItem item in vItems)
				{
					GradientGalleryItem itemNew = new GradientGalleryItem();
					itemNew.Name = item.Name;
					itemNew.Data.CopyFrom(item.Data);

					_vItems.Add(itemNew);
				}
			}
		}

		/// <summary>
		/// Passing the same valid index twice leaves the list unchanged but still returns true.
		/// </summary>
		public bool SwitchItems(int index0, int index1)
		{
			bool ret = false;
			if (IsIndexValid(index0) && IsIndexValid(index1))
			{
				GradientGalleryItem tmp = _vItems[index0];
				_vItems[index0] = _vItems[index1];
				_vItems[index1] = tmp;

				ret = true;
			}

			return ret;
		}

		#region IEnumerable<GradientGalleryItem> Members

		public IEnumerator<GradientGalleryItem> GetEnumerator()
		{
			foreach (GradientGalleryItem item in _vItems)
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

		public void AppendItems(List<GradientGalleryItem> vItems)
		{
			if (vItems != null)
			{
				foreach (GradientGalleryItem item in vItems)
				{
					_vItems.Add(item);
				}
			}
		}

		public List<GradientGalleryItem> GetItems()
		{
			return _vItems;
		}

		public void InitWithSystemGradients()
		{
			List<GradientGalleryItem> vItems = SystemGradients.GetSystemGradients();

			_vItems.Clear();
			{
				foreach (GradientGalleryItem item in vItems)
				{
					_vItems.Add(item);
				}
			}
		}

		bool IsIndexValid(int index)
		{
			return index >= 0 && index < Count;
		}
	}
}
