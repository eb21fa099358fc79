using System;
using valsaVia.Interface;
using valsaVia.Utility;


namespace valsaVia.Render
{
    /// <summary>
    /// Utility class for ScaleBar shape
    /// </summary>
    public class ScaleBarHelper
    {
        /// <summary>
        /// 计算每个Tic的在图像空间单位长度
        /// </summary>
        /// <param name="widthInView"></param>
        /// <param name="ticNum"></param>
        /// <param name="unitsPerPixel"></param>
        /// <returns></returns>
        public static double CalcUnitValuePerTic(int widthInView, int ticNum, double unitsPerPixel)
        {
            //每View size上的TIC想要特地距离为view wisth / 2 / ticNum

            double length = widthInView / (ticNum * 2) * unitsPerPixel;

            //每View size上的TIC理论上应该距离length unit
            return NiceNumber.GetRoundIncrement(length);
        }



        /// <summary>
        /// 计算一格的Unit Value
        /// </summary>
        /// <param name="widthInPixels"></param>
        /// <param name="ticNum"></param>
        /// <param name="unitID"></param>
        /// <returns></returns>
        public static double CalcUnitValuePerTic(int widthInPixels, int ticNum, string unitID)
        {
            // Integer division: widthInPixels / ticNum drops the remainder before scaling, for
            // example 250 / 3 = 83 rather than 83.33.
            double unitPerPix = CalcUnitValuePerPixel(unitID);
            //每View size上的TIC想要特地距离为view width / ticNum
            double desired = widthInPixels / ticNum * unitPerPix;

            // The value is rounded down to a round number, so the ticks never take more room than
            // the available width.
            return NiceNumber.GetRoundDecrement(desired);
        }


        /// <summary>
        /// 返回unitID类型的缩放度量，与指定单位都需要的scale factor
        /// </summary>
        /// <param name="unitID"></param>
        /// <returns></returns>
        public static double CalcUnitValuePerPixel(string unitID)
        {
            // The base scale is in the current unit. Another unit is converted through the
            // multipliers, and an unknown unit ID falls back to the current-unit scale.
            double unitsPerPixel = MeasurementInfoProvider.ImageLengthScaleInfo.UnitsPerPixel;

            //不是指定单位
            if (UnitHelper.SameUnit(unitID, MeasurementInfoProvider.CurrentUnitID) == false)
            {
                LengthUnit unit = MeasurementInfoProvider.LengthUnitSettings.SearchUnitByID(unitID);
                if (unit != null)
                {
                    // For example, 0.5 current units per pixel with a current multiplier of 1000
                    // and a target multiplier of 1 gives 0.5 * 1000 / 1 = 500 target units per
                    // pixel.
                    unitsPerPixel = unitsPerPixel * MeasurementInfoProvider.CurrentUnitMultiplier / unit.Multiplier;
                }
                
            }

             

            return unitsPerPixel;
        }


        /// <summary>
        /// An empty or whitespace unitID, or one not found in the library, uses the current unit
        /// symbol.
        /// </summary>
        public static string GenerateScaleBarText(double valueInUnit, string unitID = "")
        {
            string strUnit = MeasurementInfoProvider.CurrentUnitSymbol;
            if (String.IsNullOrWhiteSpace(unitID) == false)
            {
                LengthUnit unit = MeasurementInfoProvider.LengthUnitSettings.SearchUnitByID(unitID);
                if (unit != null)
                {
                    strUnit = unit.Symbol;
                }
            }


            return String.Format("{0} {1}", valueInUnit, strUnit);
                
        }



        /// <summary>
        /// Check whether the library still contain current unit.
        /// If not, change the unit to the document's unit or the default unit.
        /// (Triggled by undo / redo, to avoid that changing an outdate unit definition is wrong)
        /// </summary>
        /// <param name="picDoc"></param>
        /// <param name="shape"></param>
        public static void CheckScaleBarUnit(IPicDocument picDoc, ShapeScaleBar shape)
        {
            if ((shape == null) || (picDoc == null))
                return;

            //如果shape上的scale bar类型非法，那么向usage unit进行设置
            LengthUnit sunit = MeasurementInfoProvider.LengthUnitSettings.SearchUnitByID(shape.ScaleBarSettings.UnitID);
            // The fallback order is the shape's own unit, then the document's scale unit, then the
            // library default.
            if (MeasurementInfoProvider.LengthUnitSettings.UnitExists(shape.ScaleBarSettings.UnitID) == false)
            {
                //如果unit in scalebar 不能搜索到，但是针对document多image的情况存在可能
                if (MeasurementInfoProvider.LengthUnitSettings.UnitExists(picDoc.ScaleInfo.UnitID))
                {
                    //那么优先使用picDocument里面的ImageScaleInfo设置的unit
                    shape.ScaleBarSettings.UnitID = picDoc.ScaleInfo.UnitID;
                }
                else
                {
                    //picDocument上的unit也是非法的，说明用户没有设置或者unit从lib中删除了，则直接设置为当前默认unit
                    shape.ScaleBarSettings.UnitID = MeasurementInfoProvider.LengthUnitSettings.DefaultUnit;
                }

                // Layout and text are rebuilt only when the unit ID was replaced.
                shape.UpdateLayoutAndText();
            }
        }
    }
}
