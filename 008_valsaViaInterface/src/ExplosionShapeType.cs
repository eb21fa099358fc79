namespace valsaVia.Interface
{
    public enum ExplosionShapeType
    {
        /// <summary>
        /// Values start at 1, so a default 0 matches no defined member.
        /// </summary>
        Type1 = 1,
        Type2 = 2,
    }
}
