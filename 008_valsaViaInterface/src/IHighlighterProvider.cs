/*
 * Exchanges highlight settings: a SimpleColor colour plus an invert-colours flag, which Get
 * returns as an out parameter.
 */
namespace valsaVia.Interface
{
    public interface IHighlighterProvider
    {
        void GetHighlightSettings(SimpleColor highlightColor, out bool invertColors);
        void UpdateHighlightSettings(SimpleColor highlightColor, bool invertColors);
    }
}
