namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SubActionType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum SubActionType
    {
        None,
        FormatPainter,
        CopyImageRegion,
        DefineImageLengthScale,
        MeasureImageArea,
        MeasureImageDistance,
        MeasureImageDistanceInPixels,
        MeasureImageDistanceWithDPI,
        AddTextNote,
        ChangeTextNote,
        DrawAngleBisector,
        DrawGraphicParallelLine,
        DrawGraphicVerticalLine,
        Default = None,
        Unknown = None,
        PickPropertyDisplayStyle = FormatPainter,
        ImageCopy = CopyImageRegion,
        LINEAR_SCALE = DefineImageLengthScale,
        MEASURE_AREA = MeasureImageArea,
        MEASURE_DISTANCE = MeasureImageDistance,
        MEASURE_PIXELS = MeasureImageDistanceInPixels,
        MEAUSRE_DPI = MeasureImageDistanceWithDPI,
    }
}
