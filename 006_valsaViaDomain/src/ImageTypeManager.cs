/*
 * Maps file names or extensions to ImageType values through a fixed table built in the
 * constructor. Each table entry pairs a type with a display name and its extensions. Lookups
 * normalize the input and scan the entries in insertion order, returning the first match or
 * Undefined when nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Image Type Manager.
    /// </summary>
    internal class ImageTypeManager
    {
        #region Constructor and Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ImageTypeManager()
        {
            _vItems = new List<ImageTypeItem>();
            // The table is filled only here; AddImageType is private, so no types can be added
            // after construction.
            this.PopulateSupportedImageTypes();
        }
        #endregion

        #region Field
        private List<ImageTypeItem> _vItems;
        #endregion

        #region Public Methods
        /// <summary>
        /// Get image type by extension.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public ImageType GetImageTypeByExtension(string ext)
        {
            // Null or empty input, such as a file name with no extension, yields Undefined.
            if (string.IsNullOrEmpty(ext))
                return ImageType.Undefined;
            
            // Lowercases with the current culture and trims, e.g. " .JPG " becomes ".jpg" and maps
            // to Jpeg; the dot is required, so "jpg" matches nothing.
            ext = ext.ToLower().Trim();

            foreach (ImageTypeItem typeItem in _vItems)
            {
                foreach (var itemExt in typeItem)
                {
                    // Case-sensitive comparison, which works because every table entry is
                    // lowercase and the input was lowercased.
                    if (itemExt.Equals(ext))
                    {
                        return typeItem.ImageType;
                    }
                }
            }

            return ImageType.Undefined;
        }
        
        /// <summary>
        /// Get image type by file name.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public ImageType GetImageTypeByFileName(string file)
        {
            if (string.IsNullOrEmpty(file))
                return ImageType.Undefined;
            // The result includes the dot and covers only the last extension, e.g. "a.tar.png"
            // gives ".png" and "readme" gives an empty string, which becomes Undefined.
            var ext = Path.GetExtension(file);
            return GetImageTypeByExtension(ext);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Populate all supported image types.
        /// </summary>
        private void PopulateSupportedImageTypes()
        {
            AddImageType(ImageType.Bitmap, "Bitmap", ".bmp");
            AddImageType(ImageType.Png, "PNG", ".png");
            // Jpeg and Tiff each have two extensions mapping to the same type.
            AddImageType(ImageType.Jpeg, "JPG", ".jpg", ".jpeg");
            AddImageType(ImageType.Tiff, "TIFF", ".tif", ".tiff");
            AddImageType(ImageType.Gif, "GIF", ".gif");
        }

        /// <summary>
        /// Add image type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="dispName"></param>
        /// <param name="extensions"></param>
        private void AddImageType(ImageType type, string dispName, params string[] extensions)
        {
            ImageTypeItem item = new ImageTypeItem(type, dispName);
            // A null array leaves the item with no extensions, so it is added but never matched.
            if (extensions != null)
            {
                foreach (string ext in extensions)
                {
                    item.AddExtensions(ext);
                }
            }
            _vItems.Add(item);
        }

        #endregion
    }
}
