namespace valsaVia.Editor
{
    public enum DragOperation
    {
        /// <summary>
        /// None is -1 so that it is apart from the two real drag kinds.
        /// </summary>
        None = -1,
        MoveWhole = 0,
        MoveControlPoint = 1,
        // names the editors use for moving the whole shape
        Move = MoveWhole,
        MoveMainBody = MoveWhole,
        MoveShape = MoveWhole
    }
}
