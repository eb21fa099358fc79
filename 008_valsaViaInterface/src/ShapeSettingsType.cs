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
        NONE = None,
        NULL = None,
        NoneType = None,
        Undefined = None,
        Unknown = None,

        Outline = 1 << 0,
        Line = Outline,
        Pen = Outline,
        Fill = 1 << 1,
        BodyFill = Fill,
        Font = 1 << 2,
        Character = Font,
        Text = 1 << 3,
        TextEffect = 1 << 4,
        TextEffects = TextEffect,
        TextPath = 1 << 5,
        BlockText = 1 << 6,
        Shadow = 1 << 7,
        Glow = 1 << 8,
        RoundCorners = 1 << 9,
        WavyLine = 1 << 10,
        JaggedRect = 1 << 11,
        JaggedEdge = JaggedRect,
        LeaderLine = 1 << 12,
        LeaderLineEnding = 1 << 13,
        LinearDimension = 1 << 14,
        Dimension = LinearDimension,
        DimensionEnding = 1 << 15,
        AngularDimension = 1 << 16,
        AngularEnding = 1 << 17,
        ScaleBar = 1 << 18,
        ScaleBarSettings = ScaleBar,
        Blur = 1 << 19,
        BlurSettings = Blur,
        Pixelation = 1 << 20,
        PixelationSettings = Pixelation,
        Highlight = 1 << 21,
        HighlighterSettings = Highlight,
        Image = 1 << 22,
        EmbeddedImage = Image,
        Picture = Image,
        Misc = 1 << 23,
        MiscSettings = Misc,
        Shape = 1 << 24,
        Geometary = Shape,
        FreePath = Shape,

        OutlineAndFill = Outline | Fill,
        StyleSettings = Outline | Fill | Font | Text | TextEffect | BlockText | Shadow | Glow,
        All = (1 << 25) - 1,
    }
}
