/*
 * Holds marker placement settings (spacing, offset and whether the marker turns with its line)
 * together with an IShape that this object owns and disposes. AssignShape, CopyFrom, Reset and
 * Dispose release the current shape before dropping it, while the Shape setter swaps the reference
 * without disposing anything. CopyFrom clones the source's shape, so each MarkerData disposes only
 * its own instance. AddSystemSettingsData pairs a SettingsType with an untyped payload.
 */
using System;

namespace valsaVia.Interface
{
    public class MarkerData : IDisposable
    {
        public const double MinMarkerSpacing = 1;

        public MarkerData()
        {
        }

        /// <summary>
        /// The finalizer passes false, so the owned shape is not touched during finalization.
        /// </summary>
        ~MarkerData()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_shape != null)
                {
                    ReleaseResource();
                }
            }

            _disposed = true;
        }

        public void CopyFrom(MarkerData data)
        {
            if (data != null)
            {
                this.RotateWithLine = data.RotateWithLine;
                this.Offset = data.Offset;
                this.Spacing = data.Spacing;

                // The current shape is disposed before the copy. If the source has no shape, this
                // object ends up with none.
                this.ReleaseResource();

                if (data.Shape != null)
                {
                    _shape = (IShape)data.Shape.Clone();
                }
            }
        }        

        public void Reset()
        {
            _rotateWithLine = false;
            _offset = 5;
            _spacing = 20;

            this.ReleaseResource();
        }

        public void AssignShape(IShape shape)
        {
            this.ReleaseResource();
            // Takes ownership: the shape passed in will later be disposed by this object.
            _shape = shape;
        }

        public void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                // Cleared after disposal, so a second release does nothing.
                _shape = null;
            }
        }

        public IShape Shape
        {
            get
            {
                return _shape;
            }

            set
            {
                _shape = value;
            }
        }

        public bool RotateWithLine
        {
            get
            {
                return _rotateWithLine;
            }
            set
            {
                _rotateWithLine = value;
            }
        }

        public double Spacing
        {
            get
            {
                return _spacing;
            }

            set
            {
                _spacing = value;

                // Values under MinMarkerSpacing become 1, e.g. 0.5 becomes 1.
                if (_spacing < MinMarkerSpacing)
                {
                    _spacing = MinMarkerSpacing;
                }
            }
        }

        public double Offset
        {
            get
            {
                return _offset;
            }

            set
            {
                _offset = value;
            }
        }
        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the cleanup has already run.
            GC.SuppressFinalize(this);
        }

        #endregion

        private IShape _shape;
        private bool _rotateWithLine;
        private double _offset = 5;
        private double _spacing = 20;
        private bool _disposed;
    }

    public class AddSystemSettingsData
    {
        public SettingsType SettingsType
        {
            get;
            set;
        }

        public object Data
        {
            get;
            set;
        }
    }
}
