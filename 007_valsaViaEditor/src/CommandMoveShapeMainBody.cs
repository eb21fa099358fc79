/*
 * Moves a shape's main body by a stored delta and undoes the move by applying the negated delta.
 * Both SetData and SetDelta must run before Execute, and the delta defaults to (0,0). Example: a
 * delta of (5,-3) is undone by moving (-5,3).
 */
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class CommandMoveShapeMainBody : Command
    {
        IShape _shape;
        double _xDelta;
        double _yDelta;

        ShapeModifyController _modifyController;

        public CommandMoveShapeMainBody(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandMoveShapeMainBody_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public override void Execute()
        {
            if (_shape != null)
            {
                //1, move shape
                _shape.TranslateMainBody(_xDelta, _yDelta);

                // The controller is used without a null check to reselect the shape, so Init must
                // run first.
                _modifyController.SetSelectedShape(_shape);
            }
        }

        public override void Unexecute()
        {
            if (_shape != null)
            {
                //1, move shape
                _shape.TranslateMainBody(-_xDelta, -_yDelta);

                _modifyController.SetSelectedShape(_shape);
            }
        }

        public void SetData(IShape shape)
        {
            _shape = shape;
        }

        public void SetDelta(double xDelta, double yDelta)
        {
            _xDelta = xDelta;
            _yDelta = yDelta;
        }
    }
}
