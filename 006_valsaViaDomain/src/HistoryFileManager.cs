/*
 * Keeps the recent-files list held in the application settings. Files are added only if they exist
 * on disk, and an added file is first removed so it appears only once. Listing reads the stored
 * entries from the last index to the first and numbers them from 1.
 */
using System.Collections.Generic;
using System.IO;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class HistoryFileManager : IHistoryFileManager
    {
        /*=========================================================*/

        private AppEnvironment _appEnv;
        private int _maxItemCount = 10;

        /*************************************************************/

        public HistoryFileManager(AppEnvironment appEnv)
        {
            _appEnv = appEnv;
        }

        public void AddFileToHistory(string file)
        {
            if (File.Exists(file))
            {
                /*** move the most recent file to the top ***/

                _appEnv.AppSettings.RecentFiles.RemoveItem(file);
                _appEnv.AppSettings.RecentFiles.AddItem(file);
            }
        }

        public bool RemoveFileFromHistory(string file)
        {
            return _appEnv.AppSettings.RecentFiles.RemoveItem(file);
        }

        public List<HistoryFileItem> GetHistoryFiles()
        {
            int i;
            int cnt;
            List<HistoryFileItem> lst = new List<HistoryFileItem>();

            cnt = _appEnv.AppSettings.RecentFiles.Count;
            // Walks backwards so the last stored entry comes first. With a count of 3, index 2
            // gets number 1 and index 0 gets number 3.
            for (i = cnt - 1; i >= 0; i--)
            {
                HistoryFileItem item = new HistoryFileItem();
                string file = _appEnv.AppSettings.RecentFiles.GetItem(i);
                item.SetValue(file, cnt - i);
                lst.Add(item);
            }

            return lst;
        }

        public int Count
        {
            get
            {
                return _appEnv.AppSettings.RecentFiles.Count;
            }
        }

        public int MaxCount 
        { 
            get
            {
                // Reports the fixed value 10 from the field.
                return _maxItemCount;
            }
        }

        public void ClearItems()
        {
            _appEnv.AppSettings.RecentFiles.Clear();
        }
    } // end of class HistoryFileManager
}
