namespace valsaVia.Interface
{
    /// <summary>
    /// Values of JaggedEdgeType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum JaggedEdgeType
    {
        None,
        Sine,
        Wave1 = Sine,
        Wavy = Sine,
        Square,
        SquareWave = Square,
        Triangle,
        ZigZag1 = Triangle,
        UpperSawTooth,
        ZigZag2 = UpperSawTooth,
        LowerSawTooth,
        Wave2 = LowerSawTooth,
        Arc,
        HalfWave = Arc,
        IrregularLine1,
        Random = IrregularLine1,
        IrregularLine2,
        SlashLine,
        IrregularLine3 = SlashLine,
    }
}
