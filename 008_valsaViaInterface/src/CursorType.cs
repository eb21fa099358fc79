/*
 * Cursor identifiers numbered from CursorIDDefault at 0; the fifteen CursorID members hold
 * distinct values, and every later name is an alias of one of them.
 */
namespace valsaVia.Interface
{
    public enum CursorType
    {
        CursorIDDefault = 0,
        CursorIDCross,
        CursorIDPan,
        CursorIDPanning,
        CursorIDSizeAll,
        CursorIDSizeNS,
        CursorIDSizeWE,
        CursorIDSizeNWSE,
        CursorIDSizeNESW,
        CursorIDZoom,
        CursorIDZoomIn,
        CursorIDZoomOut,
        CursorIDEmpty,
        CursorIDColorPicker,
        CursorIDColorPickerCross,
        Default = CursorIDDefault,
        DefaultCursor = CursorIDDefault,
        Crosshair = CursorIDCross,
        /// <summary>
        /// Grab shares the value of CursorIDSizeAll, not CursorIDPan, so a switch cannot list both
        /// Grab and SizeAll as separate cases.
        /// </summary>
        Grab = CursorIDSizeAll,
        SizeAll = CursorIDSizeAll,
        ResizeHeight = CursorIDSizeNS,
        SizeNS = CursorIDSizeNS,
        ResizeWidth = CursorIDSizeWE,
        SizeWE = CursorIDSizeWE,
        ResizeDiagonalNESW = CursorIDSizeNESW,
        SizeNESW = CursorIDSizeNESW,
        ResizeDiagonalNWSE = CursorIDSizeNWSE,
        SizeNWSE = CursorIDSizeNWSE,
        /// <summary>
        /// Pan, PanImage, MousePreparePanning and OpenHand all equal CursorIDPan; Panning,
        /// PanImageMove and Drag all equal CursorIDPanning.
        /// </summary>
        Pan = CursorIDPan,
        PanImage = CursorIDPan,
        MousePreparePanning = CursorIDPan,
        Panning = CursorIDPanning,
        PanImageMove = CursorIDPanning,
        BlankCursor = CursorIDEmpty,
        ColorPickerWriteable = CursorIDColorPicker,
        ColorPickerReadOnly = CursorIDColorPickerCross,
        Zoom = CursorIDZoom,
        ZoomIn = CursorIDZoomIn,
        ZoomOut = CursorIDZoomOut,
        Cross = CursorIDCross,
        OpenHand = CursorIDPan,
        Drag = CursorIDPanning,
        /// <summary>
        /// VPanel aliases the north-south sizing cursor and HPanel the west-east one.
        /// </summary>
        VPanel = CursorIDSizeNS,
        HPanel = CursorIDSizeWE,
    }
}
