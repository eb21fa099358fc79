using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Holds the main window and the domain controller for the global screen capture hotkeys,
    /// which the main window registers, clears and hands its messages to.
    /// </summary>
    public static class AppService
    {
        private static Form s_mainForm;
        private static IDomainController s_domainController;
        private static GlobalHotkeyManager s_hotkeyManager;

        public static IDomainController DomainController
        {
            get { return s_domainController; }
        }

        public static void Init(Form mainForm, IDomainController domainController)
        {
            s_mainForm = mainForm;
            s_domainController = domainController;
            s_hotkeyManager = new GlobalHotkeyManager(AppEnvironment.GetInstance().AppSettings.ScreenCaptureSettings.GlobalHotkeys);
            s_hotkeyManager.SetCurrentMainWindow(mainForm.Handle);
        }

        /// <summary>
        /// Registers the hotkeys of the settings; the ones that could not be registered are named
        /// in a balloon of the main window, and false is returned.
        /// </summary>
        public static bool RegisterHotkeys()
        {
            if (s_hotkeyManager == null)
            {
                return false;
            }
            List<GlobalHotkeyItem> conflicting = new List<GlobalHotkeyItem>();
            if (s_hotkeyManager.RegisterHotkeys(conflicting))
            {
                return true;
            }
            StringBuilder names = new StringBuilder();
            foreach (GlobalHotkeyItem item in conflicting)
            {
                names.AppendLine(item.DisplayName);
            }
            IMainForm mainForm = s_mainForm as IMainForm;
            if (mainForm != null)
            {
                mainForm.ShowNotifyBalloon(string.Format(Properties.Resources.AppService_ConflictingGlobalHotkeys, names),
                    ToolTipIcon.Warning);
            }
            else
            {
                UtilMsgBox.ShowWarningMsg(string.Format(Properties.Resources.AppService_ConflictingGlobalHotkeys, names));
            }
            return false;
        }

        public static void ClearHotkeys()
        {
            if (s_hotkeyManager != null)
            {
                s_hotkeyManager.ClearHotkeys();
                // The manager forgets the window when cleared; later registrations use it again.
                if (s_mainForm != null && !s_mainForm.IsDisposed)
                {
                    s_hotkeyManager.SetCurrentMainWindow(s_mainForm.Handle);
                }
            }
        }

        public static bool TryHandleHotkeys(ref Message m)
        {
            return s_hotkeyManager != null && s_hotkeyManager.TryHandleHotkey(ref m);
        }
    }
}
