/*
 * Pairs the path of the currently open image with the path it is about to be saved to, and works
 * out each path's ImageType as soon as that path is assigned. The save-as code reads these types
 * and IsSameFile to pick how the new file is written.
 */
using System;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{  
    internal class CurrentAndNewFiles 
    { 
        private string _currentFile;
        private string _newFile;
        private ImageType _currentImageType;
        private ImageType _newImageType; 

        public string CurrentFile 
        { 
            get 
            { 
                return _currentFile; 
            } 
            set 
            { 
                _currentFile = value; 
                // The type is recomputed on every set, so CurrentImageType always matches the last
                // path assigned; before any assignment it holds the default ImageType value.
                _currentImageType = UtilAppImage.GetImageType(_currentFile);
            }
        }

        public string NewFile 
        {
            get 
            { 
                return _newFile; 
            } 
            set 
            { 
                _newFile = value; 
                _newImageType = UtilAppImage.GetImageType(_newFile);
            }
        }
        
        public ImageType CurrentImageType
        { 
            get{ return _currentImageType; } 
        } 
        
        public ImageType NewImageType
        { 
            get{ return _newImageType; } 
        } 

        public bool IsSameFile 
        { 
            // The two paths are compared through UtilString.EqualsByRemovingSpaces, with an
            // invariant-culture, case-insensitive comparison passed to it.
            get { return UtilString.EqualsByRemovingSpaces(_currentFile, _newFile, StringComparison.InvariantCultureIgnoreCase); } 
        } 
        public bool IsCurrentFileIPDX
        { 
            get { return _currentImageType == ImageType.IPDX;  }  
        } 
        public bool IsNewFileIPDX
        {   
            get { return _newImageType == ImageType.IPDX;  }
        }
    }
}
