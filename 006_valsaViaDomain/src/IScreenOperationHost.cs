/*
 * Gives a screen operation its host's bitmap source, window width and height, and info panel, plus
 * calls to redraw the image or close the dialog.
 */
using valsaVia.Interface;
using System.Windows.Forms;

namespace valsaVia.Domain
{
    interface IScreenOperationHost
    {
        IBitmapProvider BitmapProvider { get; }
        int WindowWidth { get;  }
        int WindowHeight { get; }
        Panel OperatorInfoPanel { get; }

        void CloseDialog(bool isOK);
        void RedrawImage();
    }
}
