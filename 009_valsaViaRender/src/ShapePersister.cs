/*
 * Converts drawing shapes to and from XML nodes. SaveShape looks at a shape's Type value and
 * passes the node to a type-specific Save method. Most of those methods hand the node to
 * PersistCommon for the shared data, then append a Data child holding the shape's own attributes
 * and sub-elements. ReadShape reads the node's Type attribute, constructs the matching shape
 * class, runs the mirroring Read method and then calls UpdateResource. Each Save/Read pair must
 * agree on element and attribute names, because readers find values only by name and fall back to
 * defaults when a value is absent. Groups recurse through SaveShape and ReadShape for their
 * ChildShape elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    # region Shape Persistence

    /// <summary>
    /// Holder of static converters with no fields, so nothing carries over between calls and the
    /// Save and Read methods can be called in any order on any node.
    /// </summary>
    public class ShapePersister
    {
        /// <summary>
        /// Writes one shape into a node the caller supplies, choosing the layout by the shape's
        /// Type value. Each case converts data with "as", so a shape whose Type does not match its
        /// class becomes null, and the called Save method returns without writing anything. Types
        /// with no case fall through to default and leave the node untouched.
        /// </summary>
        public static void SaveShape(XmlNode node, IShape data)
        {
            // A null shape writes nothing, so the caller's node stays empty.
            if (data == null)
                return;

            // The case chosen here decides the element layout that is written. ReadShape must
            // choose the same layout from the name stored in the Type attribute, so adding a type
            // means adding a case in both switches.
            switch ((ShapeType)data.Type)
            {
                case ShapeType.Line:
                    SaveShapeLine(node, data as ShapeLine);
                    break;

                case ShapeType.ElbowLine:
                    SaveShapeElbowLine(node, data as ShapeElbowLine);
                    break;

                case ShapeType.Polygon:
                    SaveShapePolygon(node, data as ShapePolygon);
                    break;

                case ShapeType.SmoothPolygon:
                    SaveShapeSmoothPolygon(node, data as ShapeSmoothPolygon);
                    break;

                case ShapeType.Cloud:
                    SaveShapeCloud(node, data as ShapeCloud);
                    break;

                case ShapeType.Cross:
                    SaveShapeCross(node, data as ShapeCross);
                    break;

                case ShapeType.DiagonalStripe:
                    SaveShapeDiagonalStripe(node, data as ShapeDiagonalStripe);
                    break;

                case ShapeType.Trapezoid:
                    SaveShapeTrapezoid(node, data as ShapeTrapezoid);
                    break;

                case ShapeType.Parallelogram:
                    SaveShapeParallelogram(node, data as ShapeParallelogram);
                    break;

                case ShapeType.L:
                    SaveShapeL(node, data as ShapeL);
                    break;

                case ShapeType.T:
                    SaveShapeT(node, data as ShapeT);
                    break;

                case ShapeType.Ribbon:
                    SaveShapeRibbon(node, data as ShapeRibbon);
                    break;

                case ShapeType.SemiRibbon:
                    SaveShapeSemiRibbon(node, data as ShapeSemiRibbon);
                    break;

                case ShapeType.Rectangle:
                    SaveShapeRectangle(node, data as ShapeRectangle);
                    break;

                case ShapeType.DiagonalRect:
                    SaveShapeDiagonalRoundRectangle(node, data as ShapeDiagonalRoundRectangle);
                    break;

                case ShapeType.SameSideRoundRect:
                    SaveShapeSameSideRoundRectangle(node, data as ShapeSameSideRoundRectangle);
                    break;

                case ShapeType.DiagonalCornorSnipRect:
                    SaveShapeDiagonalSnipRectangle(node, data as ShapeDiagonalSnipRectangle);
                    break;

                case ShapeType.SameSideCornorSnipRect:
                    SaveShapeSameSideSnipRectangle(node, data as ShapeSameSideSnipRectangle);
                    break;

                case ShapeType.Plaque:
                    SaveShapePlaque(node, data as ShapePlaque);
                    break;

                case ShapeType.JaggedRect:
                    SaveShapeJaggedRect(node, data as ShapeJaggedRectangle);
                    break;

                case ShapeType.Oval:
                    SaveShapeOval(node, data as ShapeOval);
                    break;

                case ShapeType.Stadium:
                    SaveShapeStadium(node, data as ShapeStadium);
                    break;

                case ShapeType.SemiStadium:
                    SaveShapeSemiStadium(node, data as ShapeSemiStadium);
                    break;

                case ShapeType.Text:
                    SaveShapeText(node, data as ShapeText);
                    break;

                case ShapeType.Picture:
                    SaveShapeImage(node, data as ShapeImage);
                    break;

                case ShapeType.CalloutRectBox:
                    SaveShapeCalloutBoxRect(node, data as ShapeCalloutBoxRect);
                    break;

                case ShapeType.CalloutRoundRectBox:
                    SaveShapeCalloutBoxRoundRect(node, data as ShapeCalloutBoxRoundRect);
                    break;

                case ShapeType.CalloutOvalBox:
                    SaveShapeCalloutBoxOval(node, data as ShapeCalloutBoxOval);
                    break;

                case ShapeType.CalloutRectBoxLine:
                    SaveShapeCalloutBoxRectLine(node, data as ShapeCalloutBoxRectLine);
                    break;

                case ShapeType.CalloutRectBoxLine2:
                    SaveShapeCalloutBoxRectLine2(node, data as ShapeCalloutBoxRectLine2);
                    break;

                case ShapeType.CalloutRectBoxLine1Bar:
                    SaveShapeCalloutBoxRectLine1Bar(node, data as ShapeCalloutBoxRectLine1Bar);
                    break;

                case ShapeType.CalloutOvalBoxCurve:
                    SaveShapeCalloutBoxOvalCurve(node, data as ShapeCalloutBoxOvalCurve);
                    break;

                case ShapeType.CalloutOvalBoxLine:
                    SaveShapeCalloutBoxOvalLine(node, data as ShapeCalloutBoxOvalLine);
                    break;

                case ShapeType.CalloutOvalBoxLine2:
                    SaveShapeCalloutBoxOvalLine2(node, data as ShapeCalloutBoxOvalLine2);
                    break;

                case ShapeType.CalloutCloud:
                    SaveShapeCalloutCloud(node, data as ShapeCalloutCloud);
                    break;

                // Linear dimensions are written by PersistLinearDimension rather than by a method
                // of this class; ReadShape uses the matching reader there.
                case ShapeType.LinearDimension:
                    PersistLinearDimension.SaveShapeLinearDimension(node, data as ShapeLinearDimension);
                    break;

                case ShapeType.LeaderLine:
                    SaveShapeLeaderLine(node, data as ShapeLeaderLine);
                    break;

                case ShapeType.AngularDimension:
                    SaveShapeAngularDimension(node, data as ShapeAngularDimension);
                    break;

                case ShapeType.BezierCurve:
                    SaveShapeBezierCurve(node, data as ShapeBezierCurve);
                    break;

                case ShapeType.CubicBezierCurve:
                    SaveShapeCubicBezierCurve(node, data as ShapeCubicBezierCurve);
                    break;

                case ShapeType.CardinalSpline:
                    SaveShapeCardinalSpline(node, data as ShapeCardinalSpline);
                    break;

                case ShapeType.BlockArrow:
                    SaveShapeBlockArrow(node, data as ShapeBlockArrow);
                    break;

                case ShapeType.BlockArrowDouble:
                    SaveShapeBlockArrowDouble(node, data as ShapeBlockArrowDouble);
                    break;

                case ShapeType.BlockArrowL:
                    SaveShapeBlockArrowL(node, data as ShapeBlockArrowL);
                    break;

                case ShapeType.FlatArrow:
                    SaveShapeFlatArrow(node, data as ShapeFlatArrow);
                    break;

                case ShapeType.FlatArrow2:
                    SaveShapeFlatArrow2(node, data as ShapeFlatArrow2);
                    break;

                case ShapeType.PentagonArrow:
                    SaveShapePentagonArrow(node, data as ShapePentagonArrow);
                    break;

                case ShapeType.ChevronArrow:
                    SaveShapeChevronArrow(node, data as ShapeChevron);
                    break;

                case ShapeType.ArrowHead:
                    SaveShapeArrowHead(node, data as ShapeArrowHead);
                    break;

                case ShapeType.ArrowHead2:
                    SaveShapeArrowHead2(node, data as ShapeArrowHead2);
                    break;

                case ShapeType.ArrowCallout:
                    SaveShapeArrowCallout(node, data as ShapeArrowCallout);
                    break;

                // Notched arrows are written by SaveShapeBlockArrow, which accepts the shape as a
                // ShapeBlockArrow. That method writes the same Data attributes (Rotation,
                // ArrowHeadWidth, ArrowBaseWidth, ArrowDirection) and Box child that
                // ReadShapeNotchedArrow reads back.
                case ShapeType.NotchedArrow:
                    SaveShapeBlockArrow(node, data as ShapeNotchedArrow);
                    break;

                case ShapeType.Triangle:
                    SaveShapeTriangle(node, data as ShapeTriangle);
                    break;

                case ShapeType.Pentagon:
                    SaveShapePentagon(node, data as ShapePentagon);
                    break;

                // Diamond, Hexagon and Octagon share one layout. Pentagon has its own case because
                // it stores a Direction and no XStartPosition.
                case ShapeType.Diamond:
                case ShapeType.Hexagon:
                case ShapeType.Octagon:
                    SaveShapeRegularPolygon(node, data as ShapeRegularPolygon);
                    break;

                // All seven star sizes share one layout. The point count exists in the XML only
                // through the shape type, and ReadShape restores it by constructing the matching
                // ShapeStarNPolygon class.
                case ShapeType.Star8Polygon:
                case ShapeType.Star10Polygon:
                case ShapeType.Star12Polygon:
                case ShapeType.Star24Polygon:
                case ShapeType.Star32Polygon:
                case ShapeType.Star48Polygon:
                case ShapeType.Star64Polygon:
                    SaveShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Pie:
                    SaveShapePie(node, data as ShapePie);
                    break;

                case ShapeType.Arc:
                    SaveShapeArc(node, data as ShapeArc);
                    break;

                case ShapeType.Arc2:
                    SaveShapeArc2(node, data as ShapeArc2);
                    break;

                case ShapeType.BlockArc:
                    SaveShapeBlockArc(node, data as ShapeBlockArc);
                    break;

                case ShapeType.Chord:
                    SaveShapeChord(node, data as ShapeChord);
                    break;

                case ShapeType.ScaleBar:
                    SaveShapeScaleBar(node, data as ShapeScaleBar);
                    break;

                case ShapeType.RectangularPixelation:
                    SaveShapeRectangularPixelation(node, data as ShapeRectangularPixelation);
                    break;

                case ShapeType.OvalPixelation:
                    SaveShapeOvalPixelation(node, data as ShapeOvalPixelation);
                    break;

                case ShapeType.PolygonPixelation:
                    SaveShapePolygonPixelation(node, data as ShapePolygonPixelation);
                    break;

                case ShapeType.RectangularBlur:
                    SaveShapeRectangularBlur(node, data as ShapeRectangularBlur);
                    break;

                case ShapeType.OvalBlur:
                    SaveShapeOvalBlur(node, data as ShapeOvalBlur);
                    break;

                case ShapeType.PolygonBlur:
                    SaveShapePolygonBlur(node, data as ShapePolygonBlur);
                    break;

                case ShapeType.RectangularHighlighter:
                    SaveShapeRectangularHighlighter(node, data as ShapeRectangularHighlighter);
                    break;

                case ShapeType.PolygonHighlighter:
                    SaveShapePolygonHighlighter(node, data as ShapePolygonHighlighter);
                    break;

                // Groups recurse: SaveShapeGroup calls SaveShape again for each child.
                case ShapeType.Group:
                    SaveShapeGroup(node, data as ShapeGroup);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a new shape from a node written by SaveShape. The Type attribute picks the class,
        /// the class is constructed with its own defaults, and the matching Read method then
        /// overwrites whatever the node stores. An unrecognised type leaves data null, so the
        /// method returns null without calling UpdateResource.
        /// </summary>
        public static IShape ReadShape(XmlNode node)
        {
            // Stays null when no case matches, and that null is what the caller receives for an
            // unknown type.
            IShape data = null;
            if (node == null)
                return null;

            // A missing Type attribute is passed to the converter as an empty name. The converter
            // decides which ShapeType that becomes, and because the switch has no default, any
            // type without a case returns null.
            ShapeType type = NameTypeConverter.GetShapeTypeFromName(UtilXML.GetXMLAttrWithDefaultValue(node, "Type", ""));
            switch (type)
            {
                case ShapeType.Line:
                    data = new ShapeLine();
                    ReadShapeLine(node, data as ShapeLine);
                    break;

                case ShapeType.ElbowLine:
                    data = new ShapeElbowLine();
                    ReadShapeElbowLine(node, data as ShapeElbowLine);
                    break;

                case ShapeType.Polygon:
                    data = new ShapePolygon();
                    ReadShapePolygon(node, data as ShapePolygon);
                    break;

                case ShapeType.SmoothPolygon:
                    data = new ShapeSmoothPolygon();
                    ReadShapeSmoothPolygon(node, data as ShapeSmoothPolygon);
                    break;

                case ShapeType.Cloud:
                    data = new ShapeCloud();
                    ReadShapeCloud(node, data as ShapeCloud);
                    break;

                case ShapeType.Cross:
                    data = new ShapeCross();
                    ReadShapeCross(node, data as ShapeCross);
                    break;

                case ShapeType.DiagonalStripe:
                    data = new ShapeDiagonalStripe();
                    ReadShapeDiagonalStripe(node, data as ShapeDiagonalStripe);
                    break;

                case ShapeType.Trapezoid:
                    data = new ShapeTrapezoid();
                    ReadShapeTrapezoid(node, data as ShapeTrapezoid);
                    break;

                case ShapeType.Parallelogram:
                    data = new ShapeParallelogram();
                    ReadShapeParallelogram(node, data as ShapeParallelogram);
                    break;

                case ShapeType.L:
                    data = new ShapeL();
                    ReadShapeL(node, data as ShapeL);
                    break;

                case ShapeType.T:
                    data = new ShapeT();
                    ReadShapeT(node, data as ShapeT);
                    break;

                case ShapeType.Ribbon:
                    data = new ShapeRibbon();
                    ReadShapeRibbon(node, data as ShapeRibbon);
                    break;

                case ShapeType.SemiRibbon:
                    data = new ShapeSemiRibbon();
                    ReadShapeSemiRibbon(node, data as ShapeSemiRibbon);
                    break;

                case ShapeType.Rectangle:
                    data = new ShapeRectangle();
                    ReadShapeRectangle(node, data as ShapeRectangle);
                    break;

                case ShapeType.DiagonalRect:
                    data = new ShapeDiagonalRoundRectangle();
                    ReadShapeDiagonalRoundRectangle(node, data as ShapeDiagonalRoundRectangle);
                    break;

                case ShapeType.SameSideRoundRect:
                    data = new ShapeSameSideRoundRectangle();
                    ReadShapeSameSideRoundRectangle(node, data as ShapeSameSideRoundRectangle);
                    break;

                case ShapeType.DiagonalCornorSnipRect:
                    data = new ShapeDiagonalSnipRectangle();
                    ReadShapeDiagonalSnipRectangle(node, data as ShapeDiagonalSnipRectangle);
                    break;

                case ShapeType.SameSideCornorSnipRect:
                    data = new ShapeSameSideSnipRectangle();
                    ReadShapeSameSideSnipRectangle(node, data as ShapeSameSideSnipRectangle);
                    break;

                case ShapeType.Plaque:
                    data = new ShapePlaque();
                    ReadShapePlaque(node, data as ShapePlaque);
                    break;

                case ShapeType.JaggedRect:
                    data = new ShapeJaggedRectangle();
                    ReadShapeJaggedRect(node, data as ShapeJaggedRectangle);
                    break;

                case ShapeType.Oval:
                    data = new ShapeOval();
                    ReadShapeOval(node, data as ShapeOval);
                    break;

                case ShapeType.Stadium:
                    data = new ShapeStadium();
                    ReadShapeStadium(node, data as ShapeStadium);
                    break;

                case ShapeType.SemiStadium:
                    data = new ShapeSemiStadium();
                    ReadShapeSemiStadium(node, data as ShapeSemiStadium);
                    break;

                case ShapeType.Text:
                    data = new ShapeText();
                    ReadShapeText(node, data as ShapeText);
                    break;

                case ShapeType.Picture:
                    data = new ShapeImage();
                    ReadShapeImage(node, data as ShapeImage);
                    break;

                case ShapeType.CalloutRectBox:
                    data = new ShapeCalloutBoxRect();
                    ReadShapeCalloutBoxRect(node, data as ShapeCalloutBoxRect);
                    break;

                case ShapeType.CalloutRoundRectBox:
                    data = new ShapeCalloutBoxRoundRect();
                    ReadShapeCalloutBoxRoundRect(node, data as ShapeCalloutBoxRoundRect);
                    break;

                case ShapeType.CalloutOvalBox:
                    data = new ShapeCalloutBoxOval();
                    ReadShapeCalloutBoxOval(node, data as ShapeCalloutBoxOval);
                    break;

                case ShapeType.CalloutRectBoxLine:
                    data = new ShapeCalloutBoxRectLine();
                    ReadShapeCalloutBoxRectLine(node, data as ShapeCalloutBoxRectLine);
                    break;

                case ShapeType.CalloutRectBoxLine2:
                    data = new ShapeCalloutBoxRectLine2();
                    ReadShapeCalloutBoxRectLine2(node, data as ShapeCalloutBoxRectLine2);
                    break;

                case ShapeType.CalloutRectBoxLine1Bar:
                    data = new ShapeCalloutBoxRectLine1Bar();
                    ReadShapeCalloutBoxRectLine1Bar(node, data as ShapeCalloutBoxRectLine1Bar);
                    break;

                case ShapeType.CalloutOvalBoxCurve:
                    data = new ShapeCalloutBoxOvalCurve();
                    ReadShapeCalloutBoxOvalCurve(node, data as ShapeCalloutBoxOvalCurve);
                    break;

                case ShapeType.CalloutOvalBoxLine:
                    data = new ShapeCalloutBoxOvalLine();
                    ReadShapeCalloutBoxOvalLine(node, data as ShapeCalloutBoxOvalLine);
                    break;

                case ShapeType.CalloutOvalBoxLine2:
                    data = new ShapeCalloutBoxOvalLine2();
                    ReadShapeCalloutBoxOvalLine2(node, data as ShapeCalloutBoxOvalLine2);
                    break;

                case ShapeType.CalloutCloud:
                    data = new ShapeCalloutCloud();
                    ReadShapeCalloutCloud(node, data as ShapeCalloutCloud);
                    break;

                case ShapeType.LinearDimension:
                    data = new ShapeLinearDimension();
                    PersistLinearDimension.ReadShapeLinearDimension(node, data as ShapeLinearDimension);
                    break;

                case ShapeType.LeaderLine:
                    data = new ShapeLeaderLine();
                    ReadShapeLeaderLine(node, data as ShapeLeaderLine);
                    break;

                case ShapeType.AngularDimension:
                    data = new ShapeAngularDimension();
                    ReadShapeAngularDimension(node, data as ShapeAngularDimension);
                    break;

                case ShapeType.BezierCurve:
                    data = new ShapeBezierCurve();
                    ReadShapeBezierCurve(node, data as ShapeBezierCurve);
                    break;

                case ShapeType.CubicBezierCurve:
                    data = new ShapeCubicBezierCurve();
                    ReadShapeCubicBezierCurve(node, data as ShapeCubicBezierCurve);
                    break;

                case ShapeType.CardinalSpline:
                    data = new ShapeCardinalSpline();
                    ReadShapeCardinalSpline(node, data as ShapeCardinalSpline);
                    break;

                case ShapeType.BlockArrow:
                    data = new ShapeBlockArrow();
                    ReadShapeBlockArrow(node, data as ShapeBlockArrow);
                    break;

                case ShapeType.BlockArrowDouble:
                    data = new ShapeBlockArrowDouble();
                    ReadShapeBlockArrowDouble(node, data as ShapeBlockArrowDouble);
                    break;

                case ShapeType.BlockArrowL:
                    data = new ShapeBlockArrowL();
                    ReadShapeBlockArrowL(node, data as ShapeBlockArrowL);
                    break;

                case ShapeType.FlatArrow:
                    data = new ShapeFlatArrow();
                    ReadShapeFlatArrow(node, data as ShapeFlatArrow);
                    break;

                case ShapeType.FlatArrow2:
                    data = new ShapeFlatArrow2();
                    ReadShapeFlatArrow2(node, data as ShapeFlatArrow2);
                    break;

                case ShapeType.PentagonArrow:
                    data = new ShapePentagonArrow();
                    ReadShapePentagonArrow(node, data as ShapePentagonArrow);
                    break;

                case ShapeType.ChevronArrow:
                    data = new ShapeChevron();
                    ReadShapeChevron(node, data as ShapeChevron);
                    break;

                case ShapeType.ArrowHead:
                    data = new ShapeArrowHead();
                    ReadShapeArrowHead(node, data as ShapeArrowHead);
                    break;

                case ShapeType.ArrowHead2:
                    data = new ShapeArrowHead2();
                    ReadShapeArrowHead2(node, data as ShapeArrowHead2);
                    break;

                case ShapeType.ArrowCallout:
                    data = new ShapeArrowCallout();
                    ReadShapeArrowCallout(node, data as ShapeArrowCallout);
                    break;

                case ShapeType.NotchedArrow:
                    data = new ShapeNotchedArrow();
                    ReadShapeNotchedArrow(node, data as ShapeNotchedArrow);
                    break;

                case ShapeType.Triangle:
                    data = new ShapeTriangle();
                    ReadShapeTriangle(node, data as ShapeTriangle);
                    break;

                // Diamond, Hexagon and Octagon each get their own class but share
                // ReadShapeRegularPolygon, so the constructed class, not the stored data, decides
                // the number of sides.
                case ShapeType.Diamond:
                    data = new ShapeDiamond();
                    ReadShapeRegularPolygon(node, data as ShapeRegularPolygon);
                    break;

                case ShapeType.Pentagon:
                    data = new ShapePentagon();
                    ReadShapePentagon(node, data as ShapePentagon);
                    break;

                case ShapeType.Hexagon:
                    data = new ShapeHexagon();
                    ReadShapeRegularPolygon(node, data as ShapeRegularPolygon);
                    break;

                case ShapeType.Octagon:
                    data = new ShapeOctagon();
                    ReadShapeRegularPolygon(node, data as ShapeRegularPolygon);
                    break;

                // Each star variant constructs its own class and then uses the shared
                // ReadShapeStarPolygon, mirroring the shared case in SaveShape.
                case ShapeType.Star8Polygon:
                    data = new ShapeStar8Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star10Polygon:
                    data = new ShapeStar10Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star12Polygon:
                    data = new ShapeStar12Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star24Polygon:
                    data = new ShapeStar24Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star32Polygon:
                    data = new ShapeStar32Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star48Polygon:
                    data = new ShapeStar48Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Star64Polygon:
                    data = new ShapeStar64Polygon();
                    ReadShapeStarPolygon(node, data as ShapeStarPolygon);
                    break;

                case ShapeType.Pie:
                    data = new ShapePie();
                    ReadShapePie(node, data as ShapePie);
                    break;

                case ShapeType.Arc:
                    data = new ShapeArc();
                    ReadShapeArc(node, data as ShapeArc);
                    break;

                case ShapeType.Arc2:
                    data = new ShapeArc2();
                    ReadShapeArc2(node, data as ShapeArc2);
                    break;

                case ShapeType.BlockArc:
                    data = new ShapeBlockArc();
                    ReadShapeBlockArc(node, data as ShapeBlockArc);
                    break;

                case ShapeType.Chord:
                    data = new ShapeChord();
                    ReadShapeChord(node, data as ShapeChord);
                    break;

                case ShapeType.ScaleBar:
                    data = new ShapeScaleBar();
                    ReadShapeScaleBar(node, data as ShapeScaleBar);
                    break;

                case ShapeType.RectangularPixelation:
                    data = new ShapeRectangularPixelation();
                    ReadShapeRectangularPixelation(node, data as ShapeRectangularPixelation);
                    break;

                case ShapeType.OvalPixelation:
                    data = new ShapeOvalPixelation();
                    ReadShapeOvalPixelation(node, data as ShapeOvalPixelation);
                    break;

                case ShapeType.PolygonPixelation:
                    data = new ShapePolygonPixelation();
                    ReadShapePolygonPixelation(node, data as ShapePolygonPixelation);
                    break;

                case ShapeType.RectangularBlur:
                    data = new ShapeRectangularBlur();
                    ReadShapeRectangularBlur(node, data as ShapeRectangularBlur);
                    break;

                case ShapeType.OvalBlur:
                    data = new ShapeOvalBlur();
                    ReadShapeOvalBlur(node, data as ShapeOvalBlur);
                    break;

                case ShapeType.PolygonBlur:
                    data = new ShapePolygonBlur();
                    ReadShapePolygonBlur(node, data as ShapePolygonBlur);
                    break;

                case ShapeType.RectangularHighlighter:
                    data = new ShapeRectangularHighlighter();
                    ReadShapeRectangularHighlighter(node, data as ShapeRectangularHighlighter);
                    break;

                case ShapeType.PolygonHighlighter:
                    data = new ShapePolygonHighlighter();
                    ReadShapePolygonHighlighter(node, data as ShapePolygonHighlighter);
                    break;

                // ReadShapeGroup calls ReadShape for each child, so every child is fully built,
                // including its own UpdateResource call, before it is added to the group.
                case ShapeType.Group:
                    data = new ShapeGroup();
                    ReadShapeGroup(node, data as ShapeGroup);
                    break;
            }

            // Runs after all properties are assigned, so resources are built from the loaded
            // values rather than from the constructor defaults.
            if (data != null)
                data.UpdateResource();

            return data;
        }


        /// <summary>
        /// Save Shape
        /// </summary>
        public static void SaveShapeLine(XmlNode node, ShapeLine data)
        {
            // Writes the common data first, then a Data child holding a Rotation attribute and a
            // Points list; ReadShapeLine expects exactly this nesting. A null node or shape writes
            // nothing.
            if (node == null || data == null)
                return;

            // Receives the shape node itself. The type-specific fields go into the Data child that
            // is appended after it.
            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            // Stored as an attribute of Data; the reader falls back to 0.0 when it is absent.
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            // Points get their own child element so PersistCommon can write any number of them.
            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads the layout written by SaveShapeLine. The common data is restored even when there
        /// is no Data child, and in that case Rotation and Points keep the values the new ShapeLine
        /// was constructed with.
        /// </summary>
        public static void ReadShapeLine(XmlNode node, ShapeLine data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            // Readers locate Data by name. A node without it still yields a shape carrying only
            // its common data.
            if (dataNode != null)
            {
                // The default means a file without a Rotation attribute loads with rotation 0.0.
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                // A fresh list is filled and then assigned as a whole, so the shape receives all
                // points through the Points setter in one step.
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeElbowLine(XmlNode node, ShapeElbowLine data)
        {
            // Writes the shape's ElbowLineData into Data: the elbow type as a name, the mid-point
            // position as a number, and two end points as Point1 and Point2 children.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            ElbowLineData dataNode = data.ElbowLineData;
            // This is the Data element; ReadShapeElbowLine looks it up by that name.
            XmlNode rectangleNode = UtilXML.AppendChildNode(node, "Data");

            // The enum is stored by name through NameTypeConverter, and the reader converts it
            // back with GetElbowLineTypeByName, so both converters must know the same names.
            string elbowLineType = NameTypeConverter.GetElbowLineTypeName(dataNode.ElbowType);
            UtilXML.SaveXMLAttrValue(rectangleNode, "ElbowLineType", elbowLineType);
            UtilXML.SaveXMLAttrValue(rectangleNode, "MidPointPosition", dataNode.MidPointPosition);

            XmlNode pointNode;
            pointNode = UtilXML.AppendChildNode(rectangleNode, "Point1");
            PersistCommon.SavePoint(pointNode, dataNode.Point1);

            pointNode = UtilXML.AppendChildNode(rectangleNode, "Point2");
            PersistCommon.SavePoint(pointNode, dataNode.Point2);
        }

        /// <summary>
        /// Rebuilds the elbow line into a separate ElbowLineData and hands it to UpdateShapeData at
        /// the end, so the shape receives all four values in one call. When there is no Data child,
        /// UpdateShapeData is not called and the shape keeps its constructor state.
        /// </summary>
        public static void ReadShapeElbowLine(XmlNode node, ShapeElbowLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode rectangleNode;
            // Created before the Data check but used only inside it. Any field not set below keeps
            // the ElbowLineData default.
            ElbowLineData dataNode = new ElbowLineData();
            rectangleNode = node.SelectSingleNode("Data");
            if (rectangleNode != null)
            {
                string type = UtilXML.GetXMLAttrWithDefaultValue(rectangleNode, "ElbowLineType", "");
                // A missing ElbowLineType is converted from an empty name.
                dataNode.ElbowType = NameTypeConverter.GetElbowLineTypeByName(type);
                // A missing MidPointPosition falls back to 0.5.
                dataNode.MidPointPosition = UtilXML.GetXMLAttrWithDefaultValue(rectangleNode, "MidPointPosition", 0.5);

                XmlNode pointNode;
                pointNode = rectangleNode.SelectSingleNode("Point1");
                dataNode.Point1 = PersistCommon.ReadPoint(pointNode);

                pointNode = rectangleNode.SelectSingleNode("Point2");
                dataNode.Point2 = PersistCommon.ReadPoint(pointNode);

                // Must stay after both points are read; an earlier call would pass the points as a
                // fresh ElbowLineData holds them.
                data.UpdateShapeData(dataNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapePolygon(XmlNode node, ShapePolygon data)
        {
            // Uses the same layout as SaveShapeLine: common data, then a Data child with Rotation
            // and a Points list.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Mirror of SaveShapePolygon. Without a Data child, only the common data is applied.
        /// </summary>
        public static void ReadShapePolygon(XmlNode node, ShapePolygon data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                // A new list is filled by ReadPoints and then assigned through the Points setter.
                // When there is no Points child, ReadPoints is given a null node.
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;
            }
        }


        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeSmoothPolygon(XmlNode node, ShapeSmoothPolygon data)
        {
            // Writes the same Rotation-plus-Points layout as the plain polygon, so only the shape
            // type tells the two apart on load.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads the Rotation-plus-Points layout back into a smooth polygon. Without a Data child,
        /// only the common data is applied.
        /// </summary>
        public static void ReadShapeSmoothPolygon(XmlNode node, ShapeSmoothPolygon data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeCloud(XmlNode node, ShapeCloud data)
        {
            // Writes Rotation, the flip state as a name, and the Extent rectangle inside Data.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            // The flip state is saved by name so ReadShapeCloud can map it back with
            // GetFlipResultByName.
            string flipResult = NameTypeConverter.GetFlipResultName(data.CurrentFlip);
            UtilXML.SaveXMLAttrValue(dataNode, "CurrentFlip", flipResult);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads Rotation, CurrentFlip and Extent back. A missing CurrentFlip is converted from an
        /// empty name, and the converter decides the resulting value.
        /// </summary>
        public static void ReadShapeCloud(XmlNode node, ShapeCloud data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                string flipValue = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CurrentFlip", string.Empty);
                data.CurrentFlip = NameTypeConverter.GetFlipResultByName(flipValue);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                // SelectSingleNode returns null when there is no Extent child, and that null is
                // what ReadExtent receives.
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeCross(XmlNode node, ShapeCross data)
        {
            // Writes Rotation and the two inner sizes CXInternal and CYInternal, then the outline
            // rectangle under a Box child rather than Extent.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "CXInternal", data.CXInternal);
            UtilXML.SaveXMLAttrValue(dataNode, "CYInternal", data.CYInternal);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the cross back. Missing CXInternal or CYInternal values each fall back to
        /// Constants.DefaultInternalSize, and the rectangle comes from Box, matching the saver.
        /// </summary>
        public static void ReadShapeCross(XmlNode node, ShapeCross data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.CXInternal = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CXInternal", Constants.DefaultInternalSize);
                data.CYInternal = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CYInternal", Constants.DefaultInternalSize);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeDiagonalStripe(XmlNode node, ShapeDiagonalStripe data)
        {
            // Writes Rotation, CXInternal, the corner as a name and the Box rectangle.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "CXInternal", data.CXInternal);

            // The corner enum goes through GetRectCornerName, the same converter SaveShapeL uses.
            string corner = NameTypeConverter.GetRectCornerName(data.Corner);
            // The attribute name CornorPosition must match ReadShapeDiagonalStripe and ReadShapeL
            // exactly, or the corner is lost on load.
            UtilXML.SaveXMLAttrValue(dataNode, "CornorPosition", corner);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the stripe back. CXInternal falls back to Constants.DefaultInternalSize, and the
        /// corner falls back to whatever GetRectCornerByName returns for an empty name.
        /// </summary>
        public static void ReadShapeDiagonalStripe(XmlNode node, ShapeDiagonalStripe data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.CXInternal = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CXInternal", Constants.DefaultInternalSize);

                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CornorPosition", string.Empty);
                data.Corner = NameTypeConverter.GetRectCornerByName(type);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeTrapezoid(XmlNode node, ShapeTrapezoid data)
        {
            // Writes Rotation, the primary base position as a name, the secondary base offset as a
            // number, and the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            // The position enum is stored by name; ShapeT uses the same attribute name and
            // converter.
            string type = NameTypeConverter.GetPrimaryBasePositionName(data.PrimaryBasePosition);
            UtilXML.SaveXMLAttrValue(dataNode, "PrimaryBasePosition", type);
            UtilXML.SaveXMLAttrValue(dataNode, "SecondaryBaseOffset", data.SecondaryBaseOffset);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the trapezoid. A missing SecondaryBaseOffset becomes 0.0, and a missing
        /// PrimaryBasePosition is converted from an empty name.
        /// </summary>
        public static void ReadShapeTrapezoid(XmlNode node, ShapeTrapezoid data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                string primaryBasePosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "PrimaryBasePosition", "");
                data.PrimaryBasePosition = NameTypeConverter.GetPrimaryBasePositionByName(primaryBasePosition);

                data.SecondaryBaseOffset = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "SecondaryBaseOffset", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeParallelogram(XmlNode node, ShapeParallelogram data)
        {
            // Follows the trapezoid's pattern with ShearDirection in place of PrimaryBasePosition,
            // and reuses the SecondaryBaseOffset attribute name.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            // The shear direction is stored by name through GetShearDirectionName.
            string shearDirection = NameTypeConverter.GetShearDirectionName(data.ShearDirection);
            UtilXML.SaveXMLAttrValue(dataNode, "ShearDirection", shearDirection);
            UtilXML.SaveXMLAttrValue(dataNode, "SecondaryBaseOffset", data.SecondaryBaseOffset);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the parallelogram. ShearDirection is converted back by name, and
        /// SecondaryBaseOffset defaults to 0.0.
        /// </summary>
        public static void ReadShapeParallelogram(XmlNode node, ShapeParallelogram data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                string shearDirection = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ShearDirection", "");
                data.ShearDirection = NameTypeConverter.GetShearDirectionByName(shearDirection);

                data.SecondaryBaseOffset = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "SecondaryBaseOffset", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeL(XmlNode node, ShapeL data)
        {
            // Writes Rotation, the corner under the CornorPosition attribute it shares with the
            // diagonal stripe, Thickness, and the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            string type = NameTypeConverter.GetRectCornerName(data.Corner);
            UtilXML.SaveXMLAttrValue(dataNode, "CornorPosition", type);

            UtilXML.SaveXMLAttrValue(dataNode, "Thickness", data.Thickness);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the L shape. A missing Thickness becomes 20.0, and the corner comes from
        /// CornorPosition.
        /// </summary>
        public static void ReadShapeL(XmlNode node, ShapeL data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "CornorPosition", string.Empty);
                data.Corner = NameTypeConverter.GetRectCornerByName(type);

                data.Thickness = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Thickness", 20.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeT(XmlNode node, ShapeT data)
        {
            // Writes Rotation, the primary base position by name, Thickness and TPosition, then
            // the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            string type = NameTypeConverter.GetPrimaryBasePositionName(data.PrimaryBasePosition);
            UtilXML.SaveXMLAttrValue(dataNode, "PrimaryBasePosition", type);

            UtilXML.SaveXMLAttrValue(dataNode, "Thickness", data.Thickness);
            UtilXML.SaveXMLAttrValue(dataNode, "TPosition", data.TPosition);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the T shape. Thickness defaults to 20.0 as in the L shape, and TPosition defaults
        /// to 0.5.
        /// </summary>
        public static void ReadShapeT(XmlNode node, ShapeT data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "PrimaryBasePosition", string.Empty);
                data.PrimaryBasePosition = NameTypeConverter.GetPrimaryBasePositionByName(type);

                data.Thickness = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Thickness", 20.0);
                data.TPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TPosition", 0.5);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeRibbon(XmlNode node, ShapeRibbon data)
        {
            // Writes Rotation and RibbonTipSize, then the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "RibbonTipSize", data.RibbonTipSize);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads Rotation and RibbonTipSize, each defaulting to 0.0, then the Box.
        /// </summary>
        public static void ReadShapeRibbon(XmlNode node, ShapeRibbon data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.RibbonTipSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RibbonTipSize", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeSemiRibbon(XmlNode node, ShapeSemiRibbon data)
        {
            // Writes the ribbon's fields plus a horizontal Direction stored by name.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "RibbonTipSize", data.RibbonTipSize);

            string orientation = NameTypeConverter.GetHorizontalDirectionName(data.Direction);
            UtilXML.SaveXMLAttrValue(dataNode, "Direction", orientation);

            // box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the semi-ribbon. Direction is converted with GetHorizontalDirectionByName, the
        /// same converter the semi-stadium uses.
        /// </summary>
        public static void ReadShapeSemiRibbon(XmlNode node, ShapeSemiRibbon data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.RibbonTipSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RibbonTipSize", 0.0);

                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Direction", string.Empty);
                data.Direction = NameTypeConverter.GetHorizontalDirectionByName(type);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapeRectangle(XmlNode node, ShapeRectangle data)
        {
            // Writes the rounding flag, the corner radius, Rotation and the Extent rectangle.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            // IsRounded is stored under the name IsRoundCorner; ReadShapeRectangle and four
            // callout readers look it up under that name.
            UtilXML.SaveXMLAttrValue(dataNode, "IsRoundCorner", data.IsRounded);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the rectangle. IsRoundCorner defaults to false and RoundCornerRadius to 0.0, so a
        /// node without them loads with IsRounded false and radius 0.0.
        /// </summary>
        public static void ReadShapeRectangle(XmlNode node, ShapeRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.IsRounded = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "IsRoundCorner", false);
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapeDiagonalRoundRectangle(XmlNode node, ShapeDiagonalRoundRectangle data)
        {
            // Writes two radii, RoundCornerRadius and RoundCornerRadius2, plus Rotation and
            // Extent. The three other two-radius rectangles below use the same four-field layout.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius2", data.RoundCornerRadius2);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads both radii, each defaulting to 0.0, then Rotation and Extent.
        /// </summary>
        public static void ReadShapeDiagonalRoundRectangle(XmlNode node, ShapeDiagonalRoundRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.RoundCornerRadius2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius2", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapeSameSideRoundRectangle(XmlNode node, ShapeSameSideRoundRectangle data)
        {
            // Uses the same layout as the diagonal round rectangle, so the shape type alone tells
            // them apart.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius2", data.RoundCornerRadius2);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads both radii, Rotation and Extent; which corners the two radii apply to is left to
        /// the shape class.
        /// </summary>
        public static void ReadShapeSameSideRoundRectangle(XmlNode node, ShapeSameSideRoundRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.RoundCornerRadius2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius2", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapeDiagonalSnipRectangle(XmlNode node, ShapeDiagonalSnipRectangle data)
        {
            // Another two-radius layout. The snip rectangles store their corner sizes under the
            // RoundCornerRadius attribute names as well.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius2", data.RoundCornerRadius2);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the two corner sizes from RoundCornerRadius and RoundCornerRadius2, each
        /// defaulting to 0.0.
        /// </summary>
        public static void ReadShapeDiagonalSnipRectangle(XmlNode node, ShapeDiagonalSnipRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.RoundCornerRadius2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius2", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapeSameSideSnipRectangle(XmlNode node, ShapeSameSideSnipRectangle data)
        {
            // The XML is identical to the other three two-radius variants.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius2", data.RoundCornerRadius2);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the two-radius layout. Without a Data child, only the common data is applied.
        /// </summary>
        public static void ReadShapeSameSideSnipRectangle(XmlNode node, ShapeSameSideSnipRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.RoundCornerRadius2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius2", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangle properties to the Element
        /// </summary>
        public static void SaveShapePlaque(XmlNode node, ShapePlaque data)
        {
            // A single-radius layout: RoundCornerRadius, Rotation and Extent, with no
            // IsRoundCorner flag.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the plaque's radius (default 0.0), Rotation and Extent.
        /// </summary>
        public static void ReadShapePlaque(XmlNode node, ShapePlaque data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }


        /// <summary>
        /// Save shape Jagged rect properties to the Element
        /// </summary>
        public static void SaveShapeJaggedRect(XmlNode node, ShapeJaggedRectangle data)
        {
            // Writes Rotation, the jagged grid through PersistCommon, and the body rectangle.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            // The grid goes into a JaggedRectData child. On load it is read into the
            // JaggedRectData object the shape already holds, not assigned.
            XmlNode gridNode = UtilXML.AppendChildNode(dataNode, "JaggedRectData");
            PersistCommon.SaveJaggedRectData(gridNode, data.JaggedRectData);

            // BodyBox is stored under the element name Extent, not Box, and the reader looks for
            // Extent.
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.BodyBox);
        }

        /// <summary>
        /// Reads the jagged rectangle. Unlike most readers, it does not assign the grid:
        /// ReadJaggedRectData writes into the object that data.JaggedRectData already holds, so the
        /// reader depends on that object being present on a new ShapeJaggedRectangle.
        /// </summary>
        public static void ReadShapeJaggedRect(XmlNode node, ShapeJaggedRectangle data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode jaggedRectNode = dataNode.SelectSingleNode("JaggedRectData");
                PersistCommon.ReadJaggedRectData(jaggedRectNode, data.JaggedRectData);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                // Loaded into BodyBox, mirroring the saver's use of BodyBox under the Extent name.
                data.BodyBox = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeOval(XmlNode node, ShapeOval data)
        {
            // Writes Rotation and the Extent rectangle only.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads Rotation (default 0.0) and Extent for the oval.
        /// </summary>
        public static void ReadShapeOval(XmlNode node, ShapeOval data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape stadium  properties to the Element
        /// </summary>
        public static void SaveShapeStadium(XmlNode node, ShapeStadium data)
        {
            // Writes Rotation, ArcHeightRatio and Extent.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArcHeightRatio", data.ArcHeightRatio);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the stadium. A missing ArcHeightRatio defaults to 1.0, unlike most numeric
        /// attributes here, which fall back to 0.0.
        /// </summary>
        public static void ReadShapeStadium(XmlNode node, ShapeStadium data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.ArcHeightRatio = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArcHeightRatio", 1.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape semiStadium properties to the Element
        /// </summary>
        public static void SaveShapeSemiStadium(XmlNode node, ShapeSemiStadium data)
        {
            // Writes the stadium layout plus a horizontal Direction stored by name.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArcHeightRatio", data.ArcHeightRatio);

            string orientation = NameTypeConverter.GetHorizontalDirectionName(data.Direction);
            UtilXML.SaveXMLAttrValue(dataNode, "Direction", orientation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the semi-stadium. ArcHeightRatio defaults to 1.0, and Direction is converted from
        /// its stored name.
        /// </summary>
        public static void ReadShapeSemiStadium(XmlNode node, ShapeSemiStadium data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.ArcHeightRatio = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArcHeightRatio", 1.0);

                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Direction", string.Empty);
                data.Direction = NameTypeConverter.GetHorizontalDirectionByName(type);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape Callout properties to the Element
        /// </summary>
        public static void SaveShapeCalloutBoxRect(XmlNode node, ShapeCalloutBoxRect data)
        {
            // Writes a rectangular callout: the rounding flag and radius, Rotation, the tip size
            // and position, the body rectangle under Box, and the tip point under Tip.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "IsRoundCorner", data.IsRounded);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            // TipBaseSize is stored under the name TipSize; all three tip-sized callout readers
            // use that name.
            UtilXML.SaveXMLAttrValue(dataNode, "TipSize", data.TipBaseSize);
            UtilXML.SaveXMLAttrValue(dataNode, "TipBasePosition", data.TipBasePosition);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);
        }

        /// <summary>
        /// Reads the rectangular callout. Absent TipSize and TipBasePosition values fall back to
        /// -20.0 and -1.0, and the shape class receives those negative values unchanged.
        /// </summary>
        public static void ReadShapeCalloutBoxRect(XmlNode node, ShapeCalloutBoxRect data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.IsRounded = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "IsRoundCorner", false);
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.TipBaseSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipSize", -20.0);
                data.TipBasePosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipBasePosition", -1.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                // SelectSingleNode returns null when there is no Tip child, and that null is what
                // ReadPoint receives.
                data.Tip = PersistCommon.ReadPoint(tipNode);
            }
        }

        /// <summary>
        /// Writes the same attributes and children as the rectangular callout box.
        /// </summary>
        public static void SaveShapeCalloutBoxRoundRect(XmlNode node, ShapeCalloutBoxRoundRect data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "IsRoundCorner", data.IsRounded);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "TipSize", data.TipBaseSize);
            UtilXML.SaveXMLAttrValue(dataNode, "TipBasePosition", data.TipBasePosition);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);
        }

        /// <summary>
        /// Reads the same fields as ReadShapeCalloutBoxRect but assigns TipBasePosition before
        /// TipBaseSize, the reverse of that reader's order.
        /// </summary>
        public static void ReadShapeCalloutBoxRoundRect(XmlNode node, ShapeCalloutBoxRoundRect data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.IsRounded = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "IsRoundCorner", false);
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.TipBasePosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipBasePosition", -1.0);
                data.TipBaseSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipSize", -20.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);
            }
        }
        /// <summary>
        /// Writes an oval callout: Rotation, the tip size, the tip's cone angle, Box and Tip. There
        /// is no rounding flag.
        /// </summary>
        public static void SaveShapeCalloutBoxOval(XmlNode node, ShapeCalloutBoxOval data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "TipSize", data.TipBaseSize);
            // ConeAngleForTipBase is stored under the name TipBaseConeAngle.
            UtilXML.SaveXMLAttrValue(dataNode, "TipBaseConeAngle", data.ConeAngleForTipBase);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);
        }

        /// <summary>
        /// Reads the oval callout. TipSize defaults to -20.0 and TipBaseConeAngle to -1.0.
        /// </summary>
        public static void ReadShapeCalloutBoxOval(XmlNode node, ShapeCalloutBoxOval data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.TipBaseSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipSize", -20.0);
                data.ConeAngleForTipBase = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "TipBaseConeAngle", -1.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);
            }
        }

        /// <summary>
        /// Writes a callout joined to its tip by a line: the rounding flag and radius, Rotation,
        /// HasBorder, Box, Tip, and the box base point under BasePoint.
        /// </summary>
        public static void SaveShapeCalloutBoxRectLine(XmlNode node, ShapeCalloutBoxRectLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "IsRoundCorner", data.IsRounded);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "HasBorder", data.HasBorder);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);

            // The base point is written by PersistCommon.SaveBasePoint and read back with
            // ReadBasePoint into a separate object.
            XmlNode BoxBasePointNode = UtilXML.AppendChildNode(dataNode, "BasePoint");
            PersistCommon.SaveBasePoint(BoxBasePointNode, data.BoxBasePoint);
        }

        /// <summary>
        /// Reads the line callout. HasBorder defaults to true when absent, and the other defaults
        /// match the rectangular callout.
        /// </summary>
        public static void ReadShapeCalloutBoxRectLine(XmlNode node, ShapeCalloutBoxRectLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.IsRounded = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "IsRoundCorner", false);
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HasBorder = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "HasBorder", true);


                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);

                XmlNode BoxBasePointNode = dataNode.SelectSingleNode("BasePoint");
                BoxBasePoint quadLineBoxBasePoint = PersistCommon.ReadBasePoint(BoxBasePointNode);
                // The loaded values go into the shape's existing BoxBasePoint through CopyFrom, so
                // the shape keeps the same BoxBasePoint object.
                data.BoxBasePoint.CopyFrom(quadLineBoxBasePoint);
            }
        }

        /// <summary>
        /// Writes the line callout's fields plus an extra MidPoint child, placed between Tip and
        /// BasePoint.
        /// </summary>
        public static void SaveShapeCalloutBoxRectLine2(XmlNode node, ShapeCalloutBoxRectLine2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "IsRoundCorner", data.IsRounded);
            UtilXML.SaveXMLAttrValue(dataNode, "RoundCornerRadius", data.RoundCornerRadius);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "HasBorder", data.HasBorder);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);

            XmlNode midPointNode= UtilXML.AppendChildNode(dataNode, "MidPoint");
            PersistCommon.SavePoint(midPointNode, data.MidPoint);

            XmlNode BoxBasePointNode = UtilXML.AppendChildNode(dataNode, "BasePoint");
            PersistCommon.SaveBasePoint(BoxBasePointNode, data.BoxBasePoint);
        }

        /// <summary>
        /// Reads the two-segment line callout. MidPoint is read the same way as Tip, and the base
        /// point is taken over through CopyFrom.
        /// </summary>
        public static void ReadShapeCalloutBoxRectLine2(XmlNode node, ShapeCalloutBoxRectLine2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.IsRounded = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "IsRoundCorner", false);
                data.RoundCornerRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "RoundCornerRadius", 0.0);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HasBorder = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "HasBorder", true);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);

                XmlNode midPointNode = dataNode.SelectSingleNode("MidPoint");
                data.MidPoint = PersistCommon.ReadPoint(midPointNode);

                XmlNode BoxBasePointNode = dataNode.SelectSingleNode("BasePoint");
                BoxBasePoint quadLine2BoxBasePoint = PersistCommon.ReadBasePoint(BoxBasePointNode);
                data.BoxBasePoint.CopyFrom(quadLine2BoxBasePoint);
            }
        }

        /// <summary>
        /// Writes the bar callout: BaseBarPosition as a number, the bar orientation by name,
        /// Rotation, Box, Tip and BasePoint.
        /// </summary>
        public static void SaveShapeCalloutBoxRectLine1Bar(XmlNode node, ShapeCalloutBoxRectLine1Bar data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "BaseBarPosition", data.BaseBarPosition);
            // The orientation is stored by name through GetLineOrientationName, and the reader
            // converts it back with GetLineOrientationByName.
            string lineOrientation = NameTypeConverter.GetLineOrientationName(data.BarOrientation);
            UtilXML.SaveXMLAttrValue(dataNode, "BaseBarOrientation", lineOrientation);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);

            XmlNode BoxBasePointNode = UtilXML.AppendChildNode(dataNode, "BasePoint");
            PersistCommon.SaveBasePoint(BoxBasePointNode, data.BoxBasePoint);
        }

        /// <summary>
        /// Reads the bar callout. After the stored base point is taken over, its Side is
        /// overwritten from the bar orientation, so the side saved in BasePoint survives only for
        /// orientations other than Horizontal and Vertical.
        /// </summary>
        public static void ReadShapeCalloutBoxRectLine1Bar(XmlNode node, ShapeCalloutBoxRectLine1Bar data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {

                // The orientation is read first; a missing attribute is converted from an empty
                // name.
                String lineOrientationString = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "BaseBarOrientation", "");
                ShapeCalloutBoxRectLine1Bar localData = data;
                localData.BarOrientation = NameTypeConverter.GetLineOrientationByName(lineOrientationString);
                // BaseBarPosition defaults to 1.0.
                localData.BaseBarPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "BaseBarPosition", 1.0);
                localData.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                localData.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                localData.Tip = PersistCommon.ReadPoint(tipNode);

                XmlNode BoxBasePointNode = dataNode.SelectSingleNode("BasePoint");
                BoxBasePoint newBasePoint = PersistCommon.ReadBasePoint(BoxBasePointNode);
                // This must run before the switch below; otherwise CopyFrom would replace the side
                // the switch sets.
                localData.BoxBasePoint.CopyFrom(newBasePoint);
                // Horizontal bars force the box side to Right and vertical bars force it to Left.
                // Any other orientation has no case and keeps the side read from BasePoint.
                // Example: BarOrientation Vertical with a saved side of Right loads with Side
                // Left.
                switch (localData.BarOrientation)
                {
                    case LineOrientation.Horizontal:
                        {
                            localData.BoxBasePoint.Side = BoxSide.Right;
                            break;
                        }
                    case LineOrientation.Vertical:
                        {
                            localData.BoxBasePoint.Side = BoxSide.Left;
                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Writes the curved oval callout: Rotation, BasePointAngle, Box, Tip and the curve's
        /// BezierControlPoint.
        /// </summary>
        public static void SaveShapeCalloutBoxOvalCurve(XmlNode node, ShapeCalloutBoxOvalCurve data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "BasePointAngle", data.BasePointAngle);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);

            // The control point is stored as a single point child, next to Tip.
            XmlNode bezierControlPointNode = UtilXML.AppendChildNode(dataNode, "BezierControlPoint");
            PersistCommon.SavePoint(bezierControlPointNode, data.BezierControlPoint);
        }

        /// <summary>
        /// Reads the curved oval callout. BasePointAngle defaults to 0.0, and BezierControlPoint is
        /// read like Tip.
        /// </summary>
        public static void ReadShapeCalloutBoxOvalCurve(XmlNode node, ShapeCalloutBoxOvalCurve data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.BasePointAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "BasePointAngle", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);

                XmlNode bezierControlPointNode = dataNode.SelectSingleNode("BezierControlPoint");
                data.BezierControlPoint = PersistCommon.ReadPoint(bezierControlPointNode);
            }
        }
        /// <summary>
        /// Writes Rotation, Box and Tip only.
        /// </summary>
        public static void SaveShapeCalloutBoxOvalLine(XmlNode node, ShapeCalloutBoxOvalLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);
        }

        /// <summary>
        /// Private, and reached through ReadShape. Reads Rotation, Box and Tip.
        /// </summary>
        private static void ReadShapeCalloutBoxOvalLine(XmlNode node, ShapeCalloutBoxOvalLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);
            }
        }

        /// <summary>
        /// Writes Rotation, BasePointAngle, Box, Tip and MidPoint.
        /// </summary>
        public static void SaveShapeCalloutBoxOvalLine2(XmlNode node, ShapeCalloutBoxOvalLine2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "BasePointAngle", data.BasePointAngle);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);

            XmlNode midPointNode = UtilXML.AppendChildNode(dataNode, "MidPoint");
            PersistCommon.SavePoint(midPointNode, data.MidPoint);
        }
        /// <summary>
        /// Private reader for the two-segment oval callout. BasePointAngle defaults to 0.0, and
        /// MidPoint is read like Tip.
        /// </summary>
        private static void ReadShapeCalloutBoxOvalLine2(XmlNode node, ShapeCalloutBoxOvalLine2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.BasePointAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "BasePointAngle", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);

                XmlNode midPointNode = dataNode.SelectSingleNode("MidPoint");
                data.MidPoint = PersistCommon.ReadPoint(midPointNode);
            }
        }

        /// <summary>
        /// Writes Rotation, Box and Tip, which is the same XML as the single-line oval callout.
        /// </summary>
        public static void SaveShapeCalloutCloud(XmlNode node, ShapeCalloutCloud data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.BodyBox);

            XmlNode tipNode = UtilXML.AppendChildNode(dataNode, "Tip");
            PersistCommon.SavePoint(tipNode, data.Tip);
        }

        /// <summary>
        /// Private reader reached through ReadShape. Reads Rotation, Box and Tip.
        /// </summary>
        private static void ReadShapeCalloutCloud(XmlNode node, ShapeCalloutCloud data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                data.BodyBox = PersistCommon.ReadExtent(extentNode);

                XmlNode tipNode = dataNode.SelectSingleNode("Tip");
                data.Tip = PersistCommon.ReadPoint(tipNode);
            }
        }

        /// <summary>
        /// Save shape text properties to the Element
        /// </summary>
        public static void SaveShapeText(XmlNode node, ShapeText data)
        {
            // Writes the AutoSize flag under the name AutoExtent, then Rotation and Extent. This
            // method writes no text content itself.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "AutoExtent", data.AutoSize);
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);

        }

        /// <summary>
        /// Reads the text shape. AutoExtent defaults to true, so a node without it loads with
        /// AutoSize true, and Extent is assigned after AutoSize.
        /// </summary>
        public static void ReadShapeText(XmlNode node, ShapeText data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {

                data.AutoSize = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "AutoExtent", true);
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save image to XML
        /// </summary>
        public static void SaveShapeImage(XmlNode node, ShapeImage data)
        {
            // Writes Rotation and Extent; this method writes no image data itself.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads Rotation and Extent for the picture after the common data.
        /// </summary>
        public static void ReadShapeImage(XmlNode node, ShapeImage data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeBlockArrow(XmlNode node, ShapeBlockArrow data)
        {
            // Writes Rotation, the head and base widths, the direction by name, and the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            // HeadWidth and BaseWidth are stored as ArrowHeadWidth and ArrowBaseWidth. The block,
            // double, L, flat, notched and callout arrow readers all use these names.
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);

            // The direction is stored by name through GetArrowDirectionName, and each arrow reader
            // converts it back with GetArrowDirectionByName.
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the block arrow. The widths fall back to Constants.DefaultBlockArrowHeadWidth and
        /// DefaultBlockArrowBaseWidth, and a missing direction is converted from an empty name.
        /// </summary>
        public static void ReadShapeBlockArrow(XmlNode node, ShapeBlockArrow data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode!= null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultBlockArrowBaseWidth);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeBlockArrowDouble(XmlNode node, ShapeBlockArrowDouble data)
        {
            // Writes the same attributes as the block arrow.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the double arrow the same way as the block arrow, apart from the direction
        /// default.
        /// </summary>
        public static void ReadShapeBlockArrowDouble(XmlNode node, ShapeBlockArrowDouble data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode!= null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultBlockArrowBaseWidth);

                // Unlike the other arrow readers, a missing ArrowDirection falls back to the name
                // LeftRight rather than to an empty name.
                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "LeftRight");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeBlockArrowL(XmlNode node, ShapeBlockArrowL data)
        {
            // Writes Rotation, both widths and the Box; the L arrow stores no direction.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads both widths with the block arrow defaults, then the Box.
        /// </summary>
        public static void ReadShapeBlockArrowL(XmlNode node, ShapeBlockArrowL data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode!= null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultBlockArrowBaseWidth);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save  extent to the Element
        /// </summary>
        public static void SaveShapeFlatArrow(XmlNode node, ShapeFlatArrow data)
        {
            // Writes Rotation, three widths (head, base and second head), the direction and the
            // Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);
            // HeadWidth2 is stored under the name ArrowHeadWidth2.
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth2", data.HeadWidth2);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the flat arrow using the flat arrow defaults: DefaultFlatArrowHeadWidth1,
        /// DefaultFlatArrowBaseWidth and DefaultFlatArrowHeadWidth2.
        /// </summary>
        public static void ReadShapeFlatArrow(XmlNode node, ShapeFlatArrow data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultFlatArrowHeadWidth1);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultFlatArrowBaseWidth);
                data.HeadWidth2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth2", Constants.DefaultFlatArrowHeadWidth2);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapeFlatArrow2(XmlNode node, ShapeFlatArrow2 data)
        {
            // The XML is the same as the flat arrow's.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth2", data.HeadWidth2);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            // Box
            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the same three widths, direction and Box as ReadShapeFlatArrow, with the same
        /// defaults.
        /// </summary>
        public static void ReadShapeFlatArrow2(XmlNode node, ShapeFlatArrow2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultFlatArrowHeadWidth1);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultFlatArrowBaseWidth);
                data.HeadWidth2 = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth2", Constants.DefaultFlatArrowHeadWidth2);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapePentagonArrow(XmlNode node, ShapePentagonArrow data)
        {
            // Writes Rotation, the head width, the direction and the Box; there is no base width.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the pentagon arrow's head width, direction and Box.
        /// </summary>
        public static void ReadShapePentagonArrow(XmlNode node, ShapePentagonArrow data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                // Falls back to the flat arrow head default, not the block arrow default that the
                // chevron and arrowhead readers use.
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultFlatArrowHeadWidth1);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapeChevronArrow(XmlNode node, ShapeChevron data)
        {
            // Writes Rotation, the head width, the direction and the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the chevron. A missing head width becomes Constants.DefaultBlockArrowHeadWidth.
        /// </summary>
        public static void ReadShapeChevron(XmlNode node, ShapeChevron data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapeArrowHead(XmlNode node, ShapeArrowHead data)
        {
            // Writes the same four fields as the chevron.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the arrowhead with the block arrow head default.
        /// </summary>
        public static void ReadShapeArrowHead(XmlNode node, ShapeArrowHead data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapeArrowHead2(XmlNode node, ShapeArrowHead2 data)
        {
            // Writes the arrowhead layout plus ArrowBaseCurvePointPosition.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            // BaseCurvePointPosition is stored under the name ArrowBaseCurvePointPosition.
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseCurvePointPosition", data.BaseCurvePointPosition);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the second arrowhead. The curve point falls back to
        /// Constants.DefaultBlockArrowHead2BaseCurvePointPosition.
        /// </summary>
        public static void ReadShapeArrowHead2(XmlNode node, ShapeArrowHead2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseCurvePointPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseCurvePointPosition", Constants.DefaultBlockArrowHead2BaseCurvePointPosition);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save extent to the Element
        /// </summary>
        public static void SaveShapeArrowCallout(XmlNode node, ShapeArrowCallout data)
        {
            // Writes Rotation, the head and base widths, ArrowLength, ArrowWidth, the tip
            // position, the direction and the Box.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowLength", data.ArrowLength);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowWidth", data.ArrowWidth);
            // TipPosition is stored under the name ArrowTipPosition.
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowTipPosition", data.TipPosition);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            // Box
            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, data.Box);
        }

        /// <summary>
        /// Reads the arrow callout. Each of its five numbers has its own DefaultBlockArrow constant
        /// as a fallback, and the direction is converted from its name.
        /// </summary>
        public static void ReadShapeArrowCallout(XmlNode node, ShapeArrowCallout data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultBlockArrowBaseWidth);
                data.ArrowLength = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowLength", Constants.DefaultBlockArrowLength);
                data.ArrowWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowWidth", Constants.DefaultBlockArrowWidth);
                data.TipPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowTipPosition", Constants.DefaultBlockArrowTipPosition);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeNotchedArrow(XmlNode node, ShapeNotchedArrow data)
        {
            // Writes the same fields as SaveShapeBlockArrow. SaveShape sends notched arrows to
            // SaveShapeBlockArrow, and both produce the layout that ReadShapeNotchedArrow expects.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowHeadWidth", data.HeadWidth);
            UtilXML.SaveXMLAttrValue(dataNode, "ArrowBaseWidth", data.BaseWidth);

            UtilXML.SaveXMLAttrValue(dataNode, "ArrowDirection", NameTypeConverter.GetArrowDirectionName(data.Direction));

            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the notched arrow with the block arrow defaults.
        /// </summary>
        public static void ReadShapeNotchedArrow(XmlNode node, ShapeNotchedArrow data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode!= null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.HeadWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowHeadWidth", Constants.DefaultBlockArrowHeadWidth);
                data.BaseWidth = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowBaseWidth", Constants.DefaultBlockArrowBaseWidth);

                string direction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "ArrowDirection", "");
                data.Direction = NameTypeConverter.GetArrowDirectionByName(direction);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save Cardinal Spline to the Element
        /// </summary>
        public static void SaveShapeCardinalSpline(XmlNode node, ShapeCardinalSpline data)
        {
            // Writes Rotation and the spline's points as a Points list.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads Rotation and the points; a fresh list is filled and then assigned through the
        /// Points setter.
        /// </summary>
        public static void ReadShapeCardinalSpline(XmlNode node, ShapeCardinalSpline data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;
            }
        }

        /// <summary>
        /// Save Bezier Curve to the Element
        /// </summary>
        public static void SaveShapeBezierCurve(XmlNode node, ShapeBezierCurve data)
        {
            // Writes two point lists, Points and BezierControlPoints. Their counts are whatever
            // the shape holds; this method does not relate one to the other.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);

            // Control points get their own child so the two lists can be read back separately.
            XmlNode bezierControlPointsNode = UtilXML.AppendChildNode(dataNode, "BezierControlPoints");
            PersistCommon.SavePoints(bezierControlPointsNode, data.BezierControlPoints);
        }

        /// <summary>
        /// Reads both point lists into separate new lists. Without a Data child, both keep their
        /// constructor values.
        /// </summary>
        public static void ReadShapeBezierCurve(XmlNode node, ShapeBezierCurve data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;

                XmlNode bezierControlPointsNode = dataNode.SelectSingleNode("BezierControlPoints");
                // A new list is made for the control points instead of refilling the one just
                // assigned to Points.
                points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(bezierControlPointsNode, points);

                data.BezierControlPoints = points;
            }
        }

        /// <summary>
        /// Save Cubic Spline Curve to the Element
        /// </summary>
        public static void SaveShapeCubicBezierCurve(XmlNode node, ShapeCubicBezierCurve data)
        {
            // Writes the same two lists as the Bezier curve, under the same element names.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode startingPointNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(startingPointNode, data.Points);

            XmlNode endPointNode = UtilXML.AppendChildNode(dataNode, "BezierControlPoints");
            PersistCommon.SavePoints(endPointNode, data.BezierControlPoints);
        }

        /// <summary>
        /// Reads the same two lists as ReadShapeBezierCurve, each into its own new list.
        /// </summary>
        public static void ReadShapeCubicBezierCurve(XmlNode node, ShapeCubicBezierCurve data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(pointsNode, points);

                data.Points = points;

                XmlNode bezierControlPointsNode = dataNode.SelectSingleNode("BezierControlPoints");
                points = new List<PointF>();
                // restore points
                PersistCommon.ReadPoints(bezierControlPointsNode, points);

                data.BezierControlPoints = points;
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeRegularPolygon(XmlNode node, ShapeRegularPolygon data)
        {
            // Writes Rotation, XStartPosition and the Box. Diamond, Hexagon and Octagon all use
            // this method.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "XStartPosition", data.XStartPosition);

            // box
            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the shared regular polygon layout. XStartPosition defaults to 0.25.
        /// </summary>
        public static void ReadShapeRegularPolygon(XmlNode node, ShapeRegularPolygon data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.XStartPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "XStartPosition", 0.25);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeTriangle(XmlNode node, ShapeTriangle data)
        {
            // Writes the regular polygon layout plus a vertical Direction stored by name.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "XStartPosition", data.XStartPosition);

            string orientation = NameTypeConverter.GetVerticalDirectionName(data.Direction);
            UtilXML.SaveXMLAttrValue(dataNode, "Direction", orientation);

            // box
            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the triangle. XStartPosition defaults to 0.25, and Direction comes from
        /// GetVerticalDirectionByName.
        /// </summary>
        public static void ReadShapeTriangle(XmlNode node, ShapeTriangle data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.XStartPosition = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "XStartPosition", 0.25);

                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Direction", string.Empty);
                data.Direction = NameTypeConverter.GetVerticalDirectionByName(type);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapePentagon(XmlNode node, ShapePentagon data)
        {
            // Writes Rotation, a vertical Direction and the Box, with no XStartPosition.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            string orientation = NameTypeConverter.GetVerticalDirectionName(data.Direction);
            UtilXML.SaveXMLAttrValue(dataNode, "Direction", orientation);

            // box
            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the pentagon's Rotation, Direction and Box.
        /// </summary>
        public static void ReadShapePentagon(XmlNode node, ShapePentagon data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                string type = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Direction", string.Empty);
                data.Direction = NameTypeConverter.GetVerticalDirectionByName(type);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeStarPolygon(XmlNode node, ShapeStarPolygon data)
        {
            // Writes Rotation, MinorRadius and the Box for every star size.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "MinorRadius", data.MinorRadius);

            // box
            XmlNode boxNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(boxNode, data.Box);
        }

        /// <summary>
        /// Reads the star. MinorRadius defaults to 0.4.
        /// </summary>
        public static void ReadShapeStarPolygon(XmlNode node, ShapeStarPolygon data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.MinorRadius = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "MinorRadius", 0.4);

                XmlNode boxNode = dataNode.SelectSingleNode("Box");
                data.Box = PersistCommon.ReadExtent(boxNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapePie(XmlNode node, ShapePie data)
        {
            // Writes Rotation, StartAngle, the sweep and Extent.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "StartAngle", data.StartAngle);
            // SweepAngle is stored under the shorter name Sweep; the pie, arc, block arc and chord
            // readers use that name.
            UtilXML.SaveXMLAttrValue(dataNode, "Sweep", data.SweepAngle);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the pie. StartAngle and Sweep fall back to Constants.DefaultArcStartAngle and
        /// DefaultArcSweepAngle.
        /// </summary>
        public static void ReadShapePie(XmlNode node, ShapePie data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.StartAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "StartAngle", Constants.DefaultArcStartAngle);
                data.SweepAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Sweep", Constants.DefaultArcSweepAngle);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeArc(XmlNode node, ShapeArc data)
        {
            // Writes the same attributes as the pie.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "StartAngle", data.StartAngle);
            UtilXML.SaveXMLAttrValue(dataNode, "Sweep", data.SweepAngle);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the arc with the same arc defaults as the pie.
        /// </summary>
        public static void ReadShapeArc(XmlNode node, ShapeArc data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.StartAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "StartAngle", Constants.DefaultArcStartAngle);
                data.SweepAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Sweep", Constants.DefaultArcSweepAngle);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeArc2(XmlNode node, ShapeArc2 data)
        {
            // Writes the arc as two end points plus MidPointDistance, with no Rotation or Extent.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "MidPointDistance", data.MidPointDistance);

            // The element names are StartingPoint and EndingPoint. The leader line and angular
            // dimension use StartPoint for their own points, so the names are not interchangeable.
            XmlNode startignPointNode = UtilXML.AppendChildNode(dataNode, "StartingPoint");
            PersistCommon.SavePoint(startignPointNode, data.StartingPoint);

            XmlNode endPointNode = UtilXML.AppendChildNode(dataNode, "EndingPoint");
            PersistCommon.SavePoint(endPointNode, data.EndingPoint);
        }

        /// <summary>
        /// Reads MidPointDistance (default 0.0) and both end points. Without a Data child, only the
        /// common data is applied.
        /// </summary>
        public static void ReadShapeArc2(XmlNode node, ShapeArc2 data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.MidPointDistance = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "MidPointDistance", 0.0);

                XmlNode extentNode = dataNode.SelectSingleNode("StartingPoint");
                data.StartingPoint = PersistCommon.ReadPoint(extentNode);

                extentNode = dataNode.SelectSingleNode("EndingPoint");
                data.EndingPoint = PersistCommon.ReadPoint(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeBlockArc(XmlNode node, ShapeBlockArc data)
        {
            // Writes the arc layout plus InnerArcSizeFactor.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "StartAngle", data.StartAngle);
            UtilXML.SaveXMLAttrValue(dataNode, "Sweep", data.SweepAngle);
            UtilXML.SaveXMLAttrValue(dataNode, "InnerArcSizeFactor", data.InnerArcSizeFactor);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the block arc. InnerArcSizeFactor falls back to
        /// Constants.DefaultInnerArcSizeFactor.
        /// </summary>
        public static void ReadShapeBlockArc(XmlNode node, ShapeBlockArc data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.StartAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "StartAngle", Constants.DefaultArcStartAngle);
                data.SweepAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Sweep", Constants.DefaultArcSweepAngle);
                data.InnerArcSizeFactor = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "InnerArcSizeFactor", Constants.DefaultInnerArcSizeFactor);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeChord(XmlNode node, ShapeChord data)
        {
            // Writes the same attributes as the pie.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);
            UtilXML.SaveXMLAttrValue(dataNode, "StartAngle", data.StartAngle);
            UtilXML.SaveXMLAttrValue(dataNode, "Sweep", data.SweepAngle);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the chord with the arc defaults.
        /// </summary>
        public static void ReadShapeChord(XmlNode node, ShapeChord data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);
                data.StartAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "StartAngle", Constants.DefaultArcStartAngle);
                data.SweepAngle = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Sweep", Constants.DefaultArcSweepAngle);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeLeaderLine(XmlNode node, ShapeLeaderLine data)
        {
            // Writes MidPointDistance, the pointing direction by name, StartPoint, PointTo, the
            // text position, the label and the associated shape.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "MidPointDistance", data.MidPointDistance);

            // The direction is stored by name through GetPointingDirectionName and converted back
            // with GetPointingDirectionByName.
            UtilXML.SaveXMLAttrValue(dataNode, "PointingDirection", NameTypeConverter.GetPointingDirectionName(data.Direction));

            XmlNode startPointNode = UtilXML.AppendChildNode(dataNode, "StartPoint");
            PersistCommon.SavePoint(startPointNode, data.StartPoint);

            XmlNode pointToNode = UtilXML.AppendChildNode(dataNode, "PointTo");
            PersistCommon.SavePoint(pointToNode, data.PointTo);

            // TextPositionInfo, LineLabel and AssociatedShape are each written into their own
            // child by PersistCommon helpers, and the reader fills the shape's existing objects
            // from them.
            XmlNode pointPositionNode = UtilXML.AppendChildNode(dataNode, "TextPosition");
            PersistCommon.SaveTextPosition(pointPositionNode, data.TextPositionInfo);

            XmlNode labelNode = UtilXML.AppendChildNode(dataNode, "Label");
            PersistCommon.SaveLineLabel(labelNode, data.LineLabel);

            XmlNode associatedShapeNode = UtilXML.AppendChildNode(dataNode, "AssociatedShape");
            PersistCommon.SaveAssoicatedShape(associatedShapeNode, data.AssociatedShape);
        }

        /// <summary>
        /// Reads the leader line. Unlike most readers, it returns early when there is no Data
        /// child, which also skips UpdateTransientData.
        /// </summary>
        public static void ReadShapeLeaderLine(XmlNode node, ShapeLeaderLine data)
        {
            if (node == null || data == null)
                return;

            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode == null)
                return;

            // A missing MidPointDistance becomes 10.0, while ReadShapeArc2 uses 0.0 for the same
            // attribute name.
            data.MidPointDistance = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "MidPointDistance", 10.0);

            string dirction = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "PointingDirection", string.Empty);
            data.Direction = NameTypeConverter.GetPointingDirectionByName(dirction);

            XmlNode startPointNode = dataNode.SelectSingleNode("StartPoint");
            data.StartPoint = PersistCommon.ReadPoint(startPointNode);

            XmlNode pointToNode = dataNode.SelectSingleNode("PointTo");
            data.PointTo = PersistCommon.ReadPoint(pointToNode);

            XmlNode pointPositionNode = dataNode.SelectSingleNode("TextPosition");
            // The text position, label and associated shape are read into objects the shape
            // already holds rather than assigned.
            PersistCommon.ReadTextPosition(pointPositionNode, data.TextPositionInfo);

            XmlNode labelNode = dataNode.SelectSingleNode("Label");
            PersistCommon.ReadLineLabel(labelNode, data.LineLabel);

            XmlNode associatedShapeNode = dataNode.SelectSingleNode("AssociatedShape");
            PersistCommon.ReadAssoicatedShape(associatedShapeNode, data.AssociatedShape);

            // Recomputes derived data once all stored fields are in place, so it must stay after
            // the last read.
            data.UpdateTransientData();
        }

        /// <summary>
        /// Save shape properties to the Element
        /// </summary>
        public static void SaveShapeAngularDimension(XmlNode node, ShapeAngularDimension data)
        {
            // Writes two children of Data: AngularDimensionData for the geometry, and
            // AngularDimensionSettings for the label, text position and extension lines.
            if (node == null || data == null)
                return;
            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            XmlNode angularDimensionDataNode = UtilXML.AppendChildNode(dataNode, "AngularDimensionData");
            SaveAngularDimensionData(angularDimensionDataNode, data.Data);

            XmlNode angularDimensionSettingsNode = UtilXML.AppendChildNode(dataNode, "AngularDimensionSettings");
            SaveAngularDimensionSettings(angularDimensionSettingsNode, data.AngularDimensionSettings);
        }

        /// <summary>
        /// Reads the angular dimension in a fixed order: unset the arrows, read the common data,
        /// read the geometry and settings, then rebuild the transient data.
        /// </summary>
        public static void ReadShapeAngularDimension(XmlNode node, ShapeAngularDimension data)
        {
            if (node == null || data == null)
                return;

            // Runs before ReadShapeCommonData, so whatever the common data restores is applied
            // after the arrows are unset.
            data.UnsetArrows();
            PersistCommon.ReadShapeCommonData(node, data);
            XmlNode dataNode = node.SelectSingleNode("Data");
            // Without a Data child, the method returns after the common data and skips
            // UpdateTransientData.
            if (dataNode == null)
                return;

            // Child nodes are looked up inline. A missing child reaches the helper as null, and
            // the helper returns without changing anything.
            ReadAngularDimensionData(dataNode.SelectSingleNode("AngularDimensionData"), data.Data);
            ReadAngularDimensionSettings(dataNode.SelectSingleNode("AngularDimensionSettings"), data.AngularDimensionSettings);
            // Rebuilds derived state from the loaded center, points and settings.
            data.UpdateTransientData();
        }

        /// <summary>
        /// Writes the arc origin and size factor as attributes, and the center, start and end
        /// points as child elements.
        /// </summary>
        private static void SaveAngularDimensionData(XmlNode node, AngularDimensionData data)
        {
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "ArcOrigin", data.ArcOrigin);
            UtilXML.SaveXMLAttrValue(node, "ArcSizeFactor", data.ArcSizeFactor);

            XmlNode pointNode = UtilXML.AppendChildNode(node, "CenterPoint");
            PersistCommon.SavePoint(pointNode, data.Center);

            pointNode = UtilXML.AppendChildNode(node, "StartPoint");
            PersistCommon.SavePoint(pointNode, data.StartPoint);

            pointNode = UtilXML.AppendChildNode(node, "EndPoint");
            PersistCommon.SavePoint(pointNode, data.EndPoint);
        }

        /// <summary>
        /// Reads the geometry back and keeps ArcSizeFactor at least as large as ArcOrigin.
        /// </summary>
        private static void ReadAngularDimensionData(XmlNode node, AngularDimensionData data)
        {
            XmlNode pointNode = null;

            if (node == null || data == null)
                return;

            data.ArcOrigin = UtilXML.GetXMLAttrWithDefaultValue(node, "ArcOrigin", 0.0);
            // ArcSizeFactor defaults to 0.25 and ArcOrigin to 0.0.
            data.ArcSizeFactor = UtilXML.GetXMLAttrWithDefaultValue(node, "ArcSizeFactor", 0.25);

            // to prevent certain donut effect
            if (data.ArcSizeFactor < data.ArcOrigin)
            {
                // Example: a stored ArcOrigin of 0.4 with ArcSizeFactor 0.25 loads as 0.4 and 0.4;
                // with the defaults (0.0 and 0.25) nothing changes.
                data.ArcSizeFactor = data.ArcOrigin;
            }

            // The points are read after the clamp, which affects only the two factors.
            pointNode = node.SelectSingleNode("CenterPoint");
            data.Center = PersistCommon.ReadPoint(pointNode);

            pointNode = node.SelectSingleNode("StartPoint");
            data.StartPoint = PersistCommon.ReadPoint(pointNode);

            pointNode = node.SelectSingleNode("EndPoint");
            data.EndPoint = PersistCommon.ReadPoint(pointNode);
        }

        /// <summary>
        /// Writes the clockwise flag, the label, the text position, and an ExtensionLine child
        /// holding two flags.
        /// </summary>
        private static void SaveAngularDimensionSettings(XmlNode node, AngularDimensionSettings data)
        {
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "IsClockWise", data.IsClockWise);

            XmlNode labelNode = UtilXML.AppendChildNode(node, "Label");
            PersistCommon.SaveLineLabel(labelNode, data.LineLabel);

            XmlNode textPositionNode = UtilXML.AppendChildNode(node, "TextPosition");
            PersistCommon.SaveTextPosition(textPositionNode, data.TextPosition);

            XmlNode extensionLineNode = UtilXML.AppendChildNode(node, "ExtensionLine");
            // HasExtensionLine is stored under the name HasWitnessLine.
            UtilXML.SaveXMLAttrValue(extensionLineNode, "HasWitnessLine", data.ExtensionLine.HasExtensionLine);
            UtilXML.SaveXMLAttrValue(extensionLineNode, "KeepSameLength", data.ExtensionLine.KeepSameLength);
        }

        /// <summary>
        /// Reads the settings. IsClockWise, HasWitnessLine and KeepSameLength each default to true,
        /// and the label and text position are read into objects the settings already hold.
        /// </summary>
        private static void ReadAngularDimensionSettings(XmlNode node, AngularDimensionSettings data)
        {
            XmlNode subnode = null;

            if (node == null || data == null)
                return;

            data.IsClockWise = UtilXML.GetXMLAttrWithDefaultValue(node, "IsClockWise", true);

            subnode = node.SelectSingleNode("Label");
            PersistCommon.ReadLineLabel(subnode, data.LineLabel);

            subnode = node.SelectSingleNode("TextPosition");
            PersistCommon.ReadTextPosition(subnode, data.TextPosition);

            subnode = node.SelectSingleNode("ExtensionLine");
            data.ExtensionLine.HasExtensionLine = UtilXML.GetXMLAttrWithDefaultValue(subnode, "HasWitnessLine", true);
            data.ExtensionLine.KeepSameLength = UtilXML.GetXMLAttrWithDefaultValue(subnode, "KeepSameLength", true);
        }

        /// <summary>
        /// Save scale bar properties to the Element
        /// </summary>
        public static void SaveShapeScaleBar(XmlNode node, ShapeScaleBar data)
        {
            // Writes the scale bar settings into ScaleBarData, then the Extent.
            if (node == null || data == null)
                return;

            PersistCommon.SaveShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            XmlNode scaleBarNode = UtilXML.AppendChildNode(dataNode, "ScaleBarData");
            PersistCommon.SaveScaleBarSettings(scaleBarNode, data.ScaleBarSettings);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the settings into the shape's existing ScaleBarSettings object, then the Extent.
        /// </summary>
        public static void ReadShapeScaleBar(XmlNode node, ShapeScaleBar data)
        {
            if (node == null || data == null)
                return;
            PersistCommon.ReadShapeCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                XmlNode scaleBarNode = dataNode.SelectSingleNode("ScaleBarData");
                PersistCommon.ReadScaleBarSettings(scaleBarNode, data.ScaleBarSettings);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape rectangular pixelation properties to the Element
        /// </summary>
        public static void SaveShapeRectangularPixelation(XmlNode node, ShapeRectangularPixelation data)
        {
            // Unlike most savers, this one writes only the Type attribute on the node instead of
            // calling SaveShapeCommonData, then Rotation, the pixelation settings and Extent. All
            // the pixelation, blur and highlighter savers follow this pattern.
            if (node == null || data == null)
                return;

            // ReadShape depends on this Type attribute to pick the class on load.
            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pixelationSettingsNode = UtilXML.AppendChildNode(dataNode, "PixelationSettings");
            // The whole shape, not a separate settings object, is passed to
            // SavePixelationSettings; ReadPixelationSettings likewise receives the shape.
            PersistCommon.SavePixelationSettings(pixelationSettingsNode, data);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the pixelation shape without reading any common data, matching the saver. Without
        /// a Data child, the new shape keeps its defaults.
        /// </summary>
        public static void ReadShapeRectangularPixelation(XmlNode node, ShapeRectangularPixelation data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pixelationSettingsNode = dataNode.SelectSingleNode("PixelationSettings");
                PersistCommon.ReadPixelationSettings(pixelationSettingsNode, data);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape oval pixelation properties to the Element
        /// </summary>
        public static void SaveShapeOvalPixelation(XmlNode node, ShapeOvalPixelation data)
        {
            // Same layout as the rectangular pixelation, for the oval shape.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pixelationSettingsNode = UtilXML.AppendChildNode(dataNode, "PixelationSettings");
            PersistCommon.SavePixelationSettings(pixelationSettingsNode, data);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads Rotation, the settings and Extent for the oval pixelation.
        /// </summary>
        public static void ReadShapeOvalPixelation(XmlNode node, ShapeOvalPixelation data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pixelationSettingsNode = dataNode.SelectSingleNode("PixelationSettings");
                PersistCommon.ReadPixelationSettings(pixelationSettingsNode, data);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape polygon pixelation properties to the Element
        /// </summary>
        public static void SaveShapePolygonPixelation(XmlNode node, ShapePolygonPixelation data)
        {
            // Uses the pixelation layout with a Points list in place of Extent.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode pixelationSettingsNode = UtilXML.AppendChildNode(dataNode, "PixelationSettings");
            PersistCommon.SavePixelationSettings(pixelationSettingsNode, data);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads Rotation, the settings and the points; the points list is assigned through the
        /// Points setter.
        /// </summary>
        public static void ReadShapePolygonPixelation(XmlNode node, ShapePolygonPixelation data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode pixelationSettingsNode = dataNode.SelectSingleNode("PixelationSettings");
                PersistCommon.ReadPixelationSettings(pixelationSettingsNode, data);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();

                PersistCommon.ReadPoints(pointsNode, points);
                data.Points = points;
            }
        }

        /// <summary>
        /// Save shape rectangular blur properties to the Element
        /// </summary>
        public static void SaveShapeRectangularBlur(XmlNode node, ShapeRectangularBlur data)
        {
            // Writes Type, Rotation, blur settings taken from the shape itself, and Extent.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode blurSettingsNode = UtilXML.AppendChildNode(dataNode, "BlurSettings");
            PersistCommon.SaveBlurSettings(blurSettingsNode, data);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the blur shape between SuspendAutoUpdate and ResumeAutoUpdate. Both calls are
        /// inside the Data check, so a node without Data neither suspends nor resumes.
        /// </summary>
        public static void ReadShapeRectangularBlur(XmlNode node, ShapeRectangularBlur data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.SuspendAutoUpdate();

                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode blurSettingsNode = dataNode.SelectSingleNode("BlurSettings");
                PersistCommon.ReadBlurSettings(blurSettingsNode, data);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);

                // Resume follows Extent, the last assignment; any new assignment belongs before
                // this call.
                data.ResumeAutoUpdate();
            }
        }

        /// <summary>
        /// Save shape oval blur properties to the Element
        /// </summary>
        public static void SaveShapeOvalBlur(XmlNode node, ShapeOvalBlur data)
        {
            // Same layout as the rectangular blur.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode blurSettingsNode = UtilXML.AppendChildNode(dataNode, "BlurSettings");
            PersistCommon.SaveBlurSettings(blurSettingsNode, data);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the oval blur inside the same suspend and resume bracket.
        /// </summary>
        public static void ReadShapeOvalBlur(XmlNode node, ShapeOvalBlur data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.SuspendAutoUpdate();

                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode blurSettingsNode = dataNode.SelectSingleNode("BlurSettings");
                PersistCommon.ReadBlurSettings(blurSettingsNode, data);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);

                data.ResumeAutoUpdate();
            }
        }

        /// <summary>
        /// Save shape polygon blur properties to the Element
        /// </summary>
        public static void SaveShapePolygonBlur(XmlNode node, ShapePolygonBlur data)
        {
            // Uses the blur layout with Points in place of Extent.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", data.Rotation);

            XmlNode blurSettingsNode = UtilXML.AppendChildNode(dataNode, "BlurSettings");
            PersistCommon.SaveBlurSettings(blurSettingsNode, data);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads the polygon blur; the points are assigned inside the suspend and resume bracket.
        /// </summary>
        public static void ReadShapePolygonBlur(XmlNode node, ShapePolygonBlur data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.SuspendAutoUpdate();

                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                XmlNode blurSettingsNode = dataNode.SelectSingleNode("BlurSettings");
                PersistCommon.ReadBlurSettings(blurSettingsNode, data);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();

                PersistCommon.ReadPoints(pointsNode, points);
                data.Points = points;

                data.ResumeAutoUpdate();
            }
        }

        /// <summary>
        /// Save shape rectangular highlight properties to the Element
        /// </summary>
        public static void SaveShapeRectangularHighlighter(XmlNode node, ShapeRectangularHighlighter data)
        {
            // Writes Type, the HighlightSettings object and Extent; there is no Rotation
            // attribute.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            XmlNode highlightSettingsNode = UtilXML.AppendChildNode(dataNode, "HighlightSettings");
            PersistCommon.SaveHighlightSettings(highlightSettingsNode, data.HighlightSettings);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Extent");
            PersistCommon.SaveExtent(extentNode, data.Extent);
        }

        /// <summary>
        /// Reads the settings into the shape's existing HighlightSettings, then Extent.
        /// </summary>
        public static void ReadShapeRectangularHighlighter(XmlNode node, ShapeRectangularHighlighter data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                XmlNode highlightSettingsNode = dataNode.SelectSingleNode("HighlightSettings");
                PersistCommon.ReadHighlightSettings(highlightSettingsNode, data.HighlightSettings);

                XmlNode extentNode = dataNode.SelectSingleNode("Extent");
                data.Extent = PersistCommon.ReadExtent(extentNode);
            }
        }

        /// <summary>
        /// Save shape polygon highlight properties to the Element
        /// </summary>
        public static void SaveShapePolygonHighlighter(XmlNode node, ShapePolygonHighlighter data)
        {
            // Writes Type, the highlight settings and the Points list.
            if (node == null || data == null)
                return;

            UtilXML.SaveXMLAttrValue(node, "Type", NameTypeConverter.GetShapeTypeName(data.Type));

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");

            XmlNode highlightSettingsNode = UtilXML.AppendChildNode(dataNode, "HighlightSettings");
            PersistCommon.SaveHighlightSettings(highlightSettingsNode, data.HighlightSettings);

            XmlNode pointsNode = UtilXML.AppendChildNode(dataNode, "Points");
            PersistCommon.SavePoints(pointsNode, data.Points);
        }

        /// <summary>
        /// Reads the settings and the points. The points go through SetData rather than a Points
        /// setter.
        /// </summary>
        public static void ReadShapePolygonHighlighter(XmlNode node, ShapePolygonHighlighter data)
        {
            if (node == null || data == null)
                return;

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                XmlNode highlightSettingsNode = dataNode.SelectSingleNode("HighlightSettings");
                PersistCommon.ReadHighlightSettings(highlightSettingsNode, data.HighlightSettings);

                XmlNode pointsNode = dataNode.SelectSingleNode("Points");
                List<PointF> points = new List<PointF>();

                PersistCommon.ReadPoints(pointsNode, points);
                data.SetData(points);
            }
        }

        /// <summary>
        /// Writes the group's common data through SaveShapeGroupCommonData, then Rotation, BodyBox
        /// as Box, and one ChildShape element per child. Each child element is written by SaveShape
        /// and then given an OriginalRotation attribute.
        /// </summary>
        public static void SaveShapeGroup(XmlNode node, ShapeGroup shape)
        {
            if (node == null || shape == null)
                return;

            PersistCommon.SaveShapeGroupCommonData(node, shape);

            // Data portion
            XmlNode dataNode = UtilXML.AppendChildNode(node, "Data");
            UtilXML.SaveXMLAttrValue(dataNode, "Rotation", shape.Rotation);

            XmlNode extentNode = UtilXML.AppendChildNode(dataNode, "Box");
            PersistCommon.SaveExtent(extentNode, shape.BodyBox);

            // Children are written in index order from 0 to Count-1, and ReadShapeGroup adds them
            // back in document order.
            for (int i = 0; i < shape.Count; i++)
            {
                ChildShapeInfo childShape = shape.GetShapeInfo(i);
                XmlNode subNode = UtilXML.AppendChildNode(dataNode, "ChildShape");
                // SaveShape writes the child's own data onto the ChildShape element, so ReadShape
                // can be called on that element directly.
                SaveShape(subNode, childShape.Shape);
                // Added to the same element after SaveShape, next to the child's own attributes.
                UtilXML.SaveXMLAttrValue(subNode, "OriginalRotation", childShape.Rotation);
            }
        }

        /// <summary>
        /// Reads the group. Rotation is set before BodyBox. Auto-update is suspended only when a
        /// Box child exists, and ResumeAutoUpdate runs after the children are added.
        /// </summary>
        public static void ReadShapeGroup(XmlNode node, ShapeGroup data)
        {
            if (node == null || data == null)
                return;
            // Uses the group variant of the common data reader, matching SaveShapeGroupCommonData.
            PersistCommon.ReadShapeGroupCommonData(node, data);

            // Data portion
            XmlNode dataNode = node.SelectSingleNode("Data");
            if (dataNode != null)
            {
                data.Rotation = UtilXML.GetXMLAttrWithDefaultValue(dataNode, "Rotation", 0.0);

                // Records whether a box was loaded, so suspension starts only in that case.
                bool hasBox = false;
                XmlNode extentNode = dataNode.SelectSingleNode("Box");
                if (extentNode != null)
                {
                    data.BodyBox = PersistCommon.ReadExtent(extentNode);
                    hasBox = true;
                }

                if (hasBox == true)
                    data.SuspendAutoUpdate();

                // Children are taken in document order from the Data element.
                XmlNodeList childNodeList = dataNode.SelectNodes("ChildShape");
                foreach (XmlNode childShapeNode in childNodeList)
                {
                    // ReadShape builds the child from the ChildShape element's own Type attribute
                    // and returns null for an unknown type.
                    IShape childShape = ReadShape(childShapeNode);
                    double originalRotation = UtilXML.GetXMLAttrWithDefaultValue(childShapeNode, "OriginalRotation", 0.0);
                    // Each missing center coordinate defaults to 0.0.
                    double originalCenterX = UtilXML.GetXMLAttrWithDefaultValue(childShapeNode, "OriginalCenterX", 0.0);
                    double originalCenterY = UtilXML.GetXMLAttrWithDefaultValue(childShapeNode, "OriginalCenterY", 0.0);

                    // Null children and children that are themselves groups are skipped. Example:
                    // three ChildShape elements holding a rectangle, a group and an unknown type
                    // add only the rectangle.
                    if (childShape != null && (ShapeType)childShape.Type != ShapeType.Group)
                    {
                        // The coordinates are narrowed from double to float for PointF.
                        PointF ptOriginalCenter = new PointF((float)originalCenterX, (float)originalCenterY);
                        data.AddShape(childShape, originalRotation, ptOriginalCenter);
                    }
                }
                // Runs once all children are added, whether or not a Box was read.
                data.ResumeAutoUpdate();
            }
        }
    }
    # endregion
}
