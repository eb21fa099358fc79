/*
 * Stores whether an image is flipped horizontally and vertically. Init resets both flags to false,
 * and CopyFrom takes both from another instance, doing nothing when it is null.
 */
using System.CodeDom;

namespace valsaVia.Interface
{
    public class ImageFlip
    {
        private bool _verticalFlip;
        private bool _horizontalFlip;

        public bool HorizontalFlip
        {
            get { return _horizontalFlip; }
            set { _horizontalFlip = value; }
        }

        public bool VerticalFlip
        {
            get { return _verticalFlip; }
            set { _verticalFlip = value; }
        }

        public void CopyFrom(ImageFlip data)
        {
            if (data != null)
            {
                _horizontalFlip = data.HorizontalFlip;
                _verticalFlip = data.VerticalFlip;
            }
        }

        public void Init()
        {
            _horizontalFlip = false;
            _verticalFlip = false;
        }

        /// <summary>
        /// Two instances are equal when both flags match; null or any object that is not an
        /// ImageFlip is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImageFlip item = obj as ImageFlip;
            if(item == null)
            {
                return false;
            }
            return this._horizontalFlip == item.HorizontalFlip &&
                this._verticalFlip == item.VerticalFlip;
        }
    }
}
