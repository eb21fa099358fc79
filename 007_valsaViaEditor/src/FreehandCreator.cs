/*
 * Records a freehand stroke while the left button is held. A single left press starts a ShapeLine
 * at the cursor, and each left-button move appends the converted image point unless it repeats the
 * last one. On release the line is replaced by a ShapeCardinalSpline that takes the line's common
 * data and all its points, and the spline, not the collected line, goes to FinishCreatingGraphic.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class FreehandCreator : ShapeCreator
    {
        public FreehandCreator()
        {
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cursor);

            if (!IsEditing)
                return;

            // Moves without the left button held add nothing, so hovering never extends the
            // stroke.
            if (e.Button != MouseButtons.Left)
                return;

            TrackMouseMovement(e.X, e.Y);

            AddPoint(e.X, e.Y);
            Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            int x = e.X;
            int y = e.Y;
            int n = e.Clicks;
            // Double clicks, and presses while a stroke is active, do not restart it.
            if (n == 1 && !IsEditing)
            {
                StartEdit(x, y);
            }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button ends an active stroke.
            if (IsEditing)
            {
                ShapeCardinalSpline shape = new ShapeCardinalSpline();
                shape.CopyCommonDataFrom(_shape);

                System.Collections.Generic.List<PointF> pts = ((ShapeLine) _shape).GetData();
                if (pts != null)
                {
                    foreach (PointF pt in pts)
                    {
                        shape.AddPoint(pt);
                    }
                }

                FinishCreatingGraphic(shape);
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeLine();
                SetDefaultSettingsForShape();
            }
        }

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;

            CheckShapeObject();

            AddPoint(xView, yView);
        }

        private void AddPoint(int xView, int yView)
        {
            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            PointF pt = new PointF(x, y);

            AddPointToShape(pt);
        }

        protected virtual void AddPointToShape(PointF pt)
        {
            ShapeLine s = _shape as ShapeLine;
            if (s.PointCount <= 0)
            {
                s.AddPoint(pt);
            }
            else
            {
                PointF pt0 = s.GetPoint(s.PointCount - 1);

                // Skips a point equal to the last one in both coordinates, so holding the mouse
                // still adds no duplicate vertices; the first point of a stroke is added
                // unconditionally.
                if (pt.X != pt0.X || pt.Y != pt0.Y)
                    s.AddPoint(pt);
            }
        }
    }
}
