/*
 * Builds a cardinal spline vertex by vertex and implements the vertex-creator operations so
 * callers can add vertices, finish or cancel. Every added vertex is stored twice: one copy stays
 * put and the last copy follows the mouse, giving a rubber-band segment to the cursor. The shape
 * can be finished by double-click, by the Space key or, when RightClickFinshCreation is on, by a
 * right click. Finishing first strips redundant vertices and then passes the shape to
 * FinishCreatingGraphic.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class CardinalSplineCreator : ShapeCreator, IVertexShapeCreator
    {
        /// <summary>
        /// Fewest vertices that must remain after redundant ones are removed before CanFinish
        /// allows finishing.
        /// </summary>
        protected int _minRequiredVertices = 2;

        public CardinalSplineCreator()
        {
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cursor);

            float x;
            float y;

            if (!IsEditing)
                return;

            TrackMouseMovement(e.X, e.Y);

            FromViewToImage(e.X, e.Y, out x, out y);
            MoveLastPointTo(x, y);

            Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Only single clicks add a vertex; during a double-click the second press has
                    // Clicks of 2, so the double-click finishes the shape without adding a further
                    // vertex.
                    if (e.Clicks == 1)
                        AddVertexAt(e.X, e.Y);
                    break;

                case MouseButtons.Right:
                    // With right-click finishing enabled, the press adds a vertex at the cursor
                    // and the release then finishes; a right press before editing has started is
                    // ignored.
                    if (_editSettings.RightClickFinshCreation && IsEditing)
                        AddVertexAt(e.X, e.Y);
                    break;
            }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);

            switch (e.Button)
            {
                case MouseButtons.Right:
                    if (_editSettings.RightClickFinshCreation && CanFinish)
                        FinishOperation();
                    break;
            }
        }

        public override void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (CanFinish)
                FinishOperation();
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    if (CanFinish)
                        FinishOperation();
                    break;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCardinalSpline();
                SetDefaultSettingsForShape();
            }
        }

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;

            CheckShapeObject();

            AddDualVertices(xView, yView);
        }

        private void AddDualVertices(float xView, float yView)
        {
            CheckShapeObject();

            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            PointF pt = new PointF(x, y);

            AddPointToShape(pt);
        }

        protected virtual void MoveLastPointTo(float xImage, float yImage)
        {
            int n = ((ShapeCardinalSpline) _shape).PointCount;
            ((ShapeCardinalSpline) _shape).MovePointTo(n - 1, xImage, yImage);
        }

        /// <summary>
        /// Adding the point twice leaves a fixed vertex plus a trailing one: clicking A gives [A,
        /// A], moving to B gives [A, B], and clicking at B gives [A, B, B, B], which is why
        /// redundant vertices are removed before finishing.
        /// </summary>
        protected virtual void AddPointToShape(PointF pt)
        {
            ((ShapeCardinalSpline) _shape).AddPoint(pt);
            ((ShapeCardinalSpline) _shape).AddPoint(pt);
        }

        protected virtual void RemoveRedundantVertices()
        {
            ((ShapeCardinalSpline) _shape).RemoveRedundantVertices();
        }

        #region IVertexShapeCreator 成员

        public void CancelOperation()
        {
            if (IsEditing)
                Cancel();
        }

        public void FinishOperation()
        {
            if (IsEditing)
            {
                RemoveRedundantVertices();

                FinishCreatingGraphic(_shape);
            }
        }

        public bool CanFinish
        {
            get
            {
                ShapeLine shape = _shape as ShapeLine;

                // Returns false when no edit is active or when the shape is not a ShapeLine.
                if (!IsEditing || shape == null)
                    return false;

                System.Collections.Generic.List<PointF> points = shape.GetData();

                if (points == null || points.Count <= 0)
                    return false;

                // Works on a copy so that asking whether finishing is possible does not strip
                // vertices from the shape still being edited.
                System.Collections.Generic.List<PointF> pointsNew = new System.Collections.Generic.List<PointF>();
                valsaVia.Utility.UtilCollections.CopyArray(points, pointsNew);
                ShapeLine.RemoveRedundantVertices(pointsNew);

                return pointsNew.Count >= _minRequiredVertices;
            }
        }

        public void AddVertexAt(double xView, double yView)
        {
            // The first vertex starts editing and later ones are appended; the double coordinates
            // are cast to float or int for the two paths.
            if (IsEditing)
                AddDualVertices((float) xView, (float) yView);
            else
                StartEdit((int) xView, (int) yView);
        }

        #endregion
    }
}
