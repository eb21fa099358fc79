/*
 * Holds a raw image byte buffer together with its pixel width and height, with no check that the
 * buffer length matches the dimensions. CopyFrom gives the receiver its own copy of the buffer.
 * The ImageData setter keeps whatever array it is handed, so two objects can share one buffer only
 * through that setter. Width and Height never hold negative values, and DataLength reports zero
 * rather than failing when no buffer is set.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class BasicImageData
    {
        public BasicImageData()
        {
        }

        /// <summary>
        /// A null argument leaves this object unchanged. Otherwise the bytes are duplicated into a
        /// new array, so later edits to either object's buffer do not affect the other.
        /// </summary>
        public void CopyFrom(BasicImageData data)
        {
            if (data != null)
            {
                if (data.ImageData == null)
                {
                    _data = null;
                }
                else
                {
                    int count = data.ImageData.Length;
                    _data = new byte[count];
                    data.ImageData.CopyTo(_data, 0);
                }

                // Assigned through the properties, so negative dimensions coming from the source
                // are clamped to zero on copy as well.
                this.Width = data.Width;
                this.Height = data.Height;
            }
        }

        public void Reset()
        {
            _data = null;
            this.Width = 0;
            this.Height = 0;
        }

        public byte[] ImageData
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;

                // Negative input is stored and then replaced by zero, e.g. -5 becomes 0, while 0
                // and positive values pass unchanged.
                if (_width < 0)
                {
                    _width = 0;
                }
            }
        }

        public int Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;

                if (_height < 0)
                {
                    _height = 0;
                }
            }
        }

        public int DataLength
        {
            get
            {
                // Lets callers ask for a length without first checking ImageData for null.
                if (_data != null)
                {
                    return _data.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        private byte[] _data;
        private int _width;
        private int _height;
    }
}
