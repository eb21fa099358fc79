/*
 * Switches the document's watermarks between a saved original set and a new set, as an undoable
 * command. SetData copies both groups into the command's own instances and replaces text variables
 * in the new set; Execute and Unexecute each pass one of the two groups to the document.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class CommandSetWatermark : Command
    {
        private WatermarkInfoGroup _dataCur;
        private WatermarkInfoGroup _dataOrg;

        public CommandSetWatermark(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandSetWatermark_Name;          
            _dataCur = new WatermarkInfoGroup();
            _dataOrg = new WatermarkInfoGroup();
        }

        // Execute
        public override void Execute() 
        {
            _doc.SetWatermarks(_dataCur);
        }

        // Unexecute
        public override void Unexecute()
        {
            _doc.SetWatermarks(_dataOrg);
        }

        /// <summary>
        /// Disposes both groups the command owns and sets both fields to null.
        /// </summary>
        public override void ReleaseResource()
        {
            if (_dataCur != null)
            {
                _dataCur.Dispose();
                _dataCur = null;
            }

            if (_dataOrg != null)
            {
                _dataOrg.Dispose();
                _dataOrg = null;
            }
        }

        // call it before execute/unexecute.
        public void SetData(WatermarkInfoGroup originalWatermark, WatermarkInfoGroup currentWatermark,
            IWatermarkTextSubstituter textSubstituter)
        {
            _dataOrg.CopyFrom(originalWatermark);
            _dataCur.CopyFrom(currentWatermark);
            // Substitution happens once, here, so every redo applies the same resolved text, while
            // the original group keeps its variables.
            if (textSubstituter != null)
            {
                // replace text variables with their values.
                textSubstituter.ProcessTextVariables(_dataCur);
            }
        }
    }
}
