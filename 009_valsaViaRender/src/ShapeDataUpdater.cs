/*
 * Reads and writes shape geometry and per-shape editing values through switches on the shape or
 * property type, so callers that hold only an IShape can work on the concrete shape classes.
 * GetShapeBodyBox and UpdateShapeWithBodyBox read and set a shape's main bounding rectangle.
 * GetShapeDataItem packs one property group into a ShapeDataItem tagged with a ShapePropertyType,
 * and UpdateShapeWithData unpacks such an item and writes it back through the typed
 * UpdateShapeWith helpers. Both public update entry points end with
 * UpdateShapeEffectResource(ShapeSettingsType.None), and both data switches list the same
 * ShapePropertyType values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using System.Xml.Serialization;
using valsaVia;
using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 本类用于绘制层修改图形时对图形数据的修改和更新
    /// </summary>
    public class ShapeDataUpdater
    {
        #region Update Shape With BodyBox
        /// <summary>
        /// 用主包围盒更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="rBox">包围盒</param>
        public static void UpdateShapeWithBodyBox(IShape shape, RectangleF rBox)
        {
            // Shape.Type is cast to ShapeType, and the case picks the concrete class the shape is
            // cast to. That cast throws InvalidCastException when the object is not of the class
            // the case expects, so the type code and the runtime class must agree. Each branch
            // then passes rBox to whichever setter that class exposes, which is why the branches
            // differ only in the call: SetData with a rectangle, a BodyBox property, SetNewExtent,
            // or SetData with four edge coordinates.
            switch ((ShapeType)shape.Type)
            {
                // These eleven types share one branch and are all treated as ShapeRectangle,
                // taking the box through SetData. GetShapeBodyBox reads the same group back
                // through ShapeRectangle.GetData.
                case ShapeType.Rectangle:
                case ShapeType.DiagonalRoundRectangle:
                case ShapeType.SameSideRoundRectangle:
                case ShapeType.DiagonalSnipRectangle:
                case ShapeType.SameSideSnipRectangle:
                case ShapeType.Plaque:
                // Text and Picture sit in the rectangle group, so their classes have to be
                // ShapeRectangle or derive from it for this cast to succeed.
                case ShapeType.Text:
                case ShapeType.Picture:
                case ShapeType.JaggedRect:
                case ShapeType.ScaleBar:
                case ShapeType.Stadium:
                    {
                        ((ShapeRectangle)(shape)).SetData(rBox);

                        break;
                    }
                // Oval has its own class and SetData, and GetShapeBodyBox reads it back through
                // ShapeOval.GetData.
                case ShapeType.Oval:
                    {
                        ((ShapeOval)(shape)).SetData(rBox);

                        break;
                    }
                // Pie, Arc and Chord assign ShapeArc.BodyBox. Arc2 has no case in this switch,
                // although GetShapeBodyBox reads it as a ShapeArc, so here it reaches the default
                // branch and has its Extent assigned.
                case ShapeType.Pie:
                case ShapeType.Arc:
                case ShapeType.Chord:
                    {
                        ((ShapeArc)(shape)).BodyBox = rBox;

                        break;
                    }
                // BlockArc uses its own class but the same BodyBox pattern as the arcs above, and
                // it is read back from the same property.
                case ShapeType.BlockArc:
                    {
                        ((ShapeBlockArc)(shape)).BodyBox = rBox;

                        break;
                    }
                // All ten callout variants go through the ShapeCalloutBoxRect cast, so each of
                // their classes has to be that type or derive from it. The box is assigned to
                // BodyBox, which is also the property GetShapeBodyBox returns for them.
                case ShapeType.CalloutRoundRectBox:
                case ShapeType.CalloutRectBox:
                case ShapeType.CalloutOvalBox:
                case ShapeType.CalloutOvalBoxCurve:
                case ShapeType.CalloutOvalBoxLine:
                case ShapeType.CalloutOvalBoxLine2:
                case ShapeType.CalloutRectBoxLine:
                case ShapeType.CalloutRectBoxLine1Bar:
                case ShapeType.CalloutRectBoxLine2:
                case ShapeType.CalloutCloud:
                    {
                        ((ShapeCalloutBoxRect)(shape)).BodyBox = rBox;

                        break;
                    }
                // Block arrows take the box as four edge coordinates instead of a RectangleF. For
                // rBox with X=10, Y=20, Width=100 and Height=50 the call is SetData(10, 20, 110,
                // 70), because RectangleF.Right is X+Width and Bottom is Y+Height. GetShapeBodyBox
                // reads these shapes back through ShapeBlockArrow.GetData.
                case ShapeType.BlockArrow:
                case ShapeType.BlockArrowDouble:
                case ShapeType.BlockArrowL:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.PentagonArrow:
                case ShapeType.ChevronArrow:
                case ShapeType.NotchedArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                case ShapeType.ArrowCallout:
                    {
                        ((ShapeBlockArrow)(shape)).SetData(rBox.X, rBox.Y, rBox.Right, rBox.Bottom);

                        break;
                    }
                // Line takes the box through SetNewExtent, while GetShapeBodyBox reads Extent for
                // it. ElbowLine has no case here, so it uses the default assignment to Extent.
                case ShapeType.Line:
                    {
                        ((ShapeLine)(shape)).SetNewExtent(rBox);

                        break;
                    }
                // Polygon and SmoothPolygon share ShapePolygon.SetNewExtent, and both are read
                // back through Extent.
                case ShapeType.Polygon:
                case ShapeType.SmoothPolygon:
                    {
                        ((ShapePolygon)(shape)).SetNewExtent(rBox);

                        break;
                    }
                // Cloud is written with SetData but read back through BodyBox in GetShapeBodyBox.
                case ShapeType.Cloud:
                    {
                        ((ShapeCloud)(shape)).SetData(rBox);

                        break;
                    }
                // The eight block shapes share the ShapeBlock base cast. They are written with
                // SetData and read back through BodyBox.
                case ShapeType.Cross:
                case ShapeType.DiagonalStripe:
                case ShapeType.Trapezoid:
                case ShapeType.Parallelogram:
                case ShapeType.L:
                case ShapeType.T:
                case ShapeType.Ribbon:
                case ShapeType.SemiRibbon:
                    {
                        ((ShapeBlock)(shape)).SetData(rBox);

                        break;
                    }
                // CardinalSpline follows the line and polygon pattern: SetNewExtent when writing,
                // Extent when reading.
                case ShapeType.CardinalSpline:
                    {
                        ((ShapeCardinalSpline)(shape)).SetNewExtent(rBox);
                        break;
                    }
                // The effect shapes split by outline. Rectangular and oval pixelation, rectangular
                // and oval blur, and the rectangular highlighter take SetData, while the polygon
                // pixelation, blur and highlighter classes take SetNewExtent.
                case ShapeType.RectangularPixelation:
                    {
                        ((ShapeRectangularPixelation)(shape)).SetData(rBox);
                        break;
                    }
                case ShapeType.OvalPixelation:
                    {
                        ((ShapeOvalPixelation)(shape)).SetData(rBox);
                        break;
                    }
                case ShapeType.PolygonPixelation:
                    {
                        ((ShapePolygonPixelation)(shape)).SetNewExtent(rBox);
                        break;
                    }
                case ShapeType.RectangularBlur:
                    {
                        ((ShapeRectangularBlur)(shape)).SetData(rBox);
                        break;
                    }
                case ShapeType.OvalBlur:
                    {
                        ((ShapeOvalBlur)(shape)).SetData(rBox);
                        break;
                    }
                case ShapeType.PolygonBlur:
                    {
                        ((ShapePolygonBlur)(shape)).SetNewExtent(rBox);
                        break;
                    }
                // RectangularHighlighter is written with SetData here but read through Extent in
                // GetShapeBodyBox. The other rectangular and oval effect shapes are read with
                // GetData.
                case ShapeType.RectangularHighlighter:
                    {
                        ((ShapeRectangularHighlighter)(shape)).SetData(rBox);
                        break;
                    }
                case ShapeType.PolygonHighlighter:
                    {
                        ((ShapePolygonHighlighter)(shape)).SetNewExtent(rBox);
                        break;
                    }
                // Group goes through ShapeGroup.BodyBox, which is the same property
                // GetShapeBodyBox reads for it.
                case ShapeType.Group:
                    {
                        ((ShapeGroup)(shape)).BodyBox = rBox;
                        break;
                    }
                // Any type without a case, including Arc2 and ElbowLine, has rBox assigned
                // directly to IShape.Extent. This branch needs no cast.
                default:
                    {
                        shape.Extent = rBox;

                        break;
                    }
            }
            // 更新相关效果的数据
            shape.UpdateShapeEffectResource(ShapeSettingsType.None);
        }
        #endregion




        #region Get Body Box
        /// <summary>
        /// 取得图形主体包围盒
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static RectangleF GetShapeBodyBox(IShape shape)
        {
            // Returns the rectangle each shape class treats as its main body, using the same type
            // groups as UpdateShapeWithBodyBox. The rectangle, oval and block-arrow classes and
            // the rectangular or oval pixelation and blur classes answer through GetData. Arcs,
            // callouts, clouds, blocks and groups answer through BodyBox. Lines, polygons,
            // splines, the polygon effect shapes and the rectangular highlighter answer through
            // Extent.
            ShapeType st = (ShapeType)shape.Type;
            // Every case and the default assign rBox before their break, which is what lets the
            // compiler accept the single return at the end.
            RectangleF rBox;
            switch (st)
            {
                case ShapeType.Rectangle:
                case ShapeType.DiagonalRoundRectangle:
                case ShapeType.SameSideRoundRectangle:
                case ShapeType.DiagonalSnipRectangle:
                case ShapeType.SameSideSnipRectangle:
                case ShapeType.Plaque:
                case ShapeType.Text:
                case ShapeType.Picture:
                case ShapeType.JaggedRect:
                case ShapeType.ScaleBar:
                case ShapeType.Stadium:
                    {
                        rBox = ((ShapeRectangle)(shape)).GetData();

                        break;
                    }
                case ShapeType.Oval:
                    {
                        rBox = ((ShapeOval)(shape)).GetData();

                        break;
                    }
                case ShapeType.Pie:
                case ShapeType.Arc:
                // Arc2 is read here as a ShapeArc, so ShapeArc2 has to be that class or derive
                // from it for this cast to succeed.
                case ShapeType.Arc2:
                case ShapeType.Chord:
                    {
                        rBox = ((ShapeArc)(shape)).BodyBox;

                        break;
                    }
                case ShapeType.BlockArc:
                    {
                        rBox = ((ShapeBlockArc)(shape)).BodyBox;

                        break;
                    }
                case ShapeType.CalloutRoundRectBox:
                case ShapeType.CalloutRectBox:
                case ShapeType.CalloutOvalBox:
                case ShapeType.CalloutOvalBoxCurve:
                case ShapeType.CalloutOvalBoxLine:
                case ShapeType.CalloutOvalBoxLine2:
                case ShapeType.CalloutRectBoxLine:
                case ShapeType.CalloutRectBoxLine1Bar:
                case ShapeType.CalloutRectBoxLine2:
                case ShapeType.CalloutCloud:
                    {
                        rBox = ((ShapeCalloutBoxRect)(shape)).BodyBox;

                        break;
                    }
                case ShapeType.BlockArrow:
                case ShapeType.BlockArrowDouble:
                case ShapeType.BlockArrowL:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.PentagonArrow:
                case ShapeType.ChevronArrow:
                case ShapeType.NotchedArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                case ShapeType.ArrowCallout:
                    {
                        rBox = ((ShapeBlockArrow)(shape)).GetData();

                        break;
                    }
                case ShapeType.Line:
                    {
                        rBox = ((ShapeLine)(shape)).Extent;

                        break;
                    }
                // ElbowLine has a case only in this reading switch, and its Extent is the value
                // returned.
                case ShapeType.ElbowLine:
                    {
                        rBox = ((ShapeElbowLine)(shape)).Extent;

                        break;
                    }
                case ShapeType.Polygon:
                case ShapeType.SmoothPolygon:
                    {
                        rBox = ((ShapePolygon)(shape)).Extent;

                        break;
                    }
                case ShapeType.Cloud:
                    {
                        rBox = ((ShapeCloud)(shape)).BodyBox;

                        break;
                    }
                case ShapeType.Cross:
                case ShapeType.DiagonalStripe:
                case ShapeType.Trapezoid:
                case ShapeType.Parallelogram:
                case ShapeType.L:
                case ShapeType.T:
                case ShapeType.Ribbon:
                case ShapeType.SemiRibbon:
                    {
                        rBox = ((ShapeBlock)(shape)).BodyBox;

                        break;
                    }
                case ShapeType.CardinalSpline:
                    {
                        rBox = ((ShapeCardinalSpline)(shape)).Extent;

                        break;
                    }
                case ShapeType.RectangularPixelation:
                    {
                        rBox = ((ShapeRectangularPixelation)(shape)).GetData();
                        break;
                    }
                case ShapeType.OvalPixelation:
                    {
                        rBox = ((ShapeOvalPixelation)(shape)).GetData();
                        break;
                    }
                case ShapeType.PolygonPixelation:
                    {
                        rBox = ((ShapePolygonPixelation)(shape)).Extent;
                        break;
                    }
                case ShapeType.RectangularBlur:
                    {
                        rBox = ((ShapeRectangularBlur)(shape)).GetData();
                        break;
                    }
                case ShapeType.OvalBlur:
                    {
                        rBox = ((ShapeOvalBlur)(shape)).GetData();
                        break;
                    }
                case ShapeType.PolygonBlur:
                    {
                        rBox = ((ShapePolygonBlur)(shape)).Extent;
                        break;
                    }
                // The rectangular highlighter is read from Extent, not GetData, unlike the other
                // rectangular effect shapes above.
                case ShapeType.RectangularHighlighter:
                    {
                        rBox = ((ShapeRectangularHighlighter)(shape)).Extent;
                        break;
                    }
                case ShapeType.PolygonHighlighter:
                    {
                        rBox = ((ShapePolygonHighlighter)(shape)).Extent;
                        break;
                    }
                case ShapeType.Group:
                    {
                        rBox = ((ShapeGroup)(shape)).BodyBox;
                        break;
                    }
                // Unlisted types return IShape.Extent, the same property the default branch of
                // UpdateShapeWithBodyBox writes.
                default:
                    {
                        rBox = shape.Extent;
                        break;
                    }
            }

            // RectangleF is a struct, so the caller receives a copy. Changing it does not alter
            // the shape until it is passed to UpdateShapeWithBodyBox.
            return rBox;
        }
        #endregion




        #region Update Shape With Data
        /// <summary>
        ///用图形数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="dataItem">用于更新的数据</param>
        public static void UpdateShapeWithData(IShape shape, ShapeDataItem dataItem)
        {
            // A null shape, item or payload returns at once, before the effect refresh at the end,
            // so nothing on the shape changes. An unmatched PropertyType does not return here: it
            // passes through the switch without a change and still reaches the effect refresh.
            if (shape == null || dataItem == null || dataItem.Data == null)
            {
                return;
            }

            // The switch keys on the item's PropertyType, not on the shape's type. The caller must
            // therefore pair each item with a shape of the class that case casts to, or the cast
            // throws InvalidCastException.
            ShapePropertyType dataType = dataItem.PropertyType;

            switch (dataType)
            {
                // Numeric payloads are unboxed with (double), which succeeds only for a boxed
                // double. An item whose Data was built as (object)2.0f or (object)2 throws
                // InvalidCastException here instead of being converted.
                case ShapePropertyType.ArrowHead:
                    {
                        UpdateShapeWithArrowHeadData((ShapeBlockArrow)shape, (double)(dataItem.Data));

                        break;
                    }
                // ArrowHead2 is a separate property on a separate class: it writes
                // ShapeArrowHead2.BaseCurvePointPosition, not a head width.
                case ShapePropertyType.ArrowHead2:
                    {
                        UpdateShapeWithArrowHead2Data((ShapeArrowHead2)shape, (double)(dataItem.Data));

                        break;
                    }
                // BlockArrow and ArrowHead both cast to ShapeBlockArrow. ArrowHead changes
                // HeadWidth alone, while BlockArrow carries HeadWidth and BaseWidth together.
                case ShapePropertyType.BlockArrow:
                    {
                        UpdateShapeWithBlockArrowData((ShapeBlockArrow)shape, (BlockArrowData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.FlatArrow:
                    {
                        UpdateShapeWithFlatArrowData((ShapeFlatArrow)shape, (FlatArrowData)(dataItem.Data));

                        break;
                    }
                // ArrowCallout carries five values in one ArrowCalloutData, and
                // UpdateShapeWithArrowCalloutData applies all of them together.
                case ShapePropertyType.ArrowCallout:
                    {
                        UpdateShapeWithArrowCalloutData((ShapeArrowCallout)shape, (ArrowCalloutData)(dataItem.Data));

                        break;
                    }
                // Block data goes through the ShapeBlock base class, so it applies to every shape
                // whose class derives from ShapeBlock.
                case ShapePropertyType.Block:
                    {
                        UpdateShapeWithBlockData((ShapeBlock)shape, (BlockData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.Trapezoid:
                    {
                        UpdateShapeWithTrapezoidData((ShapeTrapezoid)shape, (TrapezoidData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.Parallelogram:
                    {
                        UpdateShapeWithParallelogramData((ShapeParallelogram)shape, (ParallelogramData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.LShape:
                    {
                        UpdateLShapeWithData((ShapeL)shape, (LShapeData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.TShape:
                    {
                        UpdateTShapeWithData((ShapeT)shape, (TShapeData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.Ribbon:
                    {
                        UpdateRibbonWithData((ShapeRibbon)shape, (RibbonData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.LinearDimension:
                    {
                        UpdateShapeWithLinearDimensionData((ShapeLinearDimension)shape, (LinearDimensionData)(dataItem.Data));

                        break;
                    }
                // The payload here is an AngularDimensionDataWrapper rather than the data itself.
                // It is split into its Data and its AutoUpdateText flag, and the flag decides
                // whether the dimension text is regenerated after the data is set.
                case ShapePropertyType.AngularDimension:
                    {
                        AngularDimensionDataWrapper wrapper = (AngularDimensionDataWrapper)dataItem.Data;

                        if (wrapper != null)
                        {
                            UpdateShapeWithAngularDimensionData((ShapeAngularDimension)shape, wrapper.Data, wrapper.AutoUpdateText);
                        }

                        break;
                    }
                case ShapePropertyType.LeaderLine:
                    {
                        UpdateShapeWithLeaderLineData((ShapeLeaderLine)shape, (LeaderLineData)(dataItem.Data));

                        break;
                    }
                // Points replaces the whole point list of a ShapeLine. The helper clones the list
                // before handing it to the shape.
                case ShapePropertyType.Points:
                    {
                        UpdateShapeWithPoints((ShapeLine)shape, (List<PointF>)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.TipPoint:
                    {
                        UpdateShapeWithTip((ShapeCalloutBoxRect)shape, (PointF)(dataItem.Data));

                        break;
                    }
                // TipMidPoint exists on two classes with separate overloads. The is tests pick the
                // class, and the cast selects the overload at compile time. Any other shape is
                // left unchanged, but the effect refresh below still runs for it.
                case ShapePropertyType.TipMidPoint:
                    {
                        if (shape is ShapeCalloutBoxRectLine2)
                        {
                            UpdateShapeWithTipMidPoint((ShapeCalloutBoxRectLine2)shape, (PointF)(dataItem.Data));
                        }
                        else if (shape is ShapeCalloutBoxOvalLine2)
                        {
                            UpdateShapeWithTipMidPoint((ShapeCalloutBoxOvalLine2)shape, (PointF)(dataItem.Data));
                        }

                        break;
                    }
                // TipBasePosition and TipBaseSize are set on the ShapeCalloutBoxRect base, so they
                // apply to any callout class that derives from it.
                case ShapePropertyType.TipBasePosition:
                    {
                        UpdateShapeWithTipBasePosition((ShapeCalloutBoxRect)shape, (double)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.TipBaseSize:
                    {
                        UpdateShapeWithTipBaseSize((ShapeCalloutBoxRect)shape, (double)(dataItem.Data));

                        break;
                    }
                // BoxBasePoint needs a ShapeCalloutBoxRectLine. The helper copies the payload into
                // the shape's existing BoxBasePoint object instead of replacing that object.
                case ShapePropertyType.BoxBasePoint:
                    {
                        UpdateShapeWithBoxBasePoint((ShapeCalloutBoxRectLine)shape, (BoxBasePoint)(dataItem.Data));

                        break;
                    }
                // ConeAngleForTipBase needs a ShapeCalloutBoxOval and is unboxed as a double.
                case ShapePropertyType.ConeAngleForTipBase:
                    {
                        UpdateShapeWithConeAngle((ShapeCalloutBoxOval)shape, (double)(dataItem.Data));

                        break;
                    }
                // BasePointAngle, like TipMidPoint, is chosen between two overload targets with is
                // tests. The curve class is tested first, so a shape that matched both tests would
                // get the ShapeCalloutBoxOvalCurve overload.
                case ShapePropertyType.BasePointAngle:
                    {
                        if (shape is ShapeCalloutBoxOvalCurve)
                        {
                            UpdateShapeWithBoxBasePointangle((ShapeCalloutBoxOvalCurve)shape, (double)(dataItem.Data));
                        }
                        else if (shape is ShapeCalloutBoxOvalLine2)
                        {
                            UpdateShapeWithBoxBasePointangle((ShapeCalloutBoxOvalLine2)shape, (double)(dataItem.Data));
                        }

                        break;
                    }
                // BarBasePoint carries both the box base point and the bar position for a
                // ShapeCalloutBoxRectLine1Bar.
                case ShapePropertyType.BarBasePoint:
                    {
                        UpdateShapeWithBarBasePoint((ShapeCalloutBoxRectLine1Bar)shape, (BarBasePointData)(dataItem.Data));

                        break;
                    }
                // CornerRadius and BezierControlPoints pass the shape as IShape because their
                // helpers switch on ShapeType themselves to find the class.
                case ShapePropertyType.CornerRadius:
                    {
                        UpdateShapeWithCornerRadius(shape, (RectCornerRadiusData)(dataItem.Data));

                        break;
                    }
                // BezierControlPoint is the single control point of a ShapeCalloutBoxOvalCurve. It
                // is separate from the BezierControlPoints list handled in the next case.
                case ShapePropertyType.BezierControlPoint:
                    {
                        UpdateShapeWithBezierControlPoint((ShapeCalloutBoxOvalCurve)shape, (PointF)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.BezierControlPoints:
                    {
                        UpdateShapeWithBezierControlPoints(shape, (List<PointF>)(dataItem.Data));

                        break;

                    }
                // XStartPosition and MinorRadius are single numbers for ShapeRegularPolygon and
                // ShapeStarPolygon, unboxed as double like the other numeric cases.
                case ShapePropertyType.XStartPosition:
                    {
                        UpdateShapeWithXStartPosition((ShapeRegularPolygon)shape, (double)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.MinorRadius:
                    {
                        UpdateShapeWithMinorRadius((ShapeStarPolygon)shape, (double)(dataItem.Data));

                        break;
                    }
                // ArcAngle sets start and sweep angles on any ShapeArc, while Arc2Data sets end
                // points and mid-point distance on a ShapeArc2.
                case ShapePropertyType.ArcAngle:
                    {
                        UpdateShapeWithArcAngle((ShapeArc)shape, (ArcAngleData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.Arc2Data:
                    {
                        UpdateShapeWithArc2Data((ShapeArc2)shape, (Arc2Data)(dataItem.Data));

                        break;
                    }
                // BlockArcData and ElbowLineData pass a whole data object to the shape's own
                // UpdateShapeData, so the fields applied are decided inside those classes.
                case ShapePropertyType.BlockArcData:
                    {
                        UpdateShapeWithBlockArcData((ShapeBlockArc)shape, (BlockArcData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.ElbowLineData:
                    {
                        UpdateShapeWithElbowLineData((ShapeElbowLine)shape, (ElbowLineData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.ScaleBarThickness:
                    {
                        UpdateShapeWithScaleBarThickness((ShapeScaleBar)shape, (double)(dataItem.Data));

                        break;
                    }
                // WavyLineData and RoundCornersData work on the shape's
                // StyleSettings.EffectSettings rather than on its geometry, so these cases take
                // any IShape without a cast.
                case ShapePropertyType.WavyLineData:
                    {
                        UpdateShapeWithWavyLineData(shape, (WavyLineSettings)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.JaggedRectData:
                    {
                        UpdateShapeWithJaggedRectData((ShapeJaggedRectangle)shape, (JaggedRectData)(dataItem.Data));

                        break;
                    }
                case ShapePropertyType.RoundCornersData:
                    {
                        UpdateShapeWithRoundCornersData(shape, (RoundCornersSettings)(dataItem.Data));

                        break;
                    }
                // StadiumData writes the stadium's arc height ratio through
                // UpdateShapeWithStadiumData.
                case ShapePropertyType.StadiumData:
                    {
                        UpdateShapeWithStadiumData((ShapeStadium)shape, (StadiumData)(dataItem.Data));

                        break;
                    }
            }

            // 更新相关效果的数据
            shape.UpdateShapeEffectResource(ShapeSettingsType.None);
        }
        #endregion




        #region Get ShapeData
        /// <summary>
        /// 取得图形数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ShapeDataItem GetShapeDataItem(IShape shape, ShapePropertyType type)
        {
            // Starts as null, which is what the caller gets for a PropertyType with no case, or
            // when a case with type tests matches neither class. There is no null check on the
            // shape here. In C# a null reference casts to any class without throwing, so a null
            // shape reaches each helper, and the helper then returns null.
            ShapeDataItem dataItem = null;

            // The cases mirror UpdateShapeWithData one for one, and each helper tags its item with
            // the PropertyType it was asked for. An item taken here therefore selects the matching
            // case when it is passed to UpdateShapeWithData.
            switch (type)
            {
                case ShapePropertyType.ArrowHead:
                    {
                        dataItem = GetArrowHeadData((ShapeBlockArrow)shape);

                        break;
                    }
                case ShapePropertyType.ArrowHead2:
                    {
                        dataItem = GetArrowHead2Data((ShapeArrowHead2)shape);

                        break;
                    }
                case ShapePropertyType.BlockArrow:
                    {
                        dataItem = GetBlockArrowData((ShapeBlockArrow)shape);

                        break;
                    }
                case ShapePropertyType.FlatArrow:
                    {
                        dataItem = GetFlatArrowData((ShapeFlatArrow)shape);

                        break;
                    }
                case ShapePropertyType.ArrowCallout:
                    {
                        dataItem = GetArrowCalloutData((ShapeArrowCallout)shape);

                        break;
                    }
                case ShapePropertyType.Block:
                    {
                        dataItem = GetBlockData((ShapeBlock)shape);

                        break;
                    }
                case ShapePropertyType.Trapezoid:
                    {
                        dataItem = GetTrapezoidData((ShapeTrapezoid)shape);

                        break;
                    }
                case ShapePropertyType.Parallelogram:
                    {
                        dataItem = GetParallelogramData((ShapeParallelogram)shape);

                        break;
                    }
                case ShapePropertyType.LShape:
                    {
                        dataItem = GetLShapeData((ShapeL)shape);

                        break;
                    }
                case ShapePropertyType.TShape:
                    {
                        dataItem = GetTShapeData((ShapeT)shape);

                        break;
                    }
                case ShapePropertyType.Ribbon:
                    {
                        dataItem = GetRibbonData((ShapeRibbon)shape);

                        break;
                    }
                case ShapePropertyType.LinearDimension:
                    {
                        dataItem = GetLinearDimensionData((ShapeLinearDimension)shape);

                        break;
                    }
                case ShapePropertyType.AngularDimension:
                    {
                        dataItem = GetAngularDimensionData((ShapeAngularDimension)shape);

                        break;
                    }
                case ShapePropertyType.LeaderLine:
                    {
                        dataItem = GetLeaderLineData((ShapeLeaderLine)shape);

                        break;
                    }
                case ShapePropertyType.Points:
                    {
                        dataItem = GetPointsData((ShapeLine)shape);

                        break;
                    }
                case ShapePropertyType.TipPoint:
                    {
                        dataItem = GetTipData((ShapeCalloutBoxRect)shape);

                        break;
                    }
                // For a shape of neither class, dataItem stays null.
                case ShapePropertyType.TipMidPoint:
                    {
                        if (shape is ShapeCalloutBoxRectLine2)
                        {
                            dataItem = GetTipMidPointData((ShapeCalloutBoxRectLine2)shape);
                        }
                        else if (shape is ShapeCalloutBoxOvalLine2)
                        {
                            dataItem = GetTipMidPointData((ShapeCalloutBoxOvalLine2)shape);
                        }

                        break;
                    }
                case ShapePropertyType.TipBasePosition:
                    {
                        dataItem = GetTipBasePosition((ShapeCalloutBoxRect)shape);

                        break;
                    }
                case ShapePropertyType.TipBaseSize:
                    {
                        dataItem = GetTipBaseSize((ShapeCalloutBoxRect)shape);

                        break;
                    }
                case ShapePropertyType.BoxBasePoint:
                    {
                        dataItem = GetBoxBasePointData((ShapeCalloutBoxRectLine)shape);

                        break;
                    }
                case ShapePropertyType.BarBasePoint:
                    {
                        dataItem = GetBarBasePoint((ShapeCalloutBoxRectLine1Bar)shape);

                        break;
                    }
                case ShapePropertyType.ConeAngleForTipBase:
                    {
                        dataItem = GetConeAngle((ShapeCalloutBoxOval)shape);

                        break;
                    }
                case ShapePropertyType.BasePointAngle:
                    {
                        if (shape is ShapeCalloutBoxOvalCurve)
                        {
                            dataItem = GetBasePointAngle((ShapeCalloutBoxOvalCurve)shape);
                        }
                        else if (shape is ShapeCalloutBoxOvalLine2)
                        {
                            dataItem = GetBasePointAngle((ShapeCalloutBoxOvalLine2)shape);
                        }

                        break;
                    }
                // GetCornerRadiusData picks the class from ShapeType and returns null for any type
                // it does not list.
                case ShapePropertyType.CornerRadius:
                    {
                        dataItem = GetCornerRadiusData(shape);

                        break;
                    }
                case ShapePropertyType.BezierControlPoint:
                    {
                        dataItem = GetBezierControlPointData((ShapeCalloutBoxOvalCurve)shape);

                        break;
                    }
                // GetBezierControlPointsData reads only ShapeType.BezierCurve. It returns null for
                // every other type, including CubicBezierCurve, which
                // UpdateShapeWithBezierControlPoints does accept.
                case ShapePropertyType.BezierControlPoints:
                    {
                        dataItem = GetBezierControlPointsData(shape);

                        break;
                    }
                case ShapePropertyType.XStartPosition:
                    {
                        dataItem = GetXStartPositionData((ShapeRegularPolygon)shape);

                        break;
                    }
                case ShapePropertyType.MinorRadius:
                    {
                        dataItem = GetMinorRadiusData((ShapeStarPolygon)shape);

                        break;
                    }
                case ShapePropertyType.ArcAngle:
                    {
                        dataItem = GetArcAngleData((ShapeArc)shape);

                        break;
                    }
                case ShapePropertyType.Arc2Data:
                    {
                        dataItem = GetArc2Data((ShapeArc2)shape);

                        break;
                    }
                case ShapePropertyType.BlockArcData:
                    {
                        dataItem = GetBlockArcData((ShapeBlockArc)shape);

                        break;
                    }
                case ShapePropertyType.ElbowLineData:
                    {
                        dataItem = GetElbowLineData((ShapeElbowLine)shape);

                        break;
                    }
                case ShapePropertyType.ScaleBarThickness:
                    {
                        dataItem = GetScaleBarThickness((ShapeScaleBar)shape);

                        break;
                    }
                case ShapePropertyType.WavyLineData:
                    {
                        dataItem = GetWavyLineData(shape);

                        break;
                    }
                case ShapePropertyType.JaggedRectData:
                    {
                        dataItem = GetJaggedRectData((ShapeJaggedRectangle)shape);

                        break;
                    }
                case ShapePropertyType.RoundCornersData:
                    {
                        dataItem = GetRoundCornersData(shape);

                        break;
                    }
                case ShapePropertyType.StadiumData:
                    {
                        dataItem = GetStadiumData((ShapeStadium)shape);

                        break;
                    }
            }

            // The result may be null, so callers must check it before reading PropertyType or
            // Data.
            return dataItem;
        }

        /// <summary>
        /// 取得指向图形数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTipData(ShapeCalloutBoxRect shape)
        {
            // Each Get helper from here on starts from null and builds a new ShapeDataItem only
            // for a non-null shape. It tags the item with the PropertyType whose case in
            // UpdateShapeWithData applies that value.
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Tip is boxed as object. UpdateShapeWithData unboxes TipPoint payloads as PointF
                // and passes them to SetTip.
                dataItem = new ShapeDataItem(ShapePropertyType.TipPoint, (object)(shape.Tip));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得中点数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTipMidPointData(ShapeCalloutBoxRectLine2 shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Returns the mid point of the rectangle-box callout boxed under TipMidPoint. The
                // overload below does the same for ShapeCalloutBoxOvalLine2.
                dataItem = new ShapeDataItem(ShapePropertyType.TipMidPoint, (object)(shape.MidPoint));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得中点数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTipMidPointData(ShapeCalloutBoxOvalLine2 shape)
        {
            // Same body as the overload above. The two exist because MidPoint is reached through
            // two different classes, and the dispatcher chooses between them with is tests.
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                dataItem = new ShapeDataItem(ShapePropertyType.TipMidPoint, (object)(shape.MidPoint));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得指向图形数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTipBasePosition(ShapeCalloutBoxRect shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // UpdateShapeWithData unboxes TipBasePosition payloads as double, so this item
                // only goes back through it when the property value is a double.
                dataItem = new ShapeDataItem(ShapePropertyType.TipBasePosition, (object)(shape.TipBasePosition));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得指向图形数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTipBaseSize(ShapeCalloutBoxRect shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Tip base size is boxed the same way and is subject to the same double unboxing
                // rule as the position above.
                dataItem = new ShapeDataItem(ShapePropertyType.TipBaseSize, (object)(shape.TipBaseSize));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得BoxBasePoint数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBoxBasePointData(ShapeCalloutBoxRectLine shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // A new BoxBasePoint is filled with CopyFrom instead of storing shape.BoxBasePoint
                // itself. The item therefore holds a separate object, and later changes made to
                // the shape's own object are not visible through it.
                BoxBasePoint value = new BoxBasePoint();
                value.CopyFrom(shape.BoxBasePoint);

                dataItem = new ShapeDataItem(ShapePropertyType.BoxBasePoint, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 取得角度值数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetConeAngle(ShapeCalloutBoxOval shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Cone angle of the oval callout's tip base, boxed and read back as a double.
                dataItem = new ShapeDataItem(ShapePropertyType.ConeAngleForTipBase, (object)(shape.ConeAngleForTipBase));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得角度值数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBasePointAngle(ShapeCalloutBoxOvalCurve shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Overloaded like GetTipMidPointData: this overload serves
                // ShapeCalloutBoxOvalCurve and the next one serves ShapeCalloutBoxOvalLine2, both
                // under BasePointAngle.
                dataItem = new ShapeDataItem(ShapePropertyType.BasePointAngle, (object)(shape.BasePointAngle));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得角度值数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBasePointAngle(ShapeCalloutBoxOvalLine2 shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                dataItem = new ShapeDataItem(ShapePropertyType.BasePointAngle, (object)(shape.BasePointAngle));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得BarBasePointData数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBarBasePoint(ShapeCalloutBoxRectLine1Bar shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Copies the box base point into a new BoxBasePoint, then pairs it with
                // BaseBarPosition. UpdateShapeWithBarBasePoint reads the pair back as BoxBasePoint
                // and BasePointPosition.
                BoxBasePoint bpt = new BoxBasePoint();
                bpt.CopyFrom(shape.BoxBasePoint);

                BarBasePointData value = new BarBasePointData(bpt, shape.BaseBarPosition);

                dataItem = new ShapeDataItem(ShapePropertyType.BarBasePoint, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得箭头头部形状的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetArrowHeadData(ShapeBlockArrow shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The ArrowHead item holds only HeadWidth. GetBlockArrowData below is the variant
                // that also records BaseWidth.
                dataItem = new ShapeDataItem(ShapePropertyType.ArrowHead, (object)(shape.HeadWidth));
            }

            return dataItem;
        }

        /// <summary>
        /// 获得箭头头部形状的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetArrowHead2Data(ShapeArrowHead2 shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // For ShapeArrowHead2 the item holds BaseCurvePointPosition, not a width.
                dataItem = new ShapeDataItem(ShapePropertyType.ArrowHead2, (object)(shape.BaseCurvePointPosition));
            }

            return dataItem;
        }

        /// <summary>
        /// 获得方块箭头的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBlockArrowData(ShapeBlockArrow shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // A new BlockArrowData holding both widths. UpdateShapeWithBlockArrowData writes
                // HeadWidth and then BaseWidth from it.
                BlockArrowData value = new BlockArrowData();
                value.BaseWidth = shape.BaseWidth;
                value.HeadWidth = shape.HeadWidth;

                dataItem = new ShapeDataItem(ShapePropertyType.BlockArrow, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得平面箭头的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetFlatArrowData(ShapeFlatArrow shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // FlatArrowData adds HeadWidth2 to the two block-arrow widths, and all three are
                // applied back together.
                FlatArrowData value = new FlatArrowData();
                value.BaseWidth = shape.BaseWidth;
                value.HeadWidth = shape.HeadWidth;
                value.HeadWidth2 = shape.HeadWidth2;

                dataItem = new ShapeDataItem(ShapePropertyType.FlatArrow, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得箭头标注的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetArrowCalloutData(ShapeArrowCallout shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // ArrowCalloutData gathers five values so that one item carries the whole arrow
                // part of the callout: widths, tip position, and arrow length and width.
                ArrowCalloutData value = new ArrowCalloutData();
                value.BaseWidth = shape.BaseWidth;
                value.HeadWidth = shape.HeadWidth;
                value.TipPosition = shape.TipPosition;
                value.ArrowLength = shape.ArrowLength;
                value.ArrowWidth = shape.ArrowWidth;

                dataItem = new ShapeDataItem(ShapePropertyType.ArrowCallout, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得方块的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBlockData(ShapeBlock shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // BlockData stores CXInternal and CYInternal from the ShapeBlock base, so it
                // serves each block-family class derived from it.
                BlockData value = new BlockData();
                value.CXInternal = shape.CXInternal;
                value.CYInternal = shape.CYInternal;

                dataItem = new ShapeDataItem(ShapePropertyType.Block, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得梯形的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTrapezoidData(ShapeTrapezoid shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Trapezoid data pairs PrimaryBasePosition with SecondaryBaseOffset, the two
                // values UpdateShapeWithTrapezoidData writes back.
                TrapezoidData value = new TrapezoidData();
                value.PrimaryBasePosition = shape.PrimaryBasePosition;
                value.SecondaryBaseOffset = shape.SecondaryBaseOffset;

                dataItem = new ShapeDataItem(ShapePropertyType.Trapezoid, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得平行四边形的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetParallelogramData(ShapeParallelogram shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Parallelogram data pairs ShearDirection with SecondaryBaseOffset. The offset has
                // the same name as the trapezoid's but is read from ShapeParallelogram.
                ParallelogramData value = new ParallelogramData();
                value.ShearDirection = shape.ShearDirection;
                value.SecondaryBaseOffset = shape.SecondaryBaseOffset;

                dataItem = new ShapeDataItem(ShapePropertyType.Parallelogram, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得L形的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetLShapeData(ShapeL shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // LShapeData is built through its constructor from Thickness alone, and
                // UpdateLShapeWithData writes Thickness back.
                LShapeData value = new LShapeData(shape.Thickness);

                dataItem = new ShapeDataItem(ShapePropertyType.LShape, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得T形的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetTShapeData(ShapeT shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // TShapeData is built from Thickness and TPosition, the two values
                // UpdateTShapeWithData writes back.
                TShapeData value = new TShapeData(shape.Thickness, shape.TPosition);

                dataItem = new ShapeDataItem(ShapePropertyType.TShape, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得丝带的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetRibbonData(ShapeRibbon shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // RibbonData holds RibbonTipSize only.
                RibbonData value = new RibbonData(shape.RibbonTipSize);

                dataItem = new ShapeDataItem(ShapePropertyType.Ribbon, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得若干点的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetPointsData(ShapeLine shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The points from GetData pass through UtilData.ClonePoints, so the item holds the
                // list that call returns rather than the one GetData returned.
                List<PointF> value = UtilData.ClonePoints(shape.GetData());
                dataItem = new ShapeDataItem(ShapePropertyType.Points, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得线性标注数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetLinearDimensionData(ShapeLinearDimension shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // StartAt and EndAt go into StartPoint and EndPoint. The witness line is copied
                // into the WitnessLine object the new data already holds, so this relies on new
                // LinearDimensionData() supplying that object.
                LinearDimensionData value = new LinearDimensionData();
                value.StartPoint = shape.StartAt;
                value.EndPoint = shape.EndAt;
                value.WitnessLine.CopyFrom(shape.WitnessLine);

                dataItem = new ShapeDataItem(ShapePropertyType.LinearDimension, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得角度标注数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetAngularDimensionData(ShapeAngularDimension shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The shape's angular data is copied into a new AngularDimensionData and wrapped
                // with AutoUpdateText set to false. Passing this item back through
                // UpdateShapeWithData therefore applies the data without calling
                // ShapeAngularDimension.AutoUpdateText.
                AngularDimensionData value1 = new AngularDimensionData();
                value1.CopyFrom(shape.Data);

                AngularDimensionDataWrapper value2 = new AngularDimensionDataWrapper(value1, false);
                dataItem = new ShapeDataItem(ShapePropertyType.AngularDimension, value2);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得线性标注数据
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static LinearDimensionData GetLinearDimension(ShapeLinearDimension shape)
        {
            // Reads the same fields as GetLinearDimensionData but returns the LinearDimensionData
            // itself without a ShapeDataItem, or null for a null shape.
            LinearDimensionData data = null;

            if (shape != null)
            {
                data = new LinearDimensionData();
                data.StartPoint = shape.StartAt;
                data.EndPoint = shape.EndAt;
                data.WitnessLine.CopyFrom(shape.WitnessLine);
            }

            return data;
        }

        /// <summary>
        /// 获得引线数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetLeaderLineData(ShapeLeaderLine shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Records the leader line's start point, target point, direction and mid-point
                // distance, plus the size of its AssociatedShape. UpdateShapeWithLeaderLineData
                // sets both the line values and that shape's size from them.
                LeaderLineData value = new LeaderLineData();

                value.StartPoint = shape.StartPoint;
                value.PointTo = shape.PointTo;
                value.Direction = shape.Direction;
                value.MidPointDistance = shape.MidPointDistance;
                value.AssociatedShapeSize = shape.AssociatedShape.Size;

                dataItem = new ShapeDataItem(ShapePropertyType.LeaderLine, value);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得圆角尺寸数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetCornerRadiusData(IShape shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Corner radii live on different classes. The shape type picks both the class to
                // try with as and whether one or two radii are recorded.
                switch ((ShapeType)shape.Type)
                {
                    case ShapeType.Rectangle:
                    case ShapeType.Plaque:
                    // Rectangle, Plaque and CalloutRectBox record one radius through the
                    // single-argument CreateRectangleCornerData.
                    case ShapeType.CalloutRectBox:
                        {
                            // as gives null instead of throwing when the object is not a
                            // ShapeRectangle, and in that case dataItem stays null.
                            ShapeRectangle sq = shape as ShapeRectangle;

                            if (sq != null)
                            {
                                dataItem = ShapeDataItemHelper.CreateRectangleCornerData(sq.RoundCornerRadius);
                            }

                            break;
                        }
                    // The diagonal and same-side round and snip rectangles record
                    // RoundCornerRadius and RoundCornerRadius2 through the two-argument overload.
                    // UpdateShapeWithCornerRadius assigns CornerRadius1 and CornerRadius2 of the
                    // data to these two properties.
                    case ShapeType.DiagonalRoundRectangle:
                        {
                            ShapeDiagonalRoundRectangle sq = shape as ShapeDiagonalRoundRectangle;

                            if (sq != null)
                            {
                                dataItem = ShapeDataItemHelper.CreateRectangleCornerData(sq.RoundCornerRadius, sq.RoundCornerRadius2);
                            }

                            break;
                        }
                    case ShapeType.SameSideRoundRectangle:
                        {
                            ShapeSameSideRoundRectangle sq = shape as ShapeSameSideRoundRectangle;

                            if (sq != null)
                            {
                                dataItem = ShapeDataItemHelper.CreateRectangleCornerData(sq.RoundCornerRadius, sq.RoundCornerRadius2);
                            }

                            break;
                        }
                    case ShapeType.DiagonalSnipRectangle:
                        {
                            ShapeDiagonalSnipRectangle sq = shape as ShapeDiagonalSnipRectangle;

                            if (sq != null)
                            {
                                dataItem = ShapeDataItemHelper.CreateRectangleCornerData(sq.RoundCornerRadius, sq.RoundCornerRadius2);
                            }

                            break;
                        }
                    case ShapeType.SameSideSnipRectangle:
                        {
                            ShapeSameSideSnipRectangle sq = shape as ShapeSameSideSnipRectangle;

                            if (sq != null)
                            {
                                dataItem = ShapeDataItemHelper.CreateRectangleCornerData(sq.RoundCornerRadius, sq.RoundCornerRadius2);
                            }
                            break;
                        }
                }
            }

            return dataItem;
        }

        /// <summary>
        /// 取得BezierControlPoints的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBezierControlPointsData(IShape shape)
        {
            ShapeDataItem dataItem = null;

            // Only ShapeType.BezierCurve is handled here. Any other type, CubicBezierCurve
            // included, gives null.
            if (shape != null && (ShapeType)shape.Type == ShapeType.BezierCurve)
            {
                ShapeBezierCurve bc = shape as ShapeBezierCurve;

                if (bc != null)
                {
                    // The control points pass through UtilData.ClonePoints before they are stored,
                    // as with the line points above.
                    List<PointF> pts = UtilData.ClonePoints(bc.BezierControlPoints);

                    dataItem = new ShapeDataItem(ShapePropertyType.BezierControlPoints, pts);
                }
            }

            return dataItem;
        }

        /// <summary>
        /// 取得BezierControlPoint的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBezierControlPointData(ShapeCalloutBoxOvalCurve shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The callout's single Bezier control point, boxed. UpdateShapeWithData unboxes it
                // as PointF.
                dataItem = new ShapeDataItem(ShapePropertyType.BezierControlPoint, (object)(shape.BezierControlPoint));
            }

            return dataItem;
        }

        /// <summary>
        /// 取得正多边形起始点位置的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetXStartPositionData(ShapeRegularPolygon shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Boxed start position of the regular polygon, read back as a double.
                dataItem = new ShapeDataItem(ShapePropertyType.XStartPosition, (object)(shape.XStartPosition));
            }

            return dataItem;
        }

        /// <summary>
        /// 获得小半径的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetMinorRadiusData(ShapeStarPolygon shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Boxed minor radius of the star polygon, read back as a double.
                dataItem = new ShapeDataItem(ShapePropertyType.MinorRadius, (object)(shape.MinorRadius));
            }

            return dataItem;
        }

        /// <summary>
        /// 获得开始角与扫掠角的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetArcAngleData(ShapeArc shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // A new ArcAngleData holding StartAngle and SweepAngle. UpdateShapeWithArcAngle
                // writes the start angle before the sweep angle.
                ArcAngleData data = new ArcAngleData();
                data.StartAngle = shape.StartAngle;
                data.SweepAngle = shape.SweepAngle;

                dataItem = new ShapeDataItem(ShapePropertyType.ArcAngle, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得弧2的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetArc2Data(ShapeArc2 shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // ShapeArc2 fills the data through its static GetShapeData.
                // UpdateShapeWithArc2Data writes back StartingPoint, EndingPoint and
                // MidPointDistance.
                Arc2Data data = new Arc2Data();

                ShapeArc2.GetShapeData(shape, data);

                dataItem = new ShapeDataItem(ShapePropertyType.Arc2Data, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得ShapeBlockArc的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetBlockArcData(ShapeBlockArc shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The block arc fills a new BlockArcData itself through GetShapeData, and
                // UpdateShapeWithBlockArcData hands the same kind of object to UpdateShapeData.
                // Which fields travel between them is decided inside ShapeBlockArc.
                BlockArcData data = new BlockArcData();

                shape.GetShapeData(data);

                dataItem = new ShapeDataItem(ShapePropertyType.BlockArcData, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得ShapeElbowLine的数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetElbowLineData(ShapeElbowLine shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Same pattern as the block arc: ShapeElbowLine fills, and later takes back, its
                // own ElbowLineData.
                ElbowLineData data = new ElbowLineData();

                shape.GetShapeData(data);

                dataItem = new ShapeDataItem(ShapePropertyType.ElbowLineData, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得刻度条的粗细
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetScaleBarThickness(ShapeScaleBar shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Boxed bar thickness, unboxed as double on update.
                dataItem = new ShapeDataItem(ShapePropertyType.ScaleBarThickness, (object)(shape.BarThickness));
            }

            return dataItem;
        }

        /// <summary>
        /// 获得波浪线擦除数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetWavyLineData(IShape shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Copies the shape's wavy-line effect settings into a new WavyLineSettings, so the
                // item holds its own object rather than the one inside StyleSettings.
                WavyLineSettings data = new WavyLineSettings();
                data.CopyFrom(shape.StyleSettings.EffectSettings.WavyLineSettings);
                dataItem = new ShapeDataItem(ShapePropertyType.WavyLineData, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得锯齿矩形数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetJaggedRectData(ShapeJaggedRectangle shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // JaggedRectData is copied the same way into a new object. The update passes it to
                // the shape's SetData.
                JaggedRectData data = new JaggedRectData();
                data.CopyFrom(shape.JaggedRectData);
                dataItem = new ShapeDataItem(ShapePropertyType.JaggedRectData, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得圆角数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetRoundCornersData(IShape shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // Round-corner effect settings are copied from
                // StyleSettings.EffectSettings.RoundCorners, so this works on any shape rather
                // than one class.
                RoundCornersSettings data = new RoundCornersSettings();
                data.CopyFrom(shape.StyleSettings.EffectSettings.RoundCorners);
                dataItem = new ShapeDataItem(ShapePropertyType.RoundCornersData, data);
            }

            return dataItem;
        }

        /// <summary>
        /// 获得体育场数据项
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeDataItem GetStadiumData(ShapeStadium shape)
        {
            ShapeDataItem dataItem = null;

            if (shape != null)
            {
                // The shape's ArcHeightRatio is stored under the name ArcHeight.
                // UpdateShapeWithStadiumData maps it back the other way.
                StadiumData data = new StadiumData();
                data.ArcHeight = shape.ArcHeightRatio;
                dataItem = new ShapeDataItem(ShapePropertyType.StadiumData, data);
            }

            return dataItem;
        }
        #endregion




        #region Update Shape With
        /// <summary>
        /// 用指向点更新图形数据
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="pt">用于更新的数据</param>
        public static void UpdateShapeWithTip(ShapeCalloutBoxRect shape, PointF pt)
        {
            // Each helper in this region checks the shape for null, and some also check their
            // payload, before they assign. None of them calls UpdateShapeEffectResource, which
            // UpdateShapeWithData calls after them, so a caller using these helpers directly skips
            // that step. Here the tip is set through SetTip rather than a property.
            if (shape != null)
            {
                shape.SetTip(pt);
            }
        }

        /// <summary>
        ///  用中点位置更新图形
        /// <para>备注：使用与ShapeCalloutBoxRectLine2</para>
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="pt">用于更新中点数据</param>
        public static void UpdateShapeWithTipMidPoint(ShapeCalloutBoxRectLine2 shape, PointF pt)
        {
            if (shape != null)
            {
                // Assigns the mid point of the rectangle-box variant. The overload below does the
                // same for the oval variant.
                shape.MidPoint = pt;
            }
        }

        /// <summary>
        ///  用中点位置更新图形
        /// <para>备注：使用与ShapeCalloutBoxOvalLine2</para>
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="pt">用于更新中点数据</param>
        public static void UpdateShapeWithTipMidPoint(ShapeCalloutBoxOvalLine2 shape, PointF pt)
        {
            if (shape != null)
            {
                // Same assignment for ShapeCalloutBoxOvalLine2.
                shape.MidPoint = pt;
            }
        }

        /// <summary>
        /// 用指向点底部的基点的位置更新图形数据
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="value">用于更新的数据</param>
        public static void UpdateShapeWithTipBasePosition(ShapeCalloutBoxRect shape, double value)
        {
            if (shape != null)
            {
                // The value is stored as given, and no range is applied in this method.
                shape.TipBasePosition = value;
            }
        }

        /// <summary>
        /// 用指向点底部的基点的宽度更新图形数据
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="value">用于更新的数据</param>
        public static void UpdateShapeWithTipBaseSize(ShapeCalloutBoxRect shape, double value)
        {
            if (shape != null)
            {
                // Tip base size is stored as given, like the position above.
                shape.TipBaseSize = value;
            }
        }

        /// <summary>
        /// 用BoxBasePoint更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="boxBasePoint">用于更新的数据</param>
        public static void UpdateShapeWithBoxBasePoint(ShapeCalloutBoxRectLine shape, BoxBasePoint boxBasePoint)
        {
            // The payload is copied into the shape's existing BoxBasePoint object with CopyFrom
            // rather than replacing it. A null payload leaves the shape unchanged.
            if (shape != null && boxBasePoint != null)
            {
                shape.BoxBasePoint.CopyFrom(boxBasePoint);
            }
        }

        /// <summary>
        /// 用指向点底部的基点的锥角更新图形数据
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="fConeAngleForTipBase">用于更新的数据</param>
        public static void UpdateShapeWithConeAngle(ShapeCalloutBoxOval shape, double fConeAngleForTipBase)
        {
            if (shape != null)
            {
                // Cone angle is stored as given on the oval callout.
                shape.ConeAngleForTipBase = fConeAngleForTipBase;
            }
        }

        /// <summary>
        /// 用BarBasePoint更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithBarBasePoint(ShapeCalloutBoxRectLine1Bar shape, BarBasePointData data)
        {
            if (shape != null && data != null)
            {
                // The base point is copied into the shape's own object first. BaseBarPosition is
                // then set from BasePointPosition, which is the name BarBasePointData uses for it.
                shape.BoxBasePoint.CopyFrom(data.BoxBasePoint);
                shape.BaseBarPosition = data.BasePointPosition;
            }
        }

        /// <summary>
        /// 用角度值更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="angle">用于更新的数据</param>
        public static void UpdateShapeWithBoxBasePointangle(ShapeCalloutBoxOvalCurve shape, double angle)
        {
            if (shape != null)
            {
                // Assigns the base-point angle of the curve callout. The overload below does the
                // same for ShapeCalloutBoxOvalLine2.
                shape.BasePointAngle = angle;
            }
        }

        /// <summary>
        /// 用角度值更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="angle">用于更新的数据</param>
        public static void UpdateShapeWithBoxBasePointangle(ShapeCalloutBoxOvalLine2 shape, double angle)
        {
            if (shape != null)
            {
                // Same assignment for the oval line callout.
                shape.BasePointAngle = angle;
            }
        }

        /// <summary>
        /// 用箭头头部形状的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithArrowHeadData(ShapeBlockArrow shape, double data)
        {
            if (shape != null)
            {
                // Only HeadWidth changes, and BaseWidth keeps its current value.
                shape.HeadWidth = data;
            }
        }

        /// <summary>
        /// 用箭头头部形状的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithArrowHead2Data(ShapeArrowHead2 shape, double data)
        {
            if (shape != null)
            {
                // Sets BaseCurvePointPosition, the single value the ArrowHead2 item carries.
                shape.BaseCurvePointPosition = data;
            }
        }

        /// <summary>
        /// 用方块箭头的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithBlockArrowData(ShapeBlockArrow shape, BlockArrowData data)
        {
            if (shape != null && data != null)
            {
                // Both widths come from the same data object, and a null data object leaves both
                // unchanged.
                shape.HeadWidth = data.HeadWidth;
                shape.BaseWidth = data.BaseWidth;
            }
        }

        /// <summary>
        /// 用平面箭头的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithFlatArrowData(ShapeFlatArrow shape, FlatArrowData data)
        {
            if (shape != null && data != null)
            {
                // The two block-arrow widths plus HeadWidth2 are applied from one FlatArrowData.
                shape.HeadWidth = data.HeadWidth;
                shape.BaseWidth = data.BaseWidth;
                shape.HeadWidth2 = data.HeadWidth2;
            }
        }

        /// <summary>
        /// 用箭头标注的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithArrowCalloutData(ShapeArrowCallout shape, ArrowCalloutData data)
        {
            if (shape != null && data != null)
            {
                shape.HeadWidth = data.HeadWidth;
                shape.BaseWidth = data.BaseWidth;
                shape.TipPosition = data.TipPosition;
                shape.ArrowWidth = data.ArrowWidth;
                shape.ArrowLength = data.ArrowLength;
            }
        }

        /// <summary>
        /// 用方块的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithBlockData(ShapeBlock shape, BlockData data)
        {
            if (shape != null && data != null)
            {
                // CXInternal and CYInternal are written directly from BlockData onto the
                // ShapeBlock base.
                shape.CXInternal = data.CXInternal;
                shape.CYInternal = data.CYInternal;
            }
        }

        /// <summary>
        /// 用梯形的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithTrapezoidData(ShapeTrapezoid shape, TrapezoidData data)
        {
            if (shape != null && data != null)
            {
                // Trapezoid values are applied as a pair from one TrapezoidData.
                shape.PrimaryBasePosition = data.PrimaryBasePosition;
                shape.SecondaryBaseOffset = data.SecondaryBaseOffset;
            }
        }

        /// <summary>
        /// 用平行四边形的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithParallelogramData(ShapeParallelogram shape, ParallelogramData data)
        {
            if (shape != null && data != null)
            {
                // Shear direction and offset are applied as a pair from one ParallelogramData.
                shape.ShearDirection = data.ShearDirection;
                shape.SecondaryBaseOffset = data.SecondaryBaseOffset;
            }
        }

        /// <summary>
        /// 用L形的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateLShapeWithData(ShapeL shape, LShapeData data)
        {
            if (shape != null && data != null)
            {
                // Only Thickness is carried for the L shape.
                shape.Thickness = data.Thickness;
            }
        }

        /// <summary>
        /// 用T形的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateTShapeWithData(ShapeT shape, TShapeData data)
        {
            if (shape != null && data != null)
            {
                // Thickness and TPosition are applied together for the T shape.
                shape.Thickness = data.Thickness;
                shape.TPosition = data.TPosition;
            }
        }

        /// <summary>
        /// 用丝带的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateRibbonWithData(ShapeRibbon shape, RibbonData data)
        {
            if (shape != null && data != null)
            {
                // Only the tip size is carried for the ribbon.
                shape.RibbonTipSize = data.RibbonTipSize;
            }
        }

        /// <summary>
        /// 用若干点的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithPoints(ShapeLine shape, List<PointF> data)
        {
            if (shape != null && data != null)
            {
                // The list is cloned before SetData, so the shape receives the list
                // UtilData.ClonePoints returns instead of the caller's reference.
                List<PointF> newData = UtilData.ClonePoints(data);

                shape.SetData(newData);
            }
        }

        /// <summary>
        /// 用线性标注的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithLinearDimensionData(ShapeLinearDimension shape, LinearDimensionData data)
        {
            if (shape != null && data != null)
            {
                // Start and end are plain assignments, while the witness line is copied into the
                // shape's existing WitnessLine object.
                shape.StartAt = data.StartPoint;
                shape.EndAt = data.EndPoint;
                shape.WitnessLine.CopyFrom(data.WitnessLine);
            }
        }

        /// <summary>
        /// 用角度标注的数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        /// <param name="autoUpdateText">是否自动更新文字</param>
        public static void UpdateShapeWithAngularDimensionData(ShapeAngularDimension shape, AngularDimensionData data, bool autoUpdateText)
        {
            if (shape != null && data != null)
            {
                // SetData runs before AutoUpdateText, so any regenerated text is computed from the
                // new data. With autoUpdateText false, as in items from GetAngularDimensionData,
                // AutoUpdateText is not called.
                shape.SetData(data);

                if (autoUpdateText)
                {
                    ShapeAngularDimension.AutoUpdateText(shape);
                }
            }
        }

        /// <summary>
        /// 用引线数据更新图形
        /// </summary>
        /// <param name="shape">需更新的图形</param>
        /// <param name="data">用于更新的数据</param>
        public static void UpdateShapeWithLeaderLineData(ShapeLeaderLine shape, LeaderLineData data)
        {
            if (shape != null && data != null)
            {
                // All five values are assigned first, and UpdateTransientData runs once
                // afterwards, so it works from the complete new set rather than a partly updated
                // one.
                shape.StartPoint = data.StartPoint;
                shape.PointTo = data.PointTo;
                shape.Direction = data.Direction;
                shape.MidPointDistance = data.MidPointDistance;
                shape.AssociatedShape.Size = data.AssociatedShapeSize;

                shape.UpdateTransientData();
            }
        }

        /// <summary>
        /// 用圆角尺寸数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="cornerRadius"></param>
        public static void UpdateShapeWithCornerRadius(IShape shape, RectCornerRadiusData cornerRadius)
        {
            // Unlike most helpers, this one receives IShape and finds the class itself. A null
            // shape returns without change.
            if (shape == null)
            {
                return;
            }

            // Types that are not listed, and objects whose class does not match their ShapeType
            // (where as gives null), are left unchanged.
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.Rectangle:
                case ShapeType.Plaque:
                case ShapeType.CalloutRectBox:
                    {
                        ShapeRectangle sq = shape as ShapeRectangle;

                        if (sq != null)
                        {
                            // Single-radius types take only CornerRadius1. For data with
                            // CornerRadius1 = 5 and CornerRadius2 = 8 on a Plaque,
                            // RoundCornerRadius becomes 5 and the 8 is not used.
                            sq.RoundCornerRadius = cornerRadius.CornerRadius1;
                        }

                        break;
                    }
                case ShapeType.DiagonalRoundRectangle:
                    {
                        ShapeDiagonalRoundRectangle sq = shape as ShapeDiagonalRoundRectangle;

                        if (sq != null)
                        {
                            // Two-radius types take CornerRadius1 into RoundCornerRadius and
                            // CornerRadius2 into RoundCornerRadius2. With the same 5 and 8, those
                            // become 5 and 8.
                            sq.RoundCornerRadius = cornerRadius.CornerRadius1;
                            sq.RoundCornerRadius2 = cornerRadius.CornerRadius2;
                        }

                        break;
                    }
                case ShapeType.SameSideRoundRectangle:
                    {
                        ShapeSameSideRoundRectangle sq = shape as ShapeSameSideRoundRectangle;

                        if (sq != null)
                        {
                            sq.RoundCornerRadius = cornerRadius.CornerRadius1;
                            sq.RoundCornerRadius2 = cornerRadius.CornerRadius2;
                        }

                        break;
                    }
                case ShapeType.DiagonalSnipRectangle:
                    {
                        ShapeDiagonalSnipRectangle sq = shape as ShapeDiagonalSnipRectangle;

                        if (sq != null)
                        {
                            sq.RoundCornerRadius = cornerRadius.CornerRadius1;
                            sq.RoundCornerRadius2 = cornerRadius.CornerRadius2;
                        }

                        break;
                    }
                case ShapeType.SameSideSnipRectangle:
                    {
                        ShapeSameSideSnipRectangle sq = shape as ShapeSameSideSnipRectangle;

                        if (sq != null)
                        {
                            sq.RoundCornerRadius = cornerRadius.CornerRadius1;
                            sq.RoundCornerRadius2 = cornerRadius.CornerRadius2;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// 用BezierControlPoint更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithBezierControlPoint(ShapeCalloutBoxOvalCurve shape, PointF data)
        {
            // A null shape returns without change. Otherwise the point is assigned as given.
            if (shape == null)
            {
                return;
            }

            shape.BezierControlPoint = data;
        }

        /// <summary>
        /// 用BezierControlPoints更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithBezierControlPoints(IShape shape, List<PointF> data)
        {
            if (shape == null)
            {
                return;
            }

            // Both BezierCurve and CubicBezierCurve are accepted here, while
            // GetBezierControlPointsData reads only BezierCurve. Each class is tried separately
            // with as, and a mismatch leaves the shape unchanged.
            switch ((ShapeType)shape.Type)
            {
                case ShapeType.BezierCurve:
                    {
                        ShapeBezierCurve bc = shape as ShapeBezierCurve;

                        if (bc != null)
                        {
                            // The points are cloned before assignment, so the shape is given the
                            // list ClonePoints returns, not the caller's reference.
                            List<PointF> pts = UtilData.ClonePoints(data);
                            bc.BezierControlPoints = pts;
                        }

                        break;
                    }
                case ShapeType.CubicBezierCurve:
                    {
                        ShapeCubicBezierCurve bc = shape as ShapeCubicBezierCurve;

                        if (bc != null)
                        {
                            List<PointF> pts = UtilData.ClonePoints(data);
                            bc.BezierControlPoints = pts;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// 用正多边形起始点位置更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="xStartPosition"></param>
        public static void UpdateShapeWithXStartPosition(ShapeRegularPolygon shape, double xStartPosition)
        {
            if (shape != null)
            {
                // Start position is stored as given on the regular polygon.
                shape.XStartPosition = xStartPosition;
            }
        }

        /// <summary>
        /// 用小半径更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="minorRadius"></param>
        public static void UpdateShapeWithMinorRadius(ShapeStarPolygon shape, double minorRadius)
        {
            if (shape != null)
            {
                // Minor radius is stored as given on the star polygon.
                shape.MinorRadius = minorRadius;
            }
        }

        /// <summary>
        /// 用开始角与扫掠角数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithArcAngle(ShapeArc shape, ArcAngleData data)
        {
            if (shape != null)
            {
                // The start angle is written before the sweep angle.
                shape.StartAngle = data.StartAngle;
                shape.SweepAngle = data.SweepAngle;
            }
        }

        /// <summary>
        /// 用弧2数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithArc2Data(ShapeArc2 shape, Arc2Data data)
        {
            if (shape != null && data != null)
            {
                // Arc2 is set from its two end points and the distance of its mid point, the three
                // values GetArc2Data records.
                shape.StartingPoint = data.StartingPoint;
                shape.EndingPoint = data.EndingPoint;
                shape.MidPointDistance = data.MidPointDistance;
            }
        }

        /// <summary>
        /// 用弧形块的数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithBlockArcData(ShapeBlockArc shape, BlockArcData data)
        {
            if (shape != null)
            {
                // Passes the data object to ShapeBlockArc.UpdateShapeData, the counterpart of the
                // GetShapeData call in GetBlockArcData.
                shape.UpdateShapeData(data);
            }
        }

        /// <summary>
        /// 用弯管线数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithElbowLineData(ShapeElbowLine shape, ElbowLineData data)
        {
            if (shape != null)
            {
                // Passes the data object to ShapeElbowLine.UpdateShapeData, the counterpart of
                // GetShapeData in GetElbowLineData.
                shape.UpdateShapeData(data);
            }
        }

        /// <summary>
        /// 用刻度条的粗细更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="thickness"></param>
        public static void UpdateShapeWithScaleBarThickness(ShapeScaleBar shape, double thickness)
        {
            if (shape != null)
            {
                // Bar thickness is stored as given.
                shape.BarThickness = thickness;
            }
        }

        /// <summary>
        /// 用波浪线擦除数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithWavyLineData(IShape shape, WavyLineSettings data)
        {
            if (shape != null)
            {
                // The settings are copied into the shape's existing WavyLineSettings object, and
                // UpdateWavyLineResource is called only after the copy, so it sees the new values.
                shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(data);
                shape.UpdateWavyLineResource();
            }
        }

        /// <summary>
        /// 用锯齿矩形数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithJaggedRectData(ShapeJaggedRectangle shape, JaggedRectData data)
        {
            if (shape != null)
            {
                // The JaggedRectData goes to the shape's SetData as a whole.
                shape.SetData(data);
            }
        }

        /// <summary>
        /// 用圆角数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithRoundCornersData(IShape shape, RoundCornersSettings data)
        {
            if (shape != null)
            {
                // Copies into the existing RoundCorners settings, then calls
                // UpdateRoundCornerPoints after the copy so it reads the new settings.
                shape.StyleSettings.EffectSettings.RoundCorners.CopyFrom(data);
                shape.UpdateRoundCornerPoints();
            }
        }

        /// <summary>
        /// 用体育场数据更新图形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void UpdateShapeWithStadiumData(ShapeStadium shape, StadiumData data)
        {
            if (shape != null && data != null)
            {
                // ArcHeight from the data becomes the shape's ArcHeightRatio, the reverse of
                // GetStadiumData.
                shape.ArcHeightRatio = data.ArcHeight;
            }
        }
        #endregion
    }
}
