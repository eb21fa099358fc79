/*
 * System-wide hotkey actions, all screen captures except Unknown, which is 0 and the default.
 */
namespace valsaVia.Interface
{
    public enum GlobalHotkeyType
    {
        Unknown = 0,
        ScreenCaptureEntireScreen,
        ScreenCaptureRegion,
        ScreenCaptureFixedRegion,
        ScreenCaptureWindow,
        ScreenCaptureClipboard,
        ScreenCaptureDelayed,
        ScreenCaptureRepeatLast,
    }
}
