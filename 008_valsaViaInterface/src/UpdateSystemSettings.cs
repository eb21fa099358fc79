namespace valsaVia.Interface
{
    /// <summary>
    /// Update system setting information.
    /// </summary>
    public class UpdateSystemSettings
    {
        /// <summary>
        /// Gets or sets settings type.
        /// </summary>
        public SettingsType SettingsType { get; set; }

        /// <summary>
        /// Gets or sets data.
        /// </summary>
        public object Data { get; set; }
    }
}
