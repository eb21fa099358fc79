/*
 * Gathers application-wide defaults, limits and names in one class: Min, Default and Max ranges,
 * zoom factors, unit multipliers, string keys for dialogs and message boxes, text-variable tokens,
 * MIME types and default colors. Members declared const are compile-time values copied into the
 * code that uses them, so code in other assemblies keeps an old value until it is rebuilt. Members
 * declared static are ordinary fields read at run time, and any code can assign them. In each Min,
 * Default and Max triple the default lies inside the range, for example shadow size 100 within 10
 * to 500.
 */
namespace valsaVia.Interface
{
    public class Constants
    {
        public const double VerySmallValue = 1e-15;

        public const double VerySmallAngle = 0.00001;

        /// <summary>
        /// DefaultZoomOutFactor and DefaultZoomInFactor are reciprocals: 2 × 0.5 = 1, so one
        /// default step in and one out, applied by multiplication, return to the starting factor.
        /// </summary>
        public const float DefaultZoomOutFactor = 0.5f;

        public const float DefaultZoomInFactor = 2f;

        /// <summary>
        /// IncreaseZoomInFactor and DecreaseZoomInFactor are not reciprocals: 1.2 × 0.8 = 0.96, so
        /// an increase followed by a decrease, applied by multiplication, ends 4% below where it
        /// began.
        /// </summary>
        public const float IncreaseZoomInFactor = 1.2f;

        public const float DecreaseZoomInFactor = 0.8f;

        /// <summary>
        /// The zoom limits 100 and 0.01 are reciprocals and span a factor of 10000. Starting from
        /// 1, six default zoom-in steps give 2^6 = 64, and a seventh step, 128, would pass
        /// MaxZoomInFactor.
        /// </summary>
        public const double MaxZoomInFactor = 100;

        public const double MinZoomInFactor = 0.01;

        public const double MinWaveSize = 0.000001;

        /// <summary>
        /// Width 120 and height 90 have a 4:3 ratio. So do the 640 by 480 new-image and preview
        /// sizes and the 400 by 300 fixed region further down.
        /// </summary>
        public const double DefaultShapeWidth = 120;

        public const double DefaultShapeHeight = 90;

        public const int DefaultIconWidth = 16;

        public const int DefaultIconHeight = 16;

        public const int DefaultGuideLineMargin = 20;

        public const int MinBoundaryBoxSize = 20;

        /// <summary>
        /// Taken as decimal places, 2 and 4 turn 3.14159 into 3.14 and 3.1416.
        /// </summary>
        public const int DefaultDecimal = 2;
        public const int DefaultDecimalForSpatialData = 4;

        /// <summary>
        /// Margins and anchor offsets share the same symmetric range, -10000 to 10000, so negative
        /// values are allowed.
        /// </summary>
        public const int DefaultMinMargin = -10000;

        public const int DefaultMaxMargin = 10000;

        public const int MinAnchorOffset = -10000;

        public const int MaxAnchorOffset = 10000;

        public const int DefaultShapeShadowMargin = 5;

        public const int DefaultShadowSize = 100;
        public const int MinShadowSize = 10;
        public const int MaxShadowSize = 500;

        /// <summary>
        /// DefaultShadowBlur equals MinShadowBlur, 0, so the default is the lower limit of its
        /// range.
        /// </summary>
        public const int DefaultShadowBlur = 0;
        public const int MinShadowBlur = 0;
        public const int MaxShadowBlur = 100;

        public const double DefaultShadowAngle = 45;

        public const double DefaultShadowOffset = 5;

        public const int DefaultShapeGlowMargin = 5;

        public const int DefaultGlowThickness = 8;
        public const int MinGlowThickness = 0;
        public const int MaxGlowThickness = 100;

        public const int DefaultGlowBlur = 20;
        public const int MinGlowBlur = 0;
        public const int MaxGlowBlur = 100;

        public const double MaxShapeSize = 10000000;

        public const double DefaultSplitStartPos = 0.5;

