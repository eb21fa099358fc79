/*
 * Sizes forms to cover screens and checks or restores window states; the state methods act only on
 * Form instances and do nothing for other windows.
 */
using System.Windows.Forms;

namespace valsaVia.Utility
{
/// <summary>
/// 窗体处理相关的函数
/// </summary>
public class UtilForm
{
    public static void SetFullScreenForForm(Form frm)
    {
        if (frm == null)
        {
            return;
        }
        // The virtual screen is the bounding rectangle of all monitors, so the form spans every
        // display. Its left and top can be negative when a monitor sits left of or above the
        // primary one.
        System.Drawing.Size size = new System.Drawing.Size(
            SystemInformation.VirtualScreen.Width,
            SystemInformation.VirtualScreen.Height
        );
        int nLeft = SystemInformation.VirtualScreen.Left;
        int nTop = SystemInformation.VirtualScreen.Top;
        frm.SetBounds(nLeft, nTop, size.Width, size.Height);
    }

    public static void SetFullScreenForForm(IWin32Window frmParent, Form frm)
    {
        // Only the monitor showing the largest part of the parent window is covered; both
        // arguments must be non-null.
        System.Drawing.Rectangle rt = Screen.FromHandle(frmParent.Handle).Bounds;
        frm.Left = rt.Left;
        frm.Top = rt.Top;
        frm.Width = rt.Width;
        frm.Height = rt.Height;
    }

    public static void RestoreWindow(IWin32Window window)
    {
        Form frm = window as Form;
        if (frm != null)
        {
            // Setting Normal also undoes a maximized state, unlike RestoreWindowFromMinimized,
            // which changes only minimized forms.
            frm.WindowState = FormWindowState.Normal;
        }
    }
    public static bool IsWindowMinimized(IWin32Window window)
    {
        bool result = false;
        Form frm = window as Form;
        if (frm != null)
        {
            result = frm.WindowState == FormWindowState.Minimized;
        }
        return result;
    }

    public static void RestoreWindowFromMinimized(IWin32Window window)
    {
        Form frm = window as Form;
        if (frm == null)
        {
            return;
        }

        if (frm.WindowState == FormWindowState.Minimized)
        {
            frm.WindowState = FormWindowState.Normal;
        }
    }    
}
}
