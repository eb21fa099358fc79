/*
 * Routes error reporting through one application-wide ILogger held in a static field. Until Init
 * is called, every logging method returns without doing anything, and calling Init again replaces
 * the logger. The overloads taking a Control show the message on the thread that owns that
 * control. Called from another thread, they queue the call with BeginInvoke and return before the
 * message appears.
 */
using System;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class LogHelper
    {
        /// <summary>
        /// Shared by all callers and null until Init; GetLogger returns it as it is, so its callers
        /// must handle null.
        /// </summary>
        static ILogger _logger;

        public static void Init(ILogger logger)
        {
            _logger = logger;
        }

        public static ILogger GetLogger()
        {
            return _logger;
        }
        public static void LogError(Exception ex)
        {
            if (_logger != null)
                _logger.LogError(ex);
        }

        public static void SilentLogError(Exception ex)
        {
            if (_logger != null)
                _logger.SilentLogError(ex);
        }

        public static void ShowError(Exception ex)
        {
            if (_logger != null)
                _logger.ShowError(ex);
        }

        public static void ShowError(string strMsg)
        {
            if (_logger != null)
                _logger.ShowError(strMsg);
        }

        public static void ShowError(string strMsg, Exception ex)
        {
            if (_logger != null)
                _logger.ShowError(strMsg, ex);
        }

        /// <summary>
        /// 在控件线程上提示消息
        /// </summary>
        public static void ShowError(Control owner, string strMsg)
        {
            // A null owner drops the message entirely, even when a logger is set, instead of
            // showing it on the current thread.
            if (owner == null)
                return;
            if (owner.InvokeRequired)
            {
                // The lambda takes no parameters; Action only supplies a
                // delegate type for BeginInvoke.
                owner.BeginInvoke(new Action(() =>
                {
                    ShowError(strMsg);
                }));
            }
            else
                ShowError(strMsg);
        }

        /// <summary>
        /// 在控件线程上提示消息
        /// </summary>
        public static void ShowError(Control owner, Exception ex)
        {
            if (owner == null)
                return;
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() =>
                {
                    ShowError(ex);
                }));
            }
            else
                ShowError(ex);
        }

        /// <summary>
        /// 在控件线程上提示消息
        /// </summary>
        public static void ShowError(Control owner, string errMsg, Exception ex)
        {
            if (owner == null)
                return;
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() =>
                {
                    ShowError(errMsg, ex);
                }));
            }
            else
                ShowError(errMsg, ex);
        }
    }
}
