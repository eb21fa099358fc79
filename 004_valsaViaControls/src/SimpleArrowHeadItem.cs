/*
 * Pairs an arrow head type with its image in two public fields.
 */
using System.Drawing;

namespace valsaVia.Controls
{ 
    internal class SimpleArrowHeadItem
    {
        public valsaVia.Interface.ArrowHeadType _type;
        public Image  _img;
    }
}
