/*
 * Builds an arc-2 shape from three single left clicks: a starting point, an ending point and then
 * a mid point that bends the arc. A status field drives the steps. OnMouseDown moves it on by one
 * step per click, and OnMouseMove drags whichever point comes next and refreshes the view. Each
 * setter converts view coordinates to image coordinates, stores them in the three point fields and
 * pushes all three into the ShapeArc2 through UpdateShapeData. The shape is created on the first
 * click by StartEdit, so UpdateShapeData must not run before that click.
 */
using valsaVia.Interface;
using valsaVia.Render;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of an arc-2 shape.
    /// </summary>
    internal class Arc2Creator : ShapeCreator
    {
        /// <summary>
        /// Image-space points of the arc. They change only through the setters below and are always
        /// copied into the shape together.
        /// </summary>
        PointF _ptStart;
        PointF _ptMid;
        PointF _ptEnd;

        /// <summary>
        /// The first click is handled only when this holds WillCreateStartPoint. Nothing here
        /// assigns it before that click, so it begins at the enum's default value. Once it is Done,
        /// mouse events match no case and do nothing.
        /// </summary>
        private CreateArc2Status _status;

        public Arc2Creator()
        {
        }

        /// <summary>
        /// IsEditing is set and the shape created before the first point is stored, because
        /// UpdateShapeData casts _shape to ShapeArc2.
        /// </summary>
        private void StartEdit(int xView, int yView)
        {
            this.IsEditing = true;
            this.CheckShapeObject();
            SetStartingPoint(xView, yView);
        }

        /// <summary>
        /// Collapses all three points onto the clicked position, so the arc starts with no extent
        /// and grows as the mouse moves.
        /// </summary>
        private void SetStartingPoint(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);
            PointF pt = new PointF(xImage, yImage);
            _ptStart = pt;
            _ptEnd = pt;
            _ptEnd = pt;
            _ptMid = pt;
            _ptStart = pt;
            UpdateShapeData();
        }

        private void SetEndingPoint(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);
            PointF pt = new PointF(xImage, yImage);

            _ptEnd = pt;
            // The mid point follows the end point until the third step, so while the end is being
            // placed the arc's mid point sits on its end.
            _ptMid = pt;

            UpdateShapeData();
        }

        /// <summary>
        /// Unlike the two other setters, this one does not pass the point through
        /// ConstrainMovement.
        /// </summary>
        private void SetMidPoint(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            PointF pt = new PointF(xImage, yImage);

            _ptMid = pt;

            UpdateShapeData();
        }

        /// <summary>
        /// Requires CheckShapeObject to have created a ShapeArc2; for any other shape type arc2 is
        /// null.
        /// </summary>
        private void UpdateShapeData()
        {
            ShapeArc2 arc2 = _shape as ShapeArc2;
            arc2.StartingPoint = _ptStart;
            arc2.EndingPoint = _ptEnd;
            arc2.SetMidPoint(_ptMid);
        }

        public override void OnMouseMove(object sender, MouseEventArgs pe)
        {
            // Sets new cursor.
            Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cur);

            int xView = pe.X;
            int yView = pe.Y;

            switch (_status)
            {
                case CreateArc2Status.WillCreateEndPoint:
                    {
                        SetEndingPoint(xView, yView);
                        this.Refresh();
                        break;
                    }
                case CreateArc2Status.WillCreateMidPoint:
                    {
                        SetMidPoint(xView, yView);
                        this.Refresh();
                        break;
                    }
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs pe)
        {
            if (pe.Button != MouseButtons.Left)
            {
                return;
            }

            // Double-Click event.
            if (pe.Clicks != 1)
            {
                return;
            }

            int xView = pe.X;
            int yView = pe.Y;

            switch (_status)
            {
                case CreateArc2Status.WillCreateStartPoint:
                    {
                        StartEdit(xView, yView);
                        _status = CreateArc2Status.WillCreateEndPoint;
                        break;
                    }
                case CreateArc2Status.WillCreateEndPoint:
                    {
                        SetEndingPoint(xView, yView);
                        _status = CreateArc2Status.WillCreateMidPoint;
                        break;
                    }
                case CreateArc2Status.WillCreateMidPoint:
                    {
                        SetMidPoint(xView, yView);
                        FinishCreatingGraphic(_shape);
                        _status = CreateArc2Status.Done;
                        break;
                    }
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeArc2();
                SetDefaultSettingsForShape();
            }
        }

        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            ShapeArc2 arc = _shape as ShapeArc2;
            if (arc == null)
            {
                return;
            }

            // Only the end point is normalized, relative to the starting point already stored in
            // the shape; in the other steps the coordinates pass through unchanged.
            if (_status == CreateArc2Status.WillCreateEndPoint)
            {
                PointF ptFirst = arc.StartingPoint;
                RotationNormalizer.GetInstance().NormalizeRotation(ptFirst.X, ptFirst.Y, ref xImage, ref yImage);
            }
        }
    }
}
