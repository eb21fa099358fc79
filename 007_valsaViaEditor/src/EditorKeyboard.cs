/*
 * Reports whether Space is currently held; the zoom-fill and drag-fill checks test the same key,
 * so they always agree.
 */
using valsaVia.Utility;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    public class EditorKeyboard
    {
        public static bool IsZoomFillContentKeyPressed
        {
            get { return UtilKeyboard.IsKeyDown(Keys.Space); }
        }

        public static bool IsDragFillContentKeyPressed
        {
            get { return UtilKeyboard.IsKeyDown(Keys.Space); }
        }
    }
}
