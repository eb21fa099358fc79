namespace valsaVia.Interface
{
    /// <summary>
    /// Side from which LinkControl draws the arms of its link bracket: LeftToRight from the left
    /// margin to the centre, Vertical from the right edge inwards.
    /// </summary>
    public enum LinkLineDirection
    {
        LeftToRight,
        Vertical
    }

    /// <summary>
    /// Which arrowhead of the preview line UCLineArrowHeadPreviewer shows the edited style on:
    /// the start, the end, or (Other) both.
    /// </summary>
    public enum PreviewArrowFocus
    {
        Other,
        StartPart,
        EndPart
    }
}
