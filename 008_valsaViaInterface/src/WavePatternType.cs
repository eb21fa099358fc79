namespace valsaVia.Interface
{
    /// <summary>
    /// Values of WavePatternType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum WavePatternType
    {
        Sine,
        CosineSmooth,
        Arc,
        Triangle,
        SawTooth,
        ReverseSawTooth,
        Square,
        SineWave = Sine,
        Smooth_Wave_1 = Sine,
        WAVE_SINGLE_WHOLE = Sine,
        CosineWave = CosineSmooth,
        Smooth_Wave_2 = CosineSmooth,
        HalfWave = Arc,
        Half_Smooth_Wave = Arc,
        WAVE_SINGLE_HALF = Arc,
        ZigZagLine = Triangle,
        Corner_Zigzag_1 = Triangle,
        Sharp = Triangle,
        ZigZagLine2 = SawTooth,
        Corner_Zigzag_2 = SawTooth,
        SquareLine = Square,
        Square_Wave = Square,
    }
}
