using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The global screen capture hotkeys: their default keys and names, and the capture each one
    /// runs (through the domain controller that AppService holds).
    /// </summary>
    public static class GlobalHotkeyHelper
    {
        private static readonly GlobalHotkeyType[] s_types = new GlobalHotkeyType[] {
            GlobalHotkeyType.ScreenCaptureEntireScreen, GlobalHotkeyType.ScreenCaptureRegion,
            GlobalHotkeyType.ScreenCaptureFixedRegion, GlobalHotkeyType.ScreenCaptureWindow,
            GlobalHotkeyType.ScreenCaptureClipboard, GlobalHotkeyType.ScreenCaptureDelayed,
            GlobalHotkeyType.ScreenCaptureRepeatLast };

        /// <summary>
        /// The action of a hotkey type; null without a domain controller or for an unknown type.
        /// </summary>
        public static Func<bool> GetActionForHotkey(GlobalHotkeyType type)
        {
            IDomainController controller = AppService.DomainController;
            if (controller == null)
            {
                return null;
            }
            switch (type)
            {
                case GlobalHotkeyType.ScreenCaptureEntireScreen: return controller.CaptureEntireScreen;
                case GlobalHotkeyType.ScreenCaptureRegion: return controller.CaptureScreenRegion;
                case GlobalHotkeyType.ScreenCaptureFixedRegion: return controller.CaptureScreenFixedRegion;
                case GlobalHotkeyType.ScreenCaptureWindow: return controller.CaptureScreenWindow;
                case GlobalHotkeyType.ScreenCaptureClipboard: return controller.CaptureScreenRegionToClipboard;
                case GlobalHotkeyType.ScreenCaptureDelayed: return controller.DelayedCapture;
                case GlobalHotkeyType.ScreenCaptureRepeatLast: return controller.CaptureScreenRepeatLast;
                default: return null;
            }
        }

        /// <summary>
        /// The name of a hotkey type in the current culture.
        /// </summary>
        public static string GetDisplayName(GlobalHotkeyType type)
        {
            switch (type)
            {
                case GlobalHotkeyType.ScreenCaptureEntireScreen: return Properties.Resources.GlobalHotkeysHelper_CaptureEntireScreen;
                case GlobalHotkeyType.ScreenCaptureRegion: return Properties.Resources.GlobalHotkeysHelper_CaptureRegion;
                case GlobalHotkeyType.ScreenCaptureFixedRegion: return Properties.Resources.GlobalHotkeysHelper_CaptureFixedRegion;
                case GlobalHotkeyType.ScreenCaptureWindow: return Properties.Resources.GlobalHotkeysHelper_CaptureWindow;
                case GlobalHotkeyType.ScreenCaptureClipboard: return Properties.Resources.GlobalHotkeysHelper_CaptureToClipboard;
                case GlobalHotkeyType.ScreenCaptureDelayed: return Properties.Resources.GlobalHotkeysHelper_DelayedCapture;
                case GlobalHotkeyType.ScreenCaptureRepeatLast: return Properties.Resources.GlobalHotkeysHelper_RepeatCapture;
                default: return type.ToString();
            }
        }

        /// <summary>
        /// The default key of a hotkey type: Print Screen with Ctrl, Alt, Shift combinations;
        /// repeating the last capture has none.
        /// </summary>
        public static KeyData GetDefaultHotkey(GlobalHotkeyType type)
        {
            KeyData key = new KeyData();
            switch (type)
            {
                case GlobalHotkeyType.ScreenCaptureEntireScreen:
                    key.NormalKey = Keys.PrintScreen;
                    break;
                case GlobalHotkeyType.ScreenCaptureRegion:
                    key.NormalKey = Keys.PrintScreen;
                    key.HasControlKey = true;
                    break;
                case GlobalHotkeyType.ScreenCaptureFixedRegion:
                    key.NormalKey = Keys.PrintScreen;
                    key.HasControlKey = true;
                    key.HasShiftKey = true;
                    break;
                case GlobalHotkeyType.ScreenCaptureWindow:
                    key.NormalKey = Keys.PrintScreen;
                    key.HasAltKey = true;
                    break;
                case GlobalHotkeyType.ScreenCaptureClipboard:
                    key.NormalKey = Keys.PrintScreen;
                    key.HasShiftKey = true;
                    break;
                case GlobalHotkeyType.ScreenCaptureDelayed:
                    key.NormalKey = Keys.PrintScreen;
                    key.HasControlKey = true;
                    key.HasAltKey = true;
                    break;
            }
            return key;
        }

        /// <summary>
        /// Adds every hotkey type the settings lack, with its default key, so the list is
        /// complete after loading older settings.
        /// </summary>
        public static void CheckAgainstDefaultHotkeys(HotkeySettings settings)
        {
            if (settings == null)
            {
                return;
            }
            foreach (GlobalHotkeyType type in s_types)
            {
                if (!settings.ContainItem(type))
                {
                    GlobalHotkeyItem item = new GlobalHotkeyItem();
                    item.GlobalHotkeyType = type;
                    item.DisplayName = GetDisplayName(type);
                    item.Hotkey.CopyFrom(GetDefaultHotkey(type));
                    settings.AddItem(item);
                }
            }
        }

        /// <summary>
        /// Renames the hotkeys of the settings in the current culture.
        /// </summary>
        public static void UpdateHotkeyNamesInCurrentCulture()
        {
            HotkeySettings settings = AppEnvironment.GetInstance().AppSettings.ScreenCaptureSettings.GlobalHotkeys;
            foreach (GlobalHotkeyItem item in settings)
            {
                item.DisplayName = GetDisplayName(item.GlobalHotkeyType);
            }
        }
    }
}
