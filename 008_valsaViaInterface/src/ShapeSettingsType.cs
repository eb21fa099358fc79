using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Groups of shape settings, as bits: a shape type's supported settings are several of them
    /// or-ed together, and a settings change names one (or All). Members that several callers
    /// name differently share one value: the shape types (ShapeTypeInfo) declare Text for the
    /// font, TextPath for the text effects, WavyLine for the jagged edge and an ending for each
    /// dimension kind, which the settings buckets and the properties pages call Font,
    /// TextEffect(s), JaggedEdge, LinearDimension (Dimension), LeaderLine and AngularDimension.
    /// </summary>
    [Flags]
    public enum ShapeSettingsType
    {
        None = 0,

        Outline = 1 << 0,
        Fill = 1 << 1,
        Font = 1 << 2,
        TextEffect = 1 << 4,
        BlockText = 1 << 6,
        Shadow = 1 << 7,
        Glow = 1 << 8,
        RoundCorners = 1 << 9,
        WavyLine = 1 << 10,
        JaggedRect = 1 << 11,
        LeaderLine = 1 << 12,
        LinearDimension = 1 << 14,
        AngularDimension = 1 << 16,
        ScaleBar = 1 << 18,
        Blur = 1 << 19,
        Pixelation = 1 << 20,
        Highlight = 1 << 21,
        Image = 1 << 22,
        Misc = 1 << 23,
        Shape = 1 << 24,

        OutlineAndFill = Outline | Fill,
        StyleSettings = Outline | Fill | Font | TextEffect | BlockText | Shadow | Glow,
        All = (1 << 25) - 1,
        NONE = None,
        NULL = None,
        NoneType = None,
        Undefined = None,
        Unknown = None,
        Line = Outline,
        Pen = Outline,
        BodyFill = Fill,
        Character = Font,
        Text = Font,
        TextEffects = TextEffect,
        TextPath = TextEffect,
        JaggedEdge = WavyLine,
        Dimension = LinearDimension,
        DimensionEnding = LinearDimension,
        LeaderLineEnding = LeaderLine,
        AngularEnding = AngularDimension,
        ScaleBarSettings = ScaleBar,
        BlurSettings = Blur,
        PixelationSettings = Pixelation,
        HighlighterSettings = Highlight,
        EmbeddedImage = Image,
        Picture = Image,
        MiscSettings = Misc,
        Geometary = Shape,
        FreePath = Shape,
    }
}
