/*
 * Connects a find-and-replace front end to the search logic by running searches and replacements.
 * It also records the latest search text and folder and returns the lists of search and
 * replacement items.
 */
using System.Collections.Generic;

namespace valsaVia.Domain
{
    interface ISearchTextProxy
    {
        void SearchForText(string searchText);

        void ReplaceTextWith(string searchText, string replacement);

        void UpdateSearchInfo(string searchText, string searchFolder);

        List<string> GetSearchItems();

        List<string> GetRepleaceItems();

        string RecentSearchFolder { get; set; }         
    }
}
