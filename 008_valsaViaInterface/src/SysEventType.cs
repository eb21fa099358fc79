namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SysEventType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum SysEventType
    {
        SettingsChanged,
        AskToUpdateSettings,
        AskToAddSettingsData,
        RecentFontsChanged,
        SysSettingsLoaded,
        SystemSettingsUpdating = AskToUpdateSettings,
        AddingSystemSettingsItem = AskToAddSettingsData,
    }
}
