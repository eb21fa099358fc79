/*
 * Holds the settings for an image export: a file name and a directory stored separately, a
 * counter, and an ExportImageOptions object created with the instance. SetImageFullFileName splits
 * a full path into the two parts, and GetImageFullFileName joins them again. Clear and CopyFrom
 * reset or copy all four together.
 */
using valsaVia;
// using valsaVia.Common;  (no type of valsaVia.Common is used here)
using System.IO;

namespace valsaVia.Interface
{
    public class ImageExportSettings
    {
        private int _counter;
        private ExportImageOptions _options;

        public ImageExportSettings()
        {
            _options = new ExportImageOptions();
            _counter = 0;
        }



        private string _fileName = "";
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _path = "";
        public string ImagePath
        {
            get { return _path; }
            set { _path = value; }
        }


        public ExportImageOptions ImageOptions
        {
            get { return _options; }
            set { _options = value; }
        }

        public int Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        public void SetImageFullFileName(string path)
        {
            // A null or empty path clears both parts before any Path method is called on it.
            if (string.IsNullOrEmpty(path))
            {
                _fileName = "";
                _path = "";
                return;
            }

            // For example, C:\out\img.png gives img.png and C:\out; a root path makes
            // GetDirectoryName return null, which the check below turns into an empty string.
            _fileName = Path.GetFileName(path);
            _path = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(_fileName))
            {
                _fileName = "";
            }
            if (string.IsNullOrEmpty(_path))
            {
                _path = "";
            }
        }

        public string GetImageFullFileName()
        {
            // With an empty directory, Path.Combine returns just the file name.
            return Path.Combine(_path, _fileName);
        }

        public void IncreaseCounter()
        {
            _counter++;
        }

        public void Clear()
        {
            _fileName = "";
            _path = "";
            _counter = 0;
            _options.Clear();

        }

        public void CopyFrom(ImageExportSettings data)
        {
            if (data != null)
            {
                _fileName = data.FileName;
                _path = data.ImagePath;
                _counter = data.Counter;

                // The existing options object is kept and updated through its own CopyFrom, not
                // replaced by data's instance.
                _options.CopyFrom(data.ImageOptions);
            }
            
        }

    }
}
