/*
 * Builds the custom tool items into extended toolbox buttons, grouped in categories, and serves
 * them. SetupButtonsResource empties the manager, fills _data from the given categories and runs
 * each category's default-item check. It then builds a 24-pixel icon per item into _vImages, drawn
 * from the item's shape data or fitted from its picture. Last, it drops items that got no icon and
 * categories left with none. The queries and the enumerator read only _data and _vImages, so they
 * reflect the last setup. SetDefaultButton changes _data in place and sets IsDirty, which only its
 * setter clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls;
using valsaVia.Render;

namespace valsaVia.Domain
{
    public class CustDrawItemManager : IExtendedButtonsProvider, IEnumerable<ExtendedButtonCategoryInfo>, IEnumerable
    {
        // Side of the icon drawn for a shape or image item, the image size of the toolbox buttons,
        // which draw their image unscaled.
        private const int ShapeIconSize = 24;
        /// <summary>
        /// This inset is used when a shape is drawn into its icon; picture items are fitted without
        /// it.
        /// </summary>
        private const float ShapeIconMargin = 2f;

        /// <summary>
        /// Maps each item id to its built icon. An item enters only with a non-null icon, and
        /// RemoveItemsWithoutImage uses these entries to decide which items survive.
        /// </summary>
        private Dictionary<Guid, ImageStorage> _vImages;
        /// <summary>
        /// Holds the categories the buttons are served from. SetupButtonsResource fills it with
        /// CopyFrom and prunes it, and every query reads it, never _source.
        /// </summary>
        private CustomToolItemCategories _data;
        /// <summary>
        /// Set by SetDefaultButton; Clear and SetupButtonsResource leave it unchanged.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Kept so the parameterless SetupButtonsResource can reload from the same settings.
        /// </summary>
        private CustomToolItemCategories _source;

        public event EventHandler DataChanged;

        public CustDrawItemManager(CustomToolItemCategories source)
        {
            _vImages = new Dictionary<Guid, ImageStorage>();
            _data = new CustomToolItemCategories();
            _source = source;
        }

        /// <summary>
        /// Reloads the buttons from the custom tool items of the settings.
        /// </summary>
        public void SetupButtonsResource()
        {
            SetupButtonsResource(_source);
        }

        /// <summary>
        /// DataChanged fires only when this method is called; no other member of the manager raises
        /// it.
        /// </summary>
        public void TriggerEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        public int CategoryCount
        {
            get
            {
                return _data.Count;
            }
        }

        /// <summary>
        /// Out-of-range indices give null; with 3 categories, both -1 and 3 do.
        /// </summary>
        public ExtendedButtonCategoryInfo GetButtonCategory(int index)
        {
            ExtendedButtonCategoryInfo ri = null;
            if (IsIndexValid(index))
            {
                ri = new ExtendedButtonCategoryInfo(_data[index].ID, _data[index].Name);
            }

            return ri;
        }

        /// <summary>
        /// A category's image is its default item's icon; the result is null when the category is
        /// unknown or that item has no icon.
        /// </summary>
        public Image GetImageForCategory(Guid idCat)
        {
            Image r = null;
            CustomToolItemCategory cat = (CustomToolItemCategory)_data.SearchCategory(idCat);
            if (cat != null)
            {
                Guid idDef = cat.DefaultItem;
                r = GetImageForButton(idDef);
            }
            return r;
        }

        public string GetDisplayTextForCategory(Guid idCat)
        {
            // The text stays empty when the category or its default item is missing.
            string r = "";
            CustomToolItemCategory cat = (CustomToolItemCategory)_data.SearchCategory(idCat);
            if (cat != null)
            {
                Guid idDef = cat.DefaultItem;
                CustomToolItem item = cat.SearchItem(idDef);
                if (item != null)
                {
                    r = item.Name;
                }
            }

            return r;
        }

        public int GetButtonNumForCategory(Guid idCat)
        {
            // An unknown category reports 0 buttons, the same as an empty one.
            int r = 0;
            CustomToolItemCategory cat = (CustomToolItemCategory)_data.SearchCategory(idCat);
            if (cat != null)
            {
                r = cat.Count;
            }

            return r;
        }

        public List<ExtendedButtonInfo> GetButtonsForCategory(Guid idCat)
        {
            List<ExtendedButtonInfo> r = new List<ExtendedButtonInfo>();
            CustomToolItemCategory cat = (CustomToolItemCategory)_data.SearchCategory(idCat);
            if (cat == null)
            {
                return r;
            }

            ExtendedButtonInfo info;
            foreach (CustomToolItem item in cat)
            {
                info = new ExtendedButtonInfo(item.ID, item.Name);
                r.Add(info);
            }
            
            return r;
        }

        public Image GetImageForButton(Guid idButton)
        {
            if (_vImages.ContainsKey(idButton))
            {
                return _vImages[idButton].Image;
            }

            return null;
        }

        public Guid GetDefaultButton(Guid idCat)
        {
            CustomToolItemCategory cat = _data.SearchCategory(idCat);
            if (cat == null)
            {
                // An unknown category gives Guid.Empty.
                return Guid.Empty;
            }

            return cat.DefaultItem;
        }

        public void SetDefaultButton(Guid idCat, Guid idButton)
        {
            CustomToolItemCategory cat = _data.SearchCategory(idCat);
            // An unknown category, or an id that is not in that category, changes nothing and
            // leaves IsDirty alone; selecting the current default again still marks the manager
            // dirty.
            if (cat != null && cat.SearchItem(idButton) != null)
            {
                cat.DefaultItem = idButton;
                _isDirty = true;
            }
        }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }

            set
            {
                _isDirty = value;
            }
        }

        public CustomToolItem SearchItem(Guid idItem)
        {
            return _data.SearchItem(idItem);
        }

        #region IEnumerable<ExtendedButtonCategoryInfo> 成员

        public IEnumerator<ExtendedButtonCategoryInfo> GetEnumerator()
        {
            // Each step yields a new info object built from the category's id and name, in _data
            // order.
            foreach (CustomToolItemCategory cat in _data)
            {
                ExtendedButtonCategoryInfo item 
                    = new ExtendedButtonCategoryInfo(cat.ID, cat.Name);
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Empties the icon map, calling Clear on each ImageStorage first, and then the category
        /// data; IsDirty and _source are not touched.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<Guid, ImageStorage> pair in _vImages)
            {
                pair.Value.Clear();
            }
            _vImages.Clear();

            _data.Clear();
        }

        public void SetupButtonsResource(CustomToolItemCategories data)
        {
            // Order matters: clearing first stops icons of earlier items from lingering, and icons
            // must exist before RemoveItemsWithoutImage, which keeps only items found in _vImages.
            Clear();
            _data.CopyFrom(data);
            CheckDefaultItems();
            SetupResource();
            RemoveItemsWithoutImage();

            
        }

        private void SetupResource()
        {
            foreach (CustomToolItemCategory cat in _data)
            {
                foreach (CustomToolItem item in cat)
                {
                    SetupResourceForItem(item);
                }
            }
        }

        private void SetupResourceForItem(CustomToolItem item)
        {
            if (item == null)
            {
                return;
            }

            ImageStorage image = new ImageStorage();
            if (item.ItemType == ExtendedToolboxItemType.Shape)
            {
                // A shape item keeps no picture of its own: its icon is drawn from its shape.
                image.Image = CreateIconForShape(item.ShapeData);
            }
            else
            {
                // An item whose stored picture yields no image gets no icon and is pruned later.
                image.SetImage(item.ImageData);
                if (image.Image != null)
                {
                    image.Image = CreateIconForImage(image.Image);
                }
            }
            if (image.Image != null)
            {
                // If two items share an id, the later icon is kept instead of Add throwing.
                if (_vImages.ContainsKey(item.ID))
                {
                    _vImages[item.ID] = image;
                }
                else
                {
                    _vImages.Add(item.ID, image);
                }
            }
         
        }

        private static Image CreateIconForShape(string shapeData)
        {
            using (IShape shape = PersistHelper.RestoreShapeFromString(shapeData))
            {
                // A shape that cannot be restored yields no icon, so its item is pruned.
                if (shape == null)
                {
                    return null;
                }

                shape.UpdateResource();
                Bitmap icon = new Bitmap(ShapeIconSize, ShapeIconSize);
                using (Graphics g = Graphics.FromImage(icon))
                {
                    UtilDrawing.SetHighQualityForGraphics(g);
                    // The margin keeps the outline of the shape inside the icon.
                    UtilShape.DrawShape(g, new Rectangle(0, 0, ShapeIconSize, ShapeIconSize), new Margin(ShapeIconMargin),
                        shape, 0f);
                }
                return icon;
            }
        }

        // The picture is fitted into the icon with its aspect ratio kept and centred.
        private static Image CreateIconForImage(Image img)
        {
            // Every picture, whatever its size, comes out as an icon of ShapeIconSize by
            // ShapeIconSize.
            Bitmap icon = new Bitmap(ShapeIconSize, ShapeIconSize);
            using (Graphics g = Graphics.FromImage(icon))
            {
                UtilDrawing.SetHighQualityForGraphics(g);
                g.DrawImage(img, UtilGraphic.ZoomToFullExtent(new Rectangle(0, 0, ShapeIconSize, ShapeIconSize), img.Size));
            }
            return icon;
        }

        //移除没有图片资源的项目，并移除空的类别
        private void RemoveItemsWithoutImage()
        {
            // Ids are collected first and removed after the walk, so a category is not changed
            // while foreach runs over it.
            List<Guid> vIds;
            foreach (CustomToolItemCategory cat in _data)
            {
                vIds = new List<Guid>();
                foreach (CustomToolItem item in cat)
                {
                    if (!_vImages.ContainsKey(item.ID))
                    {
                        vIds.Add(item.ID);
                    }
                }

                foreach (Guid id in vIds)
                {
                    cat.RemoveItem(id);
                }
            }

            // Categories emptied above are removed in a second pass, also after their walk ends.
            List<Guid> vEmptyCatIds = new List<Guid>();
            foreach (CustomToolItemCategory cat in _data)
            {
                if (cat.Count <= 0)
                {
                    vEmptyCatIds.Add(cat.ID);
                }
            }

            foreach (Guid id in vEmptyCatIds)
            {
                _data.RemoveCategory(id);
            }

        }

        private bool IsIndexValid(int index)
        {
            // With 3 categories, only 0, 1 and 2 are valid.
            return (index >= 0 && index < CategoryCount);
        }

        private void CheckDefaultItems()
        {
            foreach (CustomToolItemCategory cat in _data)
            {
                // Each category checks its own default item on the newly filled data, before any
                // icon is built.
                cat.CheckDefaultItem();
            }
        }
    }
}
