/*
 * Wraps a copy of one settings object in a single-item ShapeDataSettings bundle, then applies such
 * bundles to live shapes or to a ShapeProperties template. Each CreateShapeDataSettings overload
 * tags its copy with a ShapeSettingsType. ConfigShapeWithSettings reads that tag and casts both
 * the data and, for dimension, leader-line and scale-bar items, the shape itself before calling a
 * private ConfigShape overload. Those overloads write into the shape's own settings objects
 * through CopyFrom; some then call UpdateResource, UpdateTransientData or UpdateRoundCornerPoints.
 * An item's SpecifiedProperty lets the Copy*Settings methods copy one elementary property instead
 * of the whole object.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Render
{
    /// <summary>
    /// Holds no state: every member is static, so calls can be made in any order and from any
    /// caller without setup.
    /// </summary>
    public class ShapeDataSettingsHelper
    {
        /// <summary>
        /// Every factory overload follows this pattern: it makes a new object of the argument's
        /// type, fills it with CopyFrom, and wraps it in one item tagged with the matching
        /// ShapeSettingsType. The bundle therefore holds its own instance, not the caller's.
        /// SpecifiedProperty is not set here, so the item keeps whatever the item constructor gives
        /// it.
        /// </summary>
        public static ShapeDataSettings  CreateShapeDataSettings(FontSettings  settings)
        {
            FontSettings data = new FontSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Font, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings( TextEffectSettings  settings)
        {
            TextEffectSettings data = new TextEffectSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.TextEffect, data);
            result.AddItem(item);
            return result;
        }

        /// <summary>
        /// The tag is Line, not Outline. ConfigShapeWithSettings and ConfigShapeProperties cast
        /// item.Data according to the tag, so tag and data type must stay paired exactly as in
        /// these factories. A mismatched pair throws InvalidCastException during dispatch.
        /// </summary>
        public static ShapeDataSettings CreateShapeDataSettings(OutlineSettings settings)
        {
            OutlineSettings data = new OutlineSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Line, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(FillSettings settings)
        {
            FillSettings data = new FillSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Fill, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(LinearDimensionSettings settings)
        {
            LinearDimensionSettings data = new LinearDimensionSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.LinearDimension, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(AngularDimensionSettings settings)
        {
            AngularDimensionSettings data = new AngularDimensionSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.AngularDimension, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(LeaderLineSettings settings)
        {
            LeaderLineSettings data = new LeaderLineSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.LeaderLine, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(ScaleBarSettings settings)
        {
            ScaleBarSettings data = new ScaleBarSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.ScaleBar, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(BlockText settings)
        {
            BlockText data = new BlockText();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.BlockText, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(PixelationSettings settings)
        {
            PixelationSettings data = new PixelationSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Pixelation, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings( BlurSettings settings)
        {
            BlurSettings data = new BlurSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Blur, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(HighlightSettings settings)
        {
            HighlightSettings data = new HighlightSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Highlight, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(ShadowSettings settings)
        {
            ShadowSettings data = new ShadowSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Shadow, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(GlowSettings settings)
        {
            GlowSettings data = new GlowSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Glow, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(WavyLineSettings settings)
        {
            WavyLineSettings data = new WavyLineSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.WavyLine, data);
            result.AddItem(item);
            return result;
        }

        /// <summary>
        /// JaggedRectData is tagged JaggedRect. On dispatch, only a ShapeJaggedRectangle, or one
        /// inside a group, is changed by it.
        /// </summary>
        public static ShapeDataSettings CreateShapeDataSettings(JaggedRectData settings)
        {
            JaggedRectData data = new JaggedRectData();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.JaggedRect, data);
            result.AddItem(item);
            return result;
        }

        public static ShapeDataSettings CreateShapeDataSettings(RoundCornersSettings settings)
        {
            RoundCornersSettings data = new RoundCornersSettings();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.RoundCorners, data);
            result.AddItem(item);
            return result;
        }

        /// <summary>
        /// An EmbeddedImage is tagged Picture. When applied, it lands in the fill settings'
        /// EmbeddedImage, not in a separate picture object.
        /// </summary>
        public static ShapeDataSettings CreateShapeDataSettings(EmbeddedImage settings)
        {
            EmbeddedImage data = new EmbeddedImage();
            data.CopyFrom(settings);
            ShapeDataSettings result = new ShapeDataSettings();
            ShapeDataSettingItem item = new ShapeDataSettingItem(ShapeSettingsType.Picture, data);
            result.AddItem(item);
            return result;
        }

        /// <summary>
        /// Public entry point to the private leader-line overload, so callers can apply leader-line
        /// settings without building a bundle. It copies label, text position and associated shape,
        /// then calls UpdateTransientData.
        /// </summary>
        public static void ConfigShapeLeaderLine(ShapeLeaderLine shape, LeaderLineSettings settings)
        {
            ConfigShape(shape, settings);
        }

        /// <summary>
        /// Works in the reverse direction of the leader-line ConfigShape. It copies label, text
        /// position and associated shape out of the shape into the caller's existing settings
        /// object. It does not call UpdateTransientData because the shape is only read. A null
        /// shape or null settings leaves everything unchanged.
        /// </summary>
        public static void GetShapeLeaderLineData(ShapeLeaderLine shape, LeaderLineSettings settings)
        {
            if (shape != null && settings != null)
            {
                settings.Label.CopyFrom(shape.LineLabel);
                settings.TextPosition.CopyFrom(shape.TextPositionInfo);
                settings.AssociatedShape.CopyFrom(shape.AssociatedShape);
            }
        }

        /// <summary>
        /// Returns null both for a null shape and for any shape that is not a ShapeLeaderLine,
        /// because "as" yields null in both cases. Otherwise it returns a newly built
        /// LeaderLineSettings filled from the shape.
        /// </summary>
        public static LeaderLineSettings TryGetShapeLeaderLineData(IShape shape)
        {
            LeaderLineSettings settings = null;
            ShapeLeaderLine leaderLine = shape as ShapeLeaderLine;
            if (leaderLine != null)
            {
                settings = new LeaderLineSettings();
                GetShapeLeaderLineData(leaderLine, settings);
            }

            return settings;
        }

        /// <summary>
        /// Applies items in their list order, so a later item of the same type overwrites what an
        /// earlier one wrote. Item types without a case here are skipped silently. Null shape or
        /// bundle is a no-op.
        /// </summary>
        public static void ConfigShapeWithSettings(IShape shape, ShapeDataSettings settings)
        {
            if (shape == null || settings == null)
                return;
            foreach (ShapeDataSettingItem item in settings.Items)
            {
                switch (item.SettingsType)
                {
                    case ShapeSettingsType.Font:
                        // Font, Line, Fill and BlockText items pass SpecifiedProperty on, so they
                        // can change a single property such as font size. The other kinds always
                        // copy their whole settings.
                        ConfigShape(shape, (FontSettings) item.Data, item.SpecifiedProperty);
                        break;
                    case ShapeSettingsType.Line:
                        ConfigShape(shape, (OutlineSettings) item.Data, item.SpecifiedProperty);
                        break;
                    case ShapeSettingsType.Fill:
                        ConfigShape(shape, (FillSettings) item.Data, item.SpecifiedProperty);
                        break;
                    case ShapeSettingsType.LinearDimension:
                        // This direct cast is a precondition: a LinearDimension, AngularDimension,
                        // LeaderLine or ScaleBar item may only be applied to a shape of that exact
                        // type. Any other shape makes the cast throw InvalidCastException.
                        // Pixelation and blur instead test with "as" and skip unsuitable shapes.
                        ConfigShape((ShapeLinearDimension) shape, (LinearDimensionSettings) item.Data);
                        break;
                    case ShapeSettingsType.AngularDimension:
                        ConfigShape((ShapeAngularDimension) shape, (AngularDimensionSettings) item.Data);
                        break;
                    case ShapeSettingsType.LeaderLine:
                        ConfigShape((ShapeLeaderLine) shape, (LeaderLineSettings) item.Data);
                        break;
                    case ShapeSettingsType.ScaleBar:
                        ConfigShape((ShapeScaleBar) shape, (ScaleBarSettings) item.Data);
                        break;
                    case ShapeSettingsType.BlockText:
                        ConfigShape(shape, (BlockText) item.Data, item.SpecifiedProperty);
                        break;
                    case ShapeSettingsType.TextEffect:
                        ConfigShape(shape, (TextEffectSettings) item.Data);
                        break;
                    case ShapeSettingsType.Pixelation:
                        ConfigShape(shape, (PixelationSettings) item.Data);
                        break;
                    case ShapeSettingsType.Blur:
                        ConfigShape(shape, (BlurSettings) item.Data);
                        break;
                    case ShapeSettingsType.Shadow:
                        ConfigShape(shape, (ShadowSettings) item.Data);
                        break;
                    case ShapeSettingsType.Glow:
                        ConfigShape(shape, (GlowSettings) item.Data);
                        break;
                    case ShapeSettingsType.WavyLine:
                        ConfigShape(shape, (WavyLineSettings) item.Data);
                        break;
                    case ShapeSettingsType.JaggedRect:
                        ConfigShape(shape, (JaggedRectData) item.Data);
                        break;
                    case ShapeSettingsType.RoundCorners:
                        ConfigShape(shape, (RoundCornersSettings) item.Data);
                        break;
                    case ShapeSettingsType.Picture:
                        ConfigShape(shape, (EmbeddedImage) item.Data);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes into the FontSettings object the shape already owns rather than replacing it.
        /// Unlike the fill overload, no UpdateResource call follows.
        /// </summary>
        private static void ConfigShape(IShape shape, FontSettings settings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (shape != null && settings != null)
            {
                FontSettings shapeFontSettings = shape.StyleSettings.FontSettings;
                CopyFontSettings(settings, shapeFontSettings, specifiedProperty);
            }
        }

        /// <summary>
        /// Changes the shape's existing LineSettings in place, optionally only one property. No
        /// refresh call follows, unlike the fill, text-effect and image overloads.
        /// </summary>
        private static void ConfigShape(IShape shape, OutlineSettings settings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (shape != null && settings != null)
            {
                OutlineSettings lineSettings = shape.StyleSettings.LineSettings;
                CopyLineSettings(settings, lineSettings, specifiedProperty);
            }
        }

        private static void ConfigShape(IShape shape, FillSettings settings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (shape != null && settings != null)
            {
                FillSettings fillSettings = shape.StyleSettings.FillSettings;
                CopyFillSettings(settings, fillSettings, specifiedProperty);
                // The refresh runs after the copy so that it sees the new fill values. The
                // text-effect and image overloads end the same way.
                shape.UpdateResource();
            }
        }

        /// <summary>
        /// Copies three parts one by one into the shape's existing objects: witness line, label and
        /// text position. No refresh call follows.
        /// </summary>
        private static void ConfigShape(ShapeLinearDimension shape, LinearDimensionSettings settings)
        {
            if (shape != null && settings != null)
            {
                shape.WitnessLine.CopyFrom(settings.WitnessLine);
                shape.LineLabel.CopyFrom(settings.LineLabel);
                shape.TextPosition.CopyFrom(settings.TextPosition);
            }
        }

        /// <summary>
        /// Copies the whole settings object into the shape's own AngularDimensionSettings in a
        /// single CopyFrom.
        /// </summary>
        private static void ConfigShape(ShapeAngularDimension shape, AngularDimensionSettings settings)
        {
            if (shape != null && settings != null)
            {
                shape.AngularDimensionSettings.CopyFrom(settings);
            }
        }

        private static void ConfigShape(ShapeLeaderLine shape, LeaderLineSettings settings)
        {
            if (shape != null && settings != null)
            {
                shape.LineLabel.CopyFrom(settings.Label);
                shape.TextPositionInfo.CopyFrom(settings.TextPosition);
                shape.AssociatedShape.CopyFrom(settings.AssociatedShape);
                // Runs after all three copies, so the transient data is rebuilt from the complete
                // new label, position and associated shape, not from a partial state.
                shape.UpdateTransientData();
            }
        }

        private static void ConfigShape(ShapeScaleBar shape, ScaleBarSettings settings)
        {
            if (shape != null && settings != null)
            {
                // Copies the whole settings object into the shape's own ScaleBarSettings; no
                // refresh call follows.
                shape.ScaleBarSettings.CopyFrom(settings);
            }
        }

        /// <summary>
        /// Targets shape.BlockText, not StyleSettings. With a SpecifiedProperty, only that part of
        /// the text block changes.
        /// </summary>
        private static void ConfigShape(IShape shape, BlockText settings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (shape != null && settings != null)
            {
                BlockText blockText = shape.BlockText;
                CopyBlockText(settings, blockText, specifiedProperty);
            }
        }

        private static void ConfigShape(IShape shape, TextEffectSettings settings)
        {
            if (shape != null && settings != null)
            {
                // Copies the whole text effect into the shape's style settings, then refreshes.
                // This kind accepts no SpecifiedProperty.
                shape.StyleSettings.TextEffect.CopyFrom(settings);
                shape.UpdateResource();
            }
        }

        private static void ConfigShape(IShape shape, PixelationSettings settings)
        {
            // The shape takes part only if it implements IPixelationSettings. A null shape also
            // ends here, because "as" on null gives null.
            IPixelationSettings pixelationSettings = shape as IPixelationSettings;
            if (pixelationSettings == null || settings == null)
                return;
            // Sets the two values through the interface setters one by one rather than with
            // CopyFrom. Any other member of PixelationSettings therefore does not reach the shape.
            pixelationSettings.CellSize = settings.CellSize;
            pixelationSettings.ConstrainCellsInBoundary = settings.ConstrainCellsInBoundary;
        }

        private static void ConfigShape(IShape shape, BlurSettings settings)
        {
            // Same gate as pixelation: shapes that do not implement IBlurSettings are skipped.
            // Only BlurValue is transferred.
            IBlurSettings blurSetting = shape as IBlurSettings;
            if (blurSetting == null || settings == null)
                return;
            blurSetting.BlurValue = settings.BlurValue;
        }

        /// <summary>
        /// The support test runs on the group first and again on each child through recursion. A
        /// child that fails it is skipped while its siblings still get the shadow. Nested groups
        /// are walked to any depth. A group never stores the shadow itself; only its leaf shapes
        /// do.
        /// </summary>
        private static void ConfigShape(IShape shape, ShadowSettings settings)
        {
            if (shape == null || settings == null)
                return;
            if (!ShapeTypeInfo.SupportShadow(shape))
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                // Reached only for a non-group shape that passed SupportShadow. The copy goes into
                // the shape's existing ShadowSettings object.
                shape.StyleSettings.EffectSettings.ShadowSettings.CopyFrom(settings);
            }
        }

        /// <summary>
        /// Follows the same group recursion and per-child support test as the shadow overload,
        /// using SupportGlow. For example, a group holding one supported and one unsupported child
        /// changes only the first.
        /// </summary>
        private static void ConfigShape(IShape shape, GlowSettings settings)
        {
            if (shape == null || settings == null)
                return;
            if (!ShapeTypeInfo.SupportGlow(shape))
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                shape.StyleSettings.EffectSettings.GlowSettings.CopyFrom(settings);
            }
        }

        /// <summary>
        /// Same group recursion as shadow and glow, gated by SupportWavyLine on the group and on
        /// each child.
        /// </summary>
        private static void ConfigShape(IShape shape, WavyLineSettings settings)
        {
            if (shape == null || settings == null)
                return;
            if (!ShapeTypeInfo.SupportWavyLine(shape))
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(settings);
            }
        }

        /// <summary>
        /// Has no support test. Groups are walked recursively, and among the leaf shapes only
        /// ShapeJaggedRectangle instances take the data through SetData. All other shapes are
        /// ignored.
        /// </summary>
        private static void ConfigShape(IShape shape, JaggedRectData settings)
        {
            if (shape == null || settings == null)
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                ShapeJaggedRectangle jr = shape as ShapeJaggedRectangle;
                if (jr != null)
                {
                    jr.SetData(settings);
                }
            }
        }

        /// <summary>
        /// Has no support test, so every non-group leaf, at any group depth, gets the round-corner
        /// settings.
        /// </summary>
        private static void ConfigShape(IShape shape, RoundCornersSettings settings)
        {
            if (shape == null || settings == null)
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                shape.StyleSettings.EffectSettings.RoundCorners.CopyFrom(settings);
                // Called after the copy so that the corner points are rebuilt from the new
                // round-corner values.
                shape.UpdateRoundCornerPoints();
            }
        }

        private static void ConfigShape(IShape shape, EmbeddedImage settings)
        {
            if (shape == null || settings == null)
                return;
            // The test here takes the shape's numeric Type cast to ShapeType, while the shadow,
            // glow and wavy-line tests take the shape itself.
            if (!ShapeTypeInfo.SupportImage((ShapeType)shape.Type))
                return;
            ShapeGroup grp = shape as ShapeGroup;
            if (grp != null)
            {
                foreach (ChildShapeInfo childShape in grp)
                {
                    ConfigShape(childShape.Shape, settings);
                }
            }
            else
            {
                // Only the EmbeddedImage inside the fill is replaced; FillType is left as it was.
                // By contrast, CopyFillSettings with FillImage copies FillType along with the
                // image.
                shape.StyleSettings.FillSettings.EmbeddedImage.CopyFrom(settings);
                shape.UpdateResource();
            }
        }

        /// <summary>
        /// Fills a ShapeProperties template rather than a live shape. Every kind here is a
        /// whole-object CopyFrom; SpecifiedProperty is ignored, and no support tests or refresh
        /// calls occur. Dimension, leader-line, scale-bar, pixelation, blur and jagged-rectangle
        /// items have no case and are skipped.
        /// </summary>
        public static void ConfigShapeProperties(ShapeProperties properties, ShapeDataSettings settings)
        {
            if (properties == null || settings == null)
                return;
            foreach (ShapeDataSettingItem item in settings.Items)
            {
                switch (item.SettingsType)
                {
                    case ShapeSettingsType.Font:
                        properties.StyleSettings.FontSettings.CopyFrom((FontSettings) item.Data);
                        break;
                    case ShapeSettingsType.Line:
                        properties.StyleSettings.LineSettings.CopyFrom((OutlineSettings) item.Data);
                        break;
                    case ShapeSettingsType.Fill:
                        properties.StyleSettings.FillSettings.CopyFrom((FillSettings) item.Data);
                        break;
                    case ShapeSettingsType.BlockText:
                        properties.BlockText.CopyFrom((BlockText) item.Data);
                        break;
                    case ShapeSettingsType.TextEffect:
                        properties.StyleSettings.TextEffect.CopyFrom((TextEffectSettings) item.Data);
                        break;
                    case ShapeSettingsType.Shadow:
                        properties.StyleSettings.EffectSettings.ShadowSettings.CopyFrom((ShadowSettings) item.Data);
                        break;
                    case ShapeSettingsType.Glow:
                        properties.StyleSettings.EffectSettings.GlowSettings.CopyFrom((GlowSettings) item.Data);
                        break;
                    case ShapeSettingsType.WavyLine:
                        properties.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom((WavyLineSettings) item.Data);
                        break;
                    case ShapeSettingsType.RoundCorners:
                        properties.StyleSettings.EffectSettings.RoundCorners.CopyFrom((RoundCornersSettings) item.Data);
                        break;
                    case ShapeSettingsType.Picture:
                        properties.StyleSettings.FillSettings.EmbeddedImage.CopyFrom((EmbeddedImage) item.Data);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies one font property when specifiedProperty names one, otherwise everything.
        /// Unknown, the default, and any property that is not a font property fall to the full
        /// CopyFrom. Example: with FontSize, a source of size 14 and a destination of Arial size 10
        /// leaves the destination Arial size 14.
        /// </summary>
        public static void CopyFontSettings(FontSettings srcSettings, FontSettings destSettings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (srcSettings == null || destSettings == null)
                return;
            switch (specifiedProperty)
            {
                case ShapeElementaryPropertyType.FontColor:
                    destSettings.Color.CopyFrom(srcSettings.Color);
                    break;
                case ShapeElementaryPropertyType.FontName:
                    destSettings.Name = srcSettings.Name;
                    break;
                case ShapeElementaryPropertyType.FontSize:
                    destSettings.Size = srcSettings.Size;
                    break;
                case ShapeElementaryPropertyType.FontStyle:
                    destSettings.FontStyle = srcSettings.FontStyle;
                    break;
                default:
                    destSettings.CopyFrom(srcSettings);
                    break;
            }
        }

        /// <summary>
        /// Color and dash choices also carry OutlineType, so the destination takes the source's
        /// outline type along with the color or dash. Example: with LineDash, the destination gets
        /// the source's DashPattern and OutlineType but keeps its own thickness, color and arrows.
        /// </summary>
        public static void CopyLineSettings(OutlineSettings srcSettings, OutlineSettings destSettings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (srcSettings == null || destSettings == null)
                return;
            switch (specifiedProperty)
            {
                case ShapeElementaryPropertyType.LineColor:
                    destSettings.OutlineType = srcSettings.OutlineType;
                    destSettings.Color.CopyFrom(srcSettings.Color);
                    break;
                case ShapeElementaryPropertyType.LineDash:
                    destSettings.OutlineType = srcSettings.OutlineType;
                    destSettings.DashPattern = srcSettings.DashPattern;
                    break;
                case ShapeElementaryPropertyType.LineThickness:
                    destSettings.Thickness = srcSettings.Thickness;
                    break;
                case ShapeElementaryPropertyType.LineStartArrow:
                    destSettings.StartArrow.CopyFrom(srcSettings.StartArrow);
                    break;
                case ShapeElementaryPropertyType.LineEndArrow:
                    destSettings.EndArrow.CopyFrom(srcSettings.EndArrow);
                    break;
                // LineBothArrow is the union of the start and end cases: both arrow objects are
                // copied.
                case ShapeElementaryPropertyType.LineBothArrow:
                    destSettings.StartArrow.CopyFrom(srcSettings.StartArrow);
                    destSettings.EndArrow.CopyFrom(srcSettings.EndArrow);
                    break;
                // LineImage copies the line style together with OutlineType and Thickness, leaving
                // color, dash and arrows untouched.
                case ShapeElementaryPropertyType.LineImage:
                    destSettings.LineStyle.CopyFrom(srcSettings.LineStyle);
                    destSettings.OutlineType = srcSettings.OutlineType;
                    destSettings.Thickness = srcSettings.Thickness;
                    break;
                default:
                    destSettings.CopyFrom(srcSettings);
                    break;
            }
        }

        /// <summary>
        /// Both partial cases copy FillType as well. Example: picking FillColor from a source with
        /// a solid fill onto a destination filled with an image sets the destination's FillType to
        /// the source's and copies the color. The destination's EmbeddedImage object is not
        /// touched. Anything other than FillColor or FillImage copies the whole fill.
        /// </summary>
        public static void CopyFillSettings(FillSettings srcSettings, FillSettings destSettings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (srcSettings == null || destSettings == null)
                return;
            switch (specifiedProperty)
            {
                case ShapeElementaryPropertyType.FillColor:
                    destSettings.FillType = srcSettings.FillType;
                    destSettings.Color.CopyFrom(srcSettings.Color);
                    break;
                case ShapeElementaryPropertyType.FillImage:
                    destSettings.FillType = srcSettings.FillType;
                    destSettings.EmbeddedImage.CopyFrom(srcSettings.EmbeddedImage);
                    break;
                default:
                    destSettings.CopyFrom(srcSettings);
                    break;
            }
        }

        /// <summary>
        /// Each named property copies just that part of the text block. Unknown and any unrelated
        /// property copy the whole block.
        /// </summary>
        public static void CopyBlockText(BlockText srcSettings, BlockText destSettings,
            ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.Unknown)
        {
            if (srcSettings == null || destSettings == null)
                return;
            switch (specifiedProperty)
            {
                // Copies only the text string; margin, alignment, spacing, indent and list
                // settings stay as they were.
                case ShapeElementaryPropertyType.BlockText:
                    destSettings.Text = srcSettings.Text;
                    break;
                case ShapeElementaryPropertyType.BlockTextMargin:
                    destSettings.Margin.CopyFrom(srcSettings.Margin);
                    break;
                case ShapeElementaryPropertyType.BlockTextHAlignment:
                    destSettings.HorizontalAlign = srcSettings.HorizontalAlign;
                    break;
                case ShapeElementaryPropertyType.BlockTextVAlignment:
                    destSettings.VerticalAlign = srcSettings.VerticalAlign;
                    break;
                case ShapeElementaryPropertyType.BlockTextLineSpacing:
                    destSettings.LineSpacing.CopyFrom(srcSettings.LineSpacing);
                    break;
                case ShapeElementaryPropertyType.BlockTextFirstLineIndent:
                    destSettings.FirstLineIndent.CopyFrom(srcSettings.FirstLineIndent);
                    break;
                // The bullet and number cases both copy the complete TextListSettings. The
                // resulting list kind is therefore whatever the source holds, not what the case
                // name says.
                case ShapeElementaryPropertyType.BlockTextBulletList:
                    destSettings.TextListSettings.CopyFrom(srcSettings.TextListSettings);
                    break;
                case ShapeElementaryPropertyType.BlockTextNumberList:
                    destSettings.TextListSettings.CopyFrom(srcSettings.TextListSettings);
                    break;
                default:
                    destSettings.CopyFrom(srcSettings);
                    break;
            }
        }
    }
}
