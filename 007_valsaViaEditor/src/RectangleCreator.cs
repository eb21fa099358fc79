/*
 * Implements press, drag and release creation of box-shaped graphics: a left press starts editing
 * and seeds a 1x1 box at the snapped point, a left drag moves the far corner, and a left release
 * finishes the graphic. Subclasses swap the shape by overriding CheckShapeObject and
 * UpdateShapeData, which both the drag path and the no-drag default size go through. The edges are
 * never reordered here, so right can be less than left.
 */
using System;

using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class RectangleCreator : ShapeCreator
    {
        #region Constructors and Destructor

        public RectangleCreator()
        {
        }

        #endregion

        #region Protected attribute


        /// <summary>
        /// Box edges in image coordinates: _left and _top are the press point, _right and _bottom
        /// the current mouse point.
        /// </summary>
        protected float _left;
        protected float _top;
        protected float _right;
        protected float _bottom;


        #endregion

        #region Event heandling

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            //set cursor
            Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cur);

            // Only a left drag during editing resizes; plain hovering just keeps the cross cursor.
            if ((!IsEditing) || (e.Button != MouseButtons.Left))
            {
                return;
            }
            //track mouse movement
            TrackMouseMovement(e.X, e.Y);

            float xImage;
            float yImage;

            int xMsg = e.X;
            int yMsg = e.Y;

            FromViewToImage(xMsg, yMsg, out xImage, out yImage);

            ConstrainMovement(ref xImage, ref yImage);


            // Only the far corner follows the mouse; the anchor set by InitRectangle stays put.
            _right = xImage;
            _bottom = yImage;

            UpdateShapeData();

            Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            int xmsg = e.X;
            int ymsg = e.Y;

            if (!IsEditing)
            {
                StartEdit(xmsg, ymsg);
            }

        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //finish 
                if (IsEditing == true)
                {
                    CheckShapeSize();
                    FinishCreatingGraphic(_shape, null);
                }
            }
        }

        #endregion

        #region Overrideable function

        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            float dx = xImage - _xImageOrg;
            float dy = yImage - _yImageOrg;

            double dxAbs = Math.Abs(dx);
            double dyAbs = Math.Abs(dy);

            // Both offsets become the larger magnitude, keeping each sign: origin 10,10 with mouse
            // 40,25 gives d = 30 and corner 40,40; mouse -20,20 gives corner -20,40.
            float d = (float)Math.Max(dxAbs, dyAbs);

            if (xImage >= _xImageOrg)
            {
                xImage = _xImageOrg + d;
            }
            else
            {
                xImage = _xImageOrg - d;
            }

            if (yImage >= _yImageOrg)
            {
                yImage = _yImageOrg + d;
            }
            else
            {
                yImage = _yImageOrg - d;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeRectangle();
                SetDefaultSettingsForShape();
            }
        }

        protected override void CheckShapeSize()
        {
            if (_shape == null)
            {
                return;
            }
            // A real drag keeps its bounds; a plain click instead gets a 120 by 90 box anchored at
            // the press origin, replacing the 1x1 seed.
            if (_mouseMoved)
            {
                return;
            }
            _left = _xImageOrg;
            _top = _yImageOrg;
            _right = _left + 120f;
            _bottom = _top + 90f;

            UpdateShapeData();

        }

        #endregion

        #region private function

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;
            //build shape object
            CheckShapeObject();

            //init point 
            InitRectangle(xView, yView);

            //update shape data
            UpdateShapeData();


        }

        protected virtual void InitRectangle(float xView, float yView)
        {
            float xImage, yImage;

            FromViewToImage(xView, yView, out xImage, out yImage);

            // The start point goes through grid and guide snapping only, whereas drag points go
            // through ConstrainMovement.
            ConstrainMovementOnGridGuide(ref xImage, ref yImage);

            _left = xImage;
            _top = yImage;
            // The seed box is one unit wide and high, so the shape has nonzero size before the
            // first drag.
            _right = _left + 1;
            _bottom = _top + 1;
        }

        /// <summary>
        /// Subclasses override this to feed a different shape type; the cast here relies on
        /// CheckShapeObject having created a ShapeRectangle.
        /// </summary>
        protected virtual void UpdateShapeData()
        {
            ((ShapeRectangle)_shape).SetData(_left, _top, _right, _bottom);
        }
        #endregion
    }
}
