/*
 * Carries an image name, file name and pixel size as plain auto-properties with no validation.
 * Strings start as null and sizes start at zero.
 */
namespace valsaVia.Interface
{
    public class ImageFileInfo
    {
        public string ImageName 
        { 
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        public int Height
        {
            get;
            set;
        }
    }
}
