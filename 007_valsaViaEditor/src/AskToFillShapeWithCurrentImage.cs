/*
 * Delegate type for handlers taking a sender and FillShapeWithCurrentImageArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToFillShapeWithCurrentImage(object sender, FillShapeWithCurrentImageArgs e);
}
