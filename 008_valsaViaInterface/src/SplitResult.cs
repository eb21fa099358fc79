namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SplitResult; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum SplitResult
    {
        KeepBoth,
        FirstPart,
        SecondPart,
        Mid,
        Both = KeepBoth,
        BothSides = KeepBoth,
        Start = FirstPart,
        LeftSide = FirstPart,
        TopSide = FirstPart,
        End = SecondPart,
        RightSide = SecondPart,
        BottomSide = SecondPart,
    }
}
