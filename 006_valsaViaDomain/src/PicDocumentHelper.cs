using System;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Questions about the open document.
    /// </summary>
    internal static class PicDocumentHelper
    {
        /// <summary>
        /// True when the document measures in the length unit: its length scale or a scale bar
        /// on it uses that unit (so the unit must not be deleted).
        /// </summary>
        public static bool IsUnitInUse(IPicDocument picDoc, string unitId)
        {
            if (picDoc == null || string.IsNullOrEmpty(unitId))
            {
                return false;
            }
            if (picDoc.HasDefinedScale && UnitHelper.SameUnit(picDoc.ScaleInfo.UnitID, unitId))
            {
                return true;
            }
            foreach (IShape shape in picDoc.ActiveLayerShapes)
            {
                ShapeScaleBar scaleBar = shape as ShapeScaleBar;
                if (scaleBar != null && UnitHelper.SameUnit(scaleBar.ScaleBarSettings.UnitID, unitId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
