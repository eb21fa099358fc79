/*
 * Reports whether a shape settings category applies under group rendering: Font, Outline, Fill,
 * BlockText and TextEffect give true, and every other value gives false.
 */
namespace valsaVia.Interface
{
    public class ShapeSettingsTypeHelper
    {
        public static bool IsSettingsSupportedByGroupRendering(ShapeSettingsType type)
        {
            var value = false;
            switch (type)
            {
                case ShapeSettingsType.Font:
                case ShapeSettingsType.Outline:
                case ShapeSettingsType.Fill:
                case ShapeSettingsType.BlockText:
                case ShapeSettingsType.TextEffect:
                     value = true;
                    break;
            }

            return value;
        }
    }
}
