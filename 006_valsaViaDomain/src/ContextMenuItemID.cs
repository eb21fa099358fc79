namespace valsaVia.Domain
{
    /// <summary>
    /// Identifies the items of the image context menu (DialogResources keys its menu items by it,
    /// in menu order; the separators and parent menus take the values left free after some items).
    /// </summary>
    public enum ContextMenuItemID
    {
        EditFinish,
        EditCancel,
        EditProperties,
        EditSaveProperties,
        EditAddToToolbox,
        EditAddAsWatermark,
        EditFillWithCurImage,
        EditSaveAsPicture,
        EditMeasureShape,
        // 2 value(s) left free for the separators and parent menus keyed after the item above.
        EditLock = 11,
        EditLockAll,
        EditUnlock,
        EditXFlip,
        EditYFlip,
        EditXYFlip,
        // 1 value(s) left free for the separators and parent menus keyed after the item above.
        EditAlign = 18,
        EditAlignLeft,
        EditAlignCenter,
        EditAlignRight,
        EditAlignTop,
        EditAlignMiddle,
        EditAlignBottom,
        EditSizing,
        EditSizingSameWidth,
        EditSizingSameHeight,
        EditSizingSameSize,
        EditCentralize,
        EditCentralizeHorizontal,
        EditCentralizeVertical,
        EditSpacing,
        EditSpacingHorizontalEqualSpace,
        EditSpacingVerticalEqualSpace,
        EditSpacingNoHorizontalSpace,
        EditSpacingNoVerticalSpace,
        EditOrder,
        EditMoveForward,
        EditMoveBackward,
        EditMoveToFront,
        EditMoveToBack,
        EditGrouping,
        EditGroup,
        EditUngroup,
        // 2 value(s) left free for the separators and parent menus keyed after the item above.
        ViewGrids = 47,
        ViewGuideLines,
        ViewShapesVisible,
        ViewImageVisible
    }
}
