namespace valsaVia.Domain
{
    using valsaVia.Utility;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// This class does search for image files in current folder of image project.
    /// </summary>
    internal class CurrentFolderFiles
    {
        private List<string> _files;
        private ImageProjectManager _projectManager;

        /// <summary>
        /// Creates a new instance of CurrentFolderFiles class.
        /// </summary>
        /// <param name="projectManager">
        /// The image project manager.
        /// </param>
        public CurrentFolderFiles(ImageProjectManager projectManager)
        {
            _projectManager = projectManager;
            _files = new List<string>();
        }

        /// <summary>
        /// When current image project is closed, image project manager will call this method to
        /// release memory. 
        /// </summary>
        public void Clear()
        {
            _files.Clear();
        }

        /// <summary>
        /// Search image files in current folder associated with current image project.
        /// </summary>
        public void UpdateFileList()
        {
            // The list is emptied first, so a closed project, a new unsaved file, or a path with
            // no folder all leave the list empty.
            Clear();

            if (!_projectManager.HasProject || _projectManager.IsNewFile)
            {
                return;
            }

            string fileName = _projectManager.FilePath;
            string folder = Path.GetDirectoryName(fileName);

            if (String.IsNullOrWhiteSpace(folder))
            {
                return;
            }

            // The list keeps the order returned by the folder search; navigation order depends on
            // it.
            List<string> extensions = UtilImageFileName.AllSupportedImageFileExtensions;

            foreach (string item in UtilPath.SearchFilesInFolder(folder, extensions))
            {
                _files.Add(item);
            }
        }

        /// <summary>
        /// Gets navigation status represented as booleans based on current position in the files list.
        /// </summary>
        /// <param name="hasFirstFile">
        /// Gets whether it is possible to move to the first image file, i.e. the current file
        /// is not the first one.
        /// </param>
        /// <param name="hasLastFile">
        /// Gets whether it is possible to move to the last image file, i.e. the current file
        /// is not the last one.
        /// </param>
        /// <param name="hasPreviousFile">
        /// Gets whether there is a previous image file based on current position.
        /// </param>
        /// <param name="hasNextFile">
        /// Gets whether there is a next image file based on current position.
        /// </param>
        public void GetNavigationStatus(out bool hasFirstFile, out bool hasLastFile,
            out bool hasPreviousFile, out bool hasNextFile)
        {
            // All four flags stay false when the open file is not in the list, including when the
            // list is empty.
            hasFirstFile = false;
            hasLastFile = false;
            hasPreviousFile = false;
            hasNextFile = false;

            int currentIndex = CurrentFileIndex;

            if (!IsIndexValid(currentIndex))
            {
                return;
            }

            // First/previous and last/next share the same conditions: with 3 files and index 1 all
            // four are true; with index 0 only last and next are true.
            hasFirstFile = currentIndex > 0;
            hasLastFile = currentIndex < Count - 1;
            hasPreviousFile = currentIndex > 0;
            hasNextFile = currentIndex < Count - 1;
        }

        /// <summary>
        /// Gets the number of image files in current project folder.
        /// </summary>
        public int Count
        {
            get { return _files.Count; }
        }

        /// <summary>
        /// Gets current opened image file index in the files list. -1 means there is no
        /// opened file or can't find currently opened file in the files list.
        /// </summary>
        public int CurrentFileIndex
        {
            get
            {
                // No project is opened or the image is being crated.
                if (!_projectManager.HasProject || _projectManager.IsNewFile)
                {
                    return -1;
                }

                // The match is case-insensitive so a path typed with different casing still finds
                // its entry; the first match wins if several entries differ only by case.
                if (Count <= 0)
                {
                    return -1;
                }

                string currentPath = _projectManager.FilePath;

                int currentIndex = -1;
                int index = 0;

                foreach (string item in _files)
                {
                    if (String.Equals(item, currentPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        currentIndex = index;
                        break;
                    }

                    index++;
                }

                return currentIndex;
            }
        }

        /// <summary>
        /// Gets previous image file based on current position.
        /// </summary>
        public string PreviousFile
        {
            get
            {
                // If the current file is not in the list the index becomes -2, which fails
                // validation and yields String.Empty.
                int index = this.CurrentFileIndex - 1;
                string fileName = String.Empty;

                if (IsIndexValid(index))
                {
                    fileName = _files[index];
                }

                return fileName;
            }
        }

        /// <summary>
        /// Gets next image file based on current position.
        /// </summary>
        public string NextFile
        {
            get
            {
                // If the current file is not in the list the index becomes 0, so this returns the
                // first file rather than String.Empty.
                int index = this.CurrentFileIndex + 1;
                string fileName = String.Empty;

                if (IsIndexValid(index))
                {
                    fileName = _files[index];
                }

                return fileName;
            }
        }

        /// <summary>
        /// Gets first image file in image files list. If no file in the list. Return 
        /// String.Empty.
        /// </summary>
        public string FirstFile
        {
            get
            {
                int index = 0;
                string fileName = String.Empty;

                if (IsIndexValid(index))
                {
                    fileName = _files[index];
                }

                return fileName;
            }
        }

        /// <summary>
        /// Gets last image file in image files list. If no file in the list. Return 
        /// String.Empty.
        /// </summary>
        public string LastFile
        {
            get
            {
                // With an empty list the index is -1 and String.Empty is returned.
                int index = this.Count - 1;
                string fileName = String.Empty;

                if (IsIndexValid(index))
                {
                    fileName = _files[index];
                }

                return fileName;
            }
        }

        private bool IsIndexValid(int index)
        {
            return (index >= 0 && index < this.Count);
        }
    }
}
