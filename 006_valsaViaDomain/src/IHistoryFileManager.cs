using System.Collections.Generic;

namespace valsaVia.Domain
{
    /// <summary>
    /// Manages the list of the reecently opened files 
    /// </summary>
    public interface IHistoryFileManager
    {
        #region Functions

        /// <summary>
        /// Adds an image file to CurrentImageFile history list
        /// </summary>
        /// <param name="file">File path</param>
        void AddFileToHistory(string file);

        /// <summary>
        /// Removes an image file from history list
        /// </summary>
        /// <param name="file">File path</param>
        /// <returns>Whether the file is removed from the list successfully</returns>
        bool RemoveFileFromHistory(string file);

        /// <summary>
        /// Gets file list from history
        /// </summary>
        /// <returns>File list from history</returns>
        List<HistoryFileItem> GetHistoryFiles();


        #endregion

        #region Properties
        /// <summary>
        /// Number of files now held in the history list.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Largest number of files the history list may hold.
        /// </summary>
        int MaxCount { get; }
        #endregion
    }
}
