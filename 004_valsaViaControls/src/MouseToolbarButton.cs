namespace valsaVia.Controls
{
    /// <summary>
    /// Ids of the mouse tool buttons that an IToolbarHost (the slice image dialog) reports from
    /// GetCurrentButton: the slicer edit (select) tool is 0, panning is 4.
    /// </summary>
    internal static class MouseToolbarButton
    {
        public const int ImageSlicerEdit = 0;
        public const int Pan = 4;
    }
}
