namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ResolutionLevel; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum ResolutionLevel
    {
        Low,
        Mid,
        High,
        Medium = Mid,
        Middle = Mid,
        Standard = Mid,
    }
}
