/*
 * Extension methods that run an action on a control's UI thread when called from another thread.
 * In every other case they run it straight away on the calling thread.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public static class InvokerExtension
    {
        public static void InvokeIfRequired(this Control control, Action action)
        {
            Invoke(control, action);
        }

        public static void BeginInvokeIfRequired(this Control control, Action action)
        {
            BeginInvoke(control, action);
        }

        private static void Invoke(Control control, Action action)
        {
            // 控件有效且不在组件的创建线程内，调用Invoke()
            if (control != null && !control.IsDisposed && !control.Disposing && control.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the action.
                control.Invoke(action);
                return;
            }

            // 否则不需要Invoke()方法而直接执行
            action();
        }

        /// <summary>
        /// Unlike Invoke, this check does not look at the disposed state, and BeginInvoke returns
        /// without waiting for the action.
        /// </summary>
        private static void BeginInvoke(Control control, Action action)
        {
            // 如果不在组件的创建线程内，调用BeginInvoke()
            if (control != null && control.InvokeRequired)
            {
                control.BeginInvoke(action);
                return;
            }

            // 否则不需要BeginInvoke()方法而直接执行
            action();
        }
    }

}
