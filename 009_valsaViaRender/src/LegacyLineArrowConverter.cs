/*
 * Fills a new line arrow head from a legacy arrow-head value: it does nothing unless both
 * arguments are non-null, resets the target, then loads shape data from the shared provider
 * instance for the three recognised legacy types.
 */
using valsaVia.Interface;
using System;

namespace valsaVia.Render
{
    //2016-07-06 针对旧箭头数据到新的转换
    internal class LegacyLineArrowConverter
    {

        //转换对象：将旧箭头数据填入新的箭头对象
        public static void ConvertArrowHead(ArrowHead legacyData, LineArrowHead newData)
        {
            if (legacyData == null || newData == null) return;
            newData.Reset();
            if (legacyData.Type == ArrowHeadType.None) return;
            LineArrowHeadsProvider db = LineArrowHeadsProvider.GetInstance();
            // A None type returns before this switch, and any other unmatched type falls through,
            // so the target keeps its reset state.
            switch (legacyData.Type)
            {
                case ArrowHeadType.SolidArrow:
                    db.GetArrowData_Tiangle(newData); break;
                case ArrowHeadType.OpenArrow:
                    db.GetArrowData_ThinHeadedArrow(newData); break;
                case ArrowHeadType.Circle:
                    db.GetArrowData_Circle(newData); break;
            }
        }

    }
}
