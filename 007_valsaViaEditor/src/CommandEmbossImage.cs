using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command class is used to emboss image, and it inherits from CommandImageOperation
    /// </summary>
    internal class CommandEmbossImage : CommandImageOperation
    {
        private EmbossSettings _data = null;

        /// <summary>
        /// Constructor using document
        /// </summary>
        /// <param name="doc"></param>
        public CommandEmbossImage(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandImageEmboss_Name;
            _data = new EmbossSettings();
        }

        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            // The old settings are captured on each execute, which gives the base class the state
            // for undo.
            _imageSettingsOld.CopyFrom(_doc.ImageSettings);

            _imageSettingsNew.CopyFrom(_doc.ImageSettings);
            // Only the emboss part changes; every other image setting is carried over from the
            // document.
            _imageSettingsNew.EmbossSettings.CopyFrom(_data);

            _doc.ImageSettings.CopyFrom(_imageSettingsNew);
            _picBox.SetImageSettings(_imageSettingsNew);
        }

        /// <summary>
        /// Set data to this command
        /// </summary>
        /// <param name="data"></param>
        public void SetData(EmbossSettings data)
        {
            // The settings are copied, so later edits to the caller's object do not change this
            // command.
            _data.CopyFrom(data);
        }
    }
}
