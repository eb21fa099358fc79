/*
 * Moves shape properties between a shape and an ISettingBucket, a container keyed by
 * ShapeSettingsType values cast to int. GetSettingBucketFromShape reads style settings, block text
 * and at most one type-specific group into a new bucket. UpdateShapeWithSettings writes a bucket
 * back, picking the type-specific group by the shape's Type, and then rebuilds the shape's
 * resources. The effect helpers copy shadow, glow, wavy line or round-corner settings only when
 * the bucket's Count is exactly 1 and ShapeTypeInfo says the shape supports that effect. A second
 * pair of methods moves format-painter data, which carries style and block-text formatting but
 * never the text itself.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Render
{
    public class ShapePropertiesHelper
    {
        /// <summary>
        /// Always returns a bucket, and an empty one when shape is null. Style goes in under five
        /// keys (Character, Line, Fill, TextEffect, MiscSettings). Block text is added only for
        /// shapes that support it, and at most one type-specific group is added, chosen by
        /// shape.Type.
        /// </summary>
        public static ISettingBucket GetSettingBucketFromShape(IShape shape)
        {
            ISettingBucket bucket = new SettingBucket();

            if (shape == null)
            {
                return bucket;
            }

            SetStyleSettngs(bucket, shape.StyleSettings);

            // Shapes without block-text support get no BlockText key, and UpdateShapeWithSettings
            // likewise skips UpdateBlockText for them, so the two directions stay symmetric.
            if (ShapeTraverseHelper.SupportBlockText(shape))
            {
                SetBlockText(bucket, shape.BlockText);
            }


            // shape.Type must agree with the shape's concrete class. Each case converts with as,
            // and most Set helpers ignore a null result, but the two highlighter cases read
            // HighlightSettings directly from the converted value, so for them the shape must
            // really be that highlighter class.
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.LinearDimension:
                    // Linear dimension, leader line, angular dimension and scale bar each get
                    // their own key in the bucket.
                    SetLinearDimensionSettings(bucket, shape as ShapeLinearDimension);
                    break;
                case ShapeType.LeaderLine:
                    SetLeaderLineSettings(bucket, shape as ShapeLeaderLine);
                    break;
                case ShapeType.AngularDimension:
                    SetAngularDimensionSettings(bucket, shape as ShapeAngularDimension);
                    break;
                case ShapeType.ScaleBar:
                    SetScaleBarSettings(bucket, shape as ShapeScaleBar);
                    break;
                case ShapeType.RectangularPixelation:
                case ShapeType.OvalPixelation:
                case ShapeType.PolygonPixelation:
                    // The three pixelation outlines share one path through IPixelationSettings, so
                    // they all produce the same Pixelation entry. The blur outlines below do the
                    // same with a Blur entry.
                    SetPixelationSettings(bucket, shape as IPixelationSettings);
                    break;
                case ShapeType.RectangularBlur:
                case ShapeType.OvalBlur:
                case ShapeType.PolygonBlur:
                    SetBlurSettings(bucket, shape as IBlurSettings);
                    break;
                case ShapeType.RectangularHighlighter:
                    SetHighlighterSettings(bucket, (shape as ShapeRectangularHighlighter).HighlightSettings);
                    break;
                case ShapeType.PolygonHighlighter:
                    SetHighlighterSettings(bucket, (shape as ShapePolygonHighlighter).HighlightSettings);
                    break;
                case ShapeType.JaggedRectangle:
                    SetJaggedRectSettings(bucket, shape as ShapeJaggedRectangle);
                    break;
                // Comment shapes, and any type not listed, add no type-specific entry, so their
                // bucket holds only style and, if supported, block text.
                case ShapeType.CommentRounded:
                    break;
                case ShapeType.CommentRectangular:
                    break;
                case ShapeType.CommentRectOval:
                    break;
                case ShapeType.CommentDiamond:
                    break;
                case ShapeType.CommentCloud:
                    break;
            }

            return bucket;
        }

        /// <summary>
        /// Order matters. Style, effects and block text are written and resources rebuilt before
        /// type-specific settings are applied. The final UpdateShapeEffectResource then rebuilds
        /// effects against the finished shape.
        /// </summary>
        public static void UpdateShapeWithSettings(IShape shape, ISettingBucket settings)
        {
            // If either argument is null, the shape is left untouched and none of the resource
            // rebuilds below run.
            if (shape == null || settings == null)
            {
                return;
            }

            // Font, line and fill are passed to ShapeDataSettingsHelper together with the bucket's
            // specified-property value for their key. Text effect and misc settings are copied
            // whole.
            UpdateStyleSettings(settings, shape.StyleSettings);
            // Effects are applied only when bucket.Count is 1. A full bucket built by
            // GetSettingBucketFromShape, which carries at least the five style keys when
            // StyleSettings is set, therefore changes no effect here. The final
            // UpdateShapeEffectResource still runs.
            UpdateShapeEffectSettings(shape, settings);

            if (ShapeTraverseHelper.SupportBlockText(shape))
            {
                UpdateBlockText(settings, shape.BlockText);
            }

            // Auto-size is checked after the new font, line and block text settings land, so the
            // shape is measured with the values just applied.
            UtilShape.CheckSimpleShapeAutoSizeForText(shape);
            // The main resource is rebuilt before the type-specific switch, so only the
            // type-specific steps and the last effect rebuild happen after it.
            shape.UpdateResource();

            // Most Update helpers do nothing when the bucket lacks the key for the shape's type,
            // so a bucket carrying only style changes leaves dimension, scale bar, blur and
            // similar data as they were.
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.LinearDimension:
                    UpdateLinearDimensionSettings(settings, shape as ShapeLinearDimension);
                    break;
                case ShapeType.LeaderLine:
                    UpdateLeaderLineSettings(settings, shape as ShapeLeaderLine);
                    break;
                case ShapeType.AngularDimension:
                    UpdateAngularDimensionSettings(settings, shape as ShapeAngularDimension);
                    break;
                case ShapeType.ScaleBar:
                    UpdateScaleBarSettings(settings, shape as ShapeScaleBar);
                    break;
                case ShapeType.RectangularPixelation:
                case ShapeType.OvalPixelation:
                case ShapeType.PolygonPixelation:
                    UpdatePixelationSettings(settings, shape as IPixelationSettings);
                    break;
                case ShapeType.RectangularBlur:
                case ShapeType.OvalBlur:
                case ShapeType.PolygonBlur:
                    UpdateBlurSettings(settings, shape as IBlurSettings);
                    break;
                case ShapeType.RectangularHighlighter:
                    UpdateHighlighterSettings(settings, (shape as ShapeRectangularHighlighter).HighlightSettings);
                    break;
                case ShapeType.PolygonHighlighter:
                    UpdateHighlighterSettings(settings, (shape as ShapePolygonHighlighter).HighlightSettings);
                    break;
                case ShapeType.JaggedRectangle:
                    UpdateJaggedRect(settings, shape as ShapeJaggedRectangle);
                    break;
                case ShapeType.CommentRounded:
                    break;
                case ShapeType.CommentRectangular:
                    break;
                case ShapeType.CommentRectOval:
                    break;
                case ShapeType.CommentDiamond:
                    break;
                case ShapeType.CommentCloud:
                    break;
            }

            shape.UpdateShapeEffectResource(ShapeSettingsType.Undefined);
        }

        /// <summary>
        /// Applies formatting captured by GetFormatPainterDataFromShape. The whole style is copied
        /// first, then the block-text formatting. The target's own text is saved beforehand and put
        /// back afterwards, so only appearance moves. Example: painting from a shape reading
        /// "Total" onto one reading "Net" leaves "Net" with the source's style and text formatting.
        /// </summary>
        public static void UpdateShapeWithFormatPainterData(IShape shape, FormatPainterData data)
        {
            if (shape == null || data == null)
            {
                return;
            }

            // StyleSettings.CopyFrom also brings the effect settings, which is why round corners,
            // wavy line and effect resources are all rebuilt below.
            shape.StyleSettings.CopyFrom(data.StyleSettings);
            string text = shape.BlockText.Text;
            shape.BlockText.CopyFrom(data.BlockText);
            shape.BlockText.Text = text;
            // Auto-size is checked after the copy, so the kept text is measured with the painted
            // font before the geometry and resources are rebuilt.
            UtilShape.CheckSimpleShapeAutoSizeForText(shape);
            shape.UpdateRoundCornerPoints();
            shape.UpdateWavyLineResource();
            shape.UpdateResource();
            shape.UpdateShapeEffectResource(ShapeSettingsType.Undefined);
        }

        /// <summary>
        /// Fills the caller's data object in place. Text is blanked after the copy, so the captured
        /// block text holds formatting only; UpdateShapeWithFormatPainterData restores the target's
        /// own text in any case.
        /// </summary>
        public static void GetFormatPainterDataFromShape(IShape shape, FormatPainterData data)
        {
            if (shape == null || data == null)
            {
                return;
            }
            data.Reset();
            data.StyleSettings.CopyFrom(shape.StyleSettings);
            data.BlockText.CopyFrom(shape.BlockText);
            data.BlockText.Text = string.Empty;
        }

        /// <summary>
        /// Runs in this order: wavy line, round corners, glow, shadow. Each step reads its own key
        /// from the same bucket under the one-entry rule, so a bucket that carries one effect's
        /// settings updates just that effect.
        /// </summary>
        public static void UpdateShapeEffectSettings(IShape shape, ISettingBucket bucket)
        {
            UpdateShapeWavyLineSettings(shape, bucket);
            UpdateShapeRoundCornersSettings(shape, bucket);
            UpdateShapeGlowSettings(shape, bucket);
            UpdateShapeShadowSettings(shape, bucket);            
        }

        /// <summary>
        /// The shadow resource is rebuilt whenever the bucket held shadow settings, even when the
        /// shape lacks shadow support and the copy was skipped. The glow and wavy-line wrappers
        /// below follow the same pattern.
        /// </summary>
        public static void UpdateShapeShadowSettings(IShape shape, ISettingBucket bucket)
        {
            ShadowSettings settings = GetShadowSettingsFromBucket(bucket);
            if (settings != null)
            {
                UpdateShapeShadowSettings(shape, settings);
                shape.UpdateShadowResource();
            }
        }

        /// <summary>
        /// Returns null for a null bucket, for any Count other than 1 (including 0), or when the
        /// Shadow entry is missing or is not a ShadowSettings. Example: a bucket holding both
        /// Shadow and Glow has Count 2, so neither is returned.
        /// </summary>
        public static ShadowSettings GetShadowSettingsFromBucket(ISettingBucket bucket)
        {
            if (bucket == null || bucket.Count != 1)
            {
                return null;
            }

            return bucket.GetDataSettings((int)ShapeSettingsType.Shadow) as ShadowSettings;
        }

        /// <summary>
        /// Copies into the shape's existing ShadowSettings object instead of replacing it. Does
        /// nothing for null arguments or for shapes that ShapeTypeInfo reports as not supporting
        /// shadows.
        /// </summary>
        public static void UpdateShapeShadowSettings(IShape shape, ShadowSettings settings)
        {
            if (settings == null ||
                    shape == null ||
                        !ShapeTypeInfo.SupportShadow(shape))
            {
                return;
            }

            shape.StyleSettings.EffectSettings.ShadowSettings.CopyFrom(settings);
        }

        /// <summary>
        /// Same pattern as the shadow wrapper: the glow resource is rebuilt whenever the bucket
        /// carried GlowSettings.
        /// </summary>
        public static void UpdateShapeGlowSettings(IShape shape, ISettingBucket bucket)
        {
            GlowSettings settings = GetGlowSettingsFromBucket(bucket);
            if (settings != null)
            {
                UpdateShapeGlowSettings(shape, settings);
                shape.UpdateGlowResource();
            }
        }

        /// <summary>
        /// Uses the same one-entry rule as GetShadowSettingsFromBucket.
        /// </summary>
        public static GlowSettings GetGlowSettingsFromBucket(ISettingBucket bucket)
        {
            if (bucket == null || bucket.Count != 1)
            {
                return null;
            }

            return bucket.GetDataSettings((int)ShapeSettingsType.Glow) as GlowSettings;
        }

        /// <summary>
        /// Copies into the shape's existing glow object, and only for shapes that support glow.
        /// </summary>
        public static void UpdateShapeGlowSettings(IShape shape, GlowSettings settings)
        {
            if (settings == null ||
                    shape == null ||
                        !ShapeTypeInfo.SupportGlow(shape))
            {
                return;
            }

            shape.StyleSettings.EffectSettings.GlowSettings.CopyFrom(settings);
        }

        /// <summary>
        /// The wavy-line resource is rebuilt whenever the bucket carried WavyLineSettings, whether
        /// or not the copy was applied.
        /// </summary>
        public static void UpdateShapeWavyLineSettings(IShape shape, ISettingBucket bucket)
        {
            WavyLineSettings settings = GetWavyLineSettingsFromBucket(bucket);
            if (settings != null)
            {
                UpdateShapeWavyLineSettings(shape, settings);
                shape.UpdateWavyLineResource();
            }
        }

        public static WavyLineSettings GetWavyLineSettingsFromBucket(ISettingBucket bucket)
        {
            if (bucket == null || bucket.Count != 1)
            {
                return null;
            }

            return bucket.GetDataSettings((int)ShapeSettingsType.WavyLine) as WavyLineSettings;
        }

        public static void UpdateShapeWavyLineSettings(IShape shape, WavyLineSettings settings)
        {
            if (settings == null ||
                    shape == null ||
                        !ShapeTypeInfo.SupportWavyLine(shape))
            {
                return;
            }

            shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(settings);
        }

        /// <summary>
        /// Returns null under the same conditions as the other effect getters, here for the
        /// RoundCorners key.
        /// </summary>
        public static RoundCornersSettings GetRoundCornersSettingsFromBucket(ISettingBucket bucket)
        {
            if (bucket == null || bucket.Count != 1)
            {
                return null;
            }

            return bucket.GetDataSettings((int)ShapeSettingsType.RoundCorners) as RoundCornersSettings;
        }

        /// <summary>
        /// Unlike the other effect wrappers, corner points are rebuilt only when the copy really
        /// happened, which the bool overload reports.
        /// </summary>
        public static void UpdateShapeRoundCornersSettings(IShape shape, ISettingBucket bucket)
        {
            RoundCornersSettings settings = GetRoundCornersSettingsFromBucket(bucket);
            if (settings != null && UpdateShapeRoundCornersSettings(shape, settings))
            {
                shape.UpdateRoundCornerPoints();
            }
        }

        /// <summary>
        /// Returns true only after the copy. Returns false for null arguments or for a shape
        /// without round-corner support.
        /// </summary>
        public static bool UpdateShapeRoundCornersSettings(IShape shape, RoundCornersSettings settings)
        {
            if (settings == null ||
                    shape == null ||
                        !ShapeTypeInfo.SupportRoundCorners(shape))
            {
                return false;
            }

            shape.StyleSettings.EffectSettings.RoundCorners.CopyFrom(settings);
            return true;
        }

        /// <summary>
        /// The shape's own style sub-objects are handed to the bucket, one per key. A null
        /// StyleSettings adds nothing at all.
        /// </summary>
        private static void SetStyleSettngs(ISettingBucket settings, StyleSettings data)
        {
            if (data != null)
            {
                settings.SetDataSettings((int)ShapeSettingsType.Character, data.FontSettings);
                settings.SetDataSettings((int)ShapeSettingsType.Line, data.LineSettings);
                settings.SetDataSettings((int)ShapeSettingsType.Fill, data.FillSettings);
                settings.SetDataSettings((int)ShapeSettingsType.TextEffect, data.TextEffect);
                settings.SetDataSettings((int)ShapeSettingsType.MiscSettings, data.MiscSettings);
            }
        }

        private static void SetBlockText(ISettingBucket settings, BlockText data)
        {
            if (data != null)
            {
                settings.SetDataSettings((int)ShapeSettingsType.BlockText, data);
            }
        }

        /// <summary>
        /// Each type-specific Set helper fills a newly created settings object, by CopyFrom or
        /// field by field, and stores that object rather than the shape's own members.
        /// </summary>
        private static void SetLinearDimensionSettings(ISettingBucket settings, ShapeLinearDimension shape)
        {
            if (shape != null)
            {
                LinearDimensionSettings linearDimensionSettings = new LinearDimensionSettings();

                linearDimensionSettings.WitnessLine.CopyFrom(shape.WitnessLine);
                linearDimensionSettings.LineLabel.CopyFrom(shape.LineLabel);
                linearDimensionSettings.TextPosition.CopyFrom(shape.TextPosition);

                settings.SetDataSettings((int)ShapeSettingsType.LinearDimension, linearDimensionSettings);
            }
        }

        private static void SetLeaderLineSettings(ISettingBucket settings, ShapeLeaderLine shape)
        {
            if (shape != null)
            {
                LeaderLineSettings leaderLineSettings = new LeaderLineSettings();

                // The shape's LineLabel and TextPositionInfo go into the Label and TextPosition
                // members. UpdateLeaderLineSettings maps them back the same way.
                leaderLineSettings.Label.CopyFrom(shape.LineLabel);
                leaderLineSettings.TextPosition.CopyFrom(shape.TextPositionInfo);
                leaderLineSettings.AssociatedShape.CopyFrom(shape.AssociatedShape);

                settings.SetDataSettings((int)ShapeSettingsType.LeaderLine, leaderLineSettings);
            }
        }

        private static void SetAngularDimensionSettings(ISettingBucket settings, ShapeAngularDimension shape)
        {
            if (shape != null)
            {
                AngularDimensionSettings angularDimensionSettings = new AngularDimensionSettings();
                angularDimensionSettings.CopyFrom(shape.AngularDimensionSettings);

                settings.SetDataSettings((int)ShapeSettingsType.AngularDimension, angularDimensionSettings);
            }
        }

        private static void SetScaleBarSettings(ISettingBucket settings, ShapeScaleBar shape)
        {
            if (shape != null)
            {
                ScaleBarSettings scaleBarSettings = new ScaleBarSettings();
                scaleBarSettings.CopyFrom(shape.ScaleBarSettings);

                settings.SetDataSettings((int)ShapeSettingsType.ScaleBar, scaleBarSettings);
            }
        }

        /// <summary>
        /// Only CellSize and ConstrainCellsInBoundary are carried, and UpdatePixelationSettings
        /// writes back the same two fields.
        /// </summary>
        private static void SetPixelationSettings(ISettingBucket settings, IPixelationSettings shape)
        {
            if (settings != null &&
                shape != null)
            {
                PixelationSettings s = new PixelationSettings();
                s.CellSize = shape.CellSize;
                s.ConstrainCellsInBoundary = shape.ConstrainCellsInBoundary;

                settings.SetDataSettings((int)ShapeSettingsType.Pixelation, s);
            }
        }

        /// <summary>
        /// BlurValue is the only field carried, matching what UpdateBlurSettings writes back.
        /// </summary>
        private static void SetBlurSettings(ISettingBucket settings, IBlurSettings shape)
        {
            if (settings != null &&
                shape != null)
            {
                BlurSettings s = new BlurSettings();
                s.BlurValue = shape.BlurValue;
                settings.SetDataSettings((int)ShapeSettingsType.Blur, s);
            }
        }

        private static void SetHighlighterSettings(ISettingBucket settings, HighlightSettings data)
        {
            if (settings != null &&
                    data != null)
            {
                HighlightSettings setting = new HighlightSettings();
                setting.CopyFrom(data);
                settings.SetDataSettings((int)ShapeSettingsType.Highlight, setting);
            }
        }

        private static void SetJaggedRectSettings(ISettingBucket settings, ShapeJaggedRectangle shape)
        {
            if (settings != null && shape != null)
            {
                JaggedRectData data = new JaggedRectData();
                data.CopyFrom(shape.JaggedRectData);
                settings.SetDataSettings((int)ShapeSettingsType.JaggedRect, data);
            }
        }

        /// <summary>
        /// Unlike font, line and fill, TextEffect and MiscSettings are copied wholesale with no
        /// specified-property value.
        /// </summary>
        private static void UpdateStyleSettings(ISettingBucket settings, StyleSettings data)
        {
            if (data != null)
            {
                UpdateFontSettings(settings, data.FontSettings);
                UpdateLineSettings(settings, data.LineSettings);
                UpdateFillSettings(settings, data.FillSettings);

                data.TextEffect.CopyFrom(settings.GetDataSettings((int)ShapeSettingsType.TextEffect));
                data.MiscSettings.CopyFrom(settings.GetDataSettings((int)ShapeSettingsType.MiscSettings));
            }
        }

        private static void UpdateFontSettings(ISettingBucket settings, FontSettings destSettings)
        {
            // The direct cast expects the Character entry to be a FontSettings or absent. The same
            // holds for Line and OutlineSettings below.
            FontSettings srcSettings = (FontSettings)settings.GetDataSettings((int)ShapeSettingsType.Character);
            ShapeElementaryPropertyType specifiedProperty = settings.GetSpecifiedProperty((int)ShapeSettingsType.Character);

            ShapeDataSettingsHelper.CopyFontSettings(srcSettings, destSettings, specifiedProperty);
        }

        private static void UpdateLineSettings(ISettingBucket settings, OutlineSettings destSettings)
        {
            OutlineSettings srcSettings = (OutlineSettings)settings.GetDataSettings((int)ShapeSettingsType.Line);
            ShapeElementaryPropertyType specifiedProperty = settings.GetSpecifiedProperty((int)ShapeSettingsType.Line);

            ShapeDataSettingsHelper.CopyLineSettings(srcSettings, destSettings, specifiedProperty);
        }

        private static void UpdateFillSettings(ISettingBucket settings, FillSettings destSettings)
        {
            FillSettings srcSettings = (FillSettings)settings.GetDataSettings((int)ShapeSettingsType.Fill);

            // A bucket without a Fill entry is treated as an image-only change. The EmbeddedImage
            // entry is copied into the fill's embedded image, and the rest of the fill is left as
            // it was.
            if (srcSettings == null)
            {
                EmbeddedImage embeddedImage = (EmbeddedImage)settings.GetDataSettings((int)ShapeSettingsType.EmbeddedImage);
                destSettings.EmbeddedImage.CopyFrom(embeddedImage);
                return;
            }

            ShapeElementaryPropertyType specifiedProperty = settings.GetSpecifiedProperty((int)ShapeSettingsType.Fill);
            ShapeDataSettingsHelper.CopyFillSettings(srcSettings, destSettings, specifiedProperty);
        }

        /// <summary>
        /// Reached only for shapes that support block text. The bucket's specified-property value
        /// for BlockText goes along with the source to ShapeDataSettingsHelper.
        /// </summary>
        private static void UpdateBlockText(ISettingBucket settings, BlockText destSettings)
        {
            BlockText srcSettings = (BlockText)settings.GetDataSettings((int)ShapeSettingsType.BlockText);
            ShapeElementaryPropertyType specifiedProperty = settings.GetSpecifiedProperty((int)ShapeSettingsType.BlockText);

            ShapeDataSettingsHelper.CopyBlockText(srcSettings, destSettings, specifiedProperty);
        }

        private static void UpdateLinearDimensionSettings(ISettingBucket settings, ShapeLinearDimension shape)
        {
            if (shape != null)
            {
                // If the bucket has no LinearDimension entry, the shape's witness line, label and
                // text position stay unchanged.
                LinearDimensionSettings linearDimensionSettings = (LinearDimensionSettings)settings.GetDataSettings((int)ShapeSettingsType.LinearDimension);
                if (linearDimensionSettings != null)
                {
                    shape.WitnessLine.CopyFrom(linearDimensionSettings.WitnessLine);
                    shape.LineLabel.CopyFrom(linearDimensionSettings.LineLabel);
                    shape.TextPosition.CopyFrom(linearDimensionSettings.TextPosition);
                }
            }
        }

        /// <summary>
        /// UpdateTransientData runs after the copy, so the shape's derived data reflect the new
        /// angular settings.
        /// </summary>
        private static void UpdateAngularDimensionSettings(ISettingBucket settings, ShapeAngularDimension shape)
        {
            if (shape != null)
            {
                AngularDimensionSettings angularDimensionSettings = (AngularDimensionSettings)settings.GetDataSettings((int)ShapeSettingsType.AngularDimension);
                if (angularDimensionSettings != null)
                {
                    shape.AngularDimensionSettings.CopyFrom(angularDimensionSettings);
                    shape.UpdateTransientData();
                }
            }
        }

        /// <summary>
        /// Label, text position and associated shape are all copied before UpdateTransientData, so
        /// it sees the complete new state.
        /// </summary>
        private static void UpdateLeaderLineSettings(ISettingBucket settings, ShapeLeaderLine shape)
        {
            if (shape != null)
            {
                LeaderLineSettings leaderLineSettings = (LeaderLineSettings)settings.GetDataSettings((int)ShapeSettingsType.LeaderLine);
                if (leaderLineSettings != null)
                {
                    shape.LineLabel.CopyFrom(leaderLineSettings.Label);
                    shape.TextPositionInfo.CopyFrom(leaderLineSettings.TextPosition);

                    shape.AssociatedShape.CopyFrom(leaderLineSettings.AssociatedShape);

                    shape.UpdateTransientData();
                }
            }
        }

        /// <summary>
        /// Hands the whole settings object to the shape's UpdateWithSettings instead of copying
        /// fields here.
        /// </summary>
        private static void UpdateScaleBarSettings(ISettingBucket settings, ShapeScaleBar shape)
        {
            if (shape != null)
            {
                ScaleBarSettings scaleBarSettings = (ScaleBarSettings)settings.GetDataSettings((int)ShapeSettingsType.ScaleBar);
                if (scaleBarSettings != null)
                {
                    shape.UpdateWithSettings(scaleBarSettings);
                }
            }
        }

        private static void UpdatePixelationSettings(ISettingBucket settings, IPixelationSettings shape)
        {
            if (settings != null &&
                shape != null)
            {
                PixelationSettings s = (PixelationSettings)settings.GetDataSettings((int)ShapeSettingsType.Pixelation);
                if (s != null)
                {
                    // The values go through the IPixelationSettings setters on the shape itself.
                    shape.CellSize = s.CellSize;
                    shape.ConstrainCellsInBoundary = s.ConstrainCellsInBoundary;
                }
            }
        }

        private static void UpdateBlurSettings(ISettingBucket settings, IBlurSettings shape)
        {
            if (settings != null &&
                shape != null)
            {
                BlurSettings s = (BlurSettings)settings.GetDataSettings((int)ShapeSettingsType.Blur);
                if (s != null)
                {
                    shape.BlurValue = s.BlurValue;
                }
            }
        }

        /// <summary>
        /// The Highlight entry is copied into the shape's existing HighlightSettings object.
        /// GetSettingBucketFromShape stores such an entry for every highlighter whose
        /// HighlightSettings is not null.
        /// </summary>
        private static void UpdateHighlighterSettings(ISettingBucket settings, HighlightSettings data)
        {
            if (settings != null &&
                    data != null)
            {
                HighlightSettings setting = (HighlightSettings)settings.GetDataSettings((int)ShapeSettingsType.Highlight);
                data.CopyFrom(setting);
            }
        }

        /// <summary>
        /// The data is applied through shape.SetData rather than CopyFrom, and only when the bucket
        /// has a JaggedRect entry.
        /// </summary>
        private static void UpdateJaggedRect(ISettingBucket settings, ShapeJaggedRectangle shape)
        {
            if (settings != null && shape != null)
            {
                JaggedRectData settingData = (JaggedRectData)settings.GetDataSettings((int)ShapeSettingsType.JaggedRect);
                if (settingData != null)
                {
                    shape.SetData(settingData);
                }
            }
        }
    }    
}
