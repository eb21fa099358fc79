namespace valsaVia.Editor
{
    /// <summary>
    /// How CommandChangeOrder moves the selected shapes in the drawing order of the active layer
    /// (index 0 is drawn first, at the back). Members that several callers name differently share
    /// one value.
    /// </summary>
    public enum ReorderShapeOption
    {
        BringForward,
        MoveForward = BringForward,
        SendBackward,
        MoveBackward = SendBackward,
        BringToFont,
        MoveToFront = BringToFont,
        SendToBack,
        MoveToBack = SendToBack
    }
}
