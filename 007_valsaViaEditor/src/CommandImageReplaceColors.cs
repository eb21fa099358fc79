/*
 * Applies a new set of color replacement settings to the document image as an undo-able command.
 * Execute snapshots the current image settings and builds a copy with only the color replacement
 * part overridden. It then writes that copy to both the document and the picture box.
 */
using valsaVia.Interface;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    internal class CommandImageReplaceColors : CommandImageOperation
    {
        public CommandImageReplaceColors(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandImageReplaceColors_Name;

            _data = new ColorReplacementSettings();
        }

        public override void Execute()
        {
            _imageSettingsOld.CopyFrom(_doc.ImageSettings);

            _imageSettingsNew.CopyFrom(_doc.ImageSettings);
            _imageSettingsNew.ColorReplacementSettings.CopyFrom(_data);

            _doc.ImageSettings.CopyFrom(_imageSettingsNew);

            _picBox.SetImageSettings(_imageSettingsNew);
        }

        public void SetData(ColorReplacementSettings data)
        {
            // The values are copied into the command's own instance, so later changes to the
            // caller's object do not alter what Execute applies.
            _data.CopyFrom(data);
        }

        private ColorReplacementSettings _data;
    }
}
