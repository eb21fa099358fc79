using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using valsaVia.ImageViewer;
using valsaVia.Document;
using valsaVia.Render;
using valsaVia.Editor;
using valsaVia.Utility;

namespace valsaVia.App
{
    /// <summary>
    /// 存储当前Image文件的信息
    /// </summary>
    class ImageProjectManager
    {
        public ImageProjectManager()
        {
            _fileDesc = new FileDesc();
        }

        /// <summary>
        /// A project exists after this call even when the path is empty or its size could not be
        /// read.
        /// </summary>
        public void SetImageFile(string file)
        {
            UpdateFileInfo(file);
            _hasProject = true;
        }

        /// <summary>
        /// Resets to the same state as a new file: empty path, zero size and no project.
        /// </summary>
        public void Clear()
        {
            _fileDesc.Path = "";
            _fileDesc.Size = 0;
            _hasProject = false;
        }

        /// <summary>
        /// The path is stored before the size lookup, so a failed lookup still keeps the path with
        /// a size of 0 after the error is shown.
        /// </summary>
        private void UpdateFileInfo(string file)
        {
            long fileSize = 0;

            _fileDesc.Path = file;
            try
            {
                if (!string.IsNullOrEmpty(file))
                {
                    fileSize = UtilFile.GetFileSize(file);
                }
            }
            catch(Exception innerE)
            {
                LogHelper.ShowError(innerE);
            }
            
            _fileDesc.Size = fileSize;
        }

        public string FilePath
        {
            get { return _fileDesc.Path; }
        }

        public long FileSize
        {
            get { return _fileDesc.Size; }
        }

        public bool HasProject
        {
            get { return _hasProject; }
        }

        public bool IsNewFile
        {
            // An empty path marks an image that has not been saved to a file yet; this is also
            // true after Clear.
            get { return string.IsNullOrEmpty(_fileDesc.Path); }
        }

        private FileDesc _fileDesc;
        private bool _hasProject;
    }
}
