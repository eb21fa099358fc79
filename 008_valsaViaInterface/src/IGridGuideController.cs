/*
 * Declares what a grid and guide-line helper must offer: drawing to a Graphics, adjusting
 * coordinates or shape move deltas in place, and hit-testing guide lines.
 */
using valsaVia;
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IGridGuideController
    {
        void Draw(Graphics g);
        /// <summary>
        /// The ref parameters let an implementation overwrite the caller's coordinates with the
        /// suggested ones.
        /// </summary>
        void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage);
        void GetSuggestedHorizontalPosition(ref float xImage);
        void GetSuggestedVerticalPosition(ref float yImage);
        void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta);
        bool HitTestGuideLines(float xImage, float yImage, out LineOrientation lineOrientation);

        int GridSpacing { get; }
        double HorizontalGuideLinePosition { get; set; }
        double VerticalGuideLinePosition { get; set; }
        
    }


  
}