        /// <summary>
        /// Image-fill zoom and export-image zoom both default to 100 but have different upper
        /// limits, 1000 and 10000.
        /// </summary>
        public const double ImageFillZoomFactorDefault = 100;
        public const double ImageFillZoomFactorMin = 1;
        public const double ImageFillZoomFactorMax = 1000;

        public const int DefaultExportImageZoomFactor = 100;
        public const int MinExportImageZoomFactor = 1;
        public const int MaxExportImageZoomFactor = 10000;

        /// <summary>
        /// DefaultFontName and StandardFontName are different fonts; the standard font goes with
        /// the fractional size 8.25, the default font with the integer size 12.
        /// </summary>
        public const string DefaultFontName = "Arial";
        public const string StandardFontName = "Microsoft Sans Serif";
        public const double StandardFontSize = 8.25;

        public const int DefaultFontSize = 12;

        public const double DefaultLineThickness = 1.0;

        public const double DefaultTrackLineHeight = 10;

        public const double DefaultTrackLineOffset = 5;

        public const double DefaultTrackLineSpacing = 10.0;

        public const double DefaultMarkerHeight = 10;

        public const double DefaultMarkerWidth = 10;

        public const double DefaultMarkerOffset = 5;

        public const double DefaultMarkerSpacing = 20;

        public const int DefaultCalloutTipSize = -20;

        public const int RotationPointDist = 30;

        public const bool DefaultKeepPixelCellInBoundary = true;

        public const string DefaultSpecialCharSymbolFontName = "Arial";
        public const float DefaultSpecialCharSymbolFontSize = 18.0f;
        public const int DefaultWatermarkFontSize = 24;

        public const double MaxSampleLineThickness = 24;

        /// <summary>
        /// Screen magnifier pixel sizes run from 4 to 36 in steps of 2. That is 16 steps from the
        /// minimum to the maximum, and the default of 10 lies three steps up.
        /// </summary>
        public const int DefaultScreenMagnifierPixelSize = 10;
        public const int MaxScreenMagnifierPixelSize = 36;
        public const int MinScreenMagnifierPixelSize = 4;
        public const int ScreenMagnifierPixelSizeIncrement = 2;
        /// <summary>
        /// Delayed capture defaults to 12 seconds within 0 to 90.
        /// </summary>
        public const int DefaultDelayedCaptureInSeconds = 12;
        public const int MinDelayedCaptureInSeconds = 0;
        public const int MaxDelayedCaptureInSeconds = 90;
        /// <summary>
        /// Dialog minimized time defaults to 400 within the range 200 to 2000.
        /// </summary>
        public const int DefaultDialogMinimizedTime = 400;
        public const int MinDialogMinimizedTime = 200;
        public const int MaxDialogMinimizedTime = 2000;
        public const int DefaultFixedRegionWidth = 400;
        public const int DefaultFixedRegionHeight = 300;
        public const int DefauleNewWindowXOffset = 40;
        public const int DefauleNewWindowYOffset = 40;

        /// <summary>
        /// DegreePerRadian is 180 divided by pi and RadianPerDegree is pi divided by 180, so their
        /// product is 1. For example, 90 × RadianPerDegree ≈ 1.5708, and 1 × DegreePerRadian ≈
        /// 57.2958.
        /// </summary>
        public const double DegreePerRadian = 57.29577951308232;
        public const double RadianPerDegree = 0.017453292519943295;

        public const string AutoDetectCulture = "auto";

        public const string DefaultNewImageName = "Untitled";
        public const float DefaultPrintPageMargin = 0.0f;

        public const float DefaultShapeAsPicMargin = 8.0f;

        /// <summary>
        /// At DefaultDPI one inch is 96 pixels, so with UnitMultiplierInch one pixel is 0.0254 / 96
        /// ≈ 0.000265 meters.
        /// </summary>
        public const int DefaultDPI = 96;
        public const double MinLengthScaleDistance = 1.0;

