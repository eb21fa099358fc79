namespace valsaVia.Domain
{
    /// <summary>
    /// Whether the text dialog searches or replaces.
    /// </summary>
    public enum SearchDialogMode
    {
        Search,
        Replace
    }
}
