using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout shape with tip and a single round rectangle. 
    /// </summary>
    internal class CalloutRoundRectCreator : CalloutRectCreator
    {
        public CalloutRoundRectCreator()
        {
        }

        /// <summary>
        /// Only the shape type differs from the rectangle callout.
        /// </summary>
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxRoundRect();
                SetDefaultSettingsForShape();
            }
        }
    }
}
