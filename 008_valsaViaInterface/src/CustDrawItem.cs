/*
 * Holds one drawable item: a name, raw image bytes, a rotation, an alpha and a Guid identity
 * assigned at construction. CopyFrom makes this item a duplicate of another, including its ID,
 * with its own copy of the image bytes. Reset restores the image, rotation and alpha defaults.
 */
using System;

namespace valsaVia.Interface
{
    public class CustDrawItem
    {
        private string _name;
        private byte[] _dataImage;
        private double _rotation;
        private int _alpha;
        private Guid _id;
        public CustDrawItem()
        {
            this._dataImage = null;
            this._dataImage = null;
            this._rotation = 0.0;
            this._alpha = 0xff;
            this._id = System.Guid.NewGuid();
        }
        public CustDrawItem(string name, double rotation, int opacity, byte[] dataImage)
        {
            this._id = System.Guid.NewGuid();
            this._name = name;
            // These assignments skip the clamping done by the Rotation and Alpha setters, so
            // values outside those ranges are stored as given.
            this._rotation = rotation;
            this._alpha = opacity;
            this._dataImage = dataImage;
        }
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        public byte[] ImageData
        {
            get
            {
                return this._dataImage;
            }
            set
            {
                this._dataImage = value;
            }
        }
        public double Rotation
        {
            get
            {
                return this._rotation;
            }
            set
            {
                this._rotation = value;
                if (this._rotation < 0) this._rotation = 0;
                // Stored rotation stays within 0..360, for example 400 becomes 360 and -5 becomes
                // 0.
                if (this._rotation >= 360) this._rotation = 360;
            }
        }
        public int Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                _alpha = value;
                if (_alpha < 0) _alpha = 0;
                // Stored alpha stays within 0..255, for example 300 becomes 255 and -1 becomes 0.
                if (_alpha > 255) _alpha = 255;
            }
        }
        public Guid ID
        {
            get
            {
                return this._id ;
            }
            set
            {
                this._id = value ;
            }
        }
        public void CopyFrom(CustDrawItem data)
        {
            if (data == null) return;
            this._name = data.Name;
            this._rotation = data.Rotation;
            this._alpha = data.Alpha;
            // After the copy, both items carry the same ID.
            this._id = data.ID;
            int l = data.ImageData == null ? 0 : data.ImageData.Length;
            // A null source image gives an empty array here rather than null, so ImageData is
            // never null after CopyFrom.
            this._dataImage = new byte[l];
            if (l > 0)
            {
                Array.Copy(data.ImageData, this._dataImage, l);
            }
        }
        public void Reset()
        {
            this._dataImage = null;
            this._dataImage = null;
            this._rotation = 0.0;
            // Name and ID are left unchanged.
            this._alpha = 0xff;
        }
    }
}