        /// <summary>
        /// ValueTrue and ValueFalse match the strings bool.ToString() returns, True and False.
        /// DefaultParameterValue is lower-case true, so an ordinal, case-sensitive comparison does
        /// not match it with ValueTrue.
        /// </summary>
        public const string ValueTrue = "True";
        public const string ValueFalse = "False";
        public const string ValueOn = "On";
        public const string ValueYes = "Yes";
        public const string DefaultParameterValue = "true";

        /// <summary>
        /// Each dialog key's value equals its member name except Dialog_EffectsWavyLine, whose
        /// value is Dialog_WavyLine, so a search for the key text must use that value.
        /// </summary>
        public const string Dialog_Properties = "Dialog_Properties";
        public const string Dialog_ImageInfo = "Dialog_ImageInfo";
        public const string Dialog_ConfigCanvas = "Dialog_ConfigCanvas";
        public const string Dialog_SliceImage = "Dialog_SliceImage";
        public const string Dialog_ExportImage = "Dialog_ExportImage";
        public const string Dialog_FtpImage = "Dialog_FtpImage";
        public const string Dialog_CustomToolItems = "Dialog_CustomToolItems";
        public const string Dialog_Map = "Dialog_Map";
        public const string Dialog_ImageBrightnessContrast = "Dialog_ImageBrightnessContrast";
        public const string Dialog_ImageHueSaturation = "Dialog_ImageHueSaturation";
        public const string Dialog_ImageEmboss = "Dialog_ImageEmboss";
        public const string Dialog_EffectsShadow = "Dialog_EffectsShadow";
        public const string Dialog_EffectsGlow = "Dialog_EffectsGlow";
        public const string Dialog_EffectsWavyLine = "Dialog_WavyLine";
        public const string Dialog_RestoreSnapshot = "Dialog_RestoreSnapshot";
        public const string Dialog_Options = "Dialog_Options";
        public const string Dialog_ChooseShape = "Dialog_ChooseShape";
        public const string Dialog_ChooseSpecialCharSymbol = "Dialog_ChooseSpecialCharSymbol";
        public const string Dialog_ManageWatermarks = "Dialog_ManageWatermarks";
        public const string Dialog_WatermarkForCurrentImage = "Dialog_WatermarkForCurrentImage";
        public const string Dialog_BatchWatermark = "Dialog_BatchWatermark";
        public const string Dialog_BatchImageConversion = "Dialog_BatchImageConversion";
        public const string Dialog_ConfigNumberStamps = "Dialog_ConfigNumberStamps";
        public const string Dialog_ConfigLetterStamps = "Dialog_ConfigLetterStamps";
        public const string Dialog_ShapeMeasurement = "Dialog_ShapeMeasurement";
        public const string Dialog_ColorPalettes = "Dialog_ColorPalettes";
        public const string Dialog_FindTextInFiles = "Dialog_FindTextInFiles";
        public const string Dialog_EditLineStyle = "Dialog_EditLineStyle";
        public const string Dialog_ReplaceColors = "Dialog_ReplaceColors";

        /// <summary>
        /// Each message-box key's value equals its member name.
        /// </summary>
        public const string MsgBox_CopyImageRegion = "MsgBox_CopyImageRegion";
        public const string MsgBox_ScreenColorPicker = "MsgBox_ScreenColorPicker";
        public const string MsgBox_ScreenDistanceMeasurer = "MsgBox_ScreenDistanceMeasurer";
        public const string MsgBox_ScreenProtractor = "MsgBox_ScreenProtractor";
        public const string MsgBox_ScreenCaptureGlobalHotkeys = "MsgBox_ScreenCaptureGlobalHotkeys";
        public const string MsgBox_SetImageLengthScale = "MsgBox_SetImageLengthScale";
        public const string MsgBox_MeasureDistance = "MsgBox_MeasureDistance";
        public const string MsgBox_MeasureArea = "MsgBox_MeasureArea";
        public const string MsgBox_SimpleScreenColorPicker = "MsgBox_SimpleScreenColorPicker";

        public const string WebUrl_valsaVia = "http://www.sketchtool.example";
        public const string WebUrl_Download = "http://www.sketchtool.example/download";

