/*
 * Declares placement help for shapes in image coordinates: positions and move deltas are passed by
 * ref so the implementation can replace them with suggested values. Hit tests report which guide
 * line orientation or boundary direction lies under an image point, and Draw renders the guides.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IPositioningController
    {
       void Draw(Graphics g);

       void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage);
       void GetSuggestedHorizontalPosition(ref float xImage);
       void GetSuggestedVerticalPosition(ref float yImage);

       void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta);

       bool HitTestGuideLines(float xImage, float yImage, out LineOrientation lineOrientation);
       bool HitTestBoundary(float xImage, float yImage, out EightWayDirection direction);

       int GridSpacing { get; }

       double HorizontalGuideLinePosition { get; set; }
       double VerticalGuideLinePosition { get; set; }

       RectangleF Boundary { get; set; }
    }
}
