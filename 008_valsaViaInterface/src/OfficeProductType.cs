namespace valsaVia.Interface
{
    /// <summary>
    /// Values of OfficeProductType; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum OfficeProductType
    {
        Unknown,
        MS_Word,
        MS_Excel,
        MS_PowerPoint,
        MS_Outlook,
    }
}
