/*
 * Path creation adds no behavior of its own; all of it comes from ShapeCreator.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class PathCreator : ShapeCreator
    {
        public PathCreator()
        {

        }
    }
}
