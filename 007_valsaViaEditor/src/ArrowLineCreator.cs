/*
 * Draws a line the same way as its base line creator, then gives the new shape the default start
 * and end arrow styles.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class ArrowLineCreator : LineCreator
    {
        protected override void SetDefaultSettingsForShape()
        {
            base.SetDefaultSettingsForShape();

            _shape.StyleSettings.LineSettings.StartArrow.CopyFrom(_defaultSettings.StartArrow);
            _shape.StyleSettings.LineSettings.EndArrow.CopyFrom(_defaultSettings.EndArrow);
        }
    }
}
