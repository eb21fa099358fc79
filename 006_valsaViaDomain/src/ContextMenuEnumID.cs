namespace valsaVia.Domain
{
    /// <summary>
    /// Identifies the context menus of the main window.
    /// </summary>
    public enum ContextMenuEnumID
    {
        ContextMenuIDDragDropMenuItems,
        ContextMenuIDImageOperation
    }
}
