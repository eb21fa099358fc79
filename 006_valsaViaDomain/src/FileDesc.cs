/*
 * Pairs a path string with a size held as a long, both freely settable without checks.
 */
namespace valsaVia.Domain
{
    class FileDesc
    {
        string _path;
        long _size;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }
    }
}
