namespace valsaVia.Render {
    /// <summary>
    /// Define all of the property types that we can have a shape with
    /// </summary>
    public enum ShapePropertyType {
        /// <summary>
        /// arrow head
        /// </summary>
        ArrowHead,
        /// <summary>
        /// arrow head2
        /// </summary>
        ArrowHead2,
        /// <summary>
        /// block arrow
        /// </summary>
        BlockArrow,
        /// <summary>
        /// block shape
        /// </summary>
        Block,
        /// <summary>
        /// flat arrow
        /// </summary>
        FlatArrow,
        /// <summary>
        /// arrow callout
        /// </summary>
        ArrowCallout,
        /// <summary>
        /// trapezoid
        /// </summary>
        Trapezoid,
        /// <summary>
        /// parallelogram
        /// </summary>
        Parallelogram,
        /// <summary>
        /// lshape
        /// </summary>
        LShape,
        /// <summary>
        /// tshape
        /// </summary>
        TShape,
        /// <summary>
        /// ribbon
        /// </summary>
        Ribbon,
        /// <summary>
        /// tip point
        /// </summary>
        TipPoint,
        /// <summary>
        /// tip mid point
        /// </summary>
        TipMidPoint,
        /// <summary>
        /// tip base position
        /// </summary>
        TipBasePosition,
        /// <summary>
        /// tip base size
        /// </summary>
        TipBaseSize,
        /// <summary>
        /// cone angle for tip base
        /// </summary>
        ConeAngleForTipBase,
        /// <summary>
        /// Box base point
        /// </summary>
        BoxBasePoint,
        /// <summary>
        /// Bar base point
        /// </summary>
        BarBasePoint,
        /// <summary>
        /// base point angle
        /// </summary>
        BasePointAngle,
        /// <summary>
        /// points
        /// </summary>
        Points,
        /// <summary>
        /// linear dimension
        /// </summary>
        LinearDimension,
        /// <summary>
        /// angular dimension
        /// </summary>
        AngularDimension,
        /// <summary>
        /// leader line
        /// </summary>
        LeaderLine,
        /// <summary>
        /// corner radius
        /// </summary>
        CornerRadius,
        /// <summary>
        /// bezier control point
        /// </summary>
        BezierControlPoint,
        /// <summary>
        /// control points
        /// </summary>
        BezierControlPoints,
        /// <summary>
        /// x start position
        /// </summary>
        XStartPosition,
        /// <summary>
        /// minor radius
        /// </summary>
        MinorRadius,
        /// <summary>
        /// arc angle
        /// </summary>
        ArcAngle,
        /// <summary>
        /// arc2 data
        /// </summary>
        Arc2Data,
        /// <summary>
        /// block arc
        /// </summary>
        BlockArcData,
        /// <summary>
        /// elbow line data
        /// </summary>
        ElbowLineData,
        /// <summary>
        /// scalebar thickness
        /// </summary>
        ScaleBarThickness,
        /// <summary>
        /// wavy line data
        /// </summary>
        WavyLineData,
        /// <summary>
        /// jagged rect data
        /// </summary>
        JaggedRectData,
        /// <summary>
        /// round corners data
        /// </summary>
        RoundCornersData,
        /// <summary>
        /// stadium data
        /// </summary>
        StadiumData
    };
}
