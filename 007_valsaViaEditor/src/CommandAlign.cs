/*
 * Moves selected shapes so that one of their edges or their centres line up with the collection's
 * first selected shape, as an undoable command. SetData supplies the shapes, and Init supplies the
 * controller and the alignment kind; both are needed before Execute. Execute works out an offset
 * for each shape from its rotated extents, stores the offsets in a dictionary and translates each
 * shape by its offset. Unexecute translates each shape by the negated stored offset. After either
 * direction the modifier images are refreshed and the same collection is reselected through the
 * controller.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Change shape position.
    /// </summary>
    internal class CommandAlign : Command
    {
        protected ShapesCollection _shapes = null;
        protected ShapeModifyController _modifyController;

        private Dictionary<IShape, PointF> _vShapeMovement = null;

        /// <summary>
        /// -1 matches none of the handled cases, so until Init sets a kind the switch below records
        /// no movement and Execute moves nothing.
        /// </summary>
        private ObjectsAlignType _alignType = (ObjectsAlignType)(-1);

        public CommandAlign(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandAlignObjects_Name;
        }

        public void Init(ShapeModifyController modifyController, ObjectsAlignType alignType)
        {
            _modifyController = modifyController;
            _alignType = alignType;
        }

        // redo.
        public override void Execute() 
        {
            if (_shapes == null || _shapes.FirstSelectedShape == null)
            {
                return;
            }

            // The offsets are recomputed on every redo, so the offsets undone later are the ones
            // last applied.
            _vShapeMovement = CalculateMovementForShapes();

            // move shapes for alignment
            foreach (IShape shape in _shapes)
            {
                // The reference shape has no entry and stays in place; with an unhandled align
                // kind no shape has one.
                if (_vShapeMovement.ContainsKey(shape))
                {
                    PointF deltaMovement = _vShapeMovement[shape];
                    shape.TranslateShape(deltaMovement.X, deltaMovement.Y);
                }
            }

            // Refreshes the modifier images and reselects the collection so the selection follows
            // the moved shapes.
            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        public override void Unexecute()
        {
            // A null dictionary means Execute has not run yet, so there is no movement to take
            // back.
            if (_shapes == null || _vShapeMovement == null)
            {
                return;
            }

            // move back shapes
            foreach (IShape shape in _shapes)
            {
                if (_vShapeMovement.ContainsKey(shape))
                {
                    PointF deltaMovement = _vShapeMovement[shape];
                    // Negating the stored offset returns each shape to where the last Execute
                    // found it, as long as nothing moved it in between.
                    shape.TranslateShape(-deltaMovement.X, -deltaMovement.Y);
                }
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        // Call it before executing/unexecuting this command.
        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Builds an offset for each shape other than the reference shape, which is the
        /// collection's first selected shape, comparing their extents.
        /// </summary>
        private Dictionary<IShape, PointF> CalculateMovementForShapes()
        {
            Dictionary<IShape, PointF> vShapeMovement = new Dictionary<IShape, PointF>();

            // get standard rectangle
            IShape standardShape = _shapes.FirstSelectedShape;

            // Rotation-aware extents, so a rotated shape aligns by its rotated bounds rather than
            // its unrotated frame.
            RectangleF rectangleStandard = ShapeHelper.GetShapeActualExtentsInRotation(standardShape);
            PointF centerStandard = UtilGraphic.CalcRectangleFCenter(rectangleStandard);

            // for every selected shape
            RectangleF rectangleSelected;
            PointF centerSelected;

            foreach (IShape item in _shapes)
            {
                // The reference shape is skipped, so it keeps its position and gets no dictionary
                // entry.
                if (item == null || item == standardShape)
                {
                    continue;
                }

                rectangleSelected = ShapeHelper.GetShapeActualExtentsInRotation(item);
                centerSelected = UtilGraphic.CalcRectangleFCenter(rectangleSelected);

                // calculate movement

                PointF deltaMovement = new PointF(0.0f, 0.0f);
                bool bOK = true;
                // Each case changes only one axis. Example: a reference Left of 10 and a selected
                // Left of 30 give AlignLeft a delta of (-20, 0); centres at x 50 and x 80 give
                // AlignCenter a delta of (-30, 0).
                switch (_alignType)
                {
                    case ObjectsAlignType.AlignLeft:
                        deltaMovement.X = rectangleStandard.Left - rectangleSelected.Left;
                        break;
                    case ObjectsAlignType.AlignCenter:
                        deltaMovement.X = centerStandard.X - centerSelected.X;
                        break;
                    case ObjectsAlignType.AlignRight:
                        deltaMovement.X = rectangleStandard.Right - rectangleSelected.Right;
                        break;

                    case ObjectsAlignType.AlignTop:
                        deltaMovement.Y = rectangleStandard.Top - rectangleSelected.Top;
                        break;
                    case ObjectsAlignType.AlignMiddle:
                        deltaMovement.Y = centerStandard.Y - centerSelected.Y;
                        break;
                    case ObjectsAlignType.AlignBottom:
                        deltaMovement.Y = rectangleStandard.Bottom - rectangleSelected.Bottom;
                        break;

                    // Unknown kinds clear bOK, so the shape is left out of the dictionary and is
                    // not moved.
                    default:
                        bOK = false;
                        break;
                }

                if (bOK)
                {
                    vShapeMovement.Add(item, deltaMovement);
                }
            }

            return vShapeMovement;
        }
    }
}
