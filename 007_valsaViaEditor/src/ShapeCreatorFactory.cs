/*
 * Singleton that turns an ImageActionInfo into a ready-to-use ShapeCreator. It holds the services
 * and settings the creators need: Init supplies the picture box, document, shape-property config
 * and editor settings, while write-only properties supply the event broker, file service, dialog
 * factory, default drawing settings and grid/guide controller, and can also replace the picture
 * box and document. CreateShapeCreator maps the action type to a concrete creator, falls back to a
 * sub-action switch for NONE, then initializes the creator with the shared services. Init must run
 * before CreateShapeCreator, since every non-null result dereferences _settings.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class ShapeCreatorFactory
    {
        #region attribute

        /// <summary>
        /// Created lazily by GetInstance under s_syncObject.
        /// </summary>
        private static ShapeCreatorFactory _instance;
        /// <summary>
        /// _picBox and _picDoc can be set either by Init or by their property setters; whichever
        /// runs last wins.
        /// </summary>
        private IPicBox _picBox;
        private IPicDocument _picDoc;
        /// <summary>
        /// Broker, file service and dialog factory are filled only through their setters, not by
        /// Init; until then they stay null and are passed on as null.
        /// </summary>
        private IEditEventBroker _eventBroker;
        private IFileService _service;
        private IDialogFactory _dialogFactory;


        /// <summary>
        /// Read only by CreateScaleBarCreator; ordinary creators receive _settings.DrawingSettings
        /// instead.
        /// </summary>
        private DrawingSettings _defaultDrawingSettings;

        /// <summary>
        /// Handed to every initialized creator; set only by the GridGuideController property.
        /// </summary>
        IPositioningController _gridGuideController;
        /// <summary>
        /// Supplies drawing, edit, unit, special-character and stamp settings to the creators; set
        /// by Init.
        /// </summary>
        private EditorFacadeSettings _settings;

        /// <summary>
        /// Shape-property configuration handed to the leader line, angular dimension, highlighter
        /// and scale bar creators.
        /// </summary>
        IConfigShapeProperties _configShapeProperties;
        #endregion

        #region constructor

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private ShapeCreatorFactory()
        {

        }
        #endregion

        #region static function 

        public static ShapeCreatorFactory GetInstance()
        {
            // The lock covers the null check and the creation so concurrent first callers share
            // one instance; s_syncObject is a static field initializer, so it exists before this
            // runs.
            lock (s_syncObject)
            {
                if (_instance == null)
                {
                    _instance = new ShapeCreatorFactory();
                }
            }
            
            return _instance;
        }

        #endregion

        #region properties

        /// <summary>
        /// These setters are write-only; the factory has no getters that hand the services back.
        /// </summary>
        public IEditEventBroker EventBroker
        {
            set { _eventBroker = value; }
        }

        public IPicBox PicBox
        {
            set { _picBox = value; }
        }

        public IFileService Service
        {
            set { _service = value; }
        }

        public IDialogFactory DialogFactory
        {
            set { _dialogFactory = value; }
        }

        public DrawingSettings DefaultDrawingSettings
        {
            set
            {
                _defaultDrawingSettings = value;
            }
        }

        public IPositioningController GridGuideController
        {
            set { _gridGuideController = value; }
        }

        public IPicDocument PicDocument
        {
            set
            {
                _picDoc = value;
            }


        }

        #endregion

        #region function

        /// <summary>
        /// Returns null for an action type or sub-action type that no case handles; Init is then
        /// skipped, so callers must check for null.
        /// </summary>
        public ShapeCreator CreateShapeCreator(ImageActionInfo actionInfo)
        {
            ShapeCreator creator = null;

            switch (actionInfo.ActionType)
            {
                // NONE defers the choice to actionInfo.SubActionType through
                // CreateCreatorForSubType.
                case ImageActionType.NONE:
                    creator = CreateCreatorForSubType(actionInfo.SubActionType);
                    break;
                case ImageActionType.LINE:
                    creator = new LineCreator();
                    break;
                case ImageActionType.ARROW_LINE:
                    creator = new ArrowLineCreator();
                    break;
                case ImageActionType.POLY_LINE:
                    creator = new PolylineCreator();
                    break;
                // Both elbow cases share one creator class and differ only in the ElbowLineType
                // passed in.
                case ImageActionType.ELBOW_LINE_VERT:
                    creator = new ElbowLineCreator(ElbowLineType.VERTICAL);
                    break;
                case ImageActionType.ELBOW_LINE_HORI:
                    creator = new ElbowLineCreator(ElbowLineType.HORIZONTAL);
                    break;
                case ImageActionType.FREE_HAND:
                    creator = new FreehandCreator();
                    break;
                case ImageActionType.POLYGON:
                    creator = new PolygonCreator();
                    break;
                case ImageActionType.SMOOTH_POLYGON:
                    creator = new SmoothPolygonCreator();
                    break;
                case ImageActionType.CLOUD:
                    creator = new CloudCreator();
                    break;
                case ImageActionType.CROSS:
                    creator = new CrossCreator();
                    break;
                case ImageActionType.DIAGONAL_STRIPE:
                    creator = new DiagonalStripeCreator();
                    break;
                case ImageActionType.TRAPEZOID:
                    creator = new TrapezoidCreator();
                    break;
                case ImageActionType.PARALLELOGRAM:
                    creator = new ParallelogramCreator();
                    break;
                case ImageActionType.L_SHAPE:
                    creator = new LShapeCreator();
                    break;
                case ImageActionType.T_SHAPE:
                    creator = new TShapeCreator();
                    break;
                case ImageActionType.RIBBON:
                    creator = new RibbonCreator();
                    break;
                case ImageActionType.SEMI_RIBBON:
                    creator = new SemiRibbonCreator();
                    break;
                // RECTANGLE maps to the base RectangleCreator; OVAL, CALLOUT_RECT and CALLOUT_OVAL
                // map to subclasses that reuse its drag handling.
                case ImageActionType.RECTANGLE:
                    creator = new RectangleCreator();
                    break;
                case ImageActionType.ROUNDED_RECT:
                    creator = new RoundRectangleCreator();
                    break;
                case ImageActionType.DIAGONAL_ROUNDED_RECT:
                    creator = new DiagonalRoundRectangleCreator();
                    break;
                case ImageActionType.SAME_SIDE_ROUNDED_RECT:
                    creator = new SameSideRoundRectangleCreator();
                    break;
                case ImageActionType.DIAGONAL_SNIP_RECT:
                    creator = new DiagonalSnipRectangleCreator();
                    break;
                case ImageActionType.SAME_SIDE_SNIP_RECT:
                    creator = new SameSideSnipRectangleCreator();
                    break;
                case ImageActionType.PLAQUE:
                    creator = new PlaqueCreator();
                    break;
                case ImageActionType.JAGGED_RECT:
                    creator = new JaggedRectCreator();
                    break;
                case ImageActionType.OVAL:
                    creator = new OvalCreator();
                    break;
                case ImageActionType.PIE:
                    creator = new PieCreator();
                    break;
                case ImageActionType.ARC:
                    creator = new ArcCreator();
                    break;
                case ImageActionType.ARC2:
                    creator = new Arc2Creator();
                    break;
                case ImageActionType.BLOCK_ARC:
                    creator = new BlockArcCreator();
                    break;
                case ImageActionType.CHORD:
                    creator = new ChordCreator();
                    break;
                case ImageActionType.STADIUM:
                    creator = new StadiumCreator();
                    break;
                case ImageActionType.SEMI_STADIUM:
                    creator = new SemiStadiumCreator();
                    break;
                case ImageActionType.CALLOUT_RECT:
                    creator = new CalloutRectCreator();
                    break;
                case ImageActionType.CALLOUT_ROUNDED_RECT:
                    creator = new CalloutRoundRectCreator();
                    break;
                case ImageActionType.CALLOUT_OVAL:
                    creator = new CalloutOvalCreator();
                    break;
                // The CALLOUT_LINE and CALLOUT_LINE2 pairs each use one class, passing true for
                // the plain name and false for the _SS name.
                case ImageActionType.CALLOUT_LINE:
                    creator = new CalloutLineCreator(true);
                    break;
                case ImageActionType.CALLOUT_LINE_SS:
                    creator = new CalloutLineCreator(false);
                    break;
                case ImageActionType.CALLOUT_LINE2:
                    creator = new CalloutLine2Creator(true);
                    break;
                case ImageActionType.CALLOUT_LINE2_SS:
                    creator = new CalloutLine2Creator(false);
                    break;
                // The horizontal and vertical one-bar callouts differ only in the LineOrientation
                // argument.
                case ImageActionType.CALLOUT_1_BAR:
                    creator = new CalloutLine1BarCreator(LineOrientation.HORIZONTAL);
                    break;
                case ImageActionType.CALLOUT_1_BAR_VERT:
                    creator = new CalloutLine1BarCreator(LineOrientation.VERTICAL);
                    break;
                case ImageActionType.CALLOUT_OVAL_CURVE:
                    creator = new CalloutOvalCurveCreator();
                    break;
                case ImageActionType.CALLOUT_OVAL_LINE:
                    creator = new CalloutOvalLineCreator();
                    break;
                case ImageActionType.CALLOUT_OVAL_LINE2:
                    creator = new CalloutOvalLine2Creator();
                    break;
                case ImageActionType.CALLOUT_CLOUD:
                    creator = new CalloutCloudCreator();
                    break;
                // ImageCreator needs no arguments; it asks for the image file itself on mouse-up.
                case ImageActionType.IMAGE:
                    creator = new ImageCreator();
                    break;
                // TextCreator needs only the special-character settings, which it passes to its
                // text-entry dialog.
                case ImageActionType.TEXT:
                    creator = new TextCreator(_settings.SpecialCharSymbolSettings);
                    break;
                // BlockArrowRight and BLOCK_ARROW_BOTTOM build the same class with different
                // ArrowDirection values; the double arrows use HORIZONTAL and VERTICAL.
                case ImageActionType.BlockArrowRight:
                    creator = new BlockArrowCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.BLOCK_ARROW_BOTTOM:
                    creator = new BlockArrowCreator(ArrowDirection.BOTTOM);
                    break;
                case ImageActionType.DOUBLE_BLOCK_ARROW_H:
                    creator = new BlockArrowDoubleCreator(ArrowDirection.HORIZONTAL);
                    break;
                case ImageActionType.DOUBLE_BLOCK_ARROW_V:
                    creator = new BlockArrowDoubleCreator(ArrowDirection.VERTICAL);
                    break;
                case ImageActionType.BLOCK_ARROW_L:
                    creator = new BlockArrowLCreator();
                    break;
                // From here to ARROW_HEAD2, and for NOTCHED_ARROW, each arrow creator is given
                // ArrowDirection.RIGHT; no case in this switch passes them another direction.
                case ImageActionType.FLAT_ARROW:
                    creator = new FlatArrowCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.FLAT_ARROW2:
                    creator = new FlatArrow2Creator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.PENTAGON_ARROW:
                    creator = new PentagonArrowCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.CHEVRON:
                    creator = new ChevronCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.ARROW_HEAD:
                    creator = new ArrowHeadCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.ARROW_HEAD2:
                    creator = new ArrowHead2Creator(ArrowDirection.RIGHT);
                    break;
                // Arrow callouts share one class; ArrowCalloutRight passes RIGHT.
                case ImageActionType.ArrowCalloutRight:
                    creator = new ArrowCalloutCreator(ArrowDirection.RIGHT);
                    break;
                case ImageActionType.ARROW_CALLOUT_TOP:
                    // Despite the name, this case passes BOTTOM (the toolbox's down arrow callout).
                    creator = new ArrowCalloutCreator(ArrowDirection.BOTTOM);
                    break;
                case ImageActionType.NOTCHED_ARROW:
                    creator = new NotchedArrowCreator(ArrowDirection.RIGHT);
                    break;
                // This case reads _picDoc.ScaleInfo at creation time, so the document must be set
                // first; the distance and area measurers do the same.
                case ImageActionType.LINEAR_DIMENSION:
                    creator = new LinearDimensionCreator(_settings.SpecialCharSymbolSettings, _settings.EditSettings, _settings.UnitSettings.LengthUnits,
                        _picDoc.ScaleInfo);
                    break;
                // Leader line and angular dimension both take the special-character settings and
                // the shape-property config.
                case ImageActionType.LEADER_LINE:
                    creator = new LeaderLineCreator(_settings.SpecialCharSymbolSettings, _configShapeProperties);
                    break;
                case ImageActionType.ANGULAR_DIMENSION:
                    creator = new AngularDimensionCreator(_settings.SpecialCharSymbolSettings,_configShapeProperties);
                    break;
                case ImageActionType.CARDINAL_SPLINE:
                    creator = new CardinalSplineCreator();
                    break;
                case ImageActionType.BEZIER_CURVE:
                    creator = new BezierCurveCreator();
                    break;
                // All regular polygons use one creator class keyed by ShapeType; the star cases
                // below do the same with StarPolygonCreator.
                case ImageActionType.TRIANGLE:
                    creator = new RegularPolygonCreator(ShapeType.TRIANGLE);
                    break;
                case ImageActionType.DIAMOND:
                    creator = new RegularPolygonCreator(ShapeType.DIAMOND);
                    break;
                case ImageActionType.PENTAGON:
                    creator = new RegularPolygonCreator(ShapeType.PENTAGON);
                    break;
                case ImageActionType.HEXAGON:
                    creator = new RegularPolygonCreator(ShapeType.HEXAGON);
                    break;
                case ImageActionType.OCTAGON:
                    creator = new RegularPolygonCreator(ShapeType.OCTAGON);
                    break;
                case ImageActionType.STAR4_CONVEX:
                    creator = new StarPolygonCreator(ShapeType.STAR4_CONVEX);
                    break;
                case ImageActionType.STAR4_CONCAVE:
                    creator = new StarPolygonCreator(ShapeType.STAR4_CONCAVE);
                    break;
                case ImageActionType.STAR5_CONVEX:
                    creator = new StarPolygonCreator(ShapeType.STAR5_CONVEX);
                    break;
                case ImageActionType.STAR5_CONCAVE:
                    creator = new StarPolygonCreator(ShapeType.STAR5_CONCAVE);
                    break;
                case ImageActionType.STAR6_CONVEX:
                    creator = new StarPolygonCreator(ShapeType.STAR6_CONVEX);
                    break;
                case ImageActionType.STAR6_CONCAVE:
                    creator = new StarPolygonCreator(ShapeType.STAR6_CONCAVE);
                    break;
                case ImageActionType.STAR10:
                    creator = new StarPolygonCreator(ShapeType.STAR10);
                    break;
                case ImageActionType.Star8:
                    creator = new StarPolygonCreator(ShapeType.Star8);
                    break;
                case ImageActionType.Star12:
                    creator = new StarPolygonCreator(ShapeType.Star12);
                    break;
                case ImageActionType.Star24:
                    creator = new StarPolygonCreator(ShapeType.Star24);
                    break;
                case ImageActionType.Star32:
                    creator = new StarPolygonCreator(ShapeType.Star32);
                    break;
                case ImageActionType.Star48:
                    creator = new StarPolygonCreator(ShapeType.Star48);
                    break;
                case ImageActionType.Star64:
                    creator = new StarPolygonCreator(ShapeType.Star64);
                    break;
                // Explosion variants take their own ExplosionShapeType enum rather than ShapeType.
                case ImageActionType.EXPLOSION1:
                    creator = new ExplosionCreator(ExplosionShapeType.EXPLOSION1);
                    break;
                case ImageActionType.EXPLOSION2:
                    creator = new ExplosionCreator(ExplosionShapeType.EXPLOSION2);
                    break;
                // Pixelation and blur each come in rectangle, oval and polygon forms, each a
                // separate creator class with no arguments.
                case ImageActionType.RECT_PIXELATION:
                    creator = new RectangularPixelationCreator();
                    break;
                case ImageActionType.OVAL_PIXELATION:
                    creator = new OvalPixelationCreator();
                    break;
                case ImageActionType.POLYGON_PIXELATION:
                    creator = new PolygonPixelationCreator();
                    break;
                case ImageActionType.RECT_BLUR:
                    creator = new RectangularBlurCreator();
                    break;
                case ImageActionType.OVAL_BLUR:
                    creator = new OvalBlurCreator();
                    break;
                case ImageActionType.POLYGON_BLUR:
                    creator = new PolygonBlurCreator();
                    break;
                // Highlighters need the shape-property config; the stamp creators below take the
                // document itself plus their own stamp settings.
                case ImageActionType.RECT_HIGHLIGHT:
                    creator = new RectangluarHighlighterCreator(this._configShapeProperties);
                    break;
                case ImageActionType.POLYGON_HIGHLIGHT:
                    creator = new PolygonHighlighterCreator(this._configShapeProperties);
                    break;
                case ImageActionType.NUMBER_STAMP:
                    creator = new NumberStampCreator(this._picDoc,this._settings.NumberStampSettings);
                    break;
                case ImageActionType.LETTER_STAMP:
                    creator = new LetterStampCreator(this._picDoc, this._settings.LetterStampSettings);
                    break;
                // Custom tools carry their definition in actionInfo.CustomToolItem, which is
                // passed straight through.
                case ImageActionType.CUSTOM_TOOL:
                    creator = new CustomToolCreator(actionInfo.CustomToolItem);
                    break;
            }

            if (creator != null)
            {
                // Every non-null creator gets the same broker, file service, drawing and edit
                // settings and grid/guide controller, and then the picture box.
                creator.Init(_eventBroker, _service, _settings.DrawingSettings,_settings.EditSettings, _gridGuideController);
                creator.PicBox = _picBox;
            }

            return creator;
        }

        /// <summary>
        /// Scale bar creators bypass CreateShapeCreator: they take the picture box, document and
        /// config in the constructor and are initialized with the default drawing settings rather
        /// than _settings.DrawingSettings.
        /// </summary>
        public ScaleBarCreator CreateScaleBarCreator()
        {
            ScaleBarCreator creator = new ScaleBarCreator(_picBox, _picDoc,  _configShapeProperties);
            creator.Init(_defaultDrawingSettings,_settings.EditSettings);
            return creator;
        }

        /// <summary>
        /// Supplies the core dependencies and must run before any creator is built. It replaces any
        /// picture box or document set earlier through the properties and leaves the broker,
        /// service, dialog factory and grid/guide controller untouched.
        /// </summary>
        public void Init(IPicBox picBox, IPicDocument picDoc,
           IConfigShapeProperties configShapeProperties, EditorFacadeSettings settings)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _configShapeProperties = configShapeProperties;
            _settings = settings;  
        }
        #endregion

        #region private function

        /// <summary>
        /// Maps each listed sub-action to its tool; any other value yields null, which
        /// CreateShapeCreator returns without calling Init.
        /// </summary>
        private ShapeCreator CreateCreatorForSubType(SubActionType type)
        {
            ShapeCreator creator = null;
            switch (type)
            {

                case SubActionType.LINEAR_SCALE:
                    creator = new ImageLengthScaleDefiner(_picDoc,_settings);
                    break;
                // The distance and area measurers take the dialog factory, which only the
                // DialogFactory property sets, and the document's ScaleInfo.
                case SubActionType.MEASURE_DISTANCE:
                    creator = new ImageDistanceMeasurer(this._dialogFactory,_picDoc.ScaleInfo,_settings.UnitSettings.LengthUnits);
                    break;
                case SubActionType.MEASURE_AREA:
                    creator = new ImageAreaMeasurer(_dialogFactory,_picDoc.ScaleInfo);
                    break;
                // Pixel measuring needs no dependencies; the DPI measurer needs only the length
                // units.
                case SubActionType.MEASURE_PIXELS:
                    creator = new ImagePixelsMeasurer();
                    break;
                case SubActionType.MEAUSRE_DPI:
                    creator = new ImageDPIMeasurer(_settings.UnitSettings.LengthUnits);
                    break;
            }
            return creator;
        }
        #endregion

        #region  attribute

        /// <summary>
        /// Shared lock object for GetInstance; static so it exists before any instance.
        /// </summary>
        private static object s_syncObject = new object();

        #endregion
    }
}
