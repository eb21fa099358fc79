/*
 * Starts a straight line on the first left click and finishes it on a later left click at a
 * different point. Each click is first converted from view to image coordinates and then
 * constrained.
 */
using System;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class LineCreator : PolylineCreator
    {
        public LineCreator()
        {
            
        }

        public override void OnMouseDown(Object sender, MouseEventArgs e)
        {
            // The base handler runs for every button, before the left-button filter below.
            base.OnMouseDown(sender, e);
            if (e.Button != MouseButtons.Left)
                return;

            int cX = e.X;
            int cY = e.Y;
            float xImage, yImage;
            FromViewToImage(cX, cY, out xImage, out yImage);
             
            ConstrainMovement(ref xImage, ref yImage);       

            // Only single clicks act here; a double click passes through with no effect.
            int nClicks = e.Clicks;

            if (nClicks == 1)
            {
                if (IsEditing)
                {
                    var lineOfShape = _shape as ShapeLine;
                    // A click on the exact start point does not finish, so a second click in place
                    // never closes a zero-length line.
                    if ((lineOfShape.Points[0].X != xImage)|| (lineOfShape.Points[0].Y != yImage))
                        FinishOperation();
                }
                else
                {
                    StartEdit(xImage, yImage);
                }
            }
        }
    }
}
