namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SubActionType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum SubActionType
    {
        None,
        Default = None,
        Unknown = None,
        FormatPainter,
        PickPropertyDisplayStyle = FormatPainter,
        CopyImageRegion,
        ImageCopy = CopyImageRegion,
        DefineImageLengthScale,
        LINEAR_SCALE = DefineImageLengthScale,
        MeasureImageArea,
        MEASURE_AREA = MeasureImageArea,
        MeasureImageDistance,
        MEASURE_DISTANCE = MeasureImageDistance,
        MeasureImageDistanceInPixels,
        MEASURE_PIXELS = MeasureImageDistanceInPixels,
        MeasureImageDistanceWithDPI,
        MEAUSRE_DPI = MeasureImageDistanceWithDPI,
        AddTextNote,
        ChangeTextNote,
        DrawAngleBisector,
        DrawGraphicParallelLine,
        DrawGraphicVerticalLine,
    }
}
