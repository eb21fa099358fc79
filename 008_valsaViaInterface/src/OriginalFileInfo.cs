/*
 * Records the UTC creation, last-write and last-access times of a source image file, along with
 * its original and internal file names. The constructor and Clear stamp all three times from a
 * single DateTime.UtcNow read, so they start exactly equal, and set both names to empty strings.
 * CopyFrom copies every field, so a copy keeps the source's timestamps rather than the time of
 * copying. The setters store DateTime values as given and do not convert their Kind.
 */
using System;

namespace valsaVia.Interface
{
    public class OriginalFileInfo
    {
        public OriginalFileInfo()
        {
            // Read once, so the three timestamps are identical instead of differing by a few
            // ticks.
            DateTime now = DateTime.UtcNow;

            _creationTimeUtc = now;
            _lastWriteTimeUtc = now;
            _lastAccessTimeUtc = now;
            _originalImageFileName = string.Empty;
            _internalImageFileName = string.Empty;
        }

        public void CopyFrom(OriginalFileInfo data)
        {
            if (data != null)
            {
                this.CreationTimeUTC = data.CreationTimeUTC;
                this.LastWriteTimeUTC = data.LastWriteTimeUTC;
                this.LastAccessTimeUTC = data.LastAccessTimeUTC;
                this.OriginalImageFileName = data.OriginalImageFileName;
                this.InternalImageFileName = data.InternalImageFileName;
            }
        }

        public void Clear()
        {
            // Takes a fresh time, so a cleared object carries the time of the Clear call rather
            // than the construction time.
            DateTime now = DateTime.UtcNow;

            _creationTimeUtc = now;
            _lastWriteTimeUtc = now;
            _lastAccessTimeUtc = now;
            _originalImageFileName = string.Empty;
            _internalImageFileName = string.Empty;
        }

        public DateTime CreationTimeUTC
        {
            get
            {
                return _creationTimeUtc;
            }

            set
            {
                _creationTimeUtc = value;
            }
        }

        public DateTime LastWriteTimeUTC
        {
            get
            {
                return _lastWriteTimeUtc;
            }
            set
            {
                _lastWriteTimeUtc = value;
            }
        }

        public DateTime LastAccessTimeUTC
        {
            get
            {
                return _lastAccessTimeUtc;
            }
            set
            {
                _lastAccessTimeUtc = value;
            }
        }

        public string OriginalImageFileName
        {
            get
            {
                return _originalImageFileName;
            }
            set
            {
                _originalImageFileName = value;
            }
        }

        public string InternalImageFileName
        {
            get
            {
                return _internalImageFileName;
            }
            set
            {
                _internalImageFileName = value;
            }
        }

        private DateTime _creationTimeUtc;
        private DateTime _lastWriteTimeUtc;
        private DateTime _lastAccessTimeUtc;
        private string _originalImageFileName;
        private string _internalImageFileName;
    }
}
