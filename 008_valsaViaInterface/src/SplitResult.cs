namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SplitResult; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum SplitResult
    {
        KeepBoth,
        Both = KeepBoth,
        BothSides = KeepBoth,
        FirstPart,
        Start = FirstPart,
        LeftSide = FirstPart,
        TopSide = FirstPart,
        SecondPart,
        End = SecondPart,
        RightSide = SecondPart,
        BottomSide = SecondPart,
        Mid,
    }
}
