namespace valsaVia.Interface
{
    public enum ControlPointType
    {
        /// <summary>
        /// Unknown is -1 and Vertex is pinned at 0; every later value follows by position.
        /// </summary>
        Unknown = -1,
        Vertex = 0,
        Rotation,
        /// <summary>
        /// The eight Frame entries run clockwise from LeftTop, the same order as AnchorPosition's
        /// LeftTop to Left.
        /// </summary>
        FrameLeftTop,
        FrameTop,
        FrameRightTop,
        FrameRight,
        FrameRightBottom,
        FrameBottom,
        FrameLeftBottom,
        FrameLeft,
        CalloutTip,
        CalloutTipBaseCenter,
        CalloutTipBaseWidth,
        CalloutMid,
        CalloutConeAngle,
        StartPoint,
        MidPoint,
        EndPoint,
        WitnessLinePoint,
        ArrowShoulder,
        ArrowShoulder2,
        ArrowBase,
        ArrowWidth,
        ArrowPosition,
        BlockInternalPoint,
        TrapezoidBasePoint,
        ParallelogramBasePoint,
        LShapeThicknessPoint,
        TShapeThicknessPoint,
        TShapeBasePoint,
        RibbonTipPoint,
        RoundCorner,
        RoundCorner2,
        BezierControlPoint,
        XStartPosition,
        MinorRadius,
        ArcStart,
        ArcEnd,
        ArcMid,
        InnerArc,
        ElbowLineMidPoint,
        ScaleBarThickness,
        AngularDimensionArcSize,
        AngularDimensionArcOrigin,
        WaveOffsetAtStart,
        WaveOffsetAtEnd,
        WaveHeight,
        IrregularHeight,
        /// <summary>
        /// Inserting anywhere but the end shifts every following value, which breaks any code that
        /// stores or compares the numbers.
        /// </summary>
        ArcHeight,
    }
}
