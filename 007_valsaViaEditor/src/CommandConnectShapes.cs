/*
 * Merges two line shapes into one polygon with undo: Execute removes both lines and inserts the
 * polygon at the first line's position among the remaining shapes, and Unexecute removes the
 * polygon, puts both lines back at their recorded indexes and selects them together. The indexes
 * are recorded in Execute and read by Unexecute and CreateShapesCollection, so undo relies on a
 * prior Execute.
 */
using valsaVia.Interface;
using valsaVia.Render;
using System.Collections.Generic;

namespace valsaVia.Editor
{
    internal class CommandConnectShapes : Command
    {
        ShapeLine _shapeOrg1;
        ShapeLine _shapeOrg2;
        int _shape1Index;
        int _shape2Index;

        ShapePolygon _shapeNew;

        ShapeModifyController _modifyController;

        public CommandConnectShapes(IPicDocument doc)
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
            if (_shapeNew != null && _shapeOrg1 != null && _shapeOrg2 != null)
            {
                _shape1Index = _doc.GetShapeIndex(_shapeOrg1);
                _shape2Index = _doc.GetShapeIndex(_shapeOrg2);

                _doc.DeleteShape(_shapeOrg1);
                _doc.DeleteShape(_shapeOrg2);
                // If the first line sat after the second, deleting the second shifts it down by
                // one. Example: lines at 3 and 1 in [A,L2,C,L1,D] leave [A,C,D], and inserting at
                // 2 gives [A,C,P,D], where the first line was.
                _doc.AddShapeAt(_shapeNew, _shape1Index > _shape2Index ? _shape1Index - 1 : _shape1Index);

                _modifyController.SetSelectedShape(_shapeNew);
            }
        }

        public override void Unexecute()
        {
            if (_shapeNew != null && _shapeOrg1 != null && _shapeOrg2 != null)
            {
                _doc.DeleteShape(_shapeNew);

                // The lower index is restored first so the higher index is valid when its line
                // goes back. Example: [A,C,D] gets L1 at 1, then L2 at 3, giving [A,L1,C,L2,D]
                // again.
                if (_shape1Index < _shape2Index) 
                {
                    _doc.AddShapeAt(_shapeOrg1, _shape1Index);
                    _doc.AddShapeAt(_shapeOrg2, _shape2Index);
                }
                else
                {
                    _doc.AddShapeAt(_shapeOrg2, _shape2Index);
                    _doc.AddShapeAt(_shapeOrg1, _shape1Index);
                }

                ShapesCollection shapes = CreateShapesCollection();
                _modifyController.SetSelectedShapes(shapes);
            }
        }

        public void SetData(ShapeLine shape1, ShapeLine shape2)
        {
            _shapeOrg1 = shape1;
            _shapeOrg2 = shape2;

            if (_shapeNew != null)
            {
                _shapeNew.Dispose();
                _shapeNew = null;
            }
            _shapeNew = EditorHelper.ConnectLines(shape1, shape2);
        }

        private ShapesCollection CreateShapesCollection()
        {
            ShapesCollection shapeCollection = new ShapesCollection();
            // Keys 0 and 1 are positions in the shapes list; each value is the document index that
            // line was taken from.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            dic.Add(0, _shape1Index);
            dic.Add(1, _shape2Index);
            List<IShape> shapes = new List<IShape>();
            shapes.Add(_shapeOrg1);
            shapes.Add(_shapeOrg2);

            shapeCollection.SetData(shapes, dic);

            return shapeCollection;
        }
    }
}
