/*
 * Translates all shapes of a collection together along one axis so that their combined rotated
 * extents sit at the centre of the picture box's canvas, as an undoable command. Init supplies the
 * picture box, the controller and the axis, and SetData supplies the shapes. Execute recomputes
 * the offset, moves every non-null shape by it and reselects the shapes; Unexecute moves them back
 * by the negated offset.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Change shape position to center of canvas horizontally or vertically.
    /// </summary>
    internal class CommandCentralize : Command
    {
        protected ShapesCollection _shapes = null;
        private CentralizeOption _option;

        protected ShapeModifyController _modifyController;
        protected IPicBox _picBox;

        /// <summary>
        /// These hold the offset of the last Execute, and Unexecute negates them, so they must not
        /// change between the two calls.
        /// </summary>
        private float _xDelta;
        private float _yDelta;

        public CommandCentralize(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandCentralize_Name;      
        }

        public void Init(IPicBox picBox, ShapeModifyController modifyController, CentralizeOption option)
        {
            _picBox = picBox;
            _modifyController = modifyController;
            _option = option;
        }

        // redo
        public override void Execute() 
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            // 目标矩形框-画布中心
            DetermineMovement();

            //原矩形框
            foreach (IShape item in _shapes)
            {
                if (item != null)
                {
                    // Every shape gets the same offset, so the shapes move as a block and keep
                    // their relative layout.
                    item.TranslateShape(_xDelta, _yDelta);
                }
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        public override void Unexecute()  
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            foreach (IShape item in _shapes)
            {
                if (item != null)
                {
                    // Uses the offset saved by the last Execute rather than recomputing it, so the
                    // move is reversed exactly.
                    item.TranslateShape(-_xDelta, -_yDelta);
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
        /// At most one of the two offsets becomes non-zero. Example: if the centred rectangle
        /// starts at X 300 and the shapes' extents start at X 100, CentralizeHorizontally gives
        /// _xDelta 200 and _yDelta 0.
        /// </summary>
        private void DetermineMovement()
        {
            // Reset first, so an unknown option or an empty collection gives a zero move instead
            // of reusing a stale offset.
            _xDelta = 0.0f;
            _yDelta = 0.0f;

            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            // get shape extents
            RectangleF rectOriginal = ShapeHelper.GetShapeExtentsInRotation(_shapes);

            // 计算关键点位置
            RectangleF rectNew = UtilGraphic.CreateRectangleFAtCenter(_picBox.CanvasBox, rectOriginal.Width, rectOriginal.Height);

            switch (_option)
            {
                case CentralizeOption.CentralizeHorizontally:
                    _xDelta = rectNew.X - rectOriginal.X;
                    break;
                case CentralizeOption.CentralizeVertically:
                    _yDelta = rectNew.Y - rectOriginal.Y;
                    break;
                default:
                    //dismiss any invalid operation
                    break;
            }

            return;
        }
    }
}
