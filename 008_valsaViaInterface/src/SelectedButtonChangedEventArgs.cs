using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// The action of the newly selected button. Data carries the action with the custom tool item
    /// of an extended button (null for the built-in buttons).
    /// </summary>
    public class SelectedButtonChangedEventArgs : EventArgs
    {
        private ImageActionInfo _data;

        public SelectedButtonChangedEventArgs(ImageActionInfo data)
        {
            _data = data ?? new ImageActionInfo();
        }

        public SelectedButtonChangedEventArgs(ImageActionType action)
            : this(new ImageActionInfo(action, null))
        {
        }

        /// <summary>
        /// An extended button's drawing item becomes the custom tool item (an image item with the
        /// same id, name, rotation, opacity and picture).
        /// </summary>
        public SelectedButtonChangedEventArgs(ImageActionType action, CustDrawItem item)
            : this(new ImageActionInfo(action, ToCustomToolItem(item)))
        {
        }

        public ImageActionInfo Data
        {
            get { return _data; }
        }

        public ImageActionType CurrentAction
        {
            get { return _data.ActionType; }
        }

        private static CustomToolItem ToCustomToolItem(CustDrawItem item)
        {
            if (item == null)
            {
                return null;
            }

            CustomToolItem toolItem = new CustomToolItem(item.Name, item.Rotation, item.Alpha, item.ImageData);
            toolItem.ID = item.ID;
            return toolItem;
        }
    }
}
