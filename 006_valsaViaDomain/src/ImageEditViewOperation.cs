/*
 * Enumerates the edit view's operations in a fixed order. Each category value, such as Align, Size
 * or Order, comes right before its own items, and Separator values sit between blocks.
 */
namespace valsaVia.Domain
{
    enum ImageEditViewOperation
    {
        /// <summary>
        /// Unknown is -1, so Finish takes 0, Cancel 1, Properties 2, and each later value counts up
        /// by one.
        /// </summary>
        Unknown = -1,
        Finish,
        Cancel,
        Properties,
        SaveDefault,
        AddAsCustomItem,
        AddAsWatermark,
        EditFillWithCurImage,
        EditSaveAsPicture,
        Measure,
        /// <summary>
        /// Because the numbers follow declaration order, inserting a value here renumbers every
        /// value after it.
        /// </summary>
        SeparatorTool,
        EditLockShapes,
        EditLock,
        EditLockAll,
        EditUnlock,
        EditXFlip,
        EditYFlip,
        EditXYFlip,
        SeparatorEditor,
        Align,
        AlignLeft,
		AlignCenter,
		AlignRight,
		AlignTop,
		AlignMiddle,
		AlignBottom,
        Size,
		SizeSameWidth,
		SizeSameHeight,
		SizeSameAll,
        Center,
		CenterHorizontal,
		CenterVertical,
        Spacing,
		SpacingEqualHorizontalSpace,
		SpacingEqualVerticalSpace,
		SpacingNoHorizontalSpace,
		SpacingNoVerticalSpace,
        Order,
		OrderForward,
		OrderBackward,
		OrderBringToFront,
		OrderSendToBack,
        Grouping,
		Group,
		Ungroup,
        SeparatorEditor2,
	    View,
		ViewGrid,
		ViewGuides,
		ViewShapes,
		ViewImage,
    }
}
