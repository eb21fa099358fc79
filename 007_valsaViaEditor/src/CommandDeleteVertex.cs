/*
 * Deletes one vertex from a shape's point list, with undo. SetData snapshots the points, and both
 * directions work on clones of that snapshot, so the snapshot stays intact through repeated undo
 * and redo. Shapes without a point list are ignored.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class CommandDeleteVertex : Command
    {
        IShape _shape;
        int _indexVertex;
        List<PointF> _vPoints; 

        public CommandDeleteVertex(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandDeleteVertex_Name;
            // -1 marks that no vertex is chosen, so Execute removes nothing until SetData supplies
            // an index in range.
            _indexVertex = -1;
        }

        public override void Execute()
        { 
            IPointsData pointsData = _shape as IPointsData;
            if (pointsData == null)
            {
                return;
            }

            List<PointF> points = UtilData.ClonePoints(_vPoints);
            //1, delete vertext
            if (points != null && _indexVertex >= 0 && points.Count > _indexVertex)
            {
                points.RemoveAt(_indexVertex);
                pointsData.SetData(points);
            }
        }

        public override void Unexecute()
        {
            IPointsData pointsData = _shape as IPointsData;
            if (pointsData == null)
            {
                return;
            }

            List<PointF> points = UtilData.ClonePoints(_vPoints);
            // A missing or empty snapshot is not written back.
            if (points != null && points.Count > 0)
            {
                pointsData.SetData(points);
            }
        }

        public void SetData(IShape shape, int indexVertex)
        {
            _shape = shape;
            _indexVertex = indexVertex;

            IPointsData pointsData = _shape as IPointsData;
            if (pointsData != null)
            {
                _vPoints = UtilData.ClonePoints(pointsData.Points);
            }
        }
    }
}
