/*
 * Holds the AssociatedShapeType and size of an associated shape, as used by LeaderLineSettings,
 * with helpers to copy and reset them.
 */
namespace valsaVia.Render
{
	using System.Drawing;
	using valsaVia.Interface;

	public class AssociatedShapeInfo
    {
        public AssociatedShapeInfo()
        {
			_type = AssociatedShapeType.None;
            // A new instance starts as None with a size of 30 by 30.
            _size = new SizeF(DefaultSize, DefaultSize);
        }

        public AssociatedShapeType AssociatedShapeType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public SizeF Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        /// <summary>
        /// A null source leaves this instance unchanged.
        /// </summary>
        public void CopyFrom(AssociatedShapeInfo data)
        {
            if (data != null)
            {
                this.AssociatedShapeType = data.AssociatedShapeType;
                this.Size = data.Size;
            }
        }

        /// <summary>
        /// Reset sets the size to 0 by 0, not to the 30 by 30 the constructor uses, so a reset
        /// object differs from a new one.
        /// </summary>
        public void Reset()
        {
			this._type = AssociatedShapeType.None;
            this._size = new SizeF();
        }

        private const float DefaultSize = 30f;
        private AssociatedShapeType _type;
        private SizeF _size;
    }
}
