using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This is command used to update grid overlay
    /// </summary>
    internal class CommandUpdateGridOverlay : Command
    {
        private ImageGridOverlay _dataCur = null;
        private ImageGridOverlay _dataOrg = null;

        /// <summary>
        /// Construct with document
        /// </summary>
        /// <param name="doc"></param>
        public CommandUpdateGridOverlay(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandUpdateGridOverlay_Name;
            _dataCur = new ImageGridOverlay();
            _dataOrg = new ImageGridOverlay();
        }

        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            // The current overlay is copied before it is replaced, so redo always restores to the
            // state just before it ran.
            _dataOrg.CopyFrom(_doc.GridOverlay);
            _doc.UpdateWithGridOverlay(_dataCur);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            _doc.UpdateWithGridOverlay(_dataOrg);
        }

        /// <summary>
        /// Set data to this command
        /// </summary>
        /// <param name="data"></param>
        public void SetData(ImageGridOverlay data)
        {
            // Copied so the command keeps its own overlay values, independent of the caller's
            // object.
            _dataCur.CopyFrom(data);
        }
    }
}
