using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Control point types of the editors' own handles (T shape, angular dimension, path shapes),
    /// named as the editors use them in switch cases.
    /// </summary>
    internal static class MiscHelper
    {
        public const ControlPointType CP_T_THICKNESS = ControlPointType.TShapeThicknessPoint;
        public const ControlPointType CP_T_POSITION = ControlPointType.TShapeBasePoint;

        public const ControlPointType CP_AD_START = ControlPointType.StartPoint;
        public const ControlPointType CP_AD_END = ControlPointType.EndPoint;
        public const ControlPointType CP_AD_ARC_SIZE = ControlPointType.AngularDimensionArcSize;
        public const ControlPointType CP_AD_ARC_ORIGIN = ControlPointType.AngularDimensionArcOrigin;

        public const ControlPointType CP_PATH_LINE_VERTEX = ControlPointType.Vertex;
        public const ControlPointType CP_PATH_BEZIER_CONTROL = ControlPointType.BezierControlPoint;
        public const ControlPointType CP_PATH_LINE_TIP = ControlPointType.CalloutTip;
    }
}