        /// <summary>
        /// Each prefix ends in ://, so comparing the start of a string with both covers plain and
        /// secure web addresses.
        /// </summary>
        public const string HttpProtocol = "http://";
        public const string HttpsProtocol = "https://";

        /// <summary>
        /// The default external-application parameter string is the &lt;%F&gt; token wrapped in
        /// double quotes, which the \" escapes produce in the literal.
        /// </summary>
        public const string Default_ExternalAppParams = "\"<%F>\"";
        public const string TextVariable_ExternalAppParams = "<%F>";
        /// <summary>
        /// Each text variable from UserName through CurrentDateTime is TextVariablePrefix, a name,
        /// then TextVariableAppendix, so &lt;%UserName%&gt; is &lt;% + UserName + %&gt;.
        /// </summary>
        public const string TextVariable_UserName = "<%UserName%>";
        public const string TextVariable_DomainName = "<%DomainName%>";
        public const string TextVariable_MachineName = "<%MachineName%>";
        public const string TextVariable_ImageName = "<%ImageName%>";
        public const string TextVariable_ImageSize = "<%ImageSize%>";
        public const string TextVariable_CurrentDate = "<%CurrentDate%>";
        public const string TextVariable_CurrentTime = "<%CurrentTime%>";
        public const string TextVariable_CurrentDateTime = "<%CurrentDateTime%>";
        public const string TextVariablePrefix = "<%";
        public const string TextVariableAppendix = "%>";

        /// <summary>
        /// HtmlImgTag is only the opening of a tag with no closing &gt;, so it is a prefix of a tag
        /// with attributes such as &lt;img src="a.png"&gt;; HtmlAttrSrc names that attribute.
        /// </summary>
        public const string HtmlImgTag = "<img";
        public const string HtmlTag = "<html>";
        public const string HtmlAttrSrc = "src";

        public const int MinJpegQuality = 0;
        public const int MaxJpegQuality = 100;
        public const int DefaultJpegQuality = 95;

        public const int DefaultNewImageWidth = 640;
        public const int DefaultNewImageHeight = 480;

        public const int MicroScrollImagePace = 5;

        public const int PreviewImageMaxWidth = 640;
        public const int PreviewImageMaxHeight = 480;

        public const string ClipboardShapesDataName = "valsaVia_ShapesData";

        public const string DefaultExportFileAppendix = "_New";

        public const string DataFileAppendix = "_data.xml";

        public const string PredefinedLineDash_Solid = "Solid";
        public const string PredefinedLineDash_Dash = "Dash";
        public const string PredefinedLineDash_Dot = "Dot";
        public const string PredefinedLineDash_DashDot = "DashDot";
        public const string PredefinedLineDash_DashDotDot = "DashDotDot";

        /// <summary>
        /// OutlineType_Color and FillType_Color hold the same string, Color, so the value alone
        /// cannot show which of the two it came from.
        /// </summary>
        public const string OutlineType_Color = "Color";
        public const string FillType_Color = "Color";

        /// <summary>
        /// From here through the Path_ fields the members are static fields, not const, so their
        /// values are set when the class is first used and can be reassigned at run time.
        /// </summary>
        public static double DefaultScaleBarHeight = 8.0;
        public static double DefaultScaleBarBoxWidth = 160.0;
        public static double DefaultScaleBarBoxHeight = 40.0;
        public static double DefaultScaleBarBoxMargin = 20.0;

        /// <summary>
        /// These colors are stored as plain integers. DefaultMaskColor is a uint because
        /// 0xc4000000, which is 3288334336, is larger than int.MaxValue, 2147483647.
        /// </summary>
        public static int DefaultForegroundColor = 0;
        public static int DefaultFillColor = 0xFFFFFF;
        public static int DefaultBGColor = 0xFFFFFF;
        public static uint DefaultMaskColor = (uint)0xc4000000;
        public static int DefaultGlowColor = unchecked((int)0x1DC7F4);

