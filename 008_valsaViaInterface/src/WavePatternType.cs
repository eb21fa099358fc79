namespace valsaVia.Interface
{
    /// <summary>
    /// Values of WavePatternType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum WavePatternType
    {
        Sine,
        SineWave = Sine,
        Smooth_Wave_1 = Sine,
        WAVE_SINGLE_WHOLE = Sine,
        CosineSmooth,
        CosineWave = CosineSmooth,
        Smooth_Wave_2 = CosineSmooth,
        Arc,
        HalfWave = Arc,
        Half_Smooth_Wave = Arc,
        WAVE_SINGLE_HALF = Arc,
        Triangle,
        ZigZagLine = Triangle,
        Corner_Zigzag_1 = Triangle,
        Sharp = Triangle,
        SawTooth,
        ZigZagLine2 = SawTooth,
        Corner_Zigzag_2 = SawTooth,
        ReverseSawTooth,
        Square,
        SquareLine = Square,
        Square_Wave = Square,
    }
}
