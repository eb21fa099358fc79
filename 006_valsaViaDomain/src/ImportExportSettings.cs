namespace valsaVia.Domain
{
    /// <summary>
    /// Settings of importing and exporting the program settings: the file used last.
    /// </summary>
    public class ImportExportSettings
    {
        private string _lastFile = string.Empty;

        public string LastFile
        {
            get { return _lastFile; }
            set { _lastFile = value ?? string.Empty; }
        }

        public void CopyFrom(ImportExportSettings data)
        {
            if (data != null)
            {
                _lastFile = data.LastFile;
            }
        }

        public void Reset()
        {
            _lastFile = string.Empty;
        }
    }
}