        /// <summary>
        /// FromArgb with three arguments gives an opaque color with alpha 255. With four arguments
        /// the first is alpha, so DefaultSelectionRectColor has alpha 128 of 255, about half
        /// opacity.
        /// </summary>
        public static System.Drawing.Color DefaultBackgroundColor = System.Drawing.Color.White;
        public static System.Drawing.Color DefaultHighLightedItemFrameColor = System.Drawing.Color.FromArgb(0x33, 0x99, 0xff);
        public static System.Drawing.Color DefaultHighLightedItemColor = System.Drawing.Color.FromArgb(0xc4, 0xe1, 0xff);
        public static System.Drawing.Color DefaultSelectionRectFrameColor = System.Drawing.Color.FromArgb(255, 0, 0);
        public static System.Drawing.Color DefaultSelectionRectColor = System.Drawing.Color.FromArgb(128, 255, 102, 0);
        public static System.Drawing.Color DefaultCreationFillColor = System.Drawing.Color.FromArgb(108, 254, 186, 10);
        public static System.Drawing.Color DefaultCreationLineColor = System.Drawing.Color.FromArgb(0xfe, 0x50, 0x0);
        public static System.Drawing.Color DefaultHighLightColorOnImageMagnifier = System.Drawing.Color.FromArgb(0xec, 0x5a, 0x4c);
        public static System.Drawing.Color DefaultCrossLineColor = System.Drawing.Color.FromArgb(0, 122, 204);
        public static System.Drawing.Color DefaultHighLightDrawing = System.Drawing.Color.FromArgb(255, 102, 0);
        public static System.Drawing.Color DefaultHighLightCutOffColor = System.Drawing.Color.FromArgb(0x80, 0, 0, 0);
        public static System.Drawing.Color DefaultInfoBoxBackgroundColor = System.Drawing.Color.FromArgb(218, 52, 52, 52);
        public static System.Drawing.Color DefaultInfoBoxTextColor = System.Drawing.Color.White;
        public static System.Drawing.Color DefaultSampleLineColor = System.Drawing.Color.FromArgb(0x1a, 0x6a, 0xab);
        public static System.Drawing.Color PredefinedItemBGColor = System.Drawing.Color.LightYellow;
        public static System.Drawing.Color DefaultItemBGColor = System.Drawing.Color.White;
        public static System.Drawing.Color SystemBulletItemColor = System.Drawing.Color.Green;
        public static System.Drawing.Color SystemNumberItemColor = System.Drawing.Color.Green;

        public static System.Drawing.Color DefaultMeasureAreaFillColor = System.Drawing.Color.FromArgb(105, 0, 0, 255);
        public static System.Drawing.Color DefaultMeasureAreaBorderColor = System.Drawing.Color.FromArgb(255, 128, 0);

        /// <summary>
        /// FromArgb(185, Color.Black) keeps black's red, green and blue values and sets alpha to
        /// 185.
        /// </summary>
        public static System.Drawing.Color DefaultShadowColor = System.Drawing.Color.FromArgb(185, System.Drawing.Color.Black);
        public static System.Drawing.Color DefaultHighlighterColor = System.Drawing.Color.Yellow;

        public static double DefaultBlockArrowHead2BaseCurvePointPosition = 0.2;
        public static double DefaultBlockArrowHeadWidth = 0.3;
        public static double DefaultBlockArrowBaseWidth = 0.5;       
        public static double DefaultFlatArrowHeadWidth1 = 0.38;
        public static double DefaultFlatArrowHeadWidth2 = 0.32;
        public static double DefaultFlatArrowBaseWidth = 0.24;
        public static double DefaultBlockArrowLength = 0.4;
        public static double DefaultBlockArrowWidth = 0.4;
        public static double DefaultBlockArrowTipPosition = 0.5;

        /// <summary>
        /// Start plus sweep gives the end angle: 0 + 270 = 270 for the arc, 180 + 270 = 450 for the
        /// block arc, which is 90 modulo 360, and 40 + 200 = 240 for the chord.
        /// </summary>
        public static double DefaultArcStartAngle = 0.0;
        public static double DefaultArcSweepAngle = 270.0;
        public static double DefaultBlockArcStartAngle = 180.0;
        public static double DefaultBlockArcSweepAngle = 270.0;
        public static double DefaultInnerArcSizeFactor = 0.5;
        public static double DefaultChordStartAngle = 40.0;
        public static double DefaultChordSweepAngle = 200.0;

