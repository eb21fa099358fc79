/*
 * Copies style settings between a shape and standalone settings objects, in both directions.
 * UpdateShapeWithSettings walks a ShapeDataSettings collection and sends each item, by its type,
 * to the font, outline or fill updater, which copies the item's data into the shape's
 * StyleSettings. GetShapeSettings goes the other way and builds a collection of new copies, one
 * for each flag set in a type mask. Pen items map to the shape's LineSettings.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Render
{
    public class ShapeSettingsUpdater
    {
        public static void UpdateShapeWithSettings(IShape shape, ShapeDataSettings settings)
        {
            foreach (ShapeDataSettingItem item in settings)
            {
                // Items of any other type are skipped silently. Data is cast by type, so an item
                // whose Data does not match its type throws InvalidCastException.
                switch (item.SettingsType)
                {
                    case ShapeSettingsType.Font:
                        UpdateShapeWithFont(shape, (FontSettings)item.Data);
                        break;
                    case ShapeSettingsType.Pen:
                        UpdateShapeWithOutlineSettings(shape, (OutlineSettings)item.Data);
                        break;
                    case ShapeSettingsType.Fill:
                        UpdateShapeWithFillSettings(shape, (FillSettings)item.Data);
                        break;
                }
            }
        }

        public static ShapeDataSettings GetShapeSettings(IShape shape, ShapeSettingsType type)
        {
            ShapeDataSettings settings = new ShapeDataSettings();
            ShapeDataSettingItem item = null;
            // The type is tested bitwise, so combined flags return several items, always in the
            // order font, pen, fill; for example, Font|Fill yields two items.
            if ((type & ShapeSettingsType.Font) == ShapeSettingsType.Font)
            {
                item = GetShapeFontSetting(shape);
                settings.AddItem(item );
            }
            if ((type & ShapeSettingsType.Pen) == ShapeSettingsType.Pen)
            {
                item = GetShapeOutlineSetting(shape);
                settings.AddItem(item);
            }
            if ((type & ShapeSettingsType.Fill) == ShapeSettingsType.Fill)
            {
                item = GetShapeFillSetting(shape);
                settings.AddItem(item);
            }
            return settings;
        }
        #region Font Settings

        public static void UpdateShapeWithFont(IShape shape, FontSettings settngs)
        {
            // A null shape or null settings makes the call a no-op instead of throwing.
            if (shape == null || settngs == null)
                return;
            shape.StyleSettings.FontSettings.CopyFrom(settngs);
        }

        public static FontSettings GetShapeFont(IShape shape)
        {
            // Returns a new object filled by CopyFrom rather than the shape's own instance. Unlike
            // the updaters, there is no null check, so the shape must not be null.
            FontSettings settings = new FontSettings();
            settings.CopyFrom(shape.StyleSettings.FontSettings);
            return settings;
        }

        /// <summary>
        /// Makes the same copy as GetShapeFont, wrapped in an item tagged Font so GetShapeSettings
        /// can collect it.
        /// </summary>
        public static ShapeDataSettingItem GetShapeFontSetting(IShape shape)
        {
            FontSettings settings = new FontSettings();
            settings.CopyFrom(shape.StyleSettings.FontSettings);
            return new ShapeDataSettingItem(ShapeSettingsType.Font, settings);
        }
        #endregion Font Settings
        #region Outline Settings
        public static void UpdateShapeWithOutlineSettings(IShape shape, OutlineSettings settings)
        {
            if (shape == null || settings == null)
                return;
            shape.StyleSettings.LineSettings.CopyFrom(settings);
        }
        public static OutlineSettings GetShapeOutline(IShape shape)
        {
            OutlineSettings settings = new OutlineSettings();
            settings.CopyFrom(shape.StyleSettings.LineSettings);
            return settings;
        }
        /// <summary>
        /// The item is tagged Pen, which matches the Pen case that UpdateShapeWithSettings routes
        /// back to LineSettings.
        /// </summary>
        public static ShapeDataSettingItem GetShapeOutlineSetting(IShape shape)
        {
            OutlineSettings settings = new OutlineSettings();
            settings.CopyFrom(shape.StyleSettings.LineSettings);
            return new ShapeDataSettingItem(ShapeSettingsType.Pen, settings);
        }
        #endregion Outline Settings

        #region Fill Settings
        public static void UpdateShapeWithFillSettings(IShape shape, FillSettings settings)
        {
            if (shape == null || settings == null)
                return;
            shape.StyleSettings.FillSettings.CopyFrom(settings);
            // Only fill updates call UpdateResource after copying; the font and outline updaters
            // do not.
            shape.UpdateResource();
        }
        public static FillSettings GetShapeFill(IShape shape)
        {
            FillSettings settings = new FillSettings();
            settings.CopyFrom(shape.StyleSettings.FillSettings);
            return settings;
        }
        public static ShapeDataSettingItem GetShapeFillSetting(IShape shape)
        {
            FillSettings settings = new FillSettings();
            settings.CopyFrom(shape.StyleSettings.FillSettings);
            return new ShapeDataSettingItem(ShapeSettingsType.Fill, settings);
        }
        #endregion Fill Settings
    }
}
