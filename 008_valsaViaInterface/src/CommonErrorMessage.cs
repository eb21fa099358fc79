namespace valsaVia.Interface
{
    /// <summary>
    /// Localized error messages shared by the parts, with the file or folder filled in.
    /// </summary>
    public static class CommonErrorMessage
    {
        /// <summary>
        /// "{file} is not a valid bitmap file or cannot be constructed partially."
        /// </summary>
        public static string FailedToLoadFile(string fileName)
        {
            return string.Format(Properties.Resources.CommonErrorMessage_FailedToLoadFile, fileName);
        }
    }
}