        public static double DefaultAngleRadiusForDrawing = 40.0;

        /// <summary>
        /// The arrowhead base control-point position is bounded from 0 to 1 and defaults to 0.4.
        /// </summary>
        public static double DefaultArrowHeadBaseControlPointPosition = 0.4;
        public static double MinArrowHeadBaseControlPointPosition = 0;
        public static double MaxArrowHeadBaseControlPointPosition = 1;

        public static double DefaultCornerRadius = 0.3;
        public static double DefaultPlaqueRadius = 0.3;

        public static double DefaultInternalSize = 0.5;

        public static double DefaultElbowLineMidPointPosition = 0.5;

        public static int DefaultPadding = 4;
        public static int DefaultGridCellVPadding = 4;

        /// <summary>
        /// Grid spacing defaults to 10, twice the minimum line spacing of 5.
        /// </summary>
        public static int DefaultGridSpacing = 10;
        public static int MinGridLineSpacing = 5;

        /// <summary>
        /// The snap and edit buffers are both 8, while the hit-test buffer is 10.
        /// </summary>
        public static int DefaultSnapBuffer = 8;
        public static int DefaultEditBuffer = 8;
        public static int DefaultHitTestBuffer = 10;

        public static int DefaultPixelationCellSize = 24;

        /// <summary>
        /// Blur value defaults to 20 within 0 to 100.
        /// </summary>
        public static int DefaultBlurValue = 20;
        public static int MinBlurValue = 0;
        public static int MaxBlurValue = 100;

        public static int DefaultMapZoomLevel = 15;

        /// <summary>
        /// Int16Size, Int32Size and Int64Size equal the byte sizes of short, int and long in C#: 2,
        /// 4 and 8.
        /// </summary>
        public static int Int16Size = 2;
        public static int Int32Size = 4;
        public static int Int64Size = 8;

        /// <summary>
        /// Each Path_ string is a single folder name with no path separator.
        /// </summary>
        public static string AppName = "valsaVia";

        public static string Path_Log = "Log";
        public static string Path_AppData = "AppData";
        public static string Path_TempImage = "TempImage";
        public static string Path_Updates = "Updates";
        public static string Path_Office = "Office";

        /// <summary>
        /// The members are const again from here. Recent files and recent fonts are each capped at
        /// 10, and search and replace histories at 12.
        /// </summary>
        public const int MaxRecentFileCount = 10;

        public const int DefaultOutdatedDays = 2;

        public const int MaxRecentFontCount = 10;

        public const int MaxTextSearchHistoryCount = 12;
        public const int MaxTextReplaceHistoryCount = 12;

        public const int DefaultAutoNumberDigits = 5;
        public const int MinAutoNumberDigits = 3;
        public const int MaxAutoNumberDigits = 12;

        public const double DefaultOctagonPosition = 0.2928932188134525;
        public const double DefaultHexagonPosition = 0.25;
        public const string NeutralLanguageCode = "en";

        public const int NotifyIconTimeout = 2000;

        /// <summary>
        /// 16384 is 16 × 1024, that is 2^14.
        /// </summary>
        public const int DefaultIOBufferSize = 16384;

        /// <summary>
        /// The high and low resolution thresholds, 3 and 0.3, differ by a factor of 10.
        /// </summary>
        public const double HighResolutionThreshold = 3d;
        public const double LowResolutionThreshold = 0.3d;

        public const string UnitNameMeter = "Meter";
        public const string UnitNameKilometer = "Kilometer";
        public const string UnitNameDecimeter = "Decimeter";
        public const string UnitNameCentimeter = "Centimeter";
        public const string UnitNameMillimeter = "Millimeter";
        public const string UnitNameMicrometer = "Micrometer";
        public const string UnitNameNanometer = "Nanometer";
        public const string UnitNamePicometer = "Picometer";
        public const string UnitNameFemtometer = "Femtometer";
        public const string UnitNameFoot = "Foot";
        public const string UnitNameMile = "Mile";
        public const string UnitNameInch = "Inch";
        public const string UnitNameYard = "Yard";

