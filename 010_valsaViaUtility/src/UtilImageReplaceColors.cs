/*
 * Rewrites an array of colors in place through a ColorReplacer built from the settings, storing a
 * color only when SubstituteColor reports a replacement; null or empty input, or settings without
 * data, change nothing.
 */
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public static class UtilImageReplaceColors
{
    public static void ReplaceColors(Color[] colors, ColorReplacementSettings settings)
    {
        if (colors == null || colors.Length == 0 || settings == null || !settings.HasData)
        {
            return;
        }
        ColorReplacer replacer = new ColorReplacer(settings);

        int cnt = colors.Length;
        for (int i = 0; i < cnt; ++i)
        {
            Color color = colors[i];
            if (replacer.SubstituteColor(ref color))
            {
                colors[i] = color;
            }
        }
    }

}
}
