using System;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Shows the source images of a batch job one at a time in a picture box, as they will come
    /// out; the subclasses load an image with their processing applied.
    /// </summary>
    internal abstract class BatchImageProcessPreviewer
    {
        protected IPicBox _picBox;
        protected string _currentImageFile = string.Empty;
        private readonly SourceImageFinder _finder = new SourceImageFinder();
        private int _currentIndex = -1;

        protected BatchImageProcessPreviewer(IPicBox picBox)
        {
            _picBox = picBox;
        }

        public int Count
        {
            get { return _finder.Count; }
        }

        public bool HasPreviousImage
        {
            get { return _currentIndex > 0; }
        }

        public bool HasNextImage
        {
            get { return _currentIndex >= 0 && _currentIndex < _finder.Count - 1; }
        }

        /// <summary>
        /// Finds the source images; the first one becomes the current one.
        /// </summary>
        public void SearchSourceFiles(SourceImageFormat format, string folder)
        {
            _finder.ConfigSettings(format, folder);
            _finder.Search();
            _currentIndex = _finder.Count > 0 ? 0 : -1;
            _currentImageFile = _currentIndex >= 0 ? _finder[0].FullName : string.Empty;
        }

        /// <summary>
        /// Shows the current image; without one the picture box is cleared.
        /// </summary>
        public virtual void LoadImageFile()
        {
            if (string.IsNullOrEmpty(_currentImageFile))
            {
                _picBox.Clear();
                return;
            }
            LoadImageToPicBox(_currentImageFile);
        }

        /// <summary>
        /// Loads the image file into the picture box as the job will output it; by default as it
        /// is.
        /// </summary>
        protected virtual void LoadImageToPicBox(string file)
        {
            UtilPicBox.LoadImage(_picBox, file);
        }

        public void PreviewPrevious()
        {
            if (HasPreviousImage)
            {
                _currentIndex--;
                _currentImageFile = _finder[_currentIndex].FullName;
                LoadImageFile();
            }
        }

        public void PreviewNext()
        {
            if (HasNextImage)
            {
                _currentIndex++;
                _currentImageFile = _finder[_currentIndex].FullName;
                LoadImageFile();
            }
        }

        public void Clear()
        {
            _finder.Clear();
            _currentIndex = -1;
            _currentImageFile = string.Empty;
            _picBox.Clear();
        }
    }
}
