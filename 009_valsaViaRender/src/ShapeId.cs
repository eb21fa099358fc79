/*
 * Collects, in one internal class, the string names that the shape persisters use for XML
 * attributes and nodes, so writer and reader refer to the same constant instead of repeating
 * literals. Each value is the exact text stored in the XML. Because XML names are case-sensitive,
 * changing a letter or its case changes what is written, and data saved under the old name no
 * longer matches on reading. The members hold no state and need no call order.
 */
namespace valsaVia.Render
{
    /// <summary>
    /// Names of the XML attributes and nodes that the shape persisters write and read: each name is
    /// the member name without its "e" prefix, like the literal names beside them ("Type", "Rotation").
    /// </summary>
    internal static class ShapeId
    {
        /// <summary>
        /// Members are sorted alphabetically and every value is distinct; keeping new entries in
        /// that order makes an accidental duplicate easy to spot.
        /// </summary>
        public const string eAlign = "Align";
        public const string eAngle = "Angle";
        /// <summary>
        /// Angle and Angle2 are separate names, so a value written under one is not found under the
        /// other.
        /// </summary>
        public const string eAngle2 = "Angle2";
        public const string eAutoHeight = "AutoHeight";
        public const string eBarThickness = "BarThickness";
        public const string eBlockText = "BlockText";
        public const string eBlurValue = "BlurValue";
        public const string eBottom = "Bottom";
        public const string eBoxSide = "BoxSide";
        public const string eCellSize = "CellSize";
        public const string eColorReplacementSettings = "ColorReplacementSettings";
        public const string eEndLeft = "EndLeft";
        public const string eEndRight = "EndRight";
        public const string eFirstLineIndent = "FirstLineIndent";
        /// <summary>
        /// Flip, IsFlipped, HorizontalFlip and VerticalFlip are four distinct names; code that
        /// writes one must read back the same one.
        /// </summary>
        public const string eFlip = "Flip";
        public const string eHasWitnessLine = "HasWitnessLine";
        public const string eHeight = "Height";
        public const string eHighlightColor = "HighlightColor";
        public const string eHorizontalFlip = "HorizontalFlip";
        public const string eInvertColors = "InvertColors";
        public const string eIrregularLine = "IrregularLine";
        public const string eIsFlipped = "IsFlipped";
        public const string eIsNegative = "IsNegative";
        public const string eJaggedEdgeType = "JaggedEdgeType";
        public const string eKeepCellsInBoundary = "KeepCellsInBoundary";
        public const string eKeepSameLength = "KeepSameLength";
        public const string eLeft = "Left";
        public const string eLineSpacing = "LineSpacing";
        public const string eMargin = "Margin";
        /// <summary>
        /// Offset, OffsetAtEndPoint, OffsetAtStartPoint, XOffset and YOffset are likewise five
        /// distinct names.
        /// </summary>
        public const string eOffset = "Offset";
        public const string eOffsetAtEndPoint = "OffsetAtEndPoint";
        public const string eOffsetAtStartPoint = "OffsetAtStartPoint";
        public const string ePoint = "Point";
        public const string ePopupHighlightSettings = "PopupHighlightSettings";
        public const string eRadius = "Radius";
        public const string eRidges = "Ridges";
        public const string eRight = "Right";
        public const string eRightToLeft = "RightToLeft";
        public const string eRotateWithLine = "RotateWithLine";
        public const string eRotation = "Rotation";
        public const string eScaleLineEnding = "ScaleLineEnding";
        public const string eScaleLineStyle = "ScaleLineStyle";
        public const string eSettings = "Settings";
        public const string eSidePosition = "SidePosition";
        public const string eStartLeft = "StartLeft";
        public const string eStartRight = "StartRight";
        public const string eStyle = "Style";
        public const string eText = "Text";
        public const string eTextListSettings = "TextListSettings";
        public const string eTextPosition = "TextPosition";
        public const string eTicNumbers = "TicNumbers";
        public const string eTop = "Top";
        public const string eType = "Type";
        public const string eUnit = "Unit";
        /// <summary>
        /// UseWavyLine and WavyLine differ only by a prefix, so picking the wrong constant targets
        /// another name without any error.
        /// </summary>
        public const string eUseWavyLine = "UseWavyLine";
        public const string eVerticalAlign = "VerticalAlign";
        public const string eVerticalFlip = "VerticalFlip";
        public const string eVerticalToMainLine = "VerticalToMainLine";
        public const string eWavePattern = "WavePattern";
        public const string eWavyLine = "WavyLine";
        public const string eWidth = "Width";
        public const string eWrapMode = "WrapMode";
        /// <summary>
        /// The single-letter names X and Y are stored exactly as given, in upper case.
        /// </summary>
        public const string eX = "X";
        public const string eXOffset = "XOffset";
        public const string eY = "Y";
        public const string eYOffset = "YOffset";
        public const string eZoomFactor = "ZoomFactor";
    }
}
