using System;
using System.Collections.Generic;

namespace valsaVia.Domain
{
    /// <summary>
    /// The list of changes of a release in one language (empty language: the default text).
    /// </summary>
    public class SoftwareUpdateInfo
    {
        private readonly List<string> _updateItems = new List<string>();

        public string Language { get; set; }

        public List<string> UpdateItems
        {
            get { return _updateItems; }
        }

        public void AddItem(string item)
        {
            _updateItems.Add(item);
        }
    }
}
