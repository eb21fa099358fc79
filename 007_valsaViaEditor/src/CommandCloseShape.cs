/*
 * Replaces an open line shape with a polygon built from it, at the same place in the document's
 * shape order, and swaps them back on undo. SetData must run first to build the polygon, and Init
 * must supply the controller that both directions use to select whichever shape is now in the
 * document.
 */
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class CommandCloseShape : Command
    {
        ShapeLine _shapeOrg;
        ShapePolygon _shapeNew;

        ShapeModifyController _modifyController;

        public CommandCloseShape(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandCloseShape_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public override void Execute()
        {
            if (_shapeNew != null && _shapeOrg != null)
            {
                // The index is read before deleting so the polygon can be inserted at the same
                // stacking position.
                int indexShape = _doc.GetShapeIndex(_shapeOrg);
                _doc.DeleteShape(_shapeOrg);
                _doc.AddShapeAt(_shapeNew, indexShape);

                _modifyController.SetSelectedShape(_shapeNew);
            }
        }

        public override void Unexecute()
        {
            if (_shapeNew != null && _shapeOrg != null)
            {
                int indexShape = _doc.GetShapeIndex(_shapeNew);
                _doc.DeleteShape(_shapeNew);
                _doc.AddShapeAt(_shapeOrg, indexShape);

                _modifyController.SetSelectedShape(_shapeOrg);
            }
        }

        public void SetData(ShapeLine shape)
        {
            _shapeOrg = shape;

            if (_shapeNew != null)
            {
                // Calling SetData again releases the polygon from the previous call before
                // building a new one from the new line.
                _shapeNew.Dispose();
                _shapeNew = null;
            }
            _shapeNew = EditorHelper.CreatePolygonFromLine(_shapeOrg);
        }
    }
}
