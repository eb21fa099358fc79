using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// A source image of a batch job: its folder below the source folder, its name without
    /// extension and its type.
    /// </summary>
    public class SourceImageFileInfo
    {
        public string SubFolder { get; set; }

        public string FileName { get; set; }

        public ImageType ImageType { get; set; }
    }
}
