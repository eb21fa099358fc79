/*
 * Bullet kinds; None is -1, so Symbol, at 0, is the default value.
 */
namespace valsaVia.Interface
{
    public enum BulletType
    {
        None = -1,
        Symbol,
        Image,
        NONE = None,
        NoBullet = None,
        SYMBOL = Symbol,
        btNormal = Symbol,
        btPicture = Image,
    }
}
