using System;
using System.IO;
using System.Drawing;

using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// 存储当前Image文件的信息
    /// Holds the current image file: its path and size, whether it is a new (unsaved) image, the
    /// valsaVia file info, the visibility of image and shapes and the export folder.
    /// </summary>
    public class ImageProjectManager : Interface.IImageProjectManager
    {
        private readonly CommonExportImageSettings _exportSettings;
        private readonly VisibilitySettings _visibilitySettings = new VisibilitySettings();
        private readonly IPDXFileInfo _ipdxFileInfo = new IPDXFileInfo();
        private bool _isIPDXFile;
        private bool _isNewInMemory;
        private bool _isBlankImage;
        private string _actualExportImageFolder = string.Empty;

        public ImageProjectManager(CommonExportImageSettings exportSettings)
        {
            _exportSettings = exportSettings;
            _fileDesc = new FileDesc();
        }

        /// <summary>
        /// A project exists after this call even when the path is empty or its size could not be
        /// read.
        /// </summary>
        /// <param name="file">The image file.</param>
        /// <param name="newInMemory">True for an image that exists only in memory so far.</param>
        /// <param name="updateNewFileFolder">True when a new image was just saved: its folder
        /// becomes the folder for the next new image.</param>
        /// <param name="ipdxFileInfo">The file info of a valsaVia file, null for other images.</param>
        public void SetImageFile(string file, bool newInMemory = false, bool updateNewFileFolder = false,
            IPDXFileInfo ipdxFileInfo = null)
        {
            UpdateFileInfo(newInMemory ? string.Empty : file);
            _fileDesc.Path = file;
            _isNewInMemory = newInMemory;
            _isIPDXFile = ipdxFileInfo != null || UtilImageType.GetImageTypeByFile(file) == ImageType.IPDX;
            if (ipdxFileInfo != null)
            {
                _ipdxFileInfo.CopyFrom(ipdxFileInfo);
            }
            else if (!_isIPDXFile)
            {
                _ipdxFileInfo.Clear();
            }
            if (!newInMemory)
            {
                _isBlankImage = false;
            }
            if (updateNewFileFolder)
            {
                NewImageFileNameCreator.UpdateCurrentNewFileFolder(file);
            }
            _hasProject = true;
        }

        /// <summary>
        /// A new image of the given size, named after the new-image settings; it is saved there
        /// on the first save.
        /// </summary>
        public void SetNewImageFile(int width, int height)
        {
            SetNewImageFile(width, height, false, SimpleColor.FromDotNetColor(Color.White));
        }

        /// <summary>
        /// A new image from a stream or the clipboard, named as given.
        /// </summary>
        public void SetNewImageFile(string name)
        {
            string file = string.IsNullOrWhiteSpace(name)
                ? NewImageFileNameCreator.GenerateNewFileName()
                : NewImageFileNameCreator.GenerateFullPathForNewFile(Path.GetFileName(name));
            SetImageFile(file, true, false, null);
        }

        /// <summary>
        /// A new image; a blank one keeps its background colour for a later valsaVia file.
        /// </summary>
        public void SetNewImageFile(int width, int height, bool isBlankImage, SimpleColor backColor)
        {
            SetImageFile(NewImageFileNameCreator.GenerateNewFileName(), true, false, null);
            _isBlankImage = isBlankImage;
            _ipdxFileInfo.ImageWidth = width;
            _ipdxFileInfo.ImageHeight = height;
            _ipdxFileInfo.ImageBackgroundColor = backColor;
        }

        /// <summary>
        /// Resets to the same state as a new file: empty path, zero size and no project.
        /// </summary>
        public void Clear()
        {
            _fileDesc.Path = "";
            _fileDesc.Size = 0;
            _hasProject = false;
            _isNewInMemory = false;
            _isIPDXFile = false;
            _isBlankImage = false;
            _ipdxFileInfo.Clear();
            _visibilitySettings.ImageVisible = true;
            _visibilitySettings.ShapesVisible = true;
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
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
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

        /// <summary>
        /// Warns and returns false while the image is hidden, so image commands do not work on
        /// an image the user cannot see.
        /// </summary>
        public bool CheckImageVisible()
        {
            if (!_visibilitySettings.ImageVisible)
            {
                UtilMsgBox.ShowWarningMsg(Properties.Resources.ImageProjectManager_WarnImageInvisible);
                return false;
            }
            return true;
        }

        public void ToggleImageVisibility()
        {
            _visibilitySettings.ImageVisible = !_visibilitySettings.ImageVisible;
        }

        public void ToggleShapesDataVisibility()
        {
            _visibilitySettings.ShapesVisible = !_visibilitySettings.ShapesVisible;
        }

        /// <summary>
        /// Export path of a file: the folder actually used last (else the export folder of the
        /// settings, else the file's own folder), the file name with the settings' appendix and
        /// the extension of the export image type.
        /// </summary>
        public string GetFullPathForImageExport(string strFile)
        {
            string folder = _actualExportImageFolder;
            if (string.IsNullOrEmpty(folder) && _exportSettings != null)
            {
                folder = _exportSettings.ExportFolder;
            }
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.GetDirectoryName(strFile);
            }
            string name = Path.GetFileNameWithoutExtension(strFile);
            string appendix = _exportSettings != null ? _exportSettings.FileNameAppendix : string.Empty;
            string ext = Path.GetExtension(strFile);
            if (_exportSettings != null && _exportSettings.ImageType != ImageType.Undefined)
            {
                ext = "." + _exportSettings.ImageType.ToString().ToLowerInvariant();
            }
            return Path.Combine(folder ?? string.Empty, name + appendix + ext);
        }

        public string FilePath
        {
            get { return _fileDesc.Path; }
        }

        public long FileSize
        {
            get { return _fileDesc.Size; }
        }

        public string ImageName
        {
            get { return string.IsNullOrEmpty(_fileDesc.Path) ? string.Empty : Path.GetFileName(_fileDesc.Path); }
        }

        public bool HasProject
        {
            get { return _hasProject; }
        }

        public bool IsNewFile
        {
            // An image that exists only in memory, or one without a path, has not been saved to
            // a file yet; this is also true after Clear.
            get { return _isNewInMemory || string.IsNullOrEmpty(_fileDesc.Path); }
        }

        public bool IsBlankImage
        {
            get { return _isBlankImage; }
            set { _isBlankImage = value; }
        }

        public bool IsIPDXFile
        {
            get { return _isIPDXFile; }
        }

        public IPDXFileInfo IPDXFileInfo
        {
            get { return _ipdxFileInfo; }
        }

        public string ActualExportImageFolder
        {
            get { return _actualExportImageFolder; }
            set { _actualExportImageFolder = value; }
        }

        public VisibilitySettings VisibilitySettings
        {
            get { return _visibilitySettings; }
        }

        public bool IsImageVisible
        {
            get { return _visibilitySettings.ImageVisible; }
        }

        public bool IsShapesDataVisible
        {
            get { return _visibilitySettings.ShapesVisible; }
        }

        private FileDesc _fileDesc;
        private bool _hasProject;
    }
}
