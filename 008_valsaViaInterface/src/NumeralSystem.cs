namespace valsaVia.Interface
{
    /// <summary>
    /// Values of NumeralSystem; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum NumeralSystem
    {
        Decimal,
        Hexadecimal,
    }
}
