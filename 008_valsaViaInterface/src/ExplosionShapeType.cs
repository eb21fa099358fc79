/*
 * Two explosion outlines numbered 1 and 2; 0 names no member.
 */
namespace valsaVia.Interface
{
    public enum ExplosionShapeType
    {
        Type1 = 1,
        Type2 = 2,
        EXPLOSION1 = Type1,
        ExplosionShape1 = Type1,
        EXPLOSION2 = Type2,
    }
}
