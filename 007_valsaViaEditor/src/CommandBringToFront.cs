/*
 * Makes moving one shape to the front of the document's order undoable. SetData and Init must be
 * called before Execute, and both Execute and Unexecute reselect the shape through the modify
 * controller.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    class CommandBringToFront : Command
    {
        private IShape _shape;
        private int _index;
        private ShapeModifyController _modifyController;

        public CommandBringToFront(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandBringToFront_Name;
        }
        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public override void Execute()
        {
            // Captured before the move, since BringShape2Front changes the shape's index;
            // Unexecute puts the shape back at this saved position.
            _index = _doc.GetShapeIndex(_shape);
            _doc.BringShape2Front(_shape);
            _modifyController.SetSelectedShape(_shape);
        }

        public override void Unexecute()
        {
            _doc.SetShapeIndex(_shape, _index);
            _modifyController.SetSelectedShape(_shape);
        }

        public void SetData(IShape shape)
        {
            _shape = shape;
        }
    }
}
