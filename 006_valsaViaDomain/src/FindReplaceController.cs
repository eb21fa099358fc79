/*
 * Opens the find, replace and find-in-files dialogs, and acts as the search-history proxy those
 * dialogs call back into. Each dialog is created, shown modally and disposed inside a using block.
 * FormFindText receives this controller and the edit controller. The find-in-files dialog comes
 * from the dialog factory and gets this controller through Init before it is shown. The proxy
 * methods record non-blank search and replacement strings in history queues on the
 * TextSearchSettings taken from AppEnvironment, and hand those queues back in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

// using valsaVia.BaseDef;  (no part declares this namespace and nothing here uses it)
using valsaVia.Document;
using valsaVia.Editor;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Native;

namespace valsaVia.Domain
{
    class FindReplaceController : ISearchTextProxy
    {
        TextSearchSettings _textSearchSettings;
        IDialogFactory _dialogFactory;
        EditController _edtController;

        public FindReplaceController(EditController edtController, IDialogFactory dialogFactory)
        {
            _edtController = edtController;
            _dialogFactory = dialogFactory;
            // The settings object is fetched once, so every history update below writes into the
            // application-wide settings instance.
            _textSearchSettings = AppEnvironment.GetInstance().AppSettings.TextSearchSettings;
        }

        public void FindText()
        {
            using (FormFindText formFindText = new FormFindText(this, SearchDialogMode.Search, _edtController))
            {
                formFindText.ShowDialog();
            }
        }

        public void ReplaceText()
        {
            using (FormFindText formFindText = new FormFindText(this, SearchDialogMode.Replace, _edtController))
            {
                formFindText.ShowDialog();
            }
        }

        public void FindTextInFiles()
        {
            // The factory is looked up by this key string, and the object it returns must be a
            // FormFindTextInFiles for Init to be called on it.
            using (FormFindTextInFiles formFindInFiles = _dialogFactory.CreateNewDialog("Dialog_FindTextInFiles") as FormFindTextInFiles)
            {
                formFindInFiles.Init(this);
                formFindInFiles.ShowDialog();
            }
        }

        #region ISearchTextProxy 成员

        /// <summary>
        /// Only the history is updated here. Null, empty or whitespace-only text such as "  " is
        /// not recorded.
        /// </summary>
        public void SearchForText(string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
                return;
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                _textSearchSettings.SearchHistoryItems.EnqueItem(searchText);
            }
        }

        /// <summary>
        /// The replacement is considered only when searchText is non-empty. Each value is then
        /// checked separately, so ("a", "") records only "a".
        /// </summary>
        public void ReplaceTextWith(string searchText, string replacement)
        {
            if (string.IsNullOrEmpty(searchText))
                return;
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                _textSearchSettings.SearchHistoryItems.EnqueItem(searchText);
            }
            if (!string.IsNullOrWhiteSpace(replacement))
            {
                _textSearchSettings.ReplaceHistoryItems.EnqueItem(replacement);
            }
        }

        /// <summary>
        /// There is no early return here, so a blank searchText still lets a non-blank folder be
        /// saved. A blank folder keeps the previous recent folder.
        /// </summary>
        public void UpdateSearchInfo(string searchText, string searchFolder)
        {
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                _textSearchSettings.SearchHistoryItems.EnqueItem(searchText);
            }
            if (!string.IsNullOrWhiteSpace(searchFolder))
            {
                _textSearchSettings.RecentSearchFolder = searchFolder;
            }
        }

        public List<string> GetSearchItems()
        {
            return _textSearchSettings.SearchHistoryItems.GetItemsInReverseOrder();
        }

        public List<string> GetRepleaceItems()
        {
            return _textSearchSettings.ReplaceHistoryItems.GetItemsInReverseOrder();
        }

        public string RecentSearchFolder
        {
            get
            {
                return _textSearchSettings.RecentSearchFolder;
            }
            // Unlike UpdateSearchInfo, the setter writes straight through, so a blank value
            // replaces the stored folder.
            set
            {
                _textSearchSettings.RecentSearchFolder = value;
            }
        }

        #endregion
    }
}
