/*
 * Builds a Bezier curve from three left clicks, tracked by a small progress state. The first click
 * starts the shape with two identical vertices: the start and a trailing end. Mouse moves drag
 * that end until the second click fixes it. Mouse moves then position the control point until the
 * third click passes the shape to FinishCreatingGraphic and returns to Idle. Mouse coordinates
 * arrive in view space and are converted to image space before any point is stored.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class BezierCurveCreator : ShapeCreator
    {
        /// <summary>
        /// Which point mouse moves currently edit; Idle means no curve is being built.
        /// </summary>
        private CreateBezierProgress _progress;

        public BezierCurveCreator()
        {
            _progress = CreateBezierProgress.Idle;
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

            // In any other progress state, moves only update the cursor, the tracking and the
            // display.
            switch (_progress)
            {
                case CreateBezierProgress.EndPoint:
                    UpdateLastVertex(e.X, e.Y);
                    break;

                case CreateBezierProgress.ConrolPoint:
                    UpdateControlPoint(e.X, e.Y);
                    break;
            }

            Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button advances the curve; other buttons leave the progress unchanged.
            if (e.Button != MouseButtons.Left)
                return;

            int x = e.X;
            int y = e.Y;

            if (!IsEditing)
            {
                StartEdit(x, y);
                _progress = CreateBezierProgress.EndPoint;
            }
            else
            {
                if (_progress == CreateBezierProgress.EndPoint)
                {
                    UpdateLastVertex(x, y);
                    _progress = CreateBezierProgress.ConrolPoint;
                }
                else
                {
                    FinishCreatingGraphic(_shape);
                    _progress = CreateBezierProgress.Idle;
                }
            }
        }

        /// <summary>
        /// Left empty so that releasing the button neither ends nor alters the curve; every step
        /// happens on button down.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeBezierCurve();
                SetDefaultSettingsForShape();
            }
        }

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;

            CheckShapeObject();

            AddDualVertices(xView, yView);
        }

        /// <summary>
        /// Adds the clicked point twice so the first copy stays fixed as the start while
        /// MoveLastPointTo keeps dragging the second copy as the end.
        /// </summary>
        private void AddDualVertices(float xView, float yView)
        {
            CheckShapeObject();

            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            PointF pt = new PointF(x, y);

            AddPointToShape(pt);
            AddPointToShape(pt);
        }

        private void UpdateLastVertex(float xView, float yView)
        {
            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            MoveLastPointTo(x, y);
        }

        private void UpdateControlPoint(float xView, float yView)
        {
            ShapeBezierCurve bezier = _shape as ShapeBezierCurve;

            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            PointF pt = new PointF(x, y);

            bezier.SetBezierControlPoint(pt);
        }

        protected virtual void MoveLastPointTo(float xImage, float yImage)
        {
            // n - 1 addresses the vertex added last; for a freshly started curve with two points
            // this is index 1.
            int n = ((ShapeBezierCurve) _shape).PointCount;
            ((ShapeBezierCurve) _shape).MovePointTo(n - 1, xImage, yImage);
        }

        protected virtual void AddPointToShape(PointF pt)
        {
            ((ShapeBezierCurve) _shape).AddPoint(pt);
        }
    }
}