        /// <summary>
        /// Each multiplier is the length of one unit in meters, with Meter at 1, so 2 kilometers
        /// are 2 × 1000 = 2000 meters. Yard 0.9144 is 3 × Foot 0.3048, Inch 0.0254 is Foot / 12,
        /// and Mile 1609.344 is 5280 × Foot.
        /// </summary>
        public const double UnitMultiplierMeter = 1d;
        public const double UnitMultiplierKilometer = 1000d;
        public const double UnitMultiplierDecimeter = 0.1d;
        public const double UnitMultiplierCentimeter = 0.01d;
        public const double UnitMultiplierMillimeter = 0.001d;
        public const double UnitMultiplierMicrometer = 0.000001d;
        public const double UnitMultiplierNanometer = 0.000000001d;
        public const double UnitMultiplierPicometer = 0.000000000001d;
        public const double UnitMultiplierFemtometer = 0.000000000000001d;
        public const double UnitMultiplierFoot = 0.3048d;
        public const double UnitMultiplierMile = 1609.344d;
        public const double UnitMultiplierInch = 0.0254d;
        public const double UnitMultiplierYard = 0.9144d;

        public const char DegreeSymbol = '°';

        public const string IrregularLine1 = "IrregularLine1";
        public const string IrregularLine2 = "IrregularLine2";
        public const string SlashLine = "SlashLine";

        /// <summary>
        /// Dash offsets range from -1000 to 1000, and angles from 0 to 360 degrees.
        /// </summary>
        public const double MinDash_Offset = -1000;
        public const double MaxDash_Offset = 1000;

        public const double MaxAngleInDegree = 360;
        public const double MinAngleInDegree = 0;

        /// <summary>
        /// The default dash pattern is two numbers separated by a space.
        /// </summary>
        public const string DefaultDashPattern = "4 4";

        public const string DefaultGroupName = "Default";

        public const int DefaultBasicLineItemHeight = 28;

        /// <summary>
        /// Emboss strength defaults to 10 within 0 to 100, and the emboss angle, 45.0, matches
        /// DefaultShadowAngle.
        /// </summary>
        public const int DefaultEmbossGreyLevel = 160;
        public const int DefaultEmbossStrength = 10;
        public const double DefaultEmbossAngle = 45.0;

        public const int MinEmbossStrength = 0;
        public const int MaxEmbossStrength = 100;

        public const int DefaultWatermarkAlpha = 128;

        public const double MinWatermarkZoomFactor = 0.1;
        public const double MaxWatermarkZoomFactor = 1;

        public const string DefaultBulletSymbolFont = "Wingdings";
        public const char DefaultBulletSymbolChar = 'l';
        public const int DefaultBulletSpacing = 5;
        public const int DefaultNumberedListSpacing = 5;
        /// <summary>
        /// Bullet size factor runs from 10 to 1000 with a default of 100.0, and bullet and
        /// numbered-list spacing are both 5.
        /// </summary>
        public const double MaxBulletSizeFactor = 1000;
        public const double MinBulletSizeFactor = 10;
        public const double DefaultBulletSizeFactor = 100.0;

        public const int DefaultMenuItemHeight = 24;

        /// <summary>
        /// Standard MIME type strings for XML, JPEG, PNG, GIF, TIFF, BMP, plain text and arbitrary
        /// binary data.
        /// </summary>
        public const string ContentType_Xml = "application/xml";
        public const string ContentType_Jpeg = "image/jpeg";
        public const string ContentType_Png = "image/png";
        public const string ContentType_Gif = "image/gif";
        public const string ContentType_Tif = "image/tiff";
        public const string ContentType_Bmp = "image/bmp";
        public const string ContentType_Txt = "text/plain";
        public const string ContentType_Bin = "application/octet-stream";
    }
}
