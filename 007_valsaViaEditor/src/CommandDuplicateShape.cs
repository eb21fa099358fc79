/*
 * Works as a paste through CommandPaste and differs only in the name it reports.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    class CommandDuplicateShape : CommandPaste
    {
        public CommandDuplicateShape(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandDuplicate_Name;
        }
    }
}
