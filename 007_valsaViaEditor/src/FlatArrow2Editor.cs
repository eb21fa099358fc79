/*
 * Adds nothing to FlatArrowEditor; its constructor only chains to the base one.
 */
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
	class FlatArrow2Editor : FlatArrowEditor
	{
        public FlatArrow2Editor()
            : base()
        {
        }
	}
}
