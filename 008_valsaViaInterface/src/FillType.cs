/*
 * Fill kinds with None at 0 as the default; Color, Image, Gradient and CurrentImage hold the other
 * values.
 */
namespace valsaVia.Interface
{
    public enum FillType
    {
        None = 0,
        Color,
        Image,
        Gradient,
        CurrentImage,
        /// <summary>
        /// Every name from here on aliases one of the five members above; FillWithCurrentShape also
        /// equals CurrentImage.
        /// </summary>
        NONE = None,
        NoFill = None,
        Empty = None,
        Solid = Color,
        SolidColor = Color,
        SolidFill = Color,
        _Solid = Color,
        EmbeddedImage = Image,
        FromImage = Image,
        EmbedCurrentImage = CurrentImage,
        FillWithCurrentImage = CurrentImage,
        FillWithCurrentShape = CurrentImage,
        UseCurrentImage = CurrentImage,
        WithCurrentImage = CurrentImage,
    }
}
