/*
 * Holds one ImageResourceManager per ImageResourceType, creating it the first time an image of
 * that type is updated. Callers such as the image-fill drawing code ask for an image or drawer by
 * type and get null when no manager exists yet. Clear empties every manager and then the map,
 * while ReleaseImage empties one manager but keeps its entry.
 */
using System.Collections.Generic;

using valsaVia.Interface;

namespace valsaVia.Render
{
    public class ShapeResourcesManager
    {
        private Dictionary<ImageResourceType, ImageResourceManager> _vImageManagers = null;

        public ShapeResourcesManager()
        {
            _vImageManagers = new Dictionary<ImageResourceType, ImageResourceManager>();
        }

        public void UpdateImage(ImageResourceType type, FillSettings settings)
        {
            UpdateImage(type, settings.EmbeddedImage);
        }

        /// <summary>
        /// Each UpdateImage overload creates the manager for the type on first use, so after any
        /// update GetImageManager no longer returns null for that type.
        /// </summary>
        public void UpdateImage(ImageResourceType type, EmbeddedImage embeddedImage)
        {
            if (!_vImageManagers.ContainsKey(type))
            {
                _vImageManagers.Add(type, new ImageResourceManager());
            }

            _vImageManagers[type].UpdateImage(embeddedImage);
        }

        public void UpdateImage(ImageResourceType type, BulletedListSettings data)
        {
            if (!_vImageManagers.ContainsKey(type))
            {
                _vImageManagers.Add(type, new ImageResourceManager());
            }

            _vImageManagers[type].UpdateImage(data);
        }
 
        public void UpdateImage(ImageResourceType type, System.Drawing.Image image)
        {
            if (!_vImageManagers.ContainsKey(type))
            {
                _vImageManagers.Add(type, new ImageResourceManager());
            }

            _vImageManagers[type].UpdateImage(image);
        }

        /// <summary>
        /// Returns null when no manager exists for the type. Otherwise it returns whatever the
        /// manager's Image currently holds.
        /// </summary>
        public System.Drawing.Image GetImage(ImageResourceType type)
        {
            System.Drawing.Image img = null;
            ImageResourceManager imageResourceManager = GetImageManager(type);
            if (imageResourceManager != null)
            {
                img = imageResourceManager.Image;
            }

            return img;
        }

        public ImageDrawer GetImageDrawer(ImageResourceType type)
        {
            ImageDrawer drawer = null;
            ImageResourceManager imageResourceManager = GetImageManager(type);
            if (imageResourceManager != null)
            {
                drawer = imageResourceManager.ImageDrawer;
            }

            return drawer;
        }

        public ImageResourceManager GetImageManager(ImageResourceType type)
        {
            if (_vImageManagers.ContainsKey(type))
            {
                return _vImageManagers[type];
            }

            return null;
        }

        /// <summary>
        /// Each manager is cleared before the map is emptied, so no manager is dropped with its
        /// content still loaded.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<ImageResourceType, ImageResourceManager> p in _vImageManagers)
            {
                p.Value.Clear();
            }

            _vImageManagers.Clear();
        }

        /// <summary>
        /// The manager stays in the map after release, so GetImageManager still returns it and a
        /// later UpdateImage reuses it.
        /// </summary>
        public void ReleaseImage(ImageResourceType type)
        {
            if (_vImageManagers.ContainsKey(type))
            {
                _vImageManagers[type].Clear();
            }
        }
    }
}
