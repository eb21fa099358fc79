using System.Collections.Generic;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.Editor
{
    /// <summary>
    /// There a lot of tools need to choose shapes: select, connect. The choosing work all the same,
    /// so write it here to reuse without repeat.
    /// </summary>
    public class ShapeChooser
    {
        #region members...

        EditSettings _editSettings;
        Document.Document _doc;
        Interface.IPicBox _picBox;
        LockedShapeManager _lockedShapes;

        #endregion

        #region ctor...

        /// <summary>
        /// Constructor of ShapeChooser, note: Init must be called to set the document and picture box before choosing.
        /// </summary>
        public ShapeChooser(LockedShapeManager lockedShapes, EditSettings editSettings)
        {
            _lockedShapes = lockedShapes;
            _editSettings = editSettings;
        }

        /// <summary>
        /// Internally intialize the class.
        /// This method is called by external. 
        /// </summary>
        public void Init(Document.Document doc, Interface.IPicBox picBox)
        {
            _doc = doc;
            _picBox = picBox;
        }

        #endregion

        #region Shape Choosing...

        /// <summary>
        /// Choose a shape from the shape list, according the mouse coord.
        /// </summary>
        public Interface.IShape ChooseShape(float xImage, float yImage)
        {
            Interface.IShape chosenShape = null;
            // Both the document and the picture box come from Init. Until Init has run with
            // non-null values, nothing can be chosen and the result is null.
            if (_doc == null || _picBox == null)
            {
                return null;
            }

            //only operate on active layer
            Document.Layer layer = _doc.ActiveLayer;
            // A document with no active layer yields null rather than throwing, so callers must
            // treat null as "nothing chosen".
            if (layer == null)
            {
                return null;
            }

            // Most shape tests use the image coordinates, but smooth polygons, curves and groups
            // also need the view coordinates. Both are computed here so that HitTestShape can pass
            // whichever one each type expects.
            float xView, yView;     //convert the coordinate to view space first
            _picBox.FromImageToView(xImage, yImage, out xView, out yView);

            //The shapes in list is from botton to top, but we shall search from top to bottom,
            //So here uses a reverse iterator.
            foreach (Interface.IShape shape in layer)
            {
                // The first unlocked shape that passes wins, and the loop stops there. The order
                // in which the layer enumerates its shapes therefore decides which of two
                // overlapping shapes is chosen.
                if (!_lockedShapes.IsShapeLocked(shape) && HitTestShape(shape, xView, yView, xImage, yImage))
                {
                    chosenShape = shape;
                    break;
                }
            }
            // This stays null when every shape is locked or missed, which is the same result as
            // the early exits above.
            return chosenShape;
        }

        /// <summary>
        /// Chooses the shapes with rect.
        /// </summary>
        /// <param name="rImage">The r image.</param>
        /// <returns>List&lt;Interface.IShape&gt;.</returns>
        public List<Interface.IShape> ChooseShapesWithRect(RectangleF rImage)
        {
            List<Interface.IShape> selected = new List<Interface.IShape>();
            // The "not ready" exits return null, but a miss returns an empty list. Callers must
            // handle both.
            if (_doc == null || _picBox == null)
            {
                return null;
            }

            //only operate on active layer
            Document.Layer layer = _doc.ActiveLayer;
            if (layer == null)
            {
                return null;
            }

            // The drag rectangle is kept in two forms. Smooth polygons and curves are tested
            // against the view rectangle, and every other type is tested against the image
            // rectangle.
            RectangleF rView = new RectangleF(); //convert the coordinate to view space first
            rView = CoordConverterHelper.Image2View(_picBox.ImageSpaceConverter, rImage);

            //The shapes in list is from botton to top, but we shall search from top to bottom,
            //So here uses a reverse iterator.
            foreach (Interface.IShape shape in layer)
            {
                // Every unlocked shape that touches the rectangle is collected, not just the first
                // one. The list follows the layer's enumeration order, and a group is added as a
                // single entry.
                if (!_lockedShapes.IsShapeLocked(shape) && IntersectTestShapeWithRect(shape, rView, rImage))
                {
                    selected.Add(shape);
                }
            }
            return selected;
        }

        #endregion

        //Because shapes are dynamically updated (ettings. for example, user changes the line width),
        //we shall not depend on the shape's 'realtime extent' property, but should use whole high-level
        //infomation to calculate the required hit-test or not...

        #region Hit test...

        /// <summary>
        /// Called to test weather the given point can hit the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        public bool HitTestShape(Interface.IShape shape, float xView, float yView, float xImage, float yImage)
        {
            // Shape types with no case below fall through to default and leave this false, so they
            // can never be hit.
            bool hitted = false;
            if (shape == null)
            {
                return false;
            }

            // The hit-test buffer is set in view pixels and converted once to image units, then
            // rounded to the nearest whole unit by adding 0.5 and truncating. If the converter
            // maps 1 image unit to 2 view pixels, a 5 pixel setting gives 2.5; adding 0.5 gives
            // 3.0, which casts to 3. A setting that converts to less than 0.5 gives a buffer of 0,
            // so only exact hits count.
            int bufferInImage = (int)(0.5 + _picBox.ImageSpaceConverter.DistanceViewToImage(_editSettings.HitTestBuffer));

            switch (shape.Type)
            {
                case ShapeType.Line:
                    hitted = HitTestLine((ShapeLine)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.ElbowLine:
                    hitted = HitTestElbowLine((ShapeElbowLine)shape, xImage, yImage, bufferInImage);
                    break;
                // rectangle-based blur, highlighter and pixelation (the names Render gives them) take the test of their base class
                case ShapeType.RectangularBlur:
                case ShapeType.RectangularHighlighter:
                case ShapeType.RectangularPixelation:
                case ShapeType.Rectangle:
                    hitted = HitTestRectangle((ShapeRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.DiagonalRoundRectangle:
                    hitted = HitTestDiagonalRoundRectangle((ShapeDiagonalRoundRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.SameSideRoundRectangle:
                    hitted = HitTestSameSideRoundRectangle((ShapeSameSideRoundRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.DiagonalSnipRectangle:
                    hitted = HitTestDiagonalSnipRectangle((ShapeDiagonalSnipRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.SameSideSnipRectangle:
                    hitted = HitTestSameSideSnipRectangle((ShapeSameSideSnipRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Plaque:
                    hitted = HitTestPlaque((ShapePlaque)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.JaggedRect:
                    hitted = HitTestJaggedRect((ShapeJaggedRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                // oval-based blur and pixelation (the names Render gives them) take the test of their base class
                case ShapeType.OvalBlur:
                case ShapeType.OvalPixelation:
                case ShapeType.Ellipse:
                    hitted = HitTestOval((ShapeOval)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Pie:
                    hitted = HitTestPie((ShapePie)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Arc:
                    hitted = HitTestArc((ShapeArc)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Arc2:
                    hitted = HitTestArc2((ShapeArc2)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.BlockArc:
                    hitted = HitTestBlockArc((ShapeBlockArc)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Chord:
                    hitted = HitTestChord((ShapeChord)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Stadium:
                    hitted = HitTestStadium((ShapeStadium)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.SemiStadium:
                    hitted = HitTestSemiStadium((ShapeSemiStadium)shape, xImage, yImage, bufferInImage);
                    break;
                // polygon-based blur, pixelation and highlighter (the names Render gives them) take the test of their base class
                case ShapeType.PolygonBlur:
                case ShapeType.PolygonPixelation:
                case ShapeType.PolygonHighlighter:
                case ShapeType.Polygon:
                    hitted = HitTestPolygon((ShapePolygon)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.SmoothPolygon:
                    // For smooth polygons the view coordinates are passed, not the image ones,
                    // because their interpolation points are compared in view space. The buffer
                    // passed in is still the one in image units.
                    hitted = HitTestSmoothPolygon((ShapeSmoothPolygon)shape, xView, yView, bufferInImage);
                    break;
                case ShapeType.Cloud:
                    hitted = HitTestCloud((ShapeCloud)shape, xImage, yImage, bufferInImage);
                    break;
                // the other block shapes (the names Render gives them) take the test of their base class
                case ShapeType.Ribbon:
                case ShapeType.SemiRibbon:
                case ShapeType.L:
                case ShapeType.T:
                case ShapeType.Cross:
                case ShapeType.Folded:
                case ShapeType.CornerTriangle:
                case ShapeType.Parallelogram:
                case ShapeType.Trapezoid:
                case ShapeType.DiagonalStripe:
                case ShapeType.Flowchart:
                case ShapeType.Bevel:
                    hitted = HitTestBlock((ShapeBlock)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Text:
                    hitted = HitTestText((ShapeText)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutBoxRect:
                    hitted = HitTestCalloutBoxRect((ShapeCalloutBoxRect)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutBoxRoundRect:
                    hitted = HitTestCalloutBoxRoundRect((ShapeCalloutBoxRoundRect)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutBoxOval:
                    hitted = HitTestCalloutBoxOval((ShapeCalloutBoxOval)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutRectBoxLine:
                    hitted = HitTestCalloutBoxRectLine((ShapeCalloutBoxRectLine)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutRectBoxLine2:
                    hitted = HitTestCalloutBoxRectLine2((ShapeCalloutBoxRectLine2)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutRectBoxLine1Bar:
                    hitted = HitTestCalloutBoxRectLine1Bar((ShapeCalloutBoxRectLine1Bar)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutBoxOvalCurve:
                    hitted = HitTestCalloutBoxOvalCurve((ShapeCalloutBoxOvalCurve)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutOvalBoxLine:
                    hitted = HitTestCalloutBoxOvalLine((ShapeCalloutBoxOvalLine)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutOvalBoxLine2:
                    hitted = HitTestCalloutBoxOvalLine2((ShapeCalloutBoxOvalLine2)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.CalloutCloud:
                    hitted = HitTestCalloutCloud((ShapeCalloutCloud)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Image:
                    // An image is hit-tested through the rectangle routine. This relies on
                    // ShapeImage being usable where a ShapeRectangle is expected.
                    hitted = HitTestRectangle((ShapeImage)shape, xImage, yImage, bufferInImage);
                    break;
                // the other block arrow shapes (the names Render gives them) take the test of their base class
                case ShapeType.Chevron:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.PentagonArrow:
                case ShapeType.NotchedArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                case ShapeType.BlockArrowDouble:
                case ShapeType.BlockArrowL:
                case ShapeType.ArrowCallout:
                case ShapeType.BlockArrowLeft:
                case ShapeType.BlockArrowRight:
                case ShapeType.BlockArrowUp:
                case ShapeType.BlockArrowDown:
                case ShapeType.BlockArrowLeftRight:
                case ShapeType.BlockArrowUpDown:
                case ShapeType.BlockArrowUpLeftRight:
                case ShapeType.BlockArrowLeftRightUp:
                case ShapeType.BlockArrowLeftUpRight:
                case ShapeType.BlockArrowQuadLeftUpRight:
                case ShapeType.BlockArrowQuadLeftRightUp:
                    hitted = HitTestBlockArrow((ShapeBlockArrow)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.LinearDimension:
                    hitted = HitTestLinearDimension((ShapeLinearDimension)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.LeaderLine:
                    hitted = HitTestLeaderLine((ShapeLeaderLine)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.AngularDimension:
                    hitted = HitTestAngularDimension((ShapeAngularDimension)shape, xImage, yImage, bufferInImage);
                    break;
                // the curve shapes (the names Render gives them) take the test of their base class
                case ShapeType.CardinalSpline:
                case ShapeType.BezierCurve:
                case ShapeType.CubicBezierCurve:
                case ShapeType.Curve:
                case ShapeType.OpenCurve:
                case ShapeType.ClosedCurve:
                    // Curves are tested with view coordinates for the same reason as smooth
                    // polygons: their interpolation points are in view space.
                    hitted = HitTestCurve((ShapeCurve)shape, xView, yView, bufferInImage);
                    break;
                // the regular polygon and star shapes (the names Render gives them) take the test of their base class
                case ShapeType.Triangle:
                case ShapeType.Diamond:
                case ShapeType.Pentagon:
                case ShapeType.Hexagon:
                case ShapeType.Heptagon:
                case ShapeType.Octagon:
                case ShapeType.Star5:
                case ShapeType.Star6:
                case ShapeType.Star7:
                case ShapeType.Star8:
                case ShapeType.Star10:
                case ShapeType.Star12:
                case ShapeType.Star16:
                case ShapeType.Star24:
                case ShapeType.Star32:
                case ShapeType.Star48:
                case ShapeType.Star64:
                case ShapeType.RegularPolygonTriangle:
                case ShapeType.RegularPolygonRightTriangle:
                case ShapeType.RegularPolygonDiamond:
                case ShapeType.RegularPolygonPentangle:
                case ShapeType.RegularPolygonHexangle:
                case ShapeType.RegularPolygonHeptangle:
                case ShapeType.RegularPolygonOctangle:
                case ShapeType.RegularPolygonNonangle:
                case ShapeType.RegularPolygonDecangle:
                case ShapeType.RegularPolygon11angle:
                case ShapeType.RegularPolygon12angle:
                case ShapeType.RegularPolygon13angle:
                    hitted = HitTestRegularPolygon((ShapeRegularPolygon)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.ScaleBar:
                    hitted = HitTestScaleBar((ShapeScaleBar)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.MindMapSquare:
                case ShapeType.MindMapSquare2:
                case ShapeType.MindMapSquare3:
                    // Mind map squares reuse the rectangle test, mind map ovals the oval test, and
                    // mind map clouds the polygon test. The cast in each case must succeed for
                    // those types.
                    hitted = HitTestRectangle((ShapeRectangle)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.MindMapOval:
                case ShapeType.MindMapOval2:
                    hitted = HitTestOval((ShapeOval)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.MindMapCloud:
                case ShapeType.MindMapCloud2:
                case ShapeType.MindMapCloud3:
                    hitted = HitTestPolygon((ShapePolygon)shape, xImage, yImage, bufferInImage);
                    break;
                case ShapeType.Group:
                    // A group receives both coordinate sets so that each child can be sent to the
                    // test that suits its own type.
                    hitted = HitTestGroup((ShapeGroup)shape, xView, yView, xImage, yImage, bufferInImage);
                    break;
                default:
                    break;
            }

            return hitted;
        }

        #endregion

        #region Intersect test...

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        public bool IntersectTestShapeWithRect(Interface.IShape shape, RectangleF rView, RectangleF rImage)
        {
            bool intersected = false;

            if (shape == null)
            {
                return false;
            }
            // The dispatch here must stay in step with HitTestShape: a type listed in one switch
            // but not the other can be clicked but not drag-selected, or the reverse.
            switch (shape.Type)
            {
                case ShapeType.Line:
                    intersected = IntersectTestLine((ShapeLine)shape, rImage);
                    break;
                case ShapeType.ElbowLine:
                    intersected = IntersectTestElbowLine((ShapeElbowLine)shape, rImage);
                    break;
                // rectangle-based blur, highlighter and pixelation (the names Render gives them) take the test of their base class
                case ShapeType.RectangularBlur:
                case ShapeType.RectangularHighlighter:
                case ShapeType.RectangularPixelation:
                case ShapeType.Rectangle:
                    intersected = IntersectTestRectangle((ShapeRectangle)shape, rImage);
                    break;
                case ShapeType.DiagonalRoundRectangle:
                    intersected = IntersectTestDiagonalRoundRectangle((ShapeDiagonalRoundRectangle)shape, rImage);
                    break;
                case ShapeType.SameSideRoundRectangle:
                    intersected = IntersectTestSameSideRoundRectangle((ShapeSameSideRoundRectangle)shape, rImage);
                    break;
                case ShapeType.DiagonalSnipRectangle:
                    intersected = IntersectTestDiagonalSnipRectangle((ShapeDiagonalSnipRectangle)shape, rImage);
                    break;
                case ShapeType.SameSideSnipRectangle:
                    intersected = IntersectTestSameSideSnipRectangle((ShapeSameSideSnipRectangle)shape, rImage);
                    break;
                case ShapeType.Plaque:
                    intersected = IntersectTestPlaque((ShapePlaque)shape, rImage);
                    break;
                case ShapeType.JaggedRect:
                    intersected = IntersectTestJaggedRect((ShapeJaggedRectangle)shape, rImage);
                    break;
                // oval-based blur and pixelation (the names Render gives them) take the test of their base class
                case ShapeType.OvalBlur:
                case ShapeType.OvalPixelation:
                case ShapeType.Ellipse:
                    intersected = IntersectTestOval((ShapeOval)shape, rImage);
                    break;
                case ShapeType.Pie:
                    intersected = IntersectTestPie((ShapePie)shape, rImage);
                    break;
                case ShapeType.Arc:
                    intersected = IntersectTestArc((ShapeArc)shape, rImage);
                    break;
                case ShapeType.Arc2:
                    intersected = IntersectTestArc2((ShapeArc2)shape, rImage);
                    break;
                case ShapeType.BlockArc:
                    intersected = IntersectTestBlockArc((ShapeBlockArc)shape, rImage);
                    break;
                case ShapeType.Chord:
                    intersected = IntersectTestChord((ShapeChord)shape, rImage);
                    break;
                case ShapeType.Stadium:
                    intersected = IntersectTestStadium((ShapeStadium)shape, rImage);
                    break;
                case ShapeType.SemiStadium:
                    intersected = IntersectTestSemiStadium((ShapeSemiStadium)shape, rImage);
                    break;
                // polygon-based blur, pixelation and highlighter (the names Render gives them) take the test of their base class
                case ShapeType.PolygonBlur:
                case ShapeType.PolygonPixelation:
                case ShapeType.PolygonHighlighter:
                case ShapeType.Polygon:
                    intersected = IntersectTestPolygon((ShapePolygon)shape, rImage);
                    break;
                case ShapeType.SmoothPolygon:
                    // Smooth polygons take the view rectangle, matching the view-space points used
                    // in their hit test.
                    intersected = IntersectTestSmoothPolygon((ShapeSmoothPolygon)shape, rView);
                    break;
                case ShapeType.Cloud:
                    intersected = IntersectTestCloud((ShapeCloud)shape, rImage);
                    break;
                // the other block shapes (the names Render gives them) take the test of their base class
                case ShapeType.Ribbon:
                case ShapeType.SemiRibbon:
                case ShapeType.L:
                case ShapeType.T:
                case ShapeType.Cross:
                case ShapeType.Folded:
                case ShapeType.CornerTriangle:
                case ShapeType.Parallelogram:
                case ShapeType.Trapezoid:
                case ShapeType.DiagonalStripe:
                case ShapeType.Flowchart:
                case ShapeType.Bevel:
                    intersected = IntersectTestBlock((ShapeBlock)shape, rImage);
                    break;
                case ShapeType.Text:
                    intersected = IntersectTestText((ShapeText)shape, rImage);
                    break;
                case ShapeType.CalloutBoxRect:
                    intersected = IntersectTestCalloutBoxRect((ShapeCalloutBoxRect)shape, rImage);
                    break;
                case ShapeType.CalloutBoxRoundRect:
                    intersected = IntersectTestCalloutBoxRoundRect((ShapeCalloutBoxRoundRect)shape, rImage);
                    break;
                case ShapeType.CalloutBoxOval:
                    intersected = IntersectTestCalloutBoxOval((ShapeCalloutBoxOval)shape, rImage);
                    break;
                case ShapeType.CalloutRectBoxLine:
                    intersected = IntersectTestCalloutBoxRectLine((ShapeCalloutBoxRectLine)shape, rImage);
                    break;
                case ShapeType.CalloutRectBoxLine2:
                    intersected = IntersectTestCalloutBoxRectLine2((ShapeCalloutBoxRectLine2)shape, rImage);
                    break;
                case ShapeType.CalloutRectBoxLine1Bar:
                    intersected = IntersectTestCalloutBoxRectLine1Bar((ShapeCalloutBoxRectLine1Bar)shape, rImage);
                    break;
                case ShapeType.CalloutBoxOvalCurve:
                    intersected = IntersectTestCalloutBoxOvalCurve((ShapeCalloutBoxOvalCurve)shape, rImage);
                    break;
                case ShapeType.CalloutOvalBoxLine:
                    intersected = IntersectTestCalloutBoxOvalLine((ShapeCalloutBoxOvalLine)shape, rImage);
                    break;
                case ShapeType.CalloutOvalBoxLine2:
                    intersected = IntersectTestCalloutBoxOvalLine2((ShapeCalloutBoxOvalLine2)shape, rImage);
                    break;
                case ShapeType.CalloutCloud:
                    intersected = IntersectTestCalloutCloud((ShapeCalloutCloud)shape, rImage);
                    break;
                case ShapeType.Image:
                    intersected = IntersectTestRectangle((ShapeImage)shape, rImage);
                    break;
                // the other block arrow shapes (the names Render gives them) take the test of their base class
                case ShapeType.Chevron:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.PentagonArrow:
                case ShapeType.NotchedArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                case ShapeType.BlockArrowDouble:
                case ShapeType.BlockArrowL:
                case ShapeType.ArrowCallout:
                case ShapeType.BlockArrowLeft:
                case ShapeType.BlockArrowRight:
                case ShapeType.BlockArrowUp:
                case ShapeType.BlockArrowDown:
                case ShapeType.BlockArrowLeftRight:
                case ShapeType.BlockArrowUpDown:
                case ShapeType.BlockArrowUpLeftRight:
                case ShapeType.BlockArrowLeftRightUp:
                case ShapeType.BlockArrowLeftUpRight:
                case ShapeType.BlockArrowQuadLeftUpRight:
                case ShapeType.BlockArrowQuadLeftRightUp:
                    intersected = IntersectTestBlockArrow((ShapeBlockArrow)shape, rImage);
                    break;
                case ShapeType.LinearDimension:
                    intersected = IntersectTestLinearDimension((ShapeLinearDimension)shape, rImage);
                    break;
                case ShapeType.LeaderLine:
                    intersected = IntersectTestLeaderLine((ShapeLeaderLine)shape, rImage);
                    break;
                case ShapeType.AngularDimension:
                    intersected = IntersectTestAngularDimension((ShapeAngularDimension)shape, rImage);
                    break;
                // the curve shapes (the names Render gives them) take the test of their base class
                case ShapeType.CardinalSpline:
                case ShapeType.BezierCurve:
                case ShapeType.CubicBezierCurve:
                case ShapeType.Curve:
                case ShapeType.OpenCurve:
                case ShapeType.ClosedCurve:
                    // Curves take the view rectangle for the same reason as smooth polygons.
                    intersected = IntersectTestCurve((ShapeCurve)shape, rView);
                    break;
                // the regular polygon and star shapes (the names Render gives them) take the test of their base class
                case ShapeType.Triangle:
                case ShapeType.Diamond:
                case ShapeType.Pentagon:
                case ShapeType.Hexagon:
                case ShapeType.Heptagon:
                case ShapeType.Octagon:
                case ShapeType.Star5:
                case ShapeType.Star6:
                case ShapeType.Star7:
                case ShapeType.Star8:
                case ShapeType.Star10:
                case ShapeType.Star12:
                case ShapeType.Star16:
                case ShapeType.Star24:
                case ShapeType.Star32:
                case ShapeType.Star48:
                case ShapeType.Star64:
                case ShapeType.RegularPolygonTriangle:
                case ShapeType.RegularPolygonRightTriangle:
                case ShapeType.RegularPolygonDiamond:
                case ShapeType.RegularPolygonPentangle:
                case ShapeType.RegularPolygonHexangle:
                case ShapeType.RegularPolygonHeptangle:
                case ShapeType.RegularPolygonOctangle:
                case ShapeType.RegularPolygonNonangle:
                case ShapeType.RegularPolygonDecangle:
                case ShapeType.RegularPolygon11angle:
                case ShapeType.RegularPolygon12angle:
                case ShapeType.RegularPolygon13angle:
                    intersected = IntersectTestRegularPolygon((ShapeRegularPolygon)shape, rImage);
                    break;
                case ShapeType.ScaleBar:
                    intersected = IntersectTestScaleBar((ShapeScaleBar)shape, rImage);
                    break;
                case ShapeType.MindMapSquare:
                case ShapeType.MindMapSquare2:
                case ShapeType.MindMapSquare3:
                    intersected = IntersectTestRectangle((ShapeRectangle)shape, rImage);
                    break;
                case ShapeType.MindMapOval:
                case ShapeType.MindMapOval2:
                    intersected = IntersectTestOval((ShapeOval)shape, rImage);
                    break;
                case ShapeType.MindMapCloud:
                case ShapeType.MindMapCloud2:
                case ShapeType.MindMapCloud3:
                    intersected = IntersectTestPolygon((ShapePolygon)shape, rImage);
                    break;
                case ShapeType.Group:
                    // A group passes both rectangles down so that each child picks the one that
                    // matches its type.
                    intersected = IntersectTestGroup((ShapeGroup)shape, rView, rImage);
                    break;
                default:
                    break;
            }

            return intersected;
        }

        #endregion

        #region Hit-Test Implements...

        #region Rectangle...

        private bool HitTestRectangle(ShapeRectangle shape, float x, float y, float buffer)
        {
            // Each per-type helper repeats the null check so it can also be called on its own, not
            // only through the dispatch.
            if (shape == null)
            {
                return false;
            }

            // InRotation chooses between mapping the point into the shape's unrotated frame and
            // testing directly in image space.
            if (shape.InRotation)
            {
                return HitTestRectangleWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestRectangleWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape of ShapeRectangle</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestRectangleWithRotation(ShapeRectangle shape, float x, float y, float buffer)
        {
            bool hitted = false;
            // GetData gives the unrotated kernel rectangle in image coordinates.
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            // The point is turned by the negative rotation, which undoes the shape's rotation
            // about its center.
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // The kernel is shifted so that the shape's center becomes the origin.
            // TransformPointAroundCenter must therefore leave the test point relative to the
            // center as well; otherwise the two would be in different frames.
            UtilGraphic.RelateToPoint(ref rKernel, center);
            // Rounded and square rectangles differ only in the outline that the tester uses. The
            // corner radius is passed as stored on the shape.
            if (shape.IsRounded)
            {
                hitted = HitTester.HitTestRoundRectangle(rKernel, shape.RoundCornerRadius, ptTest, buffer);
            }
            else
            {
                hitted = HitTester.HitTestRectangle(rKernel, ptTest, buffer);
            }

            return hitted;
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        /// <param name="shape">The shape of ShapeRectangle</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestRectangleWithoutRotation(ShapeRectangle shape, float x, float y, float buffer)
        {
            bool hitted = false;
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            // Without rotation, the point and the kernel are already in the same image space, so
            // no shift to the center is needed.
            if (shape.IsRounded)
            {
                hitted = HitTester.HitTestRoundRectangle(rKernel, shape.RoundCornerRadius, ptTest, buffer);
            }
            else
            {
                hitted = HitTester.HitTestRectangle(rKernel, ptTest, buffer);
            }

            return hitted;
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestRectangle(ShapeRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestRectangleWithRotation(shape, r);
            }
            else
            {
                return IntersectTestRectangleWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestRectangleWithRotation(ShapeRectangle shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we infact changed rImage's coordinates.

            bool intersected = false;

            // The rectangle test reads BodyBox and a physical corner radius, while the point test
            // reads GetData and RoundCornerRadius. The two tests are driven by different members.
            RectangleF rKernel = shape.BodyBox;
            float radius = shape.CalculatePhysicalCornerRadius();

            // The drag rectangle stays unrotated. The shape's rotation is handed to the tester,
            // which then works out the overlap.
            intersected = RectIntersectTester.IntersectWithRoundRect(rImage, rKernel, radius, shape.Rotation);
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestRectangleWithoutRotation(ShapeRectangle shape, RectangleF rImage)
        {
            //bounding box
            RectangleF rKernel = shape.BodyBox;
            float radius = shape.CalculatePhysicalCornerRadius();

            // The radius is passed in case the rounded corners cut away a rectangle that touches
            // only a corner of the bounding box.
            bool intersected = RectIntersectTester.IntersectWithRoundRect(rImage, rKernel, radius);
            return intersected;
        }

        #endregion

        #region DiagonalRoundRectangle

        private bool HitTestDiagonalRoundRectangle(ShapeDiagonalRoundRectangle shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestDiagonalRoundRectangleWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestDiagonalRoundRectangleWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestDiagonalRoundRectangleWithRotation(ShapeDiagonalRoundRectangle shape, float x, float y, float buffer)
        {
            // This follows the same center-relative mapping as the plain rectangle, with two
            // corner radii instead of one.
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);

            // Both radii are passed as stored on the shape, one for each diagonal pair of corners.
            return HitTester.HitTestDiagonalRoundRectangle(rKernel, shape.RoundCornerRadius, shape.RoundCornerRadius2, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestDiagonalRoundRectangleWithoutRotation(ShapeDiagonalRoundRectangle shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestDiagonalRoundRectangle(rKernel, shape.RoundCornerRadius, shape.RoundCornerRadius2, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestDiagonalRoundRectangle(ShapeDiagonalRoundRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestDiagonalRoundRectangleWithRotation(shape, r);
            }
            else
            {
                return IntersectTestDiagonalRoundRectangleWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestDiagonalRoundRectangleWithRotation(ShapeDiagonalRoundRectangle shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we changed rImage's coordinates.

            bool intersected = false;

            RectangleF rKernel = shape.BodyBox;
            // Each stored radius is converted separately to a physical length before it reaches
            // the intersection tester.
            float radius1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float radius2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);

            // The rotation is passed through, so the tester must treat both radii in the shape's
            // own frame.
            intersected = RectIntersectTester.IntersectWithDiagonalRoundRect(rImage, rKernel, radius1, radius2, shape.Rotation);
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestDiagonalRoundRectangleWithoutRotation(ShapeDiagonalRoundRectangle shape, RectangleF rImage)
        {
            //bounding box
            RectangleF rKernel = shape.BodyBox;
            float radius1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float radius2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);

            bool intersected = RectIntersectTester.IntersectWithDiagonalRoundRect(rImage, rKernel, radius1, radius2);
            return intersected;
        }

        #endregion

        #region SameSideRoundRectangle

        private bool HitTestSameSideRoundRectangle(ShapeSameSideRoundRectangle shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestSameSideRoundRectangleWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestSameSideRoundRectangleWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestSameSideRoundRectangleWithRotation(ShapeSameSideRoundRectangle shape, float x, float y, float buffer)
        {
            // This uses the same mapping as the other rounded rectangles; only the corner layout
            // differs.
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);

            return HitTester.HitTestSameSideRoundRectangle(rKernel, shape.RoundCornerRadius, shape.RoundCornerRadius2, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestSameSideRoundRectangleWithoutRotation(ShapeSameSideRoundRectangle shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestSameSideRoundRectangle(rKernel, shape.RoundCornerRadius, shape.RoundCornerRadius2, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestSameSideRoundRectangle(ShapeSameSideRoundRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestSameSideRoundRectangleWithRotation(shape, r);
            }
            else
            {
                return IntersectTestSameSideRoundRectangleWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestSameSideRoundRectangleWithRotation(ShapeSameSideRoundRectangle shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we changed rImage's coordinates.

            bool intersected = false;

            RectangleF rKernel = shape.BodyBox;
            // The two radii here belong to the corners on one side and the corners on the other
            // side.
            float radius1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float radius2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);

            intersected = RectIntersectTester.IntersectWithSameSideRoundRect(rImage, rKernel, radius1, radius2, shape.Rotation);
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestSameSideRoundRectangleWithoutRotation(ShapeSameSideRoundRectangle shape, RectangleF rImage)
        {
            //bounding box
            RectangleF rKernel = shape.BodyBox;
            float radius1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float radius2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);

            bool intersected = RectIntersectTester.IntersectWithSameSideRoundRect(rImage, rKernel, radius1, radius2);
            return intersected;
        }

        #endregion

        #region DiagonalSnipRectangle

        private bool HitTestDiagonalSnipRectangle(ShapeDiagonalSnipRectangle shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestDiagonalSnipRectangleWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestDiagonalSnipRectangleWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestDiagonalSnipRectangleWithRotation(ShapeDiagonalSnipRectangle shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);

            // Snipped corners are tested as a polygon of outline points, not as a rectangle. The
            // rectangle read from GetData above is not used by this test.
            List<PointF> pts = shape.OutlinePoints;
            // RelateToPoint works on this list in place, shifting the points so that the center
            // becomes the origin to match the rotated test point.
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestDiagonalSnipRectangleWithoutRotation(ShapeDiagonalSnipRectangle shape, float x, float y, float buffer)
        {
            // The kernel rectangle is read but not used; the outline polygon alone decides the
            // hit.
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestPolygon(shape.OutlinePoints, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestDiagonalSnipRectangle(ShapeDiagonalSnipRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestDiagonalSnipRectangleWithRotation(shape, r);
            }
            else
            {
                return IntersectTestDiagonalSnipRectangleWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestDiagonalSnipRectangleWithRotation(ShapeDiagonalSnipRectangle shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we changed rImage's coordinates.
            //bounding box
            List<PointF> pts = shape.OutlinePoints;
            PointF center = shape.Center;

            // The outline stays unrotated. The tester receives the center and the angle and
            // applies the rotation itself.
            return RectIntersectTester.IntersectWithPolygon(rImage, pts, center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestDiagonalSnipRectangleWithoutRotation(ShapeDiagonalSnipRectangle shape, RectangleF rImage)
        {
            //bounding box
            List<PointF> pts = shape.OutlinePoints;

            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        #endregion

        #region SameSideSnipRectangle

        private bool HitTestSameSideSnipRectangle(ShapeSameSideSnipRectangle shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestSameSideSnipRectangleWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestSameSideSnipRectangleWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestSameSideSnipRectangleWithRotation(ShapeSameSideSnipRectangle shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // This uses the same polygon approach as the diagonal snip rectangle, with the outline
            // shifted to the center.
            List<PointF> pts = shape.OutlinePoints;
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestSameSideSnipRectangleWithoutRotation(ShapeSameSideSnipRectangle shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestPolygon(shape.OutlinePoints, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestSameSideSnipRectangle(ShapeSameSideSnipRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestSameSideSnipRectangleWithRotation(shape, r);
            }
            else
            {
                return IntersectTestSameSideSnipRectangleWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestSameSideSnipRectangleWithRotation(ShapeSameSideSnipRectangle shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we changed rImage's coordinates.
            //bounding box
            List<PointF> pts = shape.OutlinePoints;
            PointF center = shape.Center;

            return RectIntersectTester.IntersectWithPolygon(rImage, pts, center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestSameSideSnipRectangleWithoutRotation(ShapeSameSideSnipRectangle shape, RectangleF rImage)
        {
            //bounding box
            List<PointF> pts = shape.OutlinePoints;

            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        #endregion

        #region Plaque

        private bool HitTestPlaque(ShapePlaque shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestPlaqueWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestPlaqueWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestPlaqueWithRotation(ShapePlaque shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);

            // A plaque is tested with its own outline routine using the stored corner radius,
            // inside the center-relative frame.
            return HitTester.HitTestPlaque(rKernel, shape.RoundCornerRadius, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestPlaqueWithoutRotation(ShapePlaque shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestPlaque(rKernel, shape.RoundCornerRadius, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestPlaque(ShapePlaque shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestPlaqueWithRotation(shape, r);
            }
            else
            {
                return IntersectTestPlaqueWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestPlaqueWithRotation(ShapePlaque shape, RectangleF rImage)
        {
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we changed rImage's coordinates.

            bool intersected = false;

            RectangleF rKernel = shape.BodyBox;
            float radius = shape.CalculatePhysicalCornerRadius();

            // The plaque intersection uses the physical corner radius and the shape's rotation,
            // just as the rounded rectangle does.
            intersected = RectIntersectTester.IntersectWithPlaque(rImage, rKernel, radius, shape.Rotation);
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestPlaqueWithoutRotation(ShapePlaque shape, RectangleF rImage)
        {
            //bounding box
            RectangleF rKernel = shape.BodyBox;
            float radius = shape.CalculatePhysicalCornerRadius();

            bool intersected = RectIntersectTester.IntersectWithPlaque(rImage, rKernel, radius);
            return intersected;
        }

        #endregion

        #region JaggedRect...

        private bool HitTestJaggedRect(ShapeJaggedRectangle shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return HitTestJaggedRectWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestJaggedRectWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestJaggedRectWithRotation(ShapeJaggedRectangle shape, float x, float y, float buffer)
        {
            // The outline is cloned because RelateToPoint shifts the list in place, and the
            // shape's own points must stay untouched.
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.GetOutlinePoints(null));
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // Only the cloned outline is shifted so that the center becomes the origin.
            UtilGraphic.RelateToPoint(outlinePoints, center);

            return HitTester.HitTestPolygon(outlinePoints, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool HitTestJaggedRectWithoutRotation(ShapeJaggedRectangle shape, float x, float y, float buffer)
        {
            PointF ptTest = new PointF(x, y);
            // The outline is cloned here too, so that the tester cannot alter the shape's points.
            return HitTester.HitTestPolygon(UtilData.ClonePoints(shape.GetOutlinePoints(null)), ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestJaggedRect(ShapeJaggedRectangle shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return IntersectTestJaggedRectWithRotation(shape, r);
            }
            else
            {
                return IntersectTestJaggedRectWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestJaggedRectWithRotation(ShapeJaggedRectangle shape, RectangleF r)
        {
            // For jagged rectangles, the outline is rotated into image space first and then
            // compared with the plain drag rectangle. The other polygon shapes instead pass the
            // center and angle to the tester.
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints(null));

            //The bounding box of the shape:
            //We don't need to tests weather point in the rotated rectangle
            //We just compare with no-rotated rects, so we need rotate the points instead.
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, shape.Center);
            return RectIntersectTester.IntersectWithPolygon(r, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestJaggedRectWithoutRotation(ShapeJaggedRectangle shape, RectangleF r)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints(null));

            return RectIntersectTester.IntersectWithPolygon(r, pts);
        }

        #endregion

        #region TextRectangle...

        private bool HitTestText(ShapeText shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestTextWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestTextWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        /// <param name="shape">The shape need hit test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestTextWithRotation(ShapeText shape, float x, float y, float buffer)
        {
            // Text is tested against its extents rather than a kernel rectangle, so the whole text
            // box counts as a hit.
            RectangleF rBox = shape.GetExtents();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //Important: 
            //To hittest a point with a ratated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then ue the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rBox, center);

            // No corner radius applies; text is always treated as a sharp rectangle.
            return HitTester.HitTestRectangle(rBox, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// </summary>
        private bool HitTestTextWithoutRotation(ShapeText shape, float x, float y, float buffer)
        {
            RectangleF rBox = shape.GetExtents();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestRectangle(rBox, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestText(ShapeText shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestTextWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestTextWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the rect.
        /// </summary>
        private bool IntersectTestTextWithRotation(ShapeText shape, RectangleF rImage)
        {
            // A rotated text box becomes a four-point polygon so that the plain drag rectangle can
            // be tested against its true rotated outline.
            List<PointF> pts = UtilShapeOperation.RotateShapeBodyBox(shape);
            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated rectangle.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestTextWithoutRotation(ShapeText shape, RectangleF rImage)
        {
            RectangleF rBox = shape.GetExtents();
            // RectangleF.IntersectsWith needs a positive overlap. A drag rectangle that only
            // touches an edge of the text extents does not select it.
            return rBox.IntersectsWith(rImage);
        }

        #endregion

        #region Oval...

        private bool HitTestOval(ShapeOval shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestOvalWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestOvalWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the ellipse.
        /// </summary>
        /// <param name="shape">The ShapeOval need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestOvalWithRotation(ShapeOval shape, float x, float y, float buffer)
        {
            // This uses the same mapping as the rotated rectangles; the ellipse is the one
            // inscribed in this rectangle.
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            return HitTester.HitTestOval(r, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated ellipse.
        /// </summary>
        private bool HitTestOvalWithoutRotation(ShapeOval shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestOval(rKernel, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.
        /// </remarks>
        private bool IntersectTestOval(ShapeOval shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestOvalWithRotation(shape, r);
            }
            else
            {
                return IntersectTestOvalWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the ellipse.
        /// </summary>
        private bool IntersectTestOvalWithRotation(ShapeOval shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            // The ellipse is described by its unrotated bounding box plus the angle, and the
            // tester applies the rotation.
            return RectIntersectTester.IntersectWithEllipse(r, ellipse, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated ellipse.
        /// </summary>
        private bool IntersectTestOvalWithoutRotation(ShapeOval shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithEllipse(r, ellipse);
        }

        #endregion Oval...

        #region Pie...

        private bool HitTestPie(ShapePie shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return HitTestPieWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestPieWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Pie.
        /// </summary>
        /// <param name="shape">The ShapePie need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestPieWithRotation(ShapePie shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // The start and sweep angles are in the shape's own unrotated frame, which matches the
            // test point after it has been turned back.
            return HitTester.HitTestPie(r, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Pie.
        /// </summary>
        private bool HitTestPieWithoutRotation(ShapePie shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestPie(rKernel, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestPie(ShapePie shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestPieWithRotation(shape, r);
            }
            else
            {
                return IntersectTestPieWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Pie.
        /// </summary>
        private bool IntersectTestPieWithRotation(ShapePie shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            // The pie's angles and rotation are passed separately; the tester combines them.
            return RectIntersectTester.IntersectWithPie(r, ellipse, shape.StartAngle, shape.SweepAngle, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Pie.
        /// </summary>
        private bool IntersectTestPieWithoutRotation(ShapePie shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithPie(r, ellipse, shape.StartAngle, shape.SweepAngle);
        }

        #endregion Pie...

        #region Arc...

        private bool HitTestArc(ShapeArc shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestArcWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestArcWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Arc.
        /// </summary>
        /// <param name="shape">The ShapeArc need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestArcWithRotation(ShapeArc shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // Only the curved stroke counts as a hit for an arc, within the buffer, not the area
            // it encloses.
            return HitTester.HitTestArc(r, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool HitTestArcWithoutRotation(ShapeArc shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestArc(rKernel, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestArc(ShapeArc shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestArcWithRotation(shape, r);
            }
            else
            {
                return IntersectTestArcWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Arc.
        /// </summary>
        private bool IntersectTestArcWithRotation(ShapeArc shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithArc(r, ellipse, shape.StartAngle, shape.SweepAngle, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool IntersectTestArcWithoutRotation(ShapeArc shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithArc(r, ellipse, shape.StartAngle, shape.SweepAngle);
        }

        #endregion Arc...

        #region Arc2...

        private bool HitTestArc2(ShapeArc2 shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            // Arc2 is always tested without rotation, whatever the value of InRotation.
            return HitTestArc2WithoutRotation(shape, x, y, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool HitTestArc2WithoutRotation(ShapeArc2 shape, float x, float y, float buffer)
        {
            PointF ptTest = new PointF(x, y);

            bool isHitted = false;
            // HasArc decides how the shape is read. When there is no arc, the shape is treated as
            // a straight segment between its start and end points.
            if (ShapeArc2.HasArc(shape))
            {
                isHitted = HitTester.HitTestArc(shape.BodyBox, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
            }
            else
            {
                isHitted = HitTester.HitTestLine(shape.StartingPoint, shape.EndingPoint, ptTest, buffer);
            }

            return isHitted;
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestArc2(ShapeArc2 shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            return IntersectTestArc2WithoutRotation(shape, r);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool IntersectTestArc2WithoutRotation(ShapeArc2 shape, RectangleF r)
        {
            bool isHitted = false;
            // The drag-rectangle test uses the same arc-or-segment choice as the hit test, so both
            // agree on what the shape is.
            if (ShapeArc2.HasArc(shape))
            {
                isHitted = RectIntersectTester.IntersectWithArc(r, shape.BodyBox, shape.StartAngle, shape.SweepAngle);
            }
            else
            {
                isHitted = RectIntersectTester.IntersectWithLine(r, shape.StartingPoint, shape.EndingPoint);
            }

            return isHitted;
        }

        #endregion Arc2...

        #region BlockArc...

        private bool HitTestBlockArc(ShapeBlockArc shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestBlockArcWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestBlockArcWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the shape.
        /// </summary>
        /// <param name="shape">The ShapeBlockArc need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestBlockArcWithRotation(ShapeBlockArc shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // InnerArcSizeFactor sets the inner edge of the band relative to the outer ellipse,
            // and it is passed as stored.
            return HitTester.HitTestBlockArc(r, shape.StartAngle, shape.SweepAngle, shape.InnerArcSizeFactor, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool HitTestBlockArcWithoutRotation(ShapeBlockArc shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestBlockArc(rKernel, shape.StartAngle, shape.SweepAngle, shape.InnerArcSizeFactor, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestBlockArc(ShapeBlockArc shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestBlockArcWithRotation(shape, r);
            }
            else
            {
                return IntersectTestBlockArcWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Arc.
        /// </summary>
        private bool IntersectTestBlockArcWithRotation(ShapeBlockArc shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            // The band's inner factor and the rotation go to the tester together with the outer
            // ellipse box.
            return RectIntersectTester.IntersectWithBlockArc(r, ellipse, shape.StartAngle, shape.SweepAngle, shape.InnerArcSizeFactor, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Arc.
        /// </summary>
        private bool IntersectTestBlockArcWithoutRotation(ShapeBlockArc shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithBlockArc(r, ellipse, shape.StartAngle, shape.SweepAngle, shape.InnerArcSizeFactor);
        }

        #endregion BlockArc...

        #region Chord...

        private bool HitTestChord(ShapeChord shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestChordWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestChordWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Chord.
        /// </summary>
        /// <param name="shape">The ShapeChord need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestChordWithRotation(ShapeChord shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // A chord is the region cut off by the straight line joining the arc's ends, so the
            // same angle pair describes it.
            return HitTester.HitTestChord(r, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Chord.
        /// </summary>
        private bool HitTestChordWithoutRotation(ShapeChord shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestChord(rKernel, shape.StartAngle, shape.SweepAngle, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestChord(ShapeChord shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestChordWithRotation(shape, r);
            }
            else
            {
                return IntersectTestChordWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Chord.
        /// </summary>
        private bool IntersectTestChordWithRotation(ShapeArc shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            // The rotated chord test reads BodyBox, the angles and the rotation from the shape it
            // is given.
            return RectIntersectTester.IntersectWithChord(r, ellipse, shape.StartAngle, shape.SweepAngle, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Chord.
        /// </summary>
        private bool IntersectTestChordWithoutRotation(ShapeChord shape, RectangleF r)
        {
            RectangleF ellipse = shape.BodyBox;
            return RectIntersectTester.IntersectWithChord(r, ellipse, shape.StartAngle, shape.SweepAngle);
        }

        #endregion Chord...

        #region Stadium

        private bool HitTestStadium(ShapeStadium shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestStadiumWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestStadiumWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Stadium.
        /// </summary>
        /// <param name="shape">The ShapeStadium need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestStadiumWithRotation(ShapeStadium shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // PhysicalArcHeight is a length already in image units, so it needs no conversion
            // here.
            return HitTester.HitTestStadium(r, shape.PhysicalArcHeight, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Stadium.
        /// </summary>
        private bool HitTestStadiumWithoutRotation(ShapeStadium shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestStadium(rKernel, shape.PhysicalArcHeight, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestStadium(ShapeStadium shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestStadiumWithRotation(shape, r);
            }
            else
            {
                return IntersectTestStadiumWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Stadium.
        /// </summary>
        private bool IntersectTestStadiumWithRotation(ShapeStadium shape, RectangleF r)
        {
            RectangleF box = shape.BodyBox;
            return RectIntersectTester.IntersectWithStadium(r, box, shape.PhysicalArcHeight, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Stadium.
        /// </summary>
        private bool IntersectTestStadiumWithoutRotation(ShapeStadium shape, RectangleF r)
        {
            RectangleF box = shape.BodyBox;
            return RectIntersectTester.IntersectWithStadium(r, box, shape.PhysicalArcHeight);
        }

        #endregion Stadium...


        #region SemiStadium

        private bool HitTestSemiStadium(ShapeSemiStadium shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestSemiStadiumWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestSemiStadiumWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the SemiStadium.
        /// </summary>
        /// <param name="shape">The ShapeSemiStadium need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestSemiStadiumWithRotation(ShapeSemiStadium shape, float x, float y, float buffer)
        {
            RectangleF r = shape.GetData();
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref r, center);

            // Direction tells the tester which side carries the rounded end. It is in the shape's
            // own frame, so the point is turned back first.
            return HitTester.HitTestSemiStadium(r,  shape.PhysicalArcHeight, shape.Direction,  ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated SemiStadium.
        /// </summary>
        private bool HitTestSemiStadiumWithoutRotation(ShapeSemiStadium shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestSemiStadium(rKernel, shape.PhysicalArcHeight, shape.Direction, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestSemiStadium(ShapeSemiStadium shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestSemiStadiumWithRotation(shape, r);
            }
            else
            {
                return IntersectTestSemiStadiumWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the SemiStadium.
        /// </summary>
        private bool IntersectTestSemiStadiumWithRotation(ShapeSemiStadium shape, RectangleF r)
        {
            RectangleF box = shape.BodyBox;
            // Direction and rotation are passed separately, so the tester must apply the rotation
            // after choosing the rounded side.
            return RectIntersectTester.IntersectWithSemiStadium(r, box, shape.PhysicalArcHeight, shape.Direction, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated SemiStadium.
        /// </summary>
        private bool IntersectTestSemiStadiumWithoutRotation(ShapeSemiStadium shape, RectangleF r)
        {
            RectangleF box = shape.BodyBox;
            return RectIntersectTester.IntersectWithSemiStadium(r, box, shape.PhysicalArcHeight, shape.Direction);
        }

        #endregion SemiStadium...


        #region Polygon

        private bool HitTestPolygon(ShapePolygon shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestPolygonWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestPolygonWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        /// <param name="shape">The ShapePolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestPolygonWithRotation(ShapePolygon shape, float x, float y, float buffer)
        {
            // The vertices are cloned before being shifted to the center, which leaves the shape's
            // own vertex list unchanged.
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool HitTestPolygonWithoutRotation(ShapePolygon shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestPolygon(ShapePolygon shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return IntersectTestPolygonWithRotation(shape, r);
            }
            else
            {
                return IntersectTestPolygonWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestPolygonWithRotation(ShapePolygon shape, RectangleF r)
        {
            // A rotated polygon is first turned into image space by the helper and then compared
            // with the plain drag rectangle.
            List<PointF> pts = UtilShapeOperation.RotatePolygonPoints(shape);
            return RectIntersectTester.IntersectWithPolygon(r, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestPolygonWithoutRotation(ShapePolygon shape, RectangleF r)
        {
            // Without rotation, the shape's own vertex list is passed without copying, so the
            // tester is expected only to read it.
            List<PointF> pts = shape.GetData();
            return RectIntersectTester.IntersectWithPolygon(r, pts);
        }

        #endregion Polygon...

        #region SmoothPolygon

        private bool HitTestSmoothPolygon(ShapeSmoothPolygon shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestSmoothPolygonWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestSmoothPolygonWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the SmoothPolygon.
        /// </summary>
        /// <param name="shape">The ShapeSmoothPolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestSmoothPolygonWithRotation(ShapeSmoothPolygon shape, float x, float y, float buffer)
        {
            // A smooth polygon is approximated by its interpolation points, which are compared in
            // view space.
            List<PointF> interpolationPoints = UtilData.ClonePoints(shape.InterpolationPoints);
            PointF ptTest = new PointF(x, y);
            float xView, yView;
            PointF center = shape.Center;
            // The center is moved into view space so that it shares a frame with the view-space
            // test point and interpolation points before the rotation is undone.
            _picBox.FromImageToView(center.X, center.Y, out xView, out yView);
            center.X = xView;
            center.Y = yView;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // The cloned interpolation points are shifted so that the view-space center becomes
            // the origin.
            UtilGraphic.RelateToPoint(interpolationPoints, center);

            return HitTester.HitTestPolygon(interpolationPoints, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated SmoothPolygon.
        /// </summary>
        private bool HitTestSmoothPolygonWithoutRotation(ShapeSmoothPolygon shape, float x, float y, float buffer)
        {
            List<PointF> interpolationPoints = UtilData.ClonePoints(shape.InterpolationPoints);
            PointF ptTest = new PointF(x, y);
            return HitTester.HitTestPolygon(interpolationPoints, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestSmoothPolygon(ShapeSmoothPolygon shape, RectangleF rView)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestSmoothPolygonWithRotation(shape, rView);
            }
            else
            {
                return IntersectTestSmoothPolygonWithoutRotation(shape, rView);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the SmoothPolygon.
        /// </summary>
        private bool IntersectTestSmoothPolygonWithRotation(ShapeSmoothPolygon shape, RectangleF rView)
        {
            List<PointF> interpolationPoints = UtilData.ClonePoints(shape.InterpolationPoints);
            float xView, yView;
            PointF center = shape.Center;
            // The center goes into view space to match the view rectangle and the view-space
            // interpolation points handed to the tester.
            _picBox.FromImageToView(center.X, center.Y, out xView, out yView);
            center.X = xView;
            center.Y = yView;

            return RectIntersectTester.IntersectWithPolygon(rView, interpolationPoints, center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated SmoothPolygon.
        /// </summary>
        private bool IntersectTestSmoothPolygonWithoutRotation(ShapeSmoothPolygon shape, RectangleF rView)
        {
            List<PointF> interpolationPoints = UtilData.ClonePoints(shape.InterpolationPoints);
            return RectIntersectTester.IntersectWithPolygon(rView, interpolationPoints);
        }

        #endregion SmoothPolygon...

        #region Cloud

        private bool HitTestCloud(ShapeCloud shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCloudWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCloudWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the cloud.
        /// </summary>
        /// <param name="shape">The ShapeCloud need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCloudWithRotation(ShapeCloud shape, float x, float y, float buffer)
        {
            // A cloud is tested through its outline points as a closed polygon, with the outline
            // cloned before it is shifted.
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(outlinePoints, center);

            return HitTester.HitTestPolygon(outlinePoints, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated cloud.
        /// </summary>
        private bool HitTestCloudWithoutRotation(ShapeCloud shape, float x, float y, float buffer)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolygon(outlinePoints, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCloud(ShapeCloud shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCloudWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCloudWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the cloud.
        /// </summary>
        private bool IntersectTestCloudWithRotation(ShapeCloud shape, RectangleF rImage)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);

            // The cloud outline stays unrotated, and the tester applies the center and angle.
            return RectIntersectTester.IntersectWithPolygon(rImage, outlinePoints, shape.Center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated cloud.
        /// </summary>
        private bool IntersectTestCloudWithoutRotation(ShapeCloud shape, RectangleF rImage)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);

            return RectIntersectTester.IntersectWithPolygon(rImage, outlinePoints);
        }

        #endregion Cloud...

        #region CalloutBox

        private bool HitTestCalloutBoxRect(ShapeCalloutBoxRect shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxRectWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxRectWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        /// <param name="shape">The ShapeCalloutBoxRect need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCalloutBoxRectWithRotation(ShapeCalloutBoxRect shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            // The tip triangle is cloned so that shifting it to the center leaves the shape's own
            // triangle unchanged.
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            // Both the body and the tip are shifted by the same center, so one turned-back point
            // can be tested against each.
            UtilGraphic.RelateToPoint(pts, center);

            // A hit on either the body or the tip is enough. The tip is checked only when the body
            // misses.
            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// </summary>
        private bool HitTestCalloutBoxRectWithoutRotation(ShapeCalloutBoxRect shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCalloutBoxRect(ShapeCalloutBoxRect shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxRectWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxRectWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        private bool IntersectTestCalloutBoxRectWithRotation(ShapeCalloutBoxRect shape, RectangleF rImage)
        {
            bool intersected = false;

            // This loop runs at most once. Each break is an early exit as soon as one part
            // matches.
            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    // The body is tested as a rotated rectangle, with the rotation applied by the
                    // tester.
                    if (RectIntersectTester.IntersectWithRect(rImage, rTest, shape.Rotation))
                    {
                        intersected = true;
                        break;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
                    // The tip triangle is rotated about the callout's center, not about its own
                    // center, so it stays attached to the body.
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation))
                    {
                        intersected = true;
                        break;
                    }
                }
                // Neither the body nor the tip touched the drag rectangle.
                break;
            }
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestCalloutBoxRectWithoutRotation(ShapeCalloutBoxRect shape, RectangleF rImage)
        {
            bool intersected = false;

            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    // Without rotation the body needs a positive overlap, because
                    // RectangleF.IntersectsWith does not count shared edges.
                    if (rImage.IntersectsWith(rTest))
                    {
                        intersected = true;
                        break;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts))
                    {
                        intersected = true;
                        break;
                    }
                }
                break;
            }
            return intersected;
        }

        #endregion

        #region CalloutBoxRoundRect

        private bool HitTestCalloutBoxRoundRect(ShapeCalloutBoxRoundRect shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxRoundRectWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxRoundRectWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        /// <param name="shape">The ShapeCalloutBoxRect need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCalloutBoxRoundRectWithRotation(ShapeCalloutBoxRoundRect shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(pts, center);

            // The rounded body uses the stored corner radius, and the tip triangle is checked only
            // if the body misses.
            return (HitTester.HitTestRoundRectangle(rKernel, shape.RoundCornerRadius, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// </summary>
        private bool HitTestCalloutBoxRoundRectWithoutRotation(ShapeCalloutBoxRoundRect shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestRoundRectangle(rKernel, shape.RoundCornerRadius, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCalloutBoxRoundRect(ShapeCalloutBoxRoundRect shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxRoundRectWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxRoundRectWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        private bool IntersectTestCalloutBoxRoundRectWithRotation(ShapeCalloutBoxRoundRect shape, RectangleF rImage)
        {
            bool intersected = false;

            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    // The rectangle test needs the physical corner radius, whereas the point test
                    // above uses the stored RoundCornerRadius.
                    float radius = shape.CalculatePhysicalCornerRadius();

                    if (RectIntersectTester.IntersectWithRoundRect(rImage, rTest, radius, shape.Rotation))
                    {
                        intersected = true;
                        break;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(((ShapeCalloutBoxRect)shape).TipTriangle);
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation))
                    {
                        intersected = true;
                        break;
                    }
                }
                break;
            }
            return intersected;
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestCalloutBoxRoundRectWithoutRotation(ShapeCalloutBoxRoundRect shape, RectangleF rImage)
        {
            bool intersected = false;

            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    float radius = shape.CalculatePhysicalCornerRadius();

                    if (RectIntersectTester.IntersectWithRoundRect(rImage, rTest, radius))
                    {
                        intersected = true;
                        break;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(((ShapeCalloutBoxRect)shape).TipTriangle);
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts))
                    {
                        intersected = true;
                        break;
                    }
                }
                break;
            }
            return intersected;
        }

        #endregion

        #region CalloutBoxOval

        private bool HitTestCalloutBoxOval(ShapeCalloutBoxOval shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxOvalWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxOvalWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        /// <param name="shape">The ShapeCalloutBoxRect need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCalloutBoxOvalWithRotation(ShapeCalloutBoxOval shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(pts, center);

            // An oval body with a triangular tip: either part alone is enough for a hit.
            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// </summary>
        private bool HitTestCalloutBoxOvalWithoutRotation(ShapeCalloutBoxOval shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.GetData();
            List<PointF> pts = UtilData.ClonePoints(shape.TipTriangle);
            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestPolygon(pts, ptTest, buffer));
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCalloutBoxOval(ShapeCalloutBoxOval shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxOvalWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxOvalWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        private bool IntersectTestCalloutBoxOvalWithRotation(ShapeCalloutBoxOval shape, RectangleF rImage)
        {
            // This loop also runs at most once. Here each part returns directly instead of setting
            // a flag.
            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    if (RectIntersectTester.IntersectWithEllipse(rImage, rTest, shape.Rotation))
                    {
                        return true;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(((ShapeCalloutBoxRect)shape).TipTriangle);
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation))
                    {
                        return true;
                    }
                }
                break;
            }

            return false;
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestCalloutBoxOvalWithoutRotation(ShapeCalloutBoxOval shape, RectangleF rImage)
        {
            while (true)
            {
                {
                    RectangleF rTest = shape.GetData();
                    if (RectIntersectTester.IntersectWithEllipse(rImage, rTest))
                    {
                        return true;
                    }
                }
                {
                    //tip-triangle
                    List<PointF> pts = UtilData.ClonePoints(((ShapeCalloutBoxRect)shape).TipTriangle);
                    if (RectIntersectTester.IntersectWithPolygon(rImage, pts))
                    {
                        return true;
                    }
                }
                break;
            }
            return false;
        }

        #endregion

        #region CalloutBoxRectLine

        private bool HitTestCalloutBoxRectLine(ShapeCalloutBoxRectLine shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxRectLineWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxRectLineWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        /// <param name="shape">The ShapeCalloutBoxRect need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCalloutBoxRectLineWithRotation(ShapeCalloutBoxRectLine shape, float x, float y, float buffer)
        {
            // This callout uses BodyBox rather than GetData, with a single line from the base
            // point to the tip.
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.GetBasePointPhysicalPosition();

            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            // Both ends of the leader line are shifted with the body, so the line stays in the
            // same center-relative frame.
            UtilGraphic.RelateToPoint(ref p2, center);
            UtilGraphic.RelateToPoint(ref p1, center);

            // The body is tested as a sharp rectangle here; the leader line is checked only when
            // the body misses.
            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// </summary>
        private bool HitTestCalloutBoxRectLineWithoutRotation(ShapeCalloutBoxRectLine shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.GetBasePointPhysicalPosition();

            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCalloutBoxRectLine(ShapeCalloutBoxRectLine shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxRectLineWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxRectLineWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the CalloutBoxRect.
        /// </summary>
        private bool IntersectTestCalloutBoxRectLineWithRotation(ShapeCalloutBoxRectLine shape, RectangleF rImage)
        {
            while (true)
            {
                {
                    RectangleF rTest = shape.BodyBox;
                    if (RectIntersectTester.IntersectWithRect(rImage, rTest, shape.Rotation))
                    {
                        return true;
                    }
                }
                {
                    //tip-line
                    PointF p1 = shape.Tip;
                    PointF p2 = shape.GetBasePointPhysicalPosition();

                    PointF center = shape.Center;
                    // The line ends are stored unrotated, so they are turned by the shape's
                    // rotation about the center into image space before being compared with the
                    // plain drag rectangle.
                    double radian = UnitConverter.Degree2Radian(shape.Rotation);
                    // RotatePoint expects radians, which is why the rotation was converted from
                    // degrees just above.
                    UtilGraphic.RotatePoint(center, ref p1, radian);
                    UtilGraphic.RotatePoint(center, ref p2, radian);

                    if (RectIntersectTester.IntersectWithLine(rImage, p1, p2))
                    {
                        return true;
                    }
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestCalloutBoxRectLineWithoutRotation(ShapeCalloutBoxRectLine shape, RectangleF rImage)
        {
            while (true)
            {
                {
                    RectangleF rTest = shape.BodyBox;
                    if (rImage.IntersectsWith(rTest))
                    {
                        return true;
                    }
                }
                {
                    //tip-line
                    PointF p1 = shape.Tip;
                    PointF p2 = shape.GetBasePointPhysicalPosition();

                    // Without rotation, the stored line ends are already in image space.
                    if (RectIntersectTester.IntersectWithLine(rImage, p1, p2))
                    {
                        return true;
                    }
                }
                break;
            }
            return false;
        }

        #endregion

        #region CalloutBoxRectLine2

        private bool HitTestCalloutBoxRectLine2(ShapeCalloutBoxRectLine2 shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxRectLine2WithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxRectLine2WithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutBoxRectLine2WithRotation(ShapeCalloutBoxRectLine2 shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            // The leader bends once at MidPoint, so it is tested as two segments: base to mid, and
            // mid to tip.
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();

            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(ref p3, center);
            UtilGraphic.RelateToPoint(ref p2, center);
            UtilGraphic.RelateToPoint(ref p1, center);

            // The three parts are checked in order: body, then the base segment, then the tip
            // segment. The first match ends the test.
            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p3, p2, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        private bool HitTestCalloutBoxRectLine2WithoutRotation(ShapeCalloutBoxRectLine2 shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();

            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p3, p2, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCalloutBoxRectLine2(ShapeCalloutBoxRectLine2 shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxRectLine2WithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxRectLine2WithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutBoxRectLine2WithRotation(ShapeCalloutBoxRectLine2 shape, RectangleF rImage)
        {
            while (true)
            {
                {
                    RectangleF rTest = shape.BodyBox;
                    if (RectIntersectTester.IntersectWithRect(rImage, rTest, shape.Rotation))
                    {
                        return true;
                    }
                }
                {
                    PointF center = shape.Center;
                    PointF p1 = shape.Tip;
                    PointF p2 = shape.MidPoint;
                    PointF p3 = shape.GetBasePointPhysicalPosition();

                    double radian = UnitConverter.Degree2Radian(shape.Rotation);
                    UtilGraphic.RotatePoint(center, ref p1, radian);
                    UtilGraphic.RotatePoint(center, ref p2, radian);
                    // All three leader points are turned by the same angle about the same center,
                    // so the bend stays in place relative to the body.
                    UtilGraphic.RotatePoint(center, ref p3, radian);

                    // Both segments must be tested, because a drag rectangle can cross the bend
                    // without touching either end.
                    if (RectIntersectTester.IntersectWithLine(rImage, p1, p2)
                        || RectIntersectTester.IntersectWithLine(rImage, p2, p3))
                    {
                        return true;
                    }
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Hit test a point on unrotated CalloutBoxRect.
        /// This is a general method for most shape.
        /// </summary>
        private bool IntersectTestCalloutBoxRectLine2WithoutRotation(ShapeCalloutBoxRectLine2 shape, RectangleF rImage)
        {
            while (true)
            {
                {
                    RectangleF rTest = shape.BodyBox;
                    if (rImage.IntersectsWith(rTest))
                    {
                        return true;
                    }
                }
                {
                    PointF p1 = shape.Tip;
                    PointF p2 = shape.MidPoint;
                    PointF p3 = shape.GetBasePointPhysicalPosition();

                    if (RectIntersectTester.IntersectWithLine(rImage, p1, p2)
                        || RectIntersectTester.IntersectWithLine(rImage, p2, p3))
                    {
                        return true;
                    }
                }
                break;
            }
            return false;
        }

        #endregion

        #region CalloutBoxRectLine1Bar...

        private bool HitTestCalloutBoxRectLine1Bar(ShapeCalloutBoxRectLine1Bar shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxRectLine1BarWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxRectLine1BarWithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutBoxRectLine1BarWithRotation(ShapeCalloutBoxRectLine1Bar shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.GetBasePointPhysicalPosition();
            PointF p3 = new PointF();
            PointF p4 = new PointF();
            // The bar's two end points are computed by the shape and filled in through the ref
            // arguments, so they start as empty points.
            shape.CalcPhysicalPositionForBarPoints(out p3, out p4);

            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(ref p2, center);
            UtilGraphic.RelateToPoint(ref p1, center);
            UtilGraphic.RelateToPoint(ref p3, center);
            // The bar ends are shifted like every other part, keeping them in the center-relative
            // frame.
            UtilGraphic.RelateToPoint(ref p4, center);

            // The bar is a separate segment from p3 to p4, tested after the body and the leader
            // line.
            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer) || HitTester.HitTestLine(p3, p4, ptTest, buffer));
        }

        private bool HitTestCalloutBoxRectLine1BarWithoutRotation(ShapeCalloutBoxRectLine1Bar shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.GetBasePointPhysicalPosition();
            PointF p3 = new PointF();
            PointF p4 = new PointF();
            shape.CalcPhysicalPositionForBarPoints(out p3, out p4);

            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer) || HitTester.HitTestLine(p3, p4, ptTest, buffer));
        }

        private bool IntersectTestCalloutBoxRectLine1Bar(ShapeCalloutBoxRectLine1Bar shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxRectLine1BarWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxRectLine1BarWithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutBoxRectLine1BarWithRotation(ShapeCalloutBoxRectLine1Bar shape, RectangleF rImage)
        {
            // The loop runs once. The return statements act as early exits, and the final break
            // means none of the parts matched.
            while (true)
            {
                RectangleF rTest = shape.BodyBox;
                if (RectIntersectTester.IntersectWithRect(rImage, rTest, shape.Rotation))
                {
                    return true;
                }

                PointF p1 = shape.Tip;
                PointF p2 = shape.GetBasePointPhysicalPosition();
                PointF p3 = new PointF();
                PointF p4 = new PointF();
                shape.CalcPhysicalPositionForBarPoints(out p3, out p4);

                PointF center = shape.Center;
                double radian = UnitConverter.Degree2Radian(shape.Rotation);
                UtilGraphic.RotatePoint(center, ref p1, radian);
                UtilGraphic.RotatePoint(center, ref p2, radian);
                UtilGraphic.RotatePoint(center, ref p3, radian);
                // The bar ends are rotated together with the leader ends, so the bar keeps its
                // position next to the body.
                UtilGraphic.RotatePoint(center, ref p4, radian);

                if (RectIntersectTester.IntersectWithLine(rImage, p2, p1))
                {
                    return true;
                }
                if (RectIntersectTester.IntersectWithLine(rImage, p3, p4))
                {
                    return true;
                }

                break;
            }
            return false;
        }

        private bool IntersectTestCalloutBoxRectLine1BarWithoutRotation(ShapeCalloutBoxRectLine1Bar shape, RectangleF rImage)
        {
            while (true)
            {
                RectangleF rTest = shape.BodyBox;
                if (rImage.IntersectsWith(rTest))
                {
                    return true;
                }

                PointF p1 = shape.Tip;
                PointF p2 = shape.GetBasePointPhysicalPosition();
                PointF p3 = new PointF();
                PointF p4 = new PointF();
                shape.CalcPhysicalPositionForBarPoints(out p3, out p4);

                if (RectIntersectTester.IntersectWithLine(rImage, p2, p1))
                {
                    return true;
                }
                if (RectIntersectTester.IntersectWithLine(rImage, p3, p4))
                {
                    return true;
                }

                break;
            }
            return false;
        }

        #endregion CalloutBoxRectLine1Bar...

        #region CalloutBoxOvalCurve...

        private bool HitTestCalloutBoxOvalCurve(ShapeCalloutBoxOvalCurve shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxOvalCurveWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxOvalCurveWithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutBoxOvalCurveWithRotation(ShapeCalloutBoxOvalCurve shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // Only the body is shifted here. The curve points are cloned and shifted separately
            // below, once the body has missed.
            UtilGraphic.RelateToPoint(ref rKernel, center);

            if (HitTester.HitTestOval(rKernel, ptTest, buffer))
            {
                return true;
            }

            //points
            List<PointF> polyline = UtilData.ClonePoints(shape.CurvePoints);
            // The cloned curve points are moved into the same center-relative frame as the
            // turned-back test point.
            UtilGraphic.RelateToPoint(polyline, center);
            if (HitTester.HitTestPolyline(polyline, ptTest, buffer))
            {
                return true;
            }

            return false;
        }

        private bool HitTestCalloutBoxOvalCurveWithoutRotation(ShapeCalloutBoxOvalCurve shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF ptTest = new PointF(x, y);

            if (HitTester.HitTestOval(rKernel, ptTest, buffer))
            {
                return true;
            }

            //points
            if (HitTester.HitTestPolyline(UtilData.ClonePoints(shape.CurvePoints), ptTest, buffer))
            {
                return true;
            }

            return false;
        }

        private bool IntersectTestCalloutBoxOvalCurve(ShapeCalloutBoxOvalCurve shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxOvalCurveWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxOvalCurveWithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutBoxOvalCurveWithRotation(ShapeCalloutBoxOvalCurve shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            // When rotated, the oval body is checked as a rotated rectangle, but the unrotated
            // case below checks it as an ellipse. A drag rectangle near a corner can therefore
            // give different results in the two cases.
            if (RectIntersectTester.IntersectWithRect(rImage, rTest, shape.Rotation))
            {
                return true;
            }

            //points
            PointF center = shape.Center;
            List<PointF> pts = UtilData.ClonePoints(shape.CurvePoints);
            // The cloned curve points are turned into image space so that they can be compared
            // with the unrotated drag rectangle.
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, center);

            if (RectIntersectTester.IntersectWithPolyline(rImage, pts))
            {
                return true;
            }

            return false;
        }

        private bool IntersectTestCalloutBoxOvalCurveWithoutRotation(ShapeCalloutBoxOvalCurve shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            if (RectIntersectTester.IntersectWithEllipse(rImage, rTest))
            {
                return true;
            }

            //points
            List<PointF> polyline = UtilData.ClonePoints(shape.CurvePoints);
            if (RectIntersectTester.IntersectWithPolyline(rImage, polyline))
            {
                return true;
            }

            return false;
        }

        #endregion CalloutBoxOvalCurve...

        #region CalloutBoxOvalLine...

        private bool HitTestCalloutBoxOvalLine(ShapeCalloutBoxOvalLine shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxOvalLineWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxOvalLineWithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutBoxOvalLineWithRotation(ShapeCalloutBoxOvalLine shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(ref p1, center);
            // After the shift to the center, the origin is the center of the body, so (0,0) stands
            // for the body's center as the inner end of the leader line.
            PointF p2 = new PointF(0f, 0f);

            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        private bool HitTestCalloutBoxOvalLineWithoutRotation(ShapeCalloutBoxOvalLine shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            // Without rotation, the inner end of the line is computed as the center of the body
            // box in image space.
            PointF p2 = UtilGraphic.CalcRectangleFCenter(rKernel);
            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        private bool IntersectTestCalloutBoxOvalLine(ShapeCalloutBoxOvalLine shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxOvalLineWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxOvalLineWithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutBoxOvalLineWithRotation(ShapeCalloutBoxOvalLine shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            if (RectIntersectTester.IntersectWithEllipse(rImage, rTest, shape.Rotation))
            {
                return true;
            }

            //line
            PointF center = shape.Center;
            PointF p1 = shape.Tip;

            // The line runs from the tip to the center. Rotating about that same center leaves the
            // center in place and moves only the tip.
            List<PointF> pts = new List<PointF>();
            pts.Add(p1);
            pts.Add(center);
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, center);

            if (RectIntersectTester.IntersectWithPolyline(rImage, pts))
            {
                return true;
            }

            return false;
        }

        private bool IntersectTestCalloutBoxOvalLineWithoutRotation(ShapeCalloutBoxOvalLine shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            if (RectIntersectTester.IntersectWithEllipse(rImage, rTest))
            {
                return true;
            }

            //line
            PointF p1 = shape.Tip;
            // Without rotation, the line runs from the tip to the shape's center, which is used
            // here as the body's center.
            PointF p2 = shape.Center;
            if (RectIntersectTester.IntersectWithLine(rImage, p1, p2))
            {
                return true;
            }

            return false;
        }

        #endregion CalloutBoxOvalLine...

        #region CalloutBoxOvalLine2...

        private bool HitTestCalloutBoxOvalLine2(ShapeCalloutBoxOvalLine2 shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestCalloutBoxOvalLine2WithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutBoxOvalLine2WithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutBoxOvalLine2WithRotation(ShapeCalloutBoxOvalLine2 shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();


            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(ref rKernel, center);
            UtilGraphic.RelateToPoint(ref p3, center);
            UtilGraphic.RelateToPoint(ref p2, center);
            UtilGraphic.RelateToPoint(ref p1, center);

            // The three parts are tested in order: oval body, then the base-to-mid segment, then
            // the mid-to-tip segment.
            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestLine(p3, p2, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        private bool HitTestCalloutBoxOvalLine2WithoutRotation(ShapeCalloutBoxOvalLine2 shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF p1 = shape.Tip;
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();

            PointF ptTest = new PointF(x, y);

            return (HitTester.HitTestOval(rKernel, ptTest, buffer) || HitTester.HitTestLine(p3, p2, ptTest, buffer) || HitTester.HitTestLine(p2, p1, ptTest, buffer));
        }

        private bool IntersectTestCalloutBoxOvalLine2(ShapeCalloutBoxOvalLine2 shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCalloutBoxOvalLine2WithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutBoxOvalLine2WithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutBoxOvalLine2WithRotation(ShapeCalloutBoxOvalLine2 shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            if (RectIntersectTester.IntersectWithEllipse(rImage, rTest, shape.Rotation))
            {
                return true;
            }

            PointF center = shape.Center;
            PointF p1 = shape.Tip;
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();

            //line
            List<PointF> pts = new List<PointF>();
            pts.Add(p1);
            pts.Add(p2);
            pts.Add(p3);
            // The three leader points are rotated as one polyline, so the segments tip–mid and
            // mid–base are both covered.
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, center);

            if (RectIntersectTester.IntersectWithPolyline(rImage, pts))
            {
                return true;
            }
            return false;
        }

        private bool IntersectTestCalloutBoxOvalLine2WithoutRotation(ShapeCalloutBoxOvalLine2 shape, RectangleF rImage)
        {
            RectangleF rTest = shape.BodyBox;
            if (RectIntersectTester.IntersectWithEllipse(rImage, rTest))
            {
                return true;
            }

            PointF p1 = shape.Tip;
            PointF p2 = shape.MidPoint;
            PointF p3 = shape.GetBasePointPhysicalPosition();
            if (RectIntersectTester.IntersectWithLine(rImage, p1, p2)
                || RectIntersectTester.IntersectWithLine(rImage, p2, p3))
            {
                return true;
            }
            return false;
        }

        #endregion CalloutBoxOvalLine...

        #region CalloutCloud...

        private bool HitTestCalloutCloud(ShapeCalloutCloud shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return HitTestCalloutCloudWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestCalloutCloudWithoutRotation(shape, x, y, buffer);
            }
        }

        private bool HitTestCalloutCloudWithRotation(ShapeCalloutCloud shape, float x, float y, float buffer)
        {
            // The outline is cloned before being shifted, so the shape's stored outline is not
            // moved.
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(outlinePoints, center);

            if (HitTester.HitTestPolygon(outlinePoints, ptTest, buffer))
            {
                return true;
            }

            // The small tip ovals are tested after the main outline. Each rectangle is a copy, so
            // shifting it to the center does not affect the shape.
            foreach (RectangleF tipRect in shape.GetOvalTips())
            {
                RectangleF oval = tipRect;
                // Each tip oval is moved into the same center-relative frame as the turned-back
                // test point.
                UtilGraphic.RelateToPoint(ref oval, center);
                if (HitTester.HitTestOval(oval, ptTest, buffer))
                {
                    return true;
                }
            }

            return false;
        }

        private bool HitTestCalloutCloudWithoutRotation(ShapeCalloutCloud shape, float x, float y, float buffer)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);

            if (HitTester.HitTestPolygon(outlinePoints, ptTest, buffer))
            {
                return true;
            }

            foreach (RectangleF tipRect in shape.GetOvalTips())
            {
                if (HitTester.HitTestOval(tipRect, ptTest, buffer))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IntersectTestCalloutCloud(ShapeCalloutCloud shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return IntersectTestCalloutCloudWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestCalloutCloudWithoutRotation(shape, rImage);
            }
        }

        private bool IntersectTestCalloutCloudWithRotation(ShapeCalloutCloud shape, RectangleF rImage)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);
            double rotation = shape.Rotation;
            // The outline's rotation is applied by the tester, using the callout's center.
            if (RectIntersectTester.IntersectWithPolygon(rImage, outlinePoints, shape.Center, shape.Rotation))
            {
                return true;
            }

            foreach (RectangleF tipRect in shape.GetOvalTips())
            {
                // Each tip oval is handed over with the shape's rotation but without a center, so
                // any pivot used comes from inside the tester.
                if (RectIntersectTester.IntersectWithEllipse(rImage, tipRect, shape.Rotation))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IntersectTestCalloutCloudWithoutRotation(ShapeCalloutCloud shape, RectangleF rImage)
        {
            List<PointF> outlinePoints = UtilData.ClonePoints(shape.OutlinePoints);

            if (RectIntersectTester.IntersectWithPolygon(rImage, outlinePoints))
            {
                return true;
            }

            foreach (RectangleF tipRect in shape.GetOvalTips())
            {
                if (RectIntersectTester.IntersectWithEllipse(rImage, tipRect))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion CalloutCloud...

        #region Block...

        private bool HitTestBlock(ShapeBlock shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return HitTestBlockWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestBlockWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the ShapeBlock.
        /// </summary>
        private bool HitTestBlockWithRotation(ShapeBlock shape, float x, float y, float buffer)
        {
            // All block shapes share this one polygon test over their outline points, whichever
            // block type they are.
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            // The polygon test uses the buffer, so a point just outside the outline still counts
            // as a hit.
            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated ShapeBlock.
        /// </summary>
        private bool HitTestBlockWithoutRotation(ShapeBlock shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestBlock(ShapeBlock shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return IntersectTestBlockWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestBlockWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestBlockWithRotation(ShapeBlock shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            // The outline goes to the tester unrotated, together with the center and angle.
            return RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestBlockWithoutRotation(ShapeBlock shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);

            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        #endregion Block...

        #region BlockArrow...

        private bool HitTestBlockArrow(ShapeBlockArrow shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return HitTestBlockArrowWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestBlockArrowWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the ShapeBlockArrow.
        /// </summary>
        private bool HitTestBlockArrowWithRotation(ShapeBlockArrow shape, float x, float y, float buffer)
        {
            // Every arrow direction is covered by this one outline-based test.
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated ShapeBlockArrow.
        /// </summary>
        private bool HitTestBlockArrowWithoutRotation(ShapeBlockArrow shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestBlockArrow(ShapeBlockArrow shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestBlockArrowWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestBlockArrowWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestBlockArrowWithRotation(ShapeBlockArrow shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            return RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestBlockArrowWithoutRotation(ShapeBlockArrow shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);

            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        #endregion BlockArrow...

        #region Line

        private bool HitTestLine(ShapeLine shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            bool isHited = false;
            if (shape.InRotation)
            {
                isHited = HitTestLineWithRotation(shape, x, y, buffer);
            }
            else
            {
                isHited = HitTestLineWithoutRotation(shape, x, y, buffer);
            }

            return isHited;
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        /// <param name="shape">The ShapePolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestLineWithRotation(ShapeLine shape, float x, float y, float buffer)
        {
            // A line is tested as an open polyline of its outline points, so only the stroke
            // within the buffer counts as a hit.
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints());
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool HitTestLineWithoutRotation(ShapeLine shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints());
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestLine(ShapeLine shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.InRotation)
            {
                return IntersectTestLineWithRotation(shape, r);
            }
            else
            {
                return IntersectTestLineWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestLineWithRotation(ShapeLine shape, RectangleF r)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints());
            // The cloned points are turned by the positive rotation into image space before the
            // polyline is compared with the drag rectangle.
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, shape.Center);
            return RectIntersectTester.IntersectWithPolyline(r, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestLineWithoutRotation(ShapeLine shape, RectangleF rTest)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetOutlinePoints());

            return RectIntersectTester.IntersectWithPolyline(rTest, pts);
        }

        #endregion Line

        #region ElbowLine

        private bool HitTestElbowLine(ShapeElbowLine shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            bool isHited = false;
            if (shape.InRotation)
            {
                isHited = HitTestElbowLineWithRotation(shape, x, y, buffer);
            }
            else
            {
                isHited = HitTestElbowLineWithoutRotation(shape, x, y, buffer);
            }

            return isHited;
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        /// <param name="shape">The ShapePolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestElbowLineWithRotation(ShapeElbowLine shape, float x, float y, float buffer)
        {
            // An elbow line's data points already form its bends, so they are used directly as the
            // polyline.
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool HitTestElbowLineWithoutRotation(ShapeElbowLine shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestElbowLine(ShapeElbowLine shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestElbowLineWithRotation(shape, r);
            }
            else
            {
                return IntersectTestElbowLineWithoutRotation(shape, r);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestElbowLineWithRotation(ShapeElbowLine shape, RectangleF r)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());
            // The elbow's points are rotated about the shape's center, which keeps the bends in
            // place relative to each other.
            UtilShapeOperation.RotatePoints(pts, shape.Rotation, shape.Center);
            return RectIntersectTester.IntersectWithPolyline(r, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestElbowLineWithoutRotation(ShapeElbowLine shape, RectangleF rTest)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.GetData());

            return RectIntersectTester.IntersectWithPolyline(rTest, pts);
        }

        #endregion ElbowLine

        #region Curve...

        private bool HitTestCurve(ShapeCurve shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            bool isHited = false;
            if (shape.InRotation)
            {
                isHited = HitTestCurveWithRotation(shape, x, y, buffer);
            }
            else
            {
                isHited = HitTestCurveWithoutRotation(shape, x, y, buffer);
            }

            return isHited;
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        /// <param name="shape">The ShapePolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestCurveWithRotation(ShapeCurve shape, float x, float y, float buffer)
        {
            // Curve interpolation points are compared in view space, like those of the smooth
            // polygon.
            List<PointF> pts = UtilData.ClonePoints(shape.InterpolationPoints);
            PointF ptTest = new PointF(x, y);
            float xView, yView;
            PointF center = shape.Center;
            // The center is converted to view space so that undoing the rotation uses the same
            // pivot as the view-space points.
            _picBox.FromImageToView(center.X, center.Y, out xView, out yView);
            center.X = xView;
            center.Y = yView;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            // The cloned points are shifted so that the view-space center becomes the origin,
            // matching the turned-back test point.
            UtilGraphic.RelateToPoint(pts, center);

            // A curve is tested as an open polyline of its interpolation points.
            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool HitTestCurveWithoutRotation(ShapeCurve shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.InterpolationPoints);
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolyline(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestCurve(ShapeCurve shape, RectangleF rTest)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestCurveWithRotation(shape, rTest);
            }
            else
            {
                return IntersectTestCurveWithoutRotation(shape, rTest);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the Polygon.
        /// </summary>
        private bool IntersectTestCurveWithRotation(ShapeCurve shape, RectangleF rTest)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.InterpolationPoints);

            float xView, yView;
            PointF center = shape.Center;
            // The pivot goes into view space to match the view rectangle and the view-space
            // points.
            _picBox.FromImageToView(center.X, center.Y, out xView, out yView);
            center.X = xView;
            center.Y = yView;

            SimpleTransformer st = new SimpleTransformer();
            st.Init(shape.Rotation, center.X, center.Y);
            // TransformPoints changes the cloned list in place; the shape's own points are not
            // altered.
            st.TransformPoints(pts);

            return RectIntersectTester.IntersectWithPolyline(rTest, pts);
        }

        /// <summary>
        /// Hit test a point on unrotated Polygon.
        /// </summary>
        private bool IntersectTestCurveWithoutRotation(ShapeCurve shape, RectangleF rTest)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.InterpolationPoints);

            return RectIntersectTester.IntersectWithPolyline(rTest, pts);
        }

        #endregion Curve...

        #region LinearDimension...

        private bool HitTestLinearDimension(ShapeLinearDimension shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            // A linear dimension has no rotation branch; each of its parts is already in image
            // space.
            PointF ptTest = new PointF(x, y);

            // The dimension line itself is tested first.
            if (HitTester.HitTestLine(shape.StartAt, shape.EndAt, ptTest, buffer))
            {
                return true;
            }

            // These two points are reused for both witness lines and are refilled by each call
            // before they are tested.
            PointF p1 = new PointF();
            PointF p2 = new PointF();
            // The witness lines are tested only when the dimension has them, so the reused points
            // are never read unset.
            if (shape.HasWitnessLine)
            {
                shape.GetStartWitnesslLine(out p1, out p2);
                if (HitTester.HitTestLine(p1, p2, ptTest, buffer))
                {
                    return true;
                }
                shape.GetEndWitnessLine(out p1, out p2);
                if (HitTester.HitTestLine(p1, p2, ptTest, buffer))
                {
                    return true;
                }
            }

            // The label area counts as a hit through its polygon, which may be tilted with the
            // dimension.
            if (HitTester.HitTestPolygon(shape.TextBoxPolygon, ptTest, buffer))
            {
                return true;
            }

            return false;
        }

        private bool IntersectTestLinearDimension(ShapeLinearDimension shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (RectIntersectTester.IntersectWithLine(rImage, shape.StartAt, shape.EndAt))
            {
                return true;
            }

            PointF p1 = new PointF();
            PointF p2 = new PointF();
            if (shape.HasWitnessLine)
            {
                shape.GetStartWitnesslLine(out p1, out p2);
                if (RectIntersectTester.IntersectWithLine(rImage, p1, p2))
                {
                    return true;
                }
                shape.GetEndWitnessLine(out p1, out p2);
                if (RectIntersectTester.IntersectWithLine(rImage, p1, p2))
                {
                    return true;
                }
            }

            // The text box polygon is tested last, after the main line and any witness lines have
            // missed.
            if (RectIntersectTester.IntersectWithPolygon(rImage, shape.TextBoxPolygon))
            {
                return true;
            }

            return false;
        }

        #endregion LinearDimension...

        #region LeaderLine...

        private bool HitTestLeaderLine(ShapeLeaderLine shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            PointF ptTest = new PointF(x, y);
            // The leader is a two-segment polyline from the start, through the mid point, to the
            // point it refers to.
            List<PointF> pts = new List<PointF>() { shape.StartPoint, shape.MidPoint, shape.PointTo };
            if (HitTester.HitTestPolyline(pts, ptTest, buffer))
            {
                return true;
            }

            // The label is tested with Contains and no buffer. A click just outside the label, or
            // on its right or bottom edge, does not hit it.
            if (shape.LabelExtents.Contains(ptTest))
            {
                return true;
            }

            // The extents of the associated shape count only when an associated shape exists.
            if (shape.HasAssociatedShape && HitTester.HitTestRectangle(shape.AssociatedShapeExtents, ptTest, buffer))
            {
                return true;
            }
            
            return false;
        }

        private bool IntersectTestLeaderLine(ShapeLeaderLine shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            List<PointF> pts = new List<PointF>();
            pts.Add(shape.StartPoint);
            pts.Add(shape.MidPoint);
            pts.Add(shape.PointTo);
            if (RectIntersectTester.IntersectWithPolyline(rImage, pts))
            {
                return true;
            }

            // A rotation of 0 is passed, so the label extents are treated as an unrotated
            // rectangle.
            if (RectIntersectTester.IntersectWithRect(rImage, shape.LabelExtents, 0))
            {
                return true;
            }

            // The short-circuit keeps the associated extents from being read when there is no
            // associated shape.
            if (shape.HasAssociatedShape && RectIntersectTester.IntersectWithRect(rImage, shape.AssociatedShapeExtents, 0))
            {
                return true;
            }

            return false;
        }
        #endregion LeaderLine...

        #region AngularDimension...
        private bool HitTestAngularDimension(ShapeAngularDimension shape, float x, float y, float buffer)
        {
            PointF ptTest = new PointF(x, y);
            if (shape == null)
            {
                return false;
            }
            // Extension lines count only when the settings enable them; otherwise the test goes
            // straight to the arc.
            if (shape.AngularDimensionSettings.ExtensionLine.HasExtensionLine)
            {
                List<PointF> path = shape.GetFirstExtensionLine();
                List<PointF> path2 = shape.GetSecondExtensionLine();
                if (HitTester.HitTestPolyline(path, ptTest, buffer))
                {
                    return true;
                }
                if (HitTester.HitTestPolyline(path2, ptTest, buffer))
                {
                    return true;
                }
            }

            RectangleF arcBox = new RectangleF();
            double startAngle = 0, sweepAngle = 0;
            // The arc box and the two angles are filled in by the shape through the ref arguments.
            // The zero values are only starting values.
            shape.GetTransientData(out arcBox, out startAngle, out sweepAngle);
            // Only the arc stroke within the buffer counts as a hit, not the sector it spans.
            if (HitTester.HitTestArc(arcBox, startAngle, sweepAngle, ptTest, buffer))
            {
                return true;
            }

            if (HitTester.HitTestPolygon(shape.TextBoxPolygon, ptTest, buffer))
            {
                return true;
            }
            
            return false;
        }

        private bool IntersectTestAngularDimension(ShapeAngularDimension shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }
            if (shape.AngularDimensionSettings.ExtensionLine.HasExtensionLine)
            {
                List<PointF> path =  shape.GetFirstExtensionLine();
                List<PointF> path2 = shape.GetSecondExtensionLine();
                if (RectIntersectTester.IntersectWithPolyline( rImage, path))
                {
                    return true;
                }
                if (RectIntersectTester.IntersectWithPolyline(rImage, path2))
                {
                    return true;
                }
            }

            RectangleF arcBox = new RectangleF();
            double startAngle = 0, sweepAngle = 0;
            shape.GetTransientData(out arcBox, out startAngle, out sweepAngle);
            // The arc is tested with no rotation, because GetTransientData returns angles that are
            // already in image space.
            if (RectIntersectTester.IntersectWithArc(rImage, arcBox, startAngle, sweepAngle))
            {
                return true;
            }

            if (RectIntersectTester.IntersectWithPolygon(rImage, shape.TextBoxPolygon))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region RegularPolygon

        private bool HitTestRegularPolygon(ShapeRegularPolygon shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return HitTestRegularPolygonWithRotation(shape, x, y, buffer);
            }
            else
            {
                return HitTestRegularPolygonWithoutRotation(shape, x, y, buffer);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the RegularPolygon.
        /// </summary>
        /// <param name="shape">The ShapeRegularPolygon need test</param>
        /// <param name="x">The x-coordinates of physical position</param>
        /// <param name="y">The y-coordinates of physical position</param>
        /// <param name="buffer">The hit test buffer, in physical position ( unit: pixel).</param>
        /// <returns>bool value to indicate the test result.</returns>
        private bool HitTestRegularPolygonWithRotation(ShapeRegularPolygon shape, float x, float y, float buffer)
        {
            // Every regular polygon, whatever its number of sides, is tested through its outline
            // points.
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);
            PointF center = shape.Center;

            //To hit test a point with a rotated shape (x axies towards lower right)
            //we rotate the point around the shape's center to the angle that shape would be rotated.
            //rotating direction : clockwise.
            //Then use the rotated point to test with the rectangle that HAS NOT BEEN in rotation.
            //That is to say, we have mapped the unrotated shape and tested point into the same coordinate space.
            SimpleTransformer st = new SimpleTransformer();
            st.Init(-shape.Rotation, center.X, center.Y);
            st.TransformPointAroundCenter(ref ptTest);
            UtilGraphic.RelateToPoint(pts, center);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Hit test a point on unrotated ShapeRegularPolygon.
        /// </summary>
        private bool HitTestRegularPolygonWithoutRotation(ShapeRegularPolygon shape, float x, float y, float buffer)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            PointF ptTest = new PointF(x, y);

            return HitTester.HitTestPolygon(pts, ptTest, buffer);
        }

        /// <summary>
        /// Called to test whether the given rectangle intersects the shape.
        /// </summary>
        /// <remarks>This method depends much on the logic of HitTester.
        /// If someday this change, we'll have to change the below code accordingly.</remarks>
        private bool IntersectTestRegularPolygon(ShapeRegularPolygon shape, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            if (shape.InRotation)
            {
                return IntersectTestRegularPolygonWithRotation(shape, rImage);
            }
            else
            {
                return IntersectTestRegularPolygonWithoutRotation(shape, rImage);
            }
        }

        /// <summary>
        /// When the shape has rotation, we need rotate the point to compare with the RegularPolygon.
        /// </summary>
        private bool IntersectTestRegularPolygonWithRotation(ShapeRegularPolygon shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);
            // The outline stays unrotated, and the tester applies the center and angle.
            return RectIntersectTester.IntersectWithPolygon(rImage, pts, shape.Center, shape.Rotation);
        }

        /// <summary>
        /// Hit test a point on unrotated ShapeRegularPolygon.
        /// </summary>
        private bool IntersectTestRegularPolygonWithoutRotation(ShapeRegularPolygon shape, RectangleF rImage)
        {
            List<PointF> pts = UtilData.ClonePoints(shape.OutlinePoints);

            return RectIntersectTester.IntersectWithPolygon(rImage, pts);
        }

        #endregion RegularPolygon...

        #region ScaleBar...

        private bool HitTestScaleBar(ShapeScaleBar shape, float x, float y, float buffer)
        {
            if (shape == null)
            {
                return false;
            }
            // A scale bar is never tested as rotated; its InRotation flag is not read.
            return HitTestScaleBarWithoutRotation(shape, x, y, buffer);
        }

        private bool HitTestScaleBarWithoutRotation(ShapeScaleBar shape, float x, float y, float buffer)
        {
            RectangleF rKernel = shape.BodyBox;
            PointF ptTest = new PointF(x, y);
            // The bar body and its text rectangle both count. The text is checked only when the
            // body misses.
            if (HitTester.HitTestRectangle(rKernel, ptTest, buffer) || HitTester.HitTestRectangle(shape.TextRectangle, ptTest, buffer))
                return true;

            return false;
        }

        private bool IntersectTestScaleBar(ShapeScaleBar shape, RectangleF r)
        {
            if (shape == null)
            {
                return false;
            }
            return IntersectTestScaleBarWithoutRotation(shape, r);
        }

        private bool IntersectTestScaleBarWithoutRotation(ShapeScaleBar shape, RectangleF rImage)
        {
            RectangleF rKernel = shape.BodyBox;
            // A rotation of 0 makes both parts plain axis-aligned rectangles.
            if (RectIntersectTester.IntersectWithRect(rImage, rKernel, 0) || RectIntersectTester.IntersectWithRect(rImage, shape.TextRectangle, 0))
                return true;

            return false;
        }

        #endregion ScaleBar...

        #region Group...

        private bool HitTestGroup(ShapeGroup shape, float xView, float yView, float xImage, float yImage, float buffer)
        {
            if (shape == null)
            {
                return false;
            }

            // The children are visited by index, and the first child that is hit ends the loop.
            int count = shape.Count;
            for (int i = 0; i < count; i++)
            {
                IShape subShape = shape.GetShape(i);
                // The test recurses through HitTestShape, so nested groups are handled at any
                // depth. Each child is dispatched by its own type, and the buffer is recomputed
                // there instead of using the one passed in.
                if (HitTestShape(subShape, xView, yView, xImage, yImage))
                {
                    return true;
                }
            }
            // An empty group, with a count of 0, is never hit.
            return false;
        }

        private bool IntersectTestGroup(ShapeGroup shape, RectangleF rView, RectangleF rImage)
        {
            if (shape == null)
            {
                return false;
            }

            int count = shape.Count;
            for (int i = 0; i < count; i++)
            {
                IShape subShape = shape.GetShape(i);
                // One overlapping child is enough to select the whole group, and nested groups
                // recurse the same way.
                if (IntersectTestShapeWithRect(subShape, rView, rImage))
                {
                    return true;
                }
            }
            // An empty group never intersects the drag rectangle.
            return false;
        }
        #endregion Group...
        #endregion Hit-Test Implements...
    }
}
