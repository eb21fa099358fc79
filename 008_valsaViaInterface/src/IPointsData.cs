/*
 * Declares a PointF list with whole-list access through Points or SetData and GetData, plus
 * indexed reading, appending and a count.
 */
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface
{    
    public interface IPointsData
    {
        List<PointF> Points { get; set; }
        void SetData(List<PointF> pts);
        List<PointF> GetData();
        PointF GetPoint(int index);
        void AddPoint(PointF pt);
        int PointCount { get; }
    }
    
}
