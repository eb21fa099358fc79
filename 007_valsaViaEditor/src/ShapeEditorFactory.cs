/*
 * Builds the editor object that matches a shape's type, so the caller gets one ShapeEditor per
 * selection. A single process-wide instance comes from GetInstance and must receive Init before
 * editors are made. Every created editor is wired to the stored picture box, and the angular
 * dimension editor reads the stored settings. For one shape, a type switch picks the editor class;
 * for several shapes, a multi-shape editor is used regardless of their types. Unlisted types, null
 * shapes and empty collections give null.
 */
using System;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editor class factory
    /// </summary>
    internal class ShapeEditorFactory
    {
        /// <summary>
        /// Lazily created single instance shared by all callers; calling Init on it replaces the
        /// picture box and settings for everyone.
        /// </summary>
        private static ShapeEditorFactory _instance;

        /// <summary>
        /// Source of the image-space converter and of the PicBox given to each editor; it is
        /// dereferenced while configuring, so it must be set through Init first.
        /// </summary>
        private IPicBox _picBox;
        /// <summary>
        /// Only its EditSettings is read, when building the angular dimension editor.
        /// </summary>
        private EditorFacadeSettings _settings;

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private ShapeEditorFactory()
        {
        }

        /// <summary>
        /// Stores the references without checking them; a later call overwrites both and affects
        /// only editors created afterwards.
        /// </summary>
        public void Init(IPicBox picBox, EditorFacadeSettings settings)
        {
            this._picBox = picBox;
            _settings = settings;
        }

        /// <summary>
        /// Returns the same instance on every call, creating it on the first; it does not call
        /// Init.
        /// </summary>
        public static ShapeEditorFactory GetInstance()
        {
            // The lock stops two threads from each creating an instance on first use; the return
            // sits outside it because the field is set at most once.
            lock (s_syncObject)
            {
                if (_instance == null)
                {
                    _instance = new ShapeEditorFactory();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Picks the editor class from the shape type, then gives it the converter, notifier, shape
        /// and picture box. It returns null for a null shape or for a type with no case below, and
        /// in that case nothing is configured.
        /// </summary>
        public ShapeEditor CreateShapeEditor(IShape shape, IShapeEditNotifier notifier)
        {
            ShapeEditor editor = null;
            // Checked before Type is read, because reading it would throw on null.
            if (shape == null)
            {
                return null;
            }

            // Cast to int so the switch can list enum members as integer cases; the case labels
            // use the same cast, so matching is by enum value.
            int shapeType = (int)shape.Type;
            switch (shapeType)
            {
                // Line shapes are edited as polylines.
                case (int)ShapeType.Line:
                    editor = new PolylineEditor();
                    break;
                case (int)ShapeType.ElbowLine:
                    editor = new ElbowLineEditor();
                    break;
                case (int)ShapeType.Polygon:
                    editor = new PolygonEditor();
                    break;
                case (int)ShapeType.SmoothPolygon:
                    editor = new SmoothPolygonEditor();
                    break;
                case (int)ShapeType.Cloud:
                    editor = new CloudEditor();
                    break;
                case (int)ShapeType.Cross:
                    editor = new CrossEditor();
                    break;
                case (int)ShapeType.DiagonalStripe:
                    editor = new DiagonalStripeEditor();
                    break;
                case (int)ShapeType.Trapezoid:
                    editor = new TrapezoidEditor();
                    break;
                case (int)ShapeType.Parallelogram:
                    editor = new ParallelogramEditor();
                    break;
                case (int)ShapeType.LShape:
                    editor = new LShapeEditor();
                    break;
                case (int)ShapeType.TShape:
                    editor = new TShapeEditor();
                    break;
                case (int)ShapeType.Ribbon:
                    editor = new RibbonEditor();
                    break;
                case (int)ShapeType.SemiRibbon:
                    editor = new SemiRibbonEditor();
                    break;
                case (int)ShapeType.CardinalSpline:
                    editor = new CardinalSplineEditor();
                    break;
                case (int)ShapeType.BezierCurve:
                    editor = new BezierCurveEditor();
                    break;
                case (int)ShapeType.CubicBezierCurve:
                    editor = new CubicBezierCurveEditor();
                    break;
                case (int)ShapeType.Rectangle:
                    // Rectangles split on IsRounded: a rounded one gets the round-rectangle
                    // editor, any other gets the plain one.
                    editor = IsRoundRectangle(shape) ? (ShapeEditor)new RoundRectangleEditor() : new RectangleEditor();
                    break;
                case (int)ShapeType.DiagonalRoundRectangle:
                    editor = new DiagonalRoundRectangleEditor();
                    break;
                case (int)ShapeType.SameSideRoundRectangle:
                    editor = new SameSideRoundRectangleEditor();
                    break;
                case (int)ShapeType.DiagonalSnipRectangle:
                    editor = new DiagonalSnipRectangleEditor();
                    break;
                case (int)ShapeType.SameSideSnipRectangle:
                    editor = new SameSideSnipRectangleEditor();
                    break;
                case (int)ShapeType.Plaque:
                    editor = new PlaqueEditor();
                    break;
                case (int)ShapeType.JaggedRectangle:
                    editor = new JaggedRectEditor();
                    break;
                case (int)ShapeType.Image:
                    // Images reuse the plain rectangle editor, so they are edited as boxes.
                    editor = new RectangleEditor();
                    break;
                case (int)ShapeType.Oval:
                    editor = new OvalEditor();
                    break;
                case (int)ShapeType.Pie:
                    editor = new PieEditor();
                    break;
                case (int)ShapeType.Arc:
                    editor = new ArcEditor();
                    break;
                case (int)ShapeType.Arc2:
                    editor = new Arc2Editor();
                    break;
                case (int)ShapeType.BlockArc:
                    editor = new BlockArcEditor();
                    break;
                case (int)ShapeType.Chord:
                    editor = new ChordEditor();
                    break;
                case (int)ShapeType.Stadium:
                    editor = new StadiumEditor();
                    break;
                case (int)ShapeType.SemiStadium:
                    editor = new SemiStadiumEditor();
                    break;
                // Each callout variant has its own editor class.
                case (int)ShapeType.CalloutBoxRect:
                    editor = new CalloutBoxRectEditor();
                    break;
                case (int)ShapeType.CalloutBoxRoundRect:
                    editor = new CalloutBoxRoundRectEditor();
                    break;
                case (int)ShapeType.CalloutBoxOval:
                    editor = new CalloutBoxOvalEditor();
                    break;
                case (int)ShapeType.CalloutRectBoxLine:
                    editor = new CalloutBoxLineEditor();
                    break;
                case (int)ShapeType.CalloutRectBoxLine2:
                    editor = new CalloutBoxLine2Editor();
                    break;
                case (int)ShapeType.CalloutRectBoxLine1Bar:
                    editor = new CalloutBoxLine1BarEditor();
                    break;
                case (int)ShapeType.CalloutBoxOvalCurve:
                    editor = new CalloutBoxOvalCurveEditor();
                    break;
                case (int)ShapeType.CalloutOvalBoxLine:
                    editor = new CalloutBoxOvalLineEditor();
                    break;
                case (int)ShapeType.CalloutOvalBoxLine2:
                    editor = new CalloutBoxOvalLine2Editor();
                    break;
                case (int)ShapeType.CalloutCloud:
                    editor = new CalloutCloudEditor();
                    break;
                // Both block-arrow types share one editor class.
                case (int)ShapeType.BlockArrow:
                case (int)ShapeType.BlockArrowL:
                    editor = new BlockArrowEditor();
                    break;
                case (int)ShapeType.BlockArrowDouble:
                    editor = new BlockArrowDoubleEditor();
                    break;
                case (int)ShapeType.FlatArrow:
                    editor = new FlatArrowEditor();
                    break;
                case (int)ShapeType.FlatArrow2:
                    editor = new FlatArrow2Editor();
                    break;
                case (int)ShapeType.PentagonArrow:
                    editor = new PentagonArrowEditor();
                    break;
                case (int)ShapeType.Chevron:
                    editor = new ChevronEditor();
                    break;
                case (int)ShapeType.ArrowHead:
                    editor = new ArrowHeadEditor();
                    break;
                case (int)ShapeType.ArrowHead2:
                    editor = new ArrowHead2Editor();
                    break;
                case (int)ShapeType.ArrowCallout:
                    editor = new ArrowCalloutEditor();
                    break;
                case (int)ShapeType.NotchedArrow:
                    editor = new NotchedArrowEditor();
                    break;
                case (int)ShapeType.LinearDimension:
                    editor = new LinearDimensionEditor();
                    break;
                case (int)ShapeType.LeaderLine:
                    editor = new LeaderLineEditor();
                    break;
                case (int)ShapeType.AngularDimension:
                    // The only editor given settings here, so it needs Init to have supplied a
                    // settings object.
                    editor = new AngularDimensionEditor(_settings.EditSettings);
                    break;
                case (int)ShapeType.Text:
                    editor = new TextEditor();
                    break;
                case (int)ShapeType.Triangle:
                case (int)ShapeType.Diamond:
                case (int)ShapeType.Pentagon:
                case (int)ShapeType.Hexagon:
                case (int)ShapeType.Heptagon:
                case (int)ShapeType.Octagon:
                    // One class covers all six regular polygon types and receives the type itself.
                    editor = new RegularPolygonEditor((ShapeType)shapeType);
                    break;
                case (int)ShapeType.Star5:
                case (int)ShapeType.Star6:
                case (int)ShapeType.Star7:
                case (int)ShapeType.Star8:
                case (int)ShapeType.Star10:
                case (int)ShapeType.Star12:
                case (int)ShapeType.Star16:
                case (int)ShapeType.Star24:
                case (int)ShapeType.Star32:
                case (int)ShapeType.Star48:
                case (int)ShapeType.Star64:
                    // Likewise, every star type shares one editor that receives the exact type.
                    editor = new StarPolygonEditor((ShapeType)shapeType);
                    break;
                case (int)ShapeType.ScaleBar:
                    editor = new ScaleBarEditor();
                    break;
                // Pixelation, blur and highlighter regions each get a separate editor per outline
                // kind.
                case (int)ShapeType.RectangularPixelation:
                    editor = new RectangularPixelationEditor();
                    break;
                case (int)ShapeType.OvalPixelation:
                    editor = new OvalPixelationEditor();
                    break;
                case (int)ShapeType.PolygonPixelation:
                    editor = new PolygonPixelationEditor();
                    break;
                case (int)ShapeType.RectangularBlur:
                    editor = new RectangularBlurEditor();
                    break;
                case (int)ShapeType.OvalBlur:
                    editor = new OvalBlurEditor();
                    break;
                case (int)ShapeType.PolygonBlur:
                    editor = new PolygonBlurEditor();
                    break;
                case (int)ShapeType.RectangularHighlighter:
                    editor = new RectangularHighlighterEditor();
                    break;
                case (int)ShapeType.PolygonHighlighter:
                    editor = new PolygonHighlighterEditor();
                    break;
                case (int)ShapeType.Group:
                    // Groups get their own editor; the shape passed in is the group itself, not
                    // its members.
                    editor = new GroupShapeEditor();
                    break;
            }

            // Every editor built here gets the same four settings, with SetShape after the
            // converter and notifier, and PicBox last.
            if (editor != null)
            {
                editor.SetSpaceConverter(_picBox.ImageSpaceConverter);
                editor.SetEditNotifier(notifier);
                editor.SetShape(shape);
                editor.PicBox = _picBox;
            }

            // Null here means the type has no editor, and callers must handle it.
            return editor;
        }

        /// <summary>
        /// Chooses by count: null or empty gives null, one shape goes through the type switch
        /// above, and two or more always get a MultiShapesEditor that is wired the same way but
        /// given the whole collection.
        /// </summary>
        public ShapeEditor CreateShapeEditor(ShapesCollection shapes, IShapeEditNotifier notifier)
        {
            ShapeEditor editor = null;
            int count = shapes == null ? 0 : shapes.Count;
            if (count <= 0)
            {
                return null;
            }

            if (count == 1)
            {
                // Delegates to the single-shape overload, so a one-item selection is edited
                // exactly like a lone shape, including the null result for unsupported types.
                editor = CreateShapeEditor(shapes[0], notifier);
            }
            else
            {
                // The multi-shape editor is never chosen by type, so a mixed selection needs no
                // common type.
                var multiShapesEditor = new MultiShapesEditor();
                multiShapesEditor.SetSpaceConverter(_picBox.ImageSpaceConverter);
                multiShapesEditor.SetEditNotifier(notifier);
                // Receives the whole collection, not each shape separately.
                multiShapesEditor.SetShapes(shapes);
                multiShapesEditor.PicBox = _picBox;
                editor = multiShapesEditor;
            }

            return editor;
        }

        /// <summary>
        /// True only for a ShapeRectangle with IsRounded set; any other shape object, including
        /// another class reporting the Rectangle type, gives false.
        /// </summary>
        private bool IsRoundRectangle(IShape shape)
        {
            var rect = shape as ShapeRectangle;
            return rect != null && rect.IsRounded;
        }

        /// <summary>
        /// Static lock object for GetInstance; it is initialized with the class's static fields, so
        /// it exists before the first lock.
        /// </summary>
        private static object s_syncObject = new object();
    }
}
