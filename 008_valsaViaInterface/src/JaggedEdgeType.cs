namespace valsaVia.Interface
{
    /// <summary>
    /// Values of JaggedEdgeType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum JaggedEdgeType
    {
        None,
        Sine,
        Square,
        Triangle,
        UpperSawTooth,
        LowerSawTooth,
        Arc,
        IrregularLine1,
        IrregularLine2,
        SlashLine,
        // Split pieces give their outer sides this type; it is no pattern of its own, so they stay straight.
        Random,
        Wave1 = Sine,
        Wavy = Sine,
        SquareWave = Square,
        ZigZag1 = Triangle,
        ZigZag2 = UpperSawTooth,
        Wave2 = LowerSawTooth,
        HalfWave = Arc,
        IrregularLine3 = SlashLine,
    }
}
