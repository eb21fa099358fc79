namespace valsaVia.Interface
{
    /// <summary>
    /// Values of LengthUnitType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum LengthUnitType
    {
        None,
        Metric,
        Imperial,
    }
}
