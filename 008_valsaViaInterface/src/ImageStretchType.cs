namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ImageStretchType; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum ImageStretchType
    {
        PlaceWithOriginalSize,
        StretchFill,
        StretchWithZoomFactor,
        KeepOriginalSize = PlaceWithOriginalSize,
        OriginSize = PlaceWithOriginalSize,
        N_ORIGINAL = PlaceWithOriginalSize,
        NoScale = PlaceWithOriginalSize,
        Normal = PlaceWithOriginalSize,
        Strecth_NoCare = PlaceWithOriginalSize,
        Stretch = StretchFill,
        FIT_TO_FILL = StretchFill,
        FillWithOriginalImage = StretchFill,
        ZOOM = StretchWithZoomFactor,
        AlignWithZoom = StretchWithZoomFactor,
        UserDefined = StretchWithZoomFactor,
    }
}
