namespace valsaVia.Render {
    using System.Drawing;
    using valsaVia.Interface;

    /// <summary>
    /// Utility class for all of the Style Settings shape generation
    /// </summary>
    public class UtilStyleSettings {
        #region Interface

        /// <summary>
        /// Construct the settings for shapes with shadow effects
        /// </summary>
        /// <param name="settings">Source Settings</param>
        /// <returns>Settings for the shape portion</returns>
        public static OutlineSettings ConstructOutlineSettingsForShadow(StyleSettings settings) {
            // Null input gives null output.
            OutlineSettings outlineSettings = null;
            if (settings != null) {
                // NOTE: We create a copy of this, so that we get the parameters correct
                outlineSettings = new OutlineSettings();
                // The outline is built as a new object, so changes to the shadow color never reach
                // the shape's own line settings.
                outlineSettings.CopyFrom(settings.LineSettings);
                // Now, map our colors
                outlineSettings.Color.CopyFrom(settings.EffectSettings.ShadowSettings.Color);
                // Now, if we need to, update the line ranges
                if (outlineSettings.OutlineType == OutlineType.Graduated) {
                    // Graduated outlines draw from the per-range colors, so the shadow color has
                    // to be written into every range as well as into the main color.
                    foreach (BasicLine line in outlineSettings.LineStyle) {
                        line.Color.CopyFrom(settings.EffectSettings.ShadowSettings.Color);
                    }
                }
            }

            return outlineSettings;
        }

        /// <summary>
        /// Create the style settings for the given shape
        /// </summary>
        /// <param name="srcSettings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForShadow(StyleSettings srcSettings) {
            if (srcSettings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(srcSettings);

            ConstructAlphaColor(newSettings.FillSettings.Color);
            ConstructAlphaColor(newSettings.LineSettings.Color);

            return newSettings;
        }

