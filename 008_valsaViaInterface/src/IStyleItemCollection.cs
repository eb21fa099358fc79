/*
 * Declares an enumerable StyleItem list with read-only indexed access, adding, deleting, clearing
 * and copying.
 */
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public interface IStyleItemCollection:IEnumerable<StyleItem>
    {
        int Count { get; }

        StyleItem this[int index] { get;}

        void Clear();

        void AddItem(StyleItem item);

        bool DeleteItem(int index);

        void UpdateWithDataReference(List<StyleItem> items);
        /// <summary>
        /// CopyFrom reads from another collection, while CopyTo writes into a list the caller
        /// supplies.
        /// </summary>
        void CopyFrom(IStyleItemCollection data);

        void CopyTo(List<StyleItem> vItems);
    }
}
