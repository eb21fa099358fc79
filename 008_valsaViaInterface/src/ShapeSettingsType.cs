using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Groups of shape settings, as bits: a shape type's supported settings are several of them
    /// or-ed together, and a settings change names one (or All). Members that several callers
    /// name differently share one value.
    /// </summary>
    [Flags]
    public enum ShapeSettingsType
    {
        None = 0,

        Outline = 1 << 0,
        Fill = 1 << 1,
        Font = 1 << 2,
        Text = 1 << 3,
        TextEffect = 1 << 4,
        TextPath = 1 << 5,
        BlockText = 1 << 6,
        Shadow = 1 << 7,
        Glow = 1 << 8,
        RoundCorners = 1 << 9,
        WavyLine = 1 << 10,
        JaggedRect = 1 << 11,
        LeaderLine = 1 << 12,
        LeaderLineEnding = 1 << 13,
        LinearDimension = 1 << 14,
        DimensionEnding = 1 << 15,
        AngularDimension = 1 << 16,
        AngularEnding = 1 << 17,
        ScaleBar = 1 << 18,
        Blur = 1 << 19,
        Pixelation = 1 << 20,
        Highlight = 1 << 21,
        Image = 1 << 22,
        Misc = 1 << 23,
        Shape = 1 << 24,

        OutlineAndFill = Outline | Fill,
        StyleSettings = Outline | Fill | Font | Text | TextEffect | BlockText | Shadow | Glow,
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
        TextEffects = TextEffect,
        JaggedEdge = JaggedRect,
        Dimension = LinearDimension,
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
