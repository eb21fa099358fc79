/*
 * Gives an angular dimension's sweep angle and updates its angle for clockwise or
 * counter-clockwise winding.
 */
namespace valsaVia.Interface
{
    public interface IAngularDimensionProvider
    {
        double GetSweepAngle();
        void UpdateAngle(bool isClockWise);
    }
}
