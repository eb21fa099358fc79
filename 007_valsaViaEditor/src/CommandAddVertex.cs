using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Add a vertex to a shape.
    /// </summary>
    internal class CommandAddVertex : Command
    {
        private IShape _shape;

        private int _indexVertex;
        private double _xVertex;
        private double _yVertex;

        // point list
        private List<PointF> _vPoints;


        public CommandAddVertex(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandAddVertex_Name;
            // -1 means no vertex set; Execute then makes no change.
            _indexVertex = -1;
        }

        // redo
        public override void Execute() 
        {
            // get its polygon control
            IPointsData pcShape = _shape as IPointsData;
            if (pcShape == null)
            {
                return;
            }

            // get clone of points in shape
            List<PointF> pList = UtilData.ClonePoints(_vPoints);
            // An index at or past the end appends the point, so any non-negative index is
            // accepted.
            if (pList != null && _indexVertex >= 0)
            {
                // create point
                PointF newP = new PointF((float)_xVertex, (float)_yVertex);
                // insert point
                if (_indexVertex < pList.Count)
                {
                    pList.Insert(_indexVertex, newP);
                }
                else
                {
                    pList.Add(newP);
                }

                // set modified point list to shape
                pcShape.SetData(pList);
            }
        }

        public override void Unexecute()  
        {
            // get its polygon control
            IPointsData pcShape = _shape as IPointsData;
            if (pcShape == null)
            {
                return;
            }

            // get clone of points in shape
            List<PointF> pList = UtilData.ClonePoints(_vPoints);
            // An empty snapshot is not applied, so undo leaves the shape unchanged then.
            if (pList != null && pList.Count > 0)
            {
                // set modified point list to shape
                pcShape.SetData(pList);
            }
        }

        // Set data which is backuped before add vertex.
        public void SetData(IShape shape, int indexVertex, double xVertex, double yVertex)
        {
            _shape = shape;

            _indexVertex = indexVertex;
            _xVertex = xVertex;
            _yVertex = yVertex;

            IPointsData pcShape = _shape as IPointsData;
            if (pcShape != null)
            {
                // Points are captured here, before the vertex is added, and form the state undo
                // returns to.
                _vPoints = UtilData.ClonePoints(pcShape.Points);
            }
        }     
    }
}
