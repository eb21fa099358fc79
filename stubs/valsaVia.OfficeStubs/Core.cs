// Stand-in for Microsoft.Office.Core (office.dll): the enumerations the exporters pass.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoCTrue = 1,
        msoFalse = 0,
        msoMixed = -2,
        msoTriStateToggle = -3,
        msoTrue = -1
    }

    public enum MsoScaleFrom
    {
        msoScaleFromTopLeft = 0,
        msoScaleFromMiddle = 1,
        msoScaleFromBottomRight = 2
    }

    /// <summary>
    /// Only the horizontal value is here, though Office defines more.
    /// </summary>
    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }
}
