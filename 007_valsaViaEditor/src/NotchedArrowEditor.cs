/*
 * Subclass of BlockArrowEditor whose constructor only calls the base, so all behaviour is
 * inherited.
 */
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class NotchedArrowEditor : BlockArrowEditor
    {
        public NotchedArrowEditor()
            : base()
        {

        }
    }
}
