/*
 * Holds the ordered tool buttons of one toolbar category and tracks which of them is the default.
 * An action value of -1 stands for "no default", and the first item added becomes the default.
 * Adding an action that is already present replaces its image and name in place instead of adding
 * a second entry. The default's image and display name are looked up by action each time they are
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public class ToolButtonCategory : IEnumerable< ToolButtonItem >
    {
        private readonly List< ToolButtonItem > _vItems;
        private readonly ButtonCategoryType _type;
        /// <summary>
        /// -1 is the sentinel for "no default yet"; AddItem replaces it with the first action
        /// added.
        /// </summary>
        private ImageActionType             _defaultButton = (ImageActionType)(-1);

        public ToolButtonCategory(ButtonCategoryType type)
        {
            _type = type;
            _vItems = new List< ToolButtonItem >();
        }

        // Iterator for Items
        public IEnumerator< ToolButtonItem > GetEnumerator()
        {
            foreach( ToolButtonItem item in _vItems )
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // Read Only
        public ButtonCategoryType ButtonCategoryType { get { return _type; } }
        /// <summary>
        /// Null when no default has been set, and also when DefaultButton was set to an action that
        /// has no item in this category.
        /// </summary>
        public ToolButtonItem DefaultItem
        {
            get
            {
                if( _defaultButton == (ImageActionType)(-1) )
                    return null;
                return SearchItem( _defaultButton );
            }
        }

        /// <summary>
        /// Falls back to a null image when there is no default item.
        /// </summary>
        public Image DefaultButtonImage
        {
            get
            {
                Image img = null;
                ToolButtonItem item = DefaultItem;
                if( item != null )
                    img = item.Image;
                return img;
            }
        }

        /// <summary>
        /// Falls back to an empty name when there is no default item.
        /// </summary>
        public string DefaultButtonName
        {
            get
            {
                string displayName = "";
                ToolButtonItem item = DefaultItem;
                if( item != null )
                    displayName = item.DisplayName;
                return displayName;
            }
        }

        /// <summary>
        /// The setter accepts any action; it does not check that an item with that action exists.
        /// </summary>
        public ImageActionType DefaultButton
        {
            get { return _defaultButton; }
            set { _defaultButton = value; }
        }

        public int ButtonCounts { get { return _vItems.Count; } }

        /// <summary>
        /// Example: adding Rectangle and then RoundRectangle gives two items with Rectangle as the
        /// default; adding Rectangle again updates its image and name, and the count stays at 2.
        /// </summary>
        public void AddItem( ImageActionType action, Image img, string displayName )
        {
            ToolButtonItem item = SearchItem( action );

            if( item == null )
            {
                item = new ToolButtonItem( action, img, displayName );
                _vItems.Add( item );
            }
            else
            {
                item.Image = img;
                item.DisplayName = displayName;
            }

            if (_defaultButton == (ImageActionType)(-1))
            {
                _defaultButton = item.Action;
            }
        }

        /// <summary>
        /// Indexes follow insertion order; an index below 0 or at least ButtonCounts returns the -1
        /// sentinel.
        /// </summary>
        public ImageActionType GetActionByIndex(int index)
        {
            if (index >= 0 && index < this.ButtonCounts)
            {
                return _vItems[index].Action;
            }
            return (ImageActionType)(-1);
        }
        // Local Functions

        private ToolButtonItem SearchItem( ImageActionType action )
        {
            foreach( ToolButtonItem item in _vItems )
            {
                if( item.Action == action)
                    return item;
            }
            return null;
        }
    }
}
