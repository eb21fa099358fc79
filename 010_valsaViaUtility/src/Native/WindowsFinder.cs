using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Native
{
    /// <summary>
    /// Stands for the user32 window enumeration (EnumWindows, GetWindowRect). Windows Forms on
    /// Mono only knows the windows of this program, so the top-level forms that are open are the
    /// windows found; the checker decides which of them are kept.
    /// </summary>
    public class WindowsFinder
    {
        public WindowsFinder()
        {
        }

        /// <summary>
        /// The open top-level windows, front window first, with their bounds in screen
        /// coordinates, that checker accepts (all of them when checker is null).
        /// </summary>
        public AllWindows FindWindows(IWindowChecker checker)
        {
            AllWindows windows = new AllWindows();
            FormCollection forms = Application.OpenForms;
            for (int i = forms.Count - 1; i >= 0; i--)
            {
                Form form = forms[i];
                if (form == null || form.IsDisposed || !form.IsHandleCreated || form.Parent != null)
                {
                    continue;
                }
                WindowInfo info = new WindowInfo(form.Handle, form.Bounds);
                if (checker == null || checker.IsWindowOK(info))
                {
                    windows.Add(info);
                }
            }
            return windows;
        }
    }
}