        /// <summary>
        /// Create the style settings for the given solid shadow
        /// </summary>
        /// <param name="srcSettings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForSolidShadow(StyleSettings srcSettings) {
            if (srcSettings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(srcSettings);

            // We have two areas we want to consider
            // basic shape fill
            SimpleColor filColor = newSettings.FillSettings.Color;
            switch (newSettings.FillSettings.FillType) {
                case FillType.Color: {
                        // Passing the fill's own alpha before it is overwritten keeps a
                        // half-transparent fill half as visible in the shadow; the copy inside the
                        // helper replaces everything else.
                        SetColorWithAlphaAdjustment(filColor, newSettings.EffectSettings.ShadowSettings.Color, filColor.Alpha);
                    }
                    break;
                case FillType.Gradient: {
                        // NOTE: We convert these to solid and copy the color
                        newSettings.FillSettings.FillType = FillType.Color;
                        filColor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color); // color is already adjusted alpha.
                    }
                    break;
                case FillType.Image: {
                        // NOTE: We usually convert these to solid and copy the color
                        newSettings.FillSettings.FillType = FillType.Color;
                        // Both branches copy the shadow color; only the alpha differs, set by
                        // whether any image bytes are present.
                        if (HasImageData(newSettings.FillSettings.EmbeddedImage)) {
                            filColor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color);
                        } else {
                            filColor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color);
                            // Without image data the fill stays fully transparent, so an empty
                            // embedded fill casts no filled shadow.
                            filColor.Alpha = 0;
                        }
                    }
                    break;
                case FillType.CurrentImage: {
                        // NOTE: We convert these to solid and copy the color, as for an image fill
                        newSettings.FillSettings.FillType = FillType.Color;
                        filColor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color);
                    }
                    break;
                case FillType.None: {
                        // No fill, so keep it transparent
                        filColor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color);
                        filColor.Alpha = 0;
                    }
                    break;
            }

            // Now, shape outline
            SimpleColor outlinecolor = newSettings.LineSettings.Color;
            switch (newSettings.LineSettings.OutlineType) {
                case OutlineType.Plain: {
                        // Same rule as the solid fill: the shadow color, scaled by the outline's
                        // current alpha.
                        SetColorWithAlphaAdjustment(outlinecolor, newSettings.EffectSettings.ShadowSettings.Color, outlinecolor.Alpha);
                    }
                    break;
                case OutlineType.Graduated: {
                        // NOTE: If we have graduated type, we must apply it to the individual line outline ranges
                        SetLineStyleColorWithAlphaAdjustment(newSettings.LineSettings.LineStyle, newSettings.EffectSettings.ShadowSettings.Color);
                    }
                    break;
                case OutlineType.NoOutline: {
                        // No outline, so keep it transparent
                        outlinecolor.CopyFrom(newSettings.EffectSettings.ShadowSettings.Color);
                        outlinecolor.Alpha = 0;
                    }
                    break;
            }

            return newSettings;
        }

        /// <summary>
        /// Create the style settings for the given shape
        /// </summary>
        /// <param name="srcSettings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForGlow(StyleSettings srcSettings) {
            if (srcSettings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(srcSettings);

            // The glow and shadow masks use opaque black for both line and fill.
            ConstructAlphaColor(newSettings.LineSettings.Color);
            ConstructAlphaColor(newSettings.FillSettings.Color);

            // Now, also update the glow
            newSettings.LineSettings.Thickness += (newSettings.EffectSettings.GlowSettings.Thickness * 2);

            return newSettings;
        }

        /// <summary>
        /// Create the style settings for the given text
        /// </summary>
        /// <param name="srcSettings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForTextShadow(StyleSettings srcSettings) {
            if (srcSettings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(srcSettings);

            // NOTE: We start by changing the color to simple
            ConstructAlphaColor(newSettings.FontSettings.Color);

            /// Now, the outline changes
            newSettings.TextEffect.TextOutline.OutlineType = OutlineType.Plain;
            ConstructAlphaColor(newSettings.TextEffect.TextOutline.Color);

            // Likewise, the fill
            newSettings.TextEffect.TextFill.FillType = FillType.Color;
            ConstructAlphaColor(newSettings.TextEffect.TextFill.Color );

            return newSettings;
        }

        /// <summary>
        /// Create the style settings for the given text
        /// </summary>
        /// <param name="srcSettings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForTextGlow(StyleSettings srcSettings) {
            if (srcSettings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(srcSettings);

            // NOTE: We start by changing the color to simple
            ConstructAlphaColor(newSettings.FontSettings.Color);

            /// Now, the outline changes
            if (newSettings.TextEffect.TextOutline.OutlineType == OutlineType.Plain) {
                // A plain outline keeps its own width and grows by the glow thickness; any other
                // outline type is replaced by one of exactly the glow thickness.
                newSettings.TextEffect.TextOutline.Thickness += newSettings.TextEffect.GlowSettings.Thickness;
            } else {
                // NOTE: We assume that we will always be plain, since we cannot have a range blur :(
                newSettings.TextEffect.TextOutline.Thickness = newSettings.TextEffect.GlowSettings.Thickness;
            }
            // Forced to plain after the thickness is worked out, because the branch above reads
            // the original outline type.
            newSettings.TextEffect.TextOutline.OutlineType = OutlineType.Plain;
            ConstructAlphaColor(newSettings.TextEffect.TextOutline.Color);

            // Likewise, the fill
            newSettings.TextEffect.TextFill.FillType = FillType.Color;
            ConstructAlphaColor(newSettings.TextEffect.TextFill.Color);

            return newSettings;
        }

        /// <summary>
        /// Create the settings for the given shapes of the note
        /// </summary>
        /// <param name="srcSettings">Source</param>
        /// <param name="maskType">Type requested</param>
        /// <returns>Style settings</returns>
        public static StyleSettings CreateStyleSettingsForShapeEffect(StyleSettings srcSettings, ShapeMaskType maskType) {
            StyleSettings settings = null;
            // Mask types other than Shadow and Glow return null.
            switch (maskType) {
                case ShapeMaskType.Shadow: {
                        settings = CreateStyleSettingsForShadow(srcSettings);
                    }
                    break;
                case ShapeMaskType.Glow: {
                        settings = CreateStyleSettingsForGlow(srcSettings);
                    }
                    break;
            }
            return settings;
        }

        /// <summary>
        /// Create the settings for the given shapes of the note
        /// </summary>
        /// <param name="srcSettings">Source</param>
        /// <param name="maskType">Type requested</param>
        /// <returns>Style settings</returns>
        public static StyleSettings CreateStyleSettingsForTextEffect(StyleSettings srcSettings, ShapeMaskType maskType) {
            StyleSettings settings = null;
            switch (maskType) {
                case ShapeMaskType.Shadow: {
                        settings = CreateStyleSettingsForTextShadow(srcSettings);
                    }
                    break;
                case ShapeMaskType.Glow: {
                        settings = CreateStyleSettingsForTextGlow(srcSettings);
                    }
                    break;
            }
            return settings;
        }

        /// <summary>
        /// Clear out all of the effect settings for the particular shape
        /// </summary>
        /// <param name="settings">Target</param>
        public static void ClearEffect(StyleSettings settings) {
            if (settings != null) {
                settings.EffectSettings.GlowSettings.UseGlow = false;
                settings.EffectSettings.ShadowSettings.UseShadow = false;
                settings.TextEffect.GlowSettings.UseGlow = false;
                settings.TextEffect.ShadowSettings.UseShadow = false;
                // Resetting the corner radius to zero removes rounded corners along with the glow
                // and shadow.
                settings.EffectSettings.RoundCorners.Radius = 0.0;
            }
        }

        /// <summary>
        /// Determine if the given shadow setting is what we consider a soft shadow
        /// </summary>
        /// <param name="settings">Settings to check</param>
        /// <returns>true if soft shadow</returns>
        public static bool IsSoftShadow(ShadowSettings settings) {
            // A shadow with zero blur counts as hard and is not treated as soft.
            return (settings != null && settings.UseShadow == true && settings.BlurLevel > 0);
        }

        /// <summary>
        /// Determine if the given glow setting is what we consider a soft glow
        /// </summary>
        /// <param name="settings">Settings to check</param>
        /// <returns>true if soft glow</returns>
        public static bool IsSoftGlow(GlowSettings settings) {
            return (settings != null && settings.UseGlow == true && settings.BlurLevel > 0);
        }

        /// <summary>
        /// Do we have some effect going on in this particular set of settings
        /// </summary>
        /// <param name="settings">Settings to check</param>
        /// <returns>true if any pertinent effects are enabled</returns>
        public static bool HasEffectSettings(StyleSettings settings) {
            // Only shape effects are checked; text-effect flags are ignored.
            return (settings != null && (settings.EffectSettings.ShadowSettings.UseShadow || settings.EffectSettings.GlowSettings.UseGlow));
        }

        /// <summary>
        /// Create the style settings for the effects
        /// </summary>
        /// <param name="settings">Source settings</param>
        /// <returns>Generated style settings</returns>
        public static StyleSettings CreateStyleSettingsForTextEffect(StyleSettings settings) {
            if (settings == null) {
                return null;
            }

            StyleSettings newSettings = new StyleSettings();
            newSettings.CopyFrom(settings);

            // Call the appropriate one
            if (newSettings.EffectSettings.ShadowSettings.UseShadow == true) {
                newSettings.TextEffect.UseTextEffect = true;
                newSettings.TextEffect.ShadowSettings.CopyFrom(newSettings.EffectSettings.ShadowSettings);
                // Now, fix the fill parms
                newSettings.TextEffect.TextFill.FillType = FillType.Color;
                newSettings.TextEffect.TextFill.Color.CopyFrom(newSettings.FontSettings.Color);
            }

            if (newSettings.EffectSettings.GlowSettings.UseGlow == true) {
                newSettings.TextEffect.UseTextEffect = true;
                newSettings.TextEffect.GlowSettings.CopyFrom(newSettings.EffectSettings.GlowSettings);
                // Now, fix the fill parms
                newSettings.TextEffect.TextFill.FillType = FillType.Color;
                newSettings.TextEffect.TextFill.Color.CopyFrom(newSettings.FontSettings.Color);
            }

            return newSettings;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Opaque black, used as a mask color.
        /// </summary>
        private static void ConstructAlphaColor(SimpleColor cr) {
            cr.SetBaseColor(Color.Black);
            cr.Alpha = 255;
        }

        private static void ConstructAlphaColor(SimpleColor cr, int alpha) {
            cr.SetBaseColor(Color.Black);
            cr.Alpha = (byte)alpha;
        }

        /// <summary>
        /// A null image and an empty byte array both count as having no image.
        /// </summary>
        private static bool HasImageData(EmbeddedImage settings) {
            bool hasImage = false;
            if (settings != null) {
                if ((settings.ImageData?.Length ?? 0) > 0) {
                    hasImage = true;
                }
            }
            return hasImage;
        }

        /// <summary>
        /// seth color with alpha adjustment
        /// </summary>
        /// <param name="crDest">dest color</param>
        /// <param name="crSrc">src color</param>
        /// <param name="alpha">alpha</param>
        private static void SetColorWithAlphaAdjustment(SimpleColor crDest, SimpleColor crSrc, int alpha) {
            if (crDest != null) {
                crDest.CopyFrom(crSrc);
                // Multiplies the two alphas as fractions of 255 and rounds to nearest; for example
                // 200 and 128 give 200*128/255 = 100.4, stored as 100. The clamp keeps the byte
                // cast in range.
                int adjAlpha = (int)(((double)crDest.Alpha * (double)alpha / (255.0 * 255.0) * 255.0) + 0.5);
                UtilValueRange.ClampInt(ref adjAlpha, 0, 255);
                crDest.Alpha = (byte)adjAlpha;
            }
        }

        private static void SetColorWithAlphaAdjustment(SimpleColor crDest, SimpleColor crSrc) {
            if (crDest != null) {
                crDest.CopyFrom(crSrc);
                // Squares the copied alpha as a fraction of 255, so the source alpha is applied
                // twice; for example 128 gives 128*128/255 = 64.3, stored as 64.
                int adjAlpha = (int)(((double)crDest.Alpha * (double)crDest.Alpha / (255.0 * 255.0) * 255.0) + 0.5);
                UtilValueRange.ClampInt(ref adjAlpha, 0, 255);
                crDest.Alpha = (byte)adjAlpha;
            }
        }

        /// <summary>
        /// Set the color of the line with alpha adjustment
        /// </summary>
        /// <param name="line">line to set</param>
        /// <param name="shadowColor">shadow color</param>
        private static void SetLineStyleColorWithAlphaAdjustment(LineStyle line, SimpleColor shadowColor) {
            if (line != null) {
                foreach (BasicLine bLine in line) {
                    SetColorWithAlphaAdjustment(bLine.Color, shadowColor, bLine.Color.Alpha);
                    if (bLine.BasicLineType == BasicLineType.Marker) {
                        SetMarkerColorWithAlphaAdjustment(bLine.Marker, shadowColor);
                    }
                }
            }
        }

        /// <summary>
        /// Marker shapes take only the shadow's base color and keep their own alpha; a filled
        /// marker is forced to solid, while an unfilled one stays unfilled.
        /// </summary>
        private static void SetMarkerColorWithAlphaAdjustment(MarkerData marker, SimpleColor shadowColor) {
            if (marker == null || shadowColor == null || marker.Shape == null) {
                return;
            }
            StyleSettings markerStyleSettings = marker.Shape.StyleSettings;
            markerStyleSettings.LineSettings.Color.SetBaseColor(shadowColor);
            if (markerStyleSettings.FillSettings.FillType != FillType.None) {
                markerStyleSettings.FillSettings.FillType = FillType.Color;
                markerStyleSettings.FillSettings.Color.SetBaseColor(shadowColor);
            }
        }

        #endregion
    }
}
