using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Lets the user choose colours of the image to replace, previewing the replacement on the
    /// image while the dialog is open; the image itself is changed only by the caller's command.
    /// </summary>
    internal class ReplaceColorsController : IPreviewColorReplacement
    {
        private readonly IWin32Window _owner;
        private readonly DialogFactory _dialogFactory;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly ColorReplacementSettings _original = new ColorReplacementSettings();

        public ReplaceColorsController(IWin32Window owner, DialogFactory dialogFactory, IPicBox picBox, IPicDocument picDoc)
        {
            _owner = owner;
            _dialogFactory = dialogFactory;
            _picBox = picBox;
            _picDoc = picDoc;
        }

        /// <summary>
        /// True with the chosen replacement when the dialog was confirmed.
        /// </summary>
        public bool ReplaceColors(out ColorReplacementSettings data)
        {
            data = null;
            if (!_picBox.HasImageOpened)
            {
                return false;
            }
            ColorReplacementSettings current = _picDoc.ImageSettings.ColorReplacementSettings;
            _original.CopyFrom(current);
            using (FormReplaceColors frm = (FormReplaceColors)_dialogFactory.CreateNewDialog("Dialog_ReplaceColors"))
            {
                frm.SetData(current);
                frm.ColorReplacementPreviewer = this;
                DialogResult dr = frm.ShowDialog(_owner);
                // The preview is taken back either way; the command applies the result.
                PreviewNoColorReplacement();
                if (dr != DialogResult.OK)
                {
                    return false;
                }
                data = new ColorReplacementSettings();
                frm.GetData(data);
            }
            return true;
        }

        public void PreviewColorReplacement(ColorReplacementSettings data)
        {
            _picDoc.ImageSettings.ColorReplacementSettings.CopyFrom(data);
            _picBox.UpdateImage();
        }

        public void PreviewNoColorReplacement()
        {
            _picDoc.ImageSettings.ColorReplacementSettings.CopyFrom(_original);
            _picBox.UpdateImage();
        }
    }
}
