/*
 * A screen color picker that skips the know-about dialog and asks to finish after a single left
 * click, exposing the base picker's selected colors.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    internal class SingleColorPicker : ScreenColorPicker
    {
        public SingleColorPicker(KnowAboutMsgBoxController knowAboutMsgBoxController, ScreenOperationSettings operationSettings)
            : base(knowAboutMsgBoxController, operationSettings)
        { 
        }

        public override void ShowKnowAboutDialogIfNecessary()
        {
            // no need
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            // The base handling runs first; only a left click then calls AskToFinish.
            base.OnMouseClicked(sender, e);

            if (e.Button == MouseButtons.Left)
            {
                AskToFinish(true);
            }
        }

        public System.Collections.Generic.List<System.Drawing.Color> SelectedColors
        {
            get
            {
                return _selectedColors;
            }
        }
    }
}
