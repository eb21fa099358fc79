/*
 * Converts between enum values and their text names, with one pair of static methods per enum.
 * Each Get...Name method returns the value's ToString text. Each matching ...ByName or ...FromName
 * method reads text back and returns a fixed per-enum default instead of throwing when the text is
 * null, empty or unrecognised. Most readers call Enum.Parse with case ignored inside a catch-all
 * try block. Ten readers delegate to the generic GetTypeByName helper, which uses Enum.TryParse
 * and matches case exactly, while font styles are read by substring search and command-line
 * parameters also accept "?".
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Holds no state and every member is static, so methods are called through the class name, in
    /// any order, with no setup.
    /// </summary>
    public class NameTypeConverter
    {
        /// <summary>
        /// Returns the member name as text. A value matching no declared member makes ToString
        /// return its number instead, and the ByName reader parses such digits back to the same
        /// value.
        /// </summary>
        public static string GetFillTypeName(FillType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Reads a FillType, falling back to None for null, empty or unparsable text. Enum.Parse
        /// also accepts digits, so "3" yields the value 3 even when no member has it.
        /// </summary>
        public static FillType GetFillTypeByName(string name)
        {
            // Starting value, returned unchanged whenever parsing is skipped or throws.
            var value = FillType.None;
            // Exceptions from parsing, such as ArgumentException for an unknown name or
            // OverflowException for a number outside the underlying type's range, are swallowed,
            // and value keeps its default.
            try
            {
                // Enum.Parse throws on null and on empty text, so skipping them here returns the
                // default without going through the catch.
                if (!string.IsNullOrEmpty(name))
                {
                    // The static Enum.Parse is reached through the enum type's name and returns
                    // object, so the cast unboxes it. Passing true ignores case, so "none", "NONE"
                    // and "None" all give FillType.None.
                    value = (FillType)FillType.Parse(typeof(FillType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetOutlineTypeName(OutlineType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Same pattern as GetFillTypeByName. An explicit "None" and unreadable text both give
        /// OutlineType.None, so callers cannot tell them apart.
        /// </summary>
        public static OutlineType GetOutlineTypeByName(string name)
        {
            var value = OutlineType.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (OutlineType)OutlineType.Parse(typeof(OutlineType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetAlignTypeName(AlignType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to AlignType.LeftTop for empty or unknown text, with case ignored.
        /// </summary>
        public static AlignType GetAlignTypeByName(string name)
        {
            AlignType value = AlignType.LeftTop;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (AlignType)AlignType.Parse(typeof(AlignType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetTextHorizontalAlignName(TextHorizontalAlign type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to TextHorizontalAlign.Left.
        /// </summary>
        public static TextHorizontalAlign GetTextHorizontalAlignByName(string name)
        {
            var value = TextHorizontalAlign.Left;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (TextHorizontalAlign)TextHorizontalAlign.Parse(typeof(TextHorizontalAlign), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetTextVerticalAlignName(TextVerticalAlign type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to TextVerticalAlign.Middle rather than the first or zero member.
        /// </summary>
        public static TextVerticalAlign GetTextVerticalAlignByName(string name)
        {
            var value = TextVerticalAlign.Middle;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (TextVerticalAlign)TextVerticalAlign.Parse(typeof(TextVerticalAlign), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetArrowHeadTypeName(ArrowHeadType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ArrowHeadType.None.
        /// </summary>
        public static ArrowHeadType GetArrowHeadTypeByName(string name)
        {
            var value = ArrowHeadType.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ArrowHeadType)ArrowHeadType.Parse(typeof(ArrowHeadType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Returns text that GetFontStyleByName reads by searching for member words, not by
        /// parsing.
        /// </summary>
        public static string GetFontStyleName(FontStyle type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Builds the style by OR-ing in one flag for each member word found anywhere in the text.
        /// Order, separators and extra characters therefore make no difference: "Italic, Bold"
        /// gives Bold | Italic. Contains compares case-sensitively, so "bold" adds nothing and
        /// yields Regular.
        /// </summary>
        public static FontStyle GetFontStyleByName(string name)
        {
            // Regular is the base onto which found flags are OR-ed, and also the result when no
            // word is found.
            var value = FontStyle.Regular;
            // Null has to be handled here, because calling Contains on a null name would throw.
            if (string.IsNullOrEmpty(name))
            {
                return value;
            }

            if (name.Contains("Bold"))
            {
                value |= FontStyle.Bold;
            }

            if (name.Contains("Italic"))
            {
                value |= FontStyle.Italic;
            }

            if (name.Contains("Strikeout"))
            {
                value |= FontStyle.Strikeout;
            }

            if (name.Contains("Underline"))
            {
                value |= FontStyle.Underline;
            }

            return value;
        }

        public static string GetDashStyleName(DashStyle type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to DashStyle.Solid for empty or unknown text.
        /// </summary>
        public static DashStyle GetDashStyleByName(string name)
        {
            var value = DashStyle.Solid;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (DashStyle)DashStyle.Parse(typeof(DashStyle), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetLineJoinName(LineJoin type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Uses the FromName suffix but follows the same pattern, defaulting to LineJoin.Round.
        /// </summary>
        public static LineJoin GetLineJoinFromName(string name)
        {
            var value = LineJoin.Round;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (LineJoin)LineJoin.Parse(typeof(LineJoin), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetShapeTypeName(ShapeType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ShapeType.Unknown. Parsed digits that match no member pass through as
        /// well.
        /// </summary>
        public static ShapeType GetShapeTypeFromName(string name)
        {
            var value = ShapeType.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ShapeType)ShapeType.Parse(typeof(ShapeType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetBoxSideName(BoxSide type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to BoxSide.Top.
        /// </summary>
        public static BoxSide GetBoxSideByName(string name)
        {
            var value = BoxSide.Top;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (BoxSide)BoxSide.Parse(typeof(BoxSide), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetImageFillTypeName(ImageFillType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ImageFillType.Stretch.
        /// </summary>
        public static ImageFillType GetImageFillTypeByName(string name)
        {
            var value = ImageFillType.Stretch;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ImageFillType)ImageFillType.Parse(typeof(ImageFillType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetImageStretchTypeName(ImageStretchType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ImageStretchType.KeepOriginalSize.
        /// </summary>
        public static ImageStretchType GetImageStretchTypeByName(string name)
        {
            var value = ImageStretchType.KeepOriginalSize;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ImageStretchType)ImageStretchType.Parse(typeof(ImageStretchType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetWrapModeName(WrapMode type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to WrapMode.Tile.
        /// </summary>
        public static WrapMode GetWrapModeByName(string name)
        {
            var value = WrapMode.Tile;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (WrapMode)WrapMode.Parse(typeof(WrapMode), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetArrowDirectionName(ArrowDirection type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ArrowDirection.Right.
        /// </summary>
        public static ArrowDirection GetArrowDirectionByName(string name)
        {
            var value = ArrowDirection.Right;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ArrowDirection)ArrowDirection.Parse(typeof(ArrowDirection), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetButtonCategoryName(ButtonCategoryType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ButtonCategoryType.Unknown.
        /// </summary>
        public static ButtonCategoryType GetButtonCategoryByName(string name)
        {
            var value = ButtonCategoryType.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ButtonCategoryType)ButtonCategoryType.Parse(typeof(ButtonCategoryType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetImageActionName(ImageActionType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ImageActionType.None.
        /// </summary>
        public static ImageActionType GetImageActionByName(string name)
        {
            var value = ImageActionType.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ImageActionType)ImageActionType.Parse(typeof(ImageActionType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetPageOrientationName(PageOrientation type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to PageOrientation.Auto.
        /// </summary>
        public static PageOrientation GetPageOrientationByName(string name)
        {
            var value = PageOrientation.Auto;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (PageOrientation)PageOrientation.Parse(typeof(PageOrientation), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetTextRightToLeftName(TextRightToLeft type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to TextRightToLeft.Unknown.
        /// </summary>
        public static TextRightToLeft GetTextRightToLeftByName(string name)
        {
            var value = TextRightToLeft.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (TextRightToLeft)TextRightToLeft.Parse(typeof(TextRightToLeft), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetLineOrientationName(LineOrientation type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to LineOrientation.Horizontal.
        /// </summary>
        public static LineOrientation GetLineOrientationByName(string name)
        {
            var value = LineOrientation.Horizontal;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (LineOrientation)LineOrientation.Parse(typeof(LineOrientation), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetGradientTypeName(GradientType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to GradientType.Linear.
        /// </summary>
        public static GradientType GetGradientTypeByName(string name)
        {
            var value = GradientType.Linear;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (GradientType)GradientType.Parse(typeof(GradientType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetCustomToolItemTypeName(ExtendedToolboxItemType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Reads an ExtendedToolboxItemType despite the CustomToolItem method name, falling back to
        /// Image.
        /// </summary>
        public static ExtendedToolboxItemType GetCustomToolItemTypeByName(string name)
        {
            var value = ExtendedToolboxItemType.Image;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ExtendedToolboxItemType)ExtendedToolboxItemType.Parse(typeof(ExtendedToolboxItemType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetMapProviderName(MapProvider type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to MapProvider.OpenStreetMap.
        /// </summary>
        public static MapProvider GetMapProviderByName(string name)
        {
            var value = MapProvider.OpenStreetMap;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (MapProvider)MapProvider.Parse(typeof(MapProvider), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetMapTypeName(MapType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to MapType.RoadMap.
        /// </summary>
        public static MapType GetMapTypeByName(string name)
        {
            var value = MapType.RoadMap;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (MapType) MapType.Parse(typeof (MapType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetImageTypeName(ImageType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ImageType.IMG_INVALID, which callers can test to detect unreadable text.
        /// </summary>
        public static ImageType GetImageTypeByName(string name)
        {
            var value = ImageType.IMG_INVALID;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ImageType) ImageType.Parse(typeof (ImageType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetImageResizeModeName(ImageResizeMode type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ImageResizeMode.KeepOriginalSize.
        /// </summary>
        public static ImageResizeMode GetImageResizeModeByName(string name)
        {
            var value = ImageResizeMode.KeepOriginalSize;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ImageResizeMode) ImageResizeMode.Parse(typeof (ImageResizeMode), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetGroupRenderingTypeName(GroupRenderingType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to GroupRenderingType.Unknown.
        /// </summary>
        public static GroupRenderingType GetGroupRenderingTypeByName(string name)
        {
            var value = GroupRenderingType.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (GroupRenderingType)GroupRenderingType.Parse(typeof(GroupRenderingType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetBasicLineTypeName(BasicLineType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to BasicLineType.Basic.
        /// </summary>
        public static BasicLineType GetBasicLineTypeByName(string name)
        {
            var value = BasicLineType.Basic;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (BasicLineType)BasicLineType.Parse(typeof(BasicLineType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetAnchorPositionName(AnchorPosition type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to AnchorPosition.None.
        /// </summary>
        public static AnchorPosition GetAnchorPositionByName(string name)
        {
            var value = AnchorPosition.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (AnchorPosition)AnchorPosition.Parse(typeof(AnchorPosition), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetWatermarkPositionTypeName(WatermarkPositionType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to WatermarkPositionType.Anchor.
        /// </summary>
        public static WatermarkPositionType GetWatermarkPositionTypeByName(string name)
        {
            var value = WatermarkPositionType.Anchor;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (WatermarkPositionType)WatermarkPositionType.Parse(typeof(WatermarkPositionType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetTilePatternName(TilePattern type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to TilePattern.Grid.
        /// </summary>
        public static TilePattern GetTilePatternByName(string name)
        {
            var value = TilePattern.Grid;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (TilePattern)TilePattern.Parse(typeof(TilePattern), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetSourceImageFormatName(SourceImageFormat type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to SourceImageFormat.All.
        /// </summary>
        public static SourceImageFormat GetSourceImageFormatByName(string name)
        {
            var value = SourceImageFormat.All;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (SourceImageFormat)SourceImageFormat.Parse(typeof(SourceImageFormat), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetOutputImageFormatName(OutputImageFormat type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to OutputImageFormat.SameAsOriginal.
        /// </summary>
        public static OutputImageFormat GetOutputImageFormatByName(string name)
        {
            var value = OutputImageFormat.SameAsOriginal;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (OutputImageFormat)OutputImageFormat.Parse(typeof(OutputImageFormat), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetCommandLineParameterTypeName(CommandLineParameterType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Other text parses case-insensitively as in the other readers, and anything unrecognised
        /// yields Unknown. No prefix is stripped, so "/help" gives Unknown.
        /// </summary>
        public static CommandLineParameterType GetCommandLineParameterTypeByName(string name)
        {
            var value = CommandLineParameterType.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    // "?" is not a member name, so Enum.Parse would reject it. The comparison is
                    // exact, so only a lone "?" maps to Help.
                    if (name.Equals("?"))
                    {
                        value = CommandLineParameterType.Help;
                    }
                    else
                    {
                        value = (CommandLineParameterType)CommandLineParameterType.Parse(typeof(CommandLineParameterType), name, true);
                    }
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetScreenCaptureDestinationTypeName(ScreenCaptureDestination type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ScreenCaptureDestination.Editor.
        /// </summary>
        public static ScreenCaptureDestination GetScreenCaptureDestinationTypeByName(string name)
        {
            var value = ScreenCaptureDestination.Editor;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ScreenCaptureDestination)ScreenCaptureDestination.Parse(typeof(ScreenCaptureDestination), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetScreenCaptureTypeName(ScreenCaptureType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ScreenCaptureType.Region.
        /// </summary>
        public static ScreenCaptureType GetScreenCaptureTypeByName(string name)
        {
            var value = ScreenCaptureType.Region;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ScreenCaptureType)ScreenCaptureType.Parse(typeof(ScreenCaptureType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetAutoFileNameTypeName(AutoFileNameType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to AutoFileNameType.AutoNumber.
        /// </summary>
        public static AutoFileNameType GetAutoFileNameTypeByName(string name)
        {
            var value = AutoFileNameType.AutoNumber;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (AutoFileNameType)AutoFileNameType.Parse(typeof(AutoFileNameType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetStampShapeName(StampShapeType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to StampShapeType.Circle.
        /// </summary>
        public static StampShapeType GetStampShapeByName(string name)
        {
            var value = StampShapeType.Circle;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (StampShapeType)StampShapeType.Parse(typeof(StampShapeType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetGlobalHotkeyTypeName(GlobalHotkeyType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to GlobalHotkeyType.Unknown.
        /// </summary>
        public static GlobalHotkeyType GetGlobalHotkeyTypeByName(string name)
        {
            var value = GlobalHotkeyType.Unknown;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (GlobalHotkeyType)GlobalHotkeyType.Parse(typeof(GlobalHotkeyType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetElbowLineTypeName(ElbowLineType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ElbowLineType.Horizontal.
        /// </summary>
        public static ElbowLineType GetElbowLineTypeByName(string name)
        {
            var value = ElbowLineType.Horizontal;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ElbowLineType)ElbowLineType.Parse(typeof(ElbowLineType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetPointingDirectionName(PointingDirection type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to PointingDirection.Right.
        /// </summary>
        public static PointingDirection GetPointingDirectionByName(string name)
        {
            var value = PointingDirection.Right;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (PointingDirection)PointingDirection.Parse(typeof(PointingDirection), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetHorizontalDirectionName(HorizontalDirection type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to HorizontalDirection.Left.
        /// </summary>
        public static HorizontalDirection GetHorizontalDirectionByName(string name)
        {
            var value = HorizontalDirection.Left;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (HorizontalDirection)HorizontalDirection.Parse(typeof(HorizontalDirection), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetVerticalDirectionName(VerticalDirection type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to VerticalDirection.Up.
        /// </summary>
        public static VerticalDirection GetVerticalDirectionByName(string name)
        {
            var value = VerticalDirection.Up;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (VerticalDirection)VerticalDirection.Parse(typeof(VerticalDirection), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetTextPositionTypeName(TextPositionType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to TextPositionType.Auto.
        /// </summary>
        public static TextPositionType GetTextPositionTypeByName(string name)
        {
            var value = TextPositionType.Auto;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (TextPositionType)TextPositionType.Parse(typeof(TextPositionType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetAssociatedShapeTypeName(AssociatedShapeType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to AssociatedShapeType.None.
        /// </summary>
        public static AssociatedShapeType GetAssociatedShapeTypeByName(string name)
        {
            var value = AssociatedShapeType.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (AssociatedShapeType)AssociatedShapeType.Parse(typeof(AssociatedShapeType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetLengthUnitTypeName(LengthUnitType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to LengthUnitType.None.
        /// </summary>
        public static LengthUnitType GetLengthUnitTypeByName(string name)
        {
            var value = LengthUnitType.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (LengthUnitType)LengthUnitType.Parse(typeof(LengthUnitType), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetScaleBarStyleName(ScaleBarStyle type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ScaleBarStyle.Bar.
        /// </summary>
        public static ScaleBarStyle GetScaleBarStyleByName(string name)
        {
            var value = ScaleBarStyle.Bar;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ScaleBarStyle)ScaleBarStyle.Parse(typeof(ScaleBarStyle), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetScaleLineStyleName(ScaleLineStyle type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ScaleLineStyle.Mid.
        /// </summary>
        public static ScaleLineStyle GetScaleLineStyleByName(string name)
        {
            var value = ScaleLineStyle.Mid;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ScaleLineStyle)ScaleLineStyle.Parse(typeof(ScaleLineStyle), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetDisplayUnitName(DisplayUnit type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to DisplayUnit.Pixel.
        /// </summary>
        public static DisplayUnit GetDisplayUnitByName(string name)
        {
            var value = DisplayUnit.Pixel;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (DisplayUnit)DisplayUnit.Parse(typeof(DisplayUnit), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetScaleLineEndingName(ScaleLineEnding type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to ScaleLineEnding.Both.
        /// </summary>
        public static ScaleLineEnding GetScaleLineEndingByName(string name)
        {
            var value = ScaleLineEnding.Both;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (ScaleLineEnding)ScaleLineEnding.Parse(typeof(ScaleLineEnding), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetWavePatternTypeName(WavePatternType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Goes through GetTypeByName, so names must match case exactly. Wrongly cased or unknown
        /// text gives CosineSmooth.
        /// </summary>
        public static WavePatternType GetWavePatternTypeByName(string name)
        {
            return GetTypeByName(name, WavePatternType.CosineSmooth);
        }

        public static string GetJaggedEdgeTypeName(JaggedEdgeType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive through GetTypeByName, and falls back to JaggedEdgeType.None.
        /// </summary>
        public static JaggedEdgeType GetJaggedEdgeTypeByName(string name)
        {
            return GetTypeByName(name, JaggedEdgeType.None);
        }

        public static string GetGridOverlayAlignTypeName(GridOverlayAlignType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to GridOverlayAlignType.LeftTop.
        /// </summary>
        public static GridOverlayAlignType GetGridOverlayAlignTypeByName(string name)
        {
            return GetTypeByName(name, GridOverlayAlignType.LeftTop);
        }

        public static string GetGridOverlayZOrderName(GridOverlayZOrder type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to GridOverlayZOrder.OverShapes.
        /// </summary>
        public static GridOverlayZOrder GetGridOverlayZOrderByName(string name)
        {
            return GetTypeByName(name, GridOverlayZOrder.OverShapes);
        }

        /// <summary>
        /// Returns text despite the missing Name suffix, and pairs with GetTextBulletTypeByName.
        /// </summary>
        public static string GetTextBulletType(BulletType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to BulletType.Symbol.
        /// </summary>
        public static BulletType GetTextBulletTypeByName(string name)
        {
            return GetTypeByName(name, BulletType.Symbol);
        }

        /// <summary>
        /// Returns text and pairs with GetTextListTypeByName.
        /// </summary>
        public static string GetTextListType(TextListType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to TextListType.None.
        /// </summary>
        public static TextListType GetTextListTypeByName(string name)
        {
            return GetTypeByName(name, TextListType.None);
        }

        /// <summary>
        /// Returns text and pairs with GetNumeralTypeByName.
        /// </summary>
        public static string GetNumeralType(NumeralType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to NumeralType.Normal.
        /// </summary>
        public static NumeralType GetNumeralTypeByName(string name)
        {
            return GetTypeByName(name, NumeralType.Normal);
        }

        /// <summary>
        /// Returns text and pairs with GetNumeralSystemByName.
        /// </summary>
        public static string GetNumeralSystem(NumeralSystem type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to NumeralSystem.Decimal.
        /// </summary>
        public static NumeralSystem GetNumeralSystemByName(string name)
        {
            return GetTypeByName(name, NumeralSystem.Decimal);
        }

        public static string GetPrimaryBasePositionName(PrimaryBasePosition type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to PrimaryBasePosition.Bottom.
        /// </summary>
        public static PrimaryBasePosition GetPrimaryBasePositionByName(string name)
        {
            return GetTypeByName(name, PrimaryBasePosition.Bottom);
        }

        public static string GetShearDirectionName(ShearDirection type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Case-sensitive, and falls back to ShearDirection.Right.
        /// </summary>
        public static ShearDirection GetShearDirectionByName(string name)
        {
            return GetTypeByName(name, ShearDirection.Right);
        }

        public static string GetSplitResultName(SplitResult type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Returns to the Enum.Parse pattern with case ignored, falling back to
        /// SplitResult.KeepBoth.
        /// </summary>
        public static SplitResult GetSplitResultByName(string name)
        {
            var value = SplitResult.KeepBoth;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (SplitResult)SplitResult.Parse(typeof(SplitResult), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetRectCornerName(RectCorner type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to RectCorner.LeftTop.
        /// </summary>
        public static RectCorner GetRectCornerByName(string name)
        {
            var value = RectCorner.LeftTop;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (RectCorner)RectCorner.Parse(typeof(RectCorner), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        public static string GetFlipResultName(FlipResult type)
        {
            return type.ToString();
        }

        /// <summary>
        /// Falls back to FlipResult.None.
        /// </summary>
        public static FlipResult GetFlipResultByName(string name)
        {
            var value = FlipResult.None;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    value = (FlipResult)FlipResult.Parse(typeof(FlipResult), name, true);
                }
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Returns defaultValue unless Enum.TryParse succeeds. This TryParse overload matches names
        /// case-sensitively, unlike the Enum.Parse calls above. It returns false for null or empty
        /// text, so no emptiness check or try block is needed. Like Parse, it accepts digits. T
        /// must be an enum type: the struct, IComparable constraint does not enforce that, and
        /// Enum.TryParse throws ArgumentException for other types.
        /// </summary>
        private static T GetTypeByName<T>(string name, T defaultValue) where T : struct, IComparable
        {
            T value = defaultValue;
            T typeValue;
            // After a failed TryParse, typeValue holds default(T), the zero value. Copying it only
            // on success keeps the caller's defaultValue instead.
            if (Enum.TryParse(name, out typeValue))
            {
                value = typeValue;
            }
            return value;
        }
    }
}
