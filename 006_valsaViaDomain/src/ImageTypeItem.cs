/*
 * Holds one image type with its display name and the file extensions that map to it.
 * ImageTypeManager builds these items and enumerates them to match an extension against the list.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Image Type Item
    /// </summary>
    internal class ImageTypeItem : IEnumerable<string>
    {
        #region Constructor and Destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type"></param>
        public ImageTypeItem(ImageType type, string dispName)
        {
            _type = type;
            _dispName = dispName;
            // Starts empty; extensions are appended later through AddExtensions.
            _vExts = new List<string>();
        }
        #endregion

        #region Fields
        private string _dispName;
        private ImageType _type;
        private List<string> _vExts;
        #endregion

        #region Private Methods
        /// <summary>
        /// Add extensions which are corresponding to current image type.
        /// </summary>
        /// <param name="ext"></param>
        public void AddExtensions(string ext)
        {
            // Stored exactly as given, with no case change or duplicate check, so lookups that
            // compare exact strings only match entries written in lowercase with the leading dot.
            _vExts.Add(ext);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Image Type.
        /// </summary>
        public ImageType ImageType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Display Name.
        /// </summary>
        public string DisplayName
        {
            get { return _dispName; }
            set { _dispName = value; }
        }

        public List<string> Extensions
        {
            // Returns the live list, so callers can change the extensions without going through
            // AddExtensions.
            get { return _vExts; }
        }
        #endregion

        #region Implement IEnumerable<string>
        public IEnumerator<string> GetEnumerator()
        {
            // Yields straight from the live list, so modifying it during enumeration makes the
            // List enumerator throw.
            foreach (string ext in _vExts)
            {
                yield return ext;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
