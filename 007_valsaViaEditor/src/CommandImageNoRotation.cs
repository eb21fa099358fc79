/*
 * Undo-able command that resets the document image rotation to zero, reusing the rotation
 * command's execute and undo logic.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class CommandImageNoRotation : CommandSetImageRotation
    {
        public CommandImageNoRotation(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandImageNoRotation_Name;

            _rotation = 0;
        }
    }
}
