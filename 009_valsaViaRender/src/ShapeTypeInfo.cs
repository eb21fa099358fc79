/*
 * Builds a fixed table that records, for each registered shape type, which editing features and
 * settings groups it allows, and answers capability questions from that table. The static
 * constructor fills a static dictionary once by calling one private adder per type; each adder
 * creates a ShapeTypeDesc, sets its flags and adds it under its ShapeType key. Public queries read
 * the table through GetShapeTypeDesc, which returns null for an unregistered type, so most answers
 * then fall back to false, ShapeSettingsType.None or -1. Overloads that take an IShape or a list
 * walk ShapeGroup children recursively, and each method decides for itself whether one match is
 * enough or every item must pass.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	#region Shape Manager

	/// <summary>
	/// This area defines the content associated with all shapes.
	/// </summary>
	public class ShapeTypeInfo
	{
		/// <summary>
		/// Only the static constructor writes to this map; every query below only reads it. Keys
		/// must be unique: Dictionary.Add throws ArgumentException on a repeated ShapeType, so
		/// registering a type twice would make the static constructor fail and leave every member
		/// of this class unusable behind a TypeInitializationException.
		/// </summary>
		static Dictionary<ShapeType, ShapeTypeDesc> _shapeTypes = new Dictionary<ShapeType, ShapeTypeDesc>();

		/// <summary>
		/// Runs once, before the first access to any static member, so the table is complete before
		/// any query reads it. The call order only sets insertion order and has no effect on
		/// lookups; the inline comments just group the adders by family. A type whose adder is not
		/// called here has no entry, so table-based queries report false, None or -1 for it, while
		/// SupportRoundCorners(IShape) throws.
		/// </summary>
		static ShapeTypeInfo()
		{
			//line
			AddShapeTypeLine();
			// ElbowLine is the second line type; unlike Line it has rotation off and leaves vertex
			// editing at the ShapeTypeDesc default.
			AddShapeTypeElbowLine();

			//closed polygon
			AddShapeTypePolygon();
			// SmoothPolygon, like Polygon above it, requires at least three vertices.
			AddShapeTypeSmoothPolygon();
			AddShapeTypeCloud();
			AddShapeTypeCross();
			AddShapeTypeDiagonalStripe();
			AddShapeTypeTrapezoid();
			AddShapeTypeParallelogram();
			AddShapeTypeL();
			AddShapeTypeT();
			AddShapeTypeRibbon();				
			AddShapeTypeSemiRibbon();			

			//rectangle
            AddShapeTypeRectangle();
			// The rounded and snipped rectangle variants allow flip, while the plain Rectangle
			// registered just above does not.
			AddShapeTypeDiagonalRoundRectangle();
			AddShapeTypeSameSideRoundRectangle();
			AddShapeTypeDiagonalSnipRectangle();
			AddShapeTypeSameSideSnipRectangle();
            AddShapeTypePlaque();
			// JaggedRect is the only entry whose settings mask includes WavyLine.
			AddShapeTypeJaggedRect();

			//close
			AddShapeTypeOval();
			AddShapeTypeStadium();
			AddShapeTypeSemiStadium();
			AddShapeTypePie();
			AddShapeTypeArc();
			// Arc and Arc2 are registered as line types, while BlockArc and Chord that follow are
			// closed, fillable shapes.
			AddShapeTypeArc2();
			AddShapeTypeBlockArc();
			AddShapeTypeChord();		

			//text
			AddShapeTypeText();
			// Image is the only type whose mask carries the Image bit, which SupportImage and
			// SupportFillImage test.
			AddShapeTypeImage();

			//advanced vertex editing shapes
			AddShapeTypeCardinalSpline();
			AddShapeTypeBezierCurve();
			// Of these three curve types, only CardinalSpline allows vertex editing and rotation.
			AddShapeTypeCubicBezierCurve();

			//callout shapes
			AddShapeTypeCalloutBoxRect();
			AddShapeTypeCalloutBoxRoundRect();
			AddShapeTypeCalloutBoxOval();
			AddShapeTypeCalloutBoxRectLine();
			AddShapeTypeCalloutBoxRectLine2();
			AddShapeTypeCalloutBoxRectLine1Bar();
			AddShapeTypeCalloutBoxOvalCurve();
			AddShapeTypeCalloutBoxOvalLine();
			AddShapeTypeCalloutBoxOvalLine2();
			// All callout entries share one identical flag set.
			AddShapeTypeCalloutCloud();

			//arrows
			AddShapeTypeBlockArrowRight();
			AddShapeTypeBlockArrowL();
			AddShapeTypeBlockArrowDouble();
			AddShapeTypeFlatArrow();
			AddShapeTypeFlatArrow2();
			AddShapeTypePentagonArrow();
			AddShapeTypeChevron();
			AddShapeTypeArrowHead();
			AddShapeTypeArrowHead2();
			AddShapeTypeArrowCallout();
			AddShapeTypeNotchedArrow();

			//annotation and linear dimensions
			AddShapeTypeLinearDimension();
			AddShapeTypeLeaderLine();
			// The three dimension and annotation entries are the only shapes outside the region
			// modifiers that refuse marker use.
			AddShapeTypeAngularDimension();

			//polygon
			AddShapeTypeTriangle();
			AddShapeTypeDimond();
			AddShapeTypePentagon();
			AddShapeTypeHexagon();
			AddShapeTypeOctagon();
			AddShapeTypeStar8();
			AddShapeTypeStar10();
			AddShapeTypeStar12();
			AddShapeTypeStar24();
			AddShapeTypeStar32();
			AddShapeTypeStar48();
			// Star entries from 8 to 64 points share one flag set, including flip turned off.
			AddShapeTypeStar64();

			//image region modifier
			AddShapeTypeRectangularPixelation();
			AddShapeTypeOvalPixelation();
			// Region modifiers turn off shadow, glow, formatting and marker use; the polygon
			// variants add vertex editing.
			AddShapeTypePolygonPixelation();

			AddShapeTypeRectangularBlur();
			AddShapeTypeOvalBlur();
			AddShapeTypePolygonBlur();

			AddShapeTypeRectangluarHighlighter();
			AddShapeTypePolygonHighlighter();

			// ScaleBar and the two measurement entries set only a few flags and leave the rest at
			// the ShapeTypeDesc defaults.
			AddShapeTypeScaleBar();
			AddShapeMeasureDistance();
			AddShapeMeasureArea();

			// shape group
			AddShapeTypeGroup();
		}

        #region Add Shape Types

        /// <summary>
        /// A straight line is the only line type here with both vertex editing and round corners
        /// on. Outline is its single settings group, so fill and text groups are not offered for
        /// it.
        /// </summary>
        private static void AddShapeTypeLine()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportEditVertex = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			// Length measurement is on; area measurement is left unset, as for every line type.
			std.SupportLengthMeasurement = true;;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			// Two points are the fewest a line accepts; GetMinRequiredVertexNumber reports this
			// value for lines, while polygons below use 3.
			std.MinRequiredVertexNumber = 2;
			// IsLine is what IsLineShape and AreLineShapes read; Arc, Arc2, ElbowLine,
			// CardinalSpline and both Bezier entries also set it.
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.Line, std);
		}

		/// <summary>
		/// Same flags as Line except that rotation is off and SupportEditVertex is not assigned.
		/// SupportWavyLine(IShape) also rejects this type, because that check accepts only
		/// ShapeType.Line.
		/// </summary>
		private static void AddShapeTypeElbowLine()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;			
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.MinRequiredVertexNumber = 2;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.ElbowLine, std);
		}

		/// <summary>
		/// The five-group mask set here (Outline, Fill, Text, BlockText, TextPath) is the one most
		/// closed shapes reuse. The ability to split a rectangle is decided by SupportSplit, not
		/// stored in this table.
		/// </summary>
		private static void AddShapeTypeRectangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			// Flip is off for the plain rectangle, whereas the rounded and snipped variants turn
			// it on.
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Rectangle, std);
		}

		/// <summary>
		/// Identical to Rectangle apart from flip being enabled; the three methods that follow use
		/// the same flags under their own keys.
		/// </summary>
		private static void AddShapeTypeDiagonalRoundRectangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.DiagonalRoundRectangle, std);
		}

		/// <summary>
		/// Same flags as DiagonalRoundRectangle.
		/// </summary>
		private static void AddShapeTypeSameSideRoundRectangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.SameSideRoundRectangle, std);
		}

		/// <summary>
		/// Same flags as DiagonalRoundRectangle.
		/// </summary>
		private static void AddShapeTypeDiagonalSnipRectangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.DiagonalSnipRectangle, std);
		}

		/// <summary>
		/// Same flags as DiagonalRoundRectangle.
		/// </summary>
		private static void AddShapeTypeSameSideSnipRectangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.SameSideSnipRectangle, std);
		}

		/// <summary>
		/// Same flags as Rectangle, including flip off.
		/// </summary>
		private static void AddShapeTypePlaque()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Plaque, std);
		}

		/// <summary>
		/// Area measurement is not set here, unlike the other rectangle-family types. The WavyLine
		/// bit in the mask reaches callers only through GetSupportedSettings;
		/// SupportWavyLine(IShape) does not read the mask.
		/// </summary>
		private static void AddShapeTypeJaggedRect()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = true;
			// Adding WavyLine to the usual five groups makes a wavy-line settings group available
			// when GetSupportedSettings is queried for this type.
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath | ShapeSettingsType.WavyLine;
			_shapeTypes.Add(ShapeType.JaggedRect, std);
		}

        /// <summary>
        /// Oval keeps flip off and supports both length and area measurement.
        /// </summary>
        private static void AddShapeTypeOval()
        {
            ShapeTypeDesc std = new ShapeTypeDesc();
            std.SupportRotation = true;
            std.SupportText = true;
            std.SupportFlip = false;
            std.SupportShadow = true;
            std.SupportGlow = true;
            std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
            _shapeTypes.Add(ShapeType.Oval, std);
        }

		/// <summary>
		/// Same flags as Oval, with flip off.
		/// </summary>
		private static void AddShapeTypeStadium()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Stadium, std);
		}

		/// <summary>
		/// Same as Stadium except that flip is on.
		/// </summary>
		private static void AddShapeTypeSemiStadium()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.SemiStadium, std);
		}

		/// <summary>
		/// Pie, BlockArc and Chord set neither measurement flag, so SupportLengthMeasurement,
		/// SupportAreaMeasurement and SupportMeasurement report the ShapeTypeDesc defaults for
		/// them.
		/// </summary>
		private static void AddShapeTypePie()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Pie, std);
		}

		/// <summary>
		/// Arc counts as a line and keeps rotation, but it leaves length measurement unset; Arc2
		/// below does the reverse, with rotation off and length measurement on.
		/// </summary>
		private static void AddShapeTypeArc()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.Arc, std);
		}

		/// <summary>
		/// Outline-only line type, like Arc, but with rotation off and length measurement on.
		/// </summary>
		private static void AddShapeTypeArc2()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.Arc2, std);
		}

		/// <summary>
		/// Closed arc band with the full five-group mask, so fill and text are available, unlike
		/// Arc and Arc2.
		/// </summary>
		private static void AddShapeTypeBlockArc()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.BlockArc, std);
		}

		/// <summary>
		/// Same flags as Pie and BlockArc.
		/// </summary>
		private static void AddShapeTypeChord()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Chord, std);
		}
        
        /// <summary>
        /// The mask has only text groups, with no Outline or Fill, so SupportOutline and
        /// SupportFill return false for this type while SupportText and SupportBlockText return
        /// true.
        /// </summary>
        private static void AddShapeTypeText()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Text, std);
		}

        /// <summary>
        /// Text and flip are off. The mask is Outline plus Image, so SupportFillImage is true
        /// through the Image bit even though Fill is absent; SupportSplit also accepts this type
        /// without consulting the table.
        /// </summary>
        private static void AddShapeTypeImage()
        {
            ShapeTypeDesc std = new ShapeTypeDesc();
            std.SupportRotation = true;
            std.SupportText = false;
            std.SupportFlip = false;
            std.SupportShadow = true;
            std.SupportGlow = true;
            std.CanBeMarker = true;
            std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Image;
            _shapeTypes.Add(ShapeType.Image, std);
        }

		/// <summary>
		/// Vertex editing, round corners and both measurements are on, and at least three vertices
		/// are required, as reported by GetMinRequiredVertexNumber.
		/// </summary>
		private static void AddShapeTypePolygon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportEditVertex = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			// Three is the smallest vertex count for a closed polygon; lines use 2.
			std.MinRequiredVertexNumber = 3;
			_shapeTypes.Add(ShapeType.Polygon, std);
		}


		/// <summary>
		/// Matches Polygon, including the minimum of three vertices, but leaves SupportRoundCorners
		/// unassigned.
		/// </summary>
		private static void AddShapeTypeSmoothPolygon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportEditVertex = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			std.MinRequiredVertexNumber = 3;
			_shapeTypes.Add(ShapeType.SmoothPolygon, std);
		}

		/// <summary>
		/// Cloud sets no measurement or round-corner flags, so those report the ShapeTypeDesc
		/// defaults.
		/// </summary>
		private static void AddShapeTypeCloud()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Cloud, std);
		}

		/// <summary>
		/// Cross is the first of a run of fixed closed shapes with rotation, text, flip, shadow,
		/// glow, both measurements, round corners and marker use, plus the five-group mask.
		/// </summary>
		private static void AddShapeTypeCross()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Cross, std);
		}

		/// <summary>
		/// Same flags as Cross.
		/// </summary>
		private static void AddShapeTypeDiagonalStripe()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.DiagonalStripe, std);
		}

		/// <summary>
		/// Same flags as Cross.
		/// </summary>
		private static void AddShapeTypeTrapezoid()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Trapezoid, std);
		}

		/// <summary>
		/// Same flags as Cross.
		/// </summary>
		private static void AddShapeTypeParallelogram()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Parallelogram, std);
		}

		/// <summary>
		/// Same flags as Cross; registered under ShapeType.LType.
		/// </summary>
		private static void AddShapeTypeL()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.LType, std);
		}

		/// <summary>
		/// Same flags as Cross; registered under ShapeType.TType.
		/// </summary>
		private static void AddShapeTypeT()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.TType, std);
		}

		/// <summary>
		/// Same as Cross except that flip is off.
		/// </summary>
		private static void AddShapeTypeRibbon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Ribbon, std);
		}

		/// <summary>
		/// Same as Ribbon except that flip is on.
		/// </summary>
		private static void AddShapeTypeSemiRibbon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.SemiRibbon, std);
		}

		/// <summary>
		/// The only curve type with vertex editing; it requires two vertices like Line and is
		/// flagged as a line with an Outline-only mask.
		/// </summary>
		private static void AddShapeTypeCardinalSpline()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportEditVertex = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.MinRequiredVertexNumber = 2;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.CardinalSpline, std);
		}

		/// <summary>
		/// Registered under ShapeType.Bezier with rotation off and vertex editing unassigned;
		/// length measurement is on and it counts as a line.
		/// </summary>
		private static void AddShapeTypeBezierCurve()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.Bezier, std);
		}

		/// <summary>
		/// Same flags as the Bezier entry above, registered under ShapeType.CBezier.
		/// </summary>
		private static void AddShapeTypeCubicBezierCurve()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline;
			std.IsLine = true;
			_shapeTypes.Add(ShapeType.CBezier, std);
		}

		/// <summary>
		/// Callouts turn on rotation, text, flip, shadow, glow and marker use with the five-group
		/// mask, but set no measurement or round-corner flags.
		/// </summary>
		private static void AddShapeTypeCalloutBoxRect()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutBoxRect, std);
		}

		/// <summary>
		/// Same flags as CalloutBoxRect.
		/// </summary>
		private static void AddShapeTypeCalloutBoxRoundRect()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutBoxRoundRect, std);
		}

		/// <summary>
		/// Same flags as CalloutBoxRect.
		/// </summary>
		private static void AddShapeTypeCalloutBoxOval()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutBoxOval, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutLineBoxRect.
		/// </summary>
		private static void AddShapeTypeCalloutBoxRectLine()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutLineBoxRect, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutLine1BarBoxRect.
		/// </summary>
		private static void AddShapeTypeCalloutBoxRectLine1Bar()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutLine1BarBoxRect, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutLine2BoxRect.
		/// </summary>
		private static void AddShapeTypeCalloutBoxRectLine2()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutLine2BoxRect, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutBoxOvalCurve.
		/// </summary>
		private static void AddShapeTypeCalloutBoxOvalCurve()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutBoxOvalCurve, std);
		}

		/// <summary>
		/// Although the method name says OvalLine, the entry is registered under
		/// ShapeType.CalloutLineOvalCurve.
		/// </summary>
		private static void AddShapeTypeCalloutBoxOvalLine()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutLineOvalCurve, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutLine2OvalCurve.
		/// </summary>
		private static void AddShapeTypeCalloutBoxOvalLine2()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutLine2OvalCurve, std);
		}

		/// <summary>
		/// Same callout flags, registered under ShapeType.CalloutCloud.
		/// </summary>
		private static void AddShapeTypeCalloutCloud()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.CalloutCloud, std);
		}

		/// <summary>
		/// Arrows share the Cross flag set: rotation, text, flip, shadow, glow, both measurements,
		/// round corners, marker use and the five-group mask.
		/// </summary>
		private static void AddShapeTypeBlockArrowRight()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.BlockArrowRight, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeBlockArrowL()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.BlockArrowL, std);
		}

		/// <summary>
		/// Same as the other block arrows except that flip is off.
		/// </summary>
		private static void AddShapeTypeBlockArrowDouble()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.BlockArrowDouble, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeFlatArrow()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.FlatArrow, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeFlatArrow2()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.FlatArrow2, std);
		}

		/// <summary>
		/// Same flag values as the other arrows; only the assignment order differs.
		/// </summary>
		private static void AddShapeTypePentagonArrow()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportRoundCorners = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.PentagonArrow, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeChevron()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Chevron, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeArrowHead()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.ArrowHead, std);
		}

		/// <summary>
		/// Unlike ArrowHead, area measurement is not assigned here, so SupportAreaMeasurement
		/// reports the ShapeTypeDesc default for this type.
		/// </summary>
		private static void AddShapeTypeArrowHead2()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.ArrowHead2, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeArrowCallout()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.ArrowCallout, std);
		}

		/// <summary>
		/// Same flags as BlockArrowRight.
		/// </summary>
		private static void AddShapeTypeNotchedArrow()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.NotchedArrow, std);
		}

		/// <summary>
		/// Dimension shapes turn rotation, flip and marker use off. Their masks drop BlockText and
		/// add an ending group of their own; this one also drops Fill and adds DimensionEnding.
		/// </summary>
		private static void AddShapeTypeLinearDimension()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Text | ShapeSettingsType.TextPath | ShapeSettingsType.DimensionEnding;
			_shapeTypes.Add(ShapeType.LinearDimension, std);
		}

		/// <summary>
		/// Keeps Fill in its mask, unlike the two dimension entries, adds LeaderLineEnding, and
		/// turns on round corners.
		/// </summary>
		private static void AddShapeTypeLeaderLine()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Text | ShapeSettingsType.Fill | ShapeSettingsType.TextPath | ShapeSettingsType.LeaderLineEnding;
			_shapeTypes.Add(ShapeType.LeaderLine, std);
		}

		/// <summary>
		/// Same switches as LinearDimension, with AngularEnding as its ending group.
		/// </summary>
		private static void AddShapeTypeAngularDimension()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Text | ShapeSettingsType.TextPath | ShapeSettingsType.AngularEnding;
			_shapeTypes.Add(ShapeType.AngularDimension, std);
		}

		/// <summary>
		/// Same flag values as Cross; area measurement is simply assigned twice.
		/// </summary>
		private static void AddShapeTypeTriangle()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Triangle, std);
		}

		/// <summary>
		/// Registered under ShapeType.Diamond, with flip off.
		/// </summary>
		private static void AddShapeTypeDimond()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Diamond, std);
		}

		/// <summary>
		/// Pentagon allows flip, while Hexagon and Octagon below do not.
		/// </summary>
		private static void AddShapeTypePentagon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = true;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Pentagon, std);
		}

		/// <summary>
		/// Same as Pentagon except that flip is off.
		/// </summary>
		private static void AddShapeTypeHexagon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Hexagon, std);
		}

		/// <summary>
		/// Same flags as Hexagon.
		/// </summary>
		private static void AddShapeTypeOctagon()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Octagon, std);
		}

		/// <summary>
		/// Star entries from 8 to 64 points all use this set: the Cross flags with flip off.
		/// </summary>
		private static void AddShapeTypeStar8()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star8, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar10()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star10, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar12()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star12, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar24()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star24, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar32()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star32, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar48()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star48, std);
		}

		/// <summary>
		/// Same flags as Star8.
		/// </summary>
		private static void AddShapeTypeStar64()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = true;
			std.SupportGlow = true;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.SupportRoundCorners = true;
			std.CanBeMarker = true;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Fill | ShapeSettingsType.Text | ShapeSettingsType.BlockText | ShapeSettingsType.TextPath;
			_shapeTypes.Add(ShapeType.Star64, std);
		}

		/// <summary>
		/// Region modifiers keep rotation but turn off text, flip, shadow, glow, formatting and
		/// marker use. Pixelation exposes only PixelationSettings, with no Outline, so
		/// SupportOutline returns false for it.
		/// </summary>
		private static void AddShapeTypeRectangularPixelation()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.PixelationSettings;
			_shapeTypes.Add(ShapeType.RectangularPixelation, std);
		}

		/// <summary>
		/// Same flags as RectangularPixelation.
		/// </summary>
		private static void AddShapeTypeOvalPixelation()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.PixelationSettings;
			_shapeTypes.Add(ShapeType.OvalPixelation, std);
		}

		/// <summary>
		/// Adds vertex editing to the pixelation flags. MinRequiredVertexNumber is not assigned, so
		/// GetMinRequiredVertexNumber reports the ShapeTypeDesc default for it, not the 3 used by
		/// Polygon.
		/// </summary>
		private static void AddShapeTypePolygonPixelation()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportEditVertex = true;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.PixelationSettings;
			_shapeTypes.Add(ShapeType.PolygonPixelation, std);
		}

		/// <summary>
		/// Blur regions keep Outline next to BlurSettings, so SupportOutline is true for them,
		/// unlike the pixelation regions.
		/// </summary>
		private static void AddShapeTypeRectangularBlur()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.BlurSettings;
			_shapeTypes.Add(ShapeType.RectangularBlur, std);
		}

		/// <summary>
		/// Same flags as RectangularBlur.
		/// </summary>
		private static void AddShapeTypeOvalBlur()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.BlurSettings;
			_shapeTypes.Add(ShapeType.OvalBlur, std);
		}

		/// <summary>
		/// RectangularBlur flags plus vertex editing; MinRequiredVertexNumber is left at its
		/// default.
		/// </summary>
		private static void AddShapeTypePolygonBlur()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = true;
			std.SupportText = false;
			std.SupportEditVertex = true;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.BlurSettings;
			_shapeTypes.Add(ShapeType.PolygonBlur, std);
		}

		/// <summary>
		/// Registered under ShapeType.RectangularHighlighter. Highlighters also turn rotation off,
		/// and their only settings group is HighlighterSettings.
		/// </summary>
		private static void AddShapeTypeRectangluarHighlighter()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.HighlighterSettings;
			_shapeTypes.Add(ShapeType.RectangularHighlighter, std);
		}

		/// <summary>
		/// Same flags as the rectangular highlighter; vertex editing is not assigned.
		/// </summary>
		private static void AddShapeTypePolygonHighlighter()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = false;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.HighlighterSettings;
			_shapeTypes.Add(ShapeType.PolygonHighlighter, std);
		}

		/// <summary>
		/// Text is on, but the mask has BlockText without TextPath, plus ScaleBarSettings. Length
		/// measurement is turned off explicitly, as are rotation, flip, shadow, glow, formatting
		/// and marker use.
		/// </summary>
		private static void AddShapeTypeScaleBar()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportText = true;
			std.SupportFlip = false;
			std.SupportShadow = false;
			std.SupportGlow = false;
			std.SupportFormatting = false;
			std.SupportLengthMeasurement = false;
			std.CanBeMarker = false;
			std.SupportedSettings = ShapeSettingsType.Outline | ShapeSettingsType.Text | ShapeSettingsType.Fill | ShapeSettingsType.BlockText | ShapeSettingsType.ScaleBarSettings;
			_shapeTypes.Add(ShapeType.ScaleBar, std);
		}

		/// <summary>
		/// Only rotation, length measurement and marker use are assigned; SupportedSettings and
		/// every other flag keep the ShapeTypeDesc defaults.
		/// </summary>
		private static void AddShapeMeasureDistance()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportLengthMeasurement = true;
			std.CanBeMarker = false;
			_shapeTypes.Add(ShapeType.MeasureDistance, std);
		}
		/// <summary>
		/// Same as MeasureDistance plus area measurement, so SupportMeasurement is true for both
		/// entries.
		/// </summary>
		private static void AddShapeMeasureArea()
		{
			ShapeTypeDesc std = new ShapeTypeDesc();
			std.SupportRotation = false;
			std.SupportLengthMeasurement = true;
			std.SupportAreaMeasurement = true;
			std.CanBeMarker = false;
			_shapeTypes.Add(ShapeType.MeasureArea, std);
		}

        /// <summary>
        /// Only rotation is assigned. Most IShape overloads test a ShapeGroup instance by its
        /// children and never read this entry; it is read where a query takes a ShapeType or uses
        /// shape.Type directly, as in SupportEditVertex(IShape), SupportFill(List), the measurement
        /// queries and GetMinRequiredVertexNumber.
        /// </summary>
        private static void AddShapeTypeGroup()
        {
            ShapeTypeDesc std = new ShapeTypeDesc();
            std.SupportRotation = true;
            _shapeTypes.Add(ShapeType.Group, std);
        }

        #endregion /*Add Shape Types*/

        #region Shape Type Support Info

        /// <summary>
        /// Table lookup only; an unregistered type returns false because GetShapeTypeDesc yields
        /// null.
        /// </summary>
        public static bool SupportRotation(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportRotation;
		}
		
		/// <summary>
		/// For a group, every child must support rotation; the loop stops at the first child that
		/// does not. An empty group returns false because the loop never runs. Example: a group
		/// holding a Line (rotation on) and an ElbowLine (off) returns false. Nested groups recurse
		/// through this overload, and the Group table entry is never consulted here.
		/// </summary>
		public static bool SupportRotation(IShape shape)
		{
			bool support = false;
			if (shape == null) return false;
			if (shape is ShapeGroup)
			{
				// Enumerating a ShapeGroup yields ChildShapeInfo records; each child's Shape is
				// tested through this overload, so nested groups are checked all the way down.
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportRotation(childInfo.Shape))
					{
						support = true;
					}
					else
					{
						// Resetting to false matters: earlier children may already have set it to
						// true, and the break leaves that value as the result.
						support = false;
						break;
					}
				}
			}
			else
				support = SupportRotation((ShapeType)shape.Type);

			return support;
		}

		/// <summary>
		/// Reads the plain SupportText flag, not the Text bit of the settings mask.
		/// </summary>
		public static bool SupportText(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportText;
		}

		/// <summary>
		/// Masking and comparing with the flag checks that the Outline bit is set, whatever other
		/// bits are present. Example: Image (Outline|Image) passes, Text (Text|BlockText|TextPath)
		/// fails.
		/// </summary>
		public static bool SupportOutline(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && (stInfo.SupportedSettings & ShapeSettingsType.Outline) == ShapeSettingsType.Outline;
		}

		/// <summary>
		/// Same bit test for BlockText; among the shown entries the dimension shapes and the leader
		/// line lack it even though they support text.
		/// </summary>
		public static bool SupportBlockText(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && (stInfo.SupportedSettings & ShapeSettingsType.BlockText) == ShapeSettingsType.BlockText; ;
		}

		/// <summary>
		/// Among the registered entries, only Image carries this bit.
		/// </summary>
		public static bool SupportImage(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && (stInfo.SupportedSettings & ShapeSettingsType.Image) == ShapeSettingsType.Image;
		}		
	
		/// <summary>
		/// Type-level flip flag; the IShape overload below refuses groups before reaching this.
		/// </summary>
		public static bool SupportFlip(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportFlip;
		}

		/// <summary>
		/// Type-level shadow flag; region modifiers and ScaleBar set it false.
		/// </summary>
		public static bool SupportShadow(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportShadow;
		}

		/// <summary>
		/// Type-level glow flag, set the same way as shadow for every registered entry.
		/// </summary>
		public static bool SupportGlow(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportGlow;
		}

		/// <summary>
		/// True when either the Image bit or the Fill bit is set. Example: Image passes through
		/// SupportImage, Rectangle through SupportFill, and Text through neither.
		/// </summary>
		public static bool SupportFillImage(ShapeType type)
		{
			return SupportImage(type) || SupportFill(type);
		}

		/// <summary>
		/// A null shape gives None. Groups are recognised by their Type value rather than by
		/// instance type; if a shape reports Group but is not a ShapeGroup, the as cast yields null
		/// and the group helper returns None.
		/// </summary>
		public static ShapeSettingsType GetSupportedSettings(IShape shape)
		{
			if (shape == null)
				return ShapeSettingsType.None;

			// Without this branch a group would be answered from the Group table entry, which
			// assigns no settings, instead of from the union of its children.
			if ((ShapeType)shape.Type == ShapeType.Group)
				return GetSupportedSettingsForShapeGroup(shape as ShapeGroup);

			return GetSupportedSettings((ShapeType)shape.Type);
		}

		/// <summary>
		/// Union of every shape's mask, so a settings group is offered if any selected shape
		/// supports it. A null or empty list gives None, and null items add None through the
		/// single-shape overload. Example: Line (Outline) plus Text (Text|BlockText|TextPath)
		/// merges to Outline|Text|BlockText|TextPath.
		/// </summary>
		public static ShapeSettingsType GetSupportedSettings(List<IShape> shapes)
		{
			ShapeSettingsType sMerge = ShapeSettingsType.None;
			if (shapes == null)
				return ShapeSettingsType.None;

			foreach (IShape shape in shapes)
			{
				ShapeSettingsType sType = GetSupportedSettings(shape);
				sMerge |= sType;
			}

			return sMerge;
		}

		/// <summary>
		/// Unregistered types give None rather than throwing.
		/// </summary>
		public static ShapeSettingsType GetSupportedSettings(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			if (stInfo != null)
				return stInfo.SupportedSettings;

			return ShapeSettingsType.None;
		}

		/// <summary>
		/// True only when the Fill bit is present; unregistered types fail because their mask is
		/// None.
		/// </summary>
		public static bool SupportFill(ShapeType type)
		{
			return (GetSupportedSettings(type) & ShapeSettingsType.Fill) == ShapeSettingsType.Fill;
		}

		/// <summary>
		/// True as soon as one non-null shape's type supports Fill; a null or empty list gives
		/// false. Groups are judged by the Group entry through shape.Type, not by their children;
		/// SupportFillForShape looks inside groups instead.
		/// </summary>
		public static bool SupportFill(List<IShape> shapes)
		{
			if (shapes == null || shapes.Count <= 0)
				return false;

			bool support = false;
			foreach(IShape shape in shapes)
			{
				if (shape == null)
					continue;

				if (SupportFill((ShapeType)shape.Type))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// Type lookup only, so a ShapeGroup is answered by the Group entry, which does not assign
		/// SupportEditVertex.
		/// </summary>
		public static bool SupportEditVertex(IShape shape)
		{
			if (shape == null)
				return false;

			ShapeTypeDesc stInfo = GetShapeTypeDesc((ShapeType)shape.Type);
			return stInfo != null && stInfo.SupportEditVertex;
		}

		/// <summary>
		/// Groups are never reported as flippable, whatever their children allow; other shapes use
		/// their type's flag.
		/// </summary>
		public static bool SupportFlip(IShape shape)
		{
			bool support = false;

			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				support = false;
			}
			else
				support = SupportFlip((ShapeType)shape.Type);

			return support;
		}

		/// <summary>
		/// True when at least one shape can be flipped. Groups never count, and an empty or null
		/// list gives false.
		/// </summary>
		public static bool SupportFlip(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;
		
			foreach (IShape shape in shapes)
			{
				if (SupportFlip(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// One child with shadow support is enough, unlike rotation, which needs every child. An
		/// empty group gives false. Example: a group of a RectangularBlur (shadow off) and a Line
		/// (on) returns true.
		/// </summary>
		public static bool SupportShadow(IShape shape)
		{
			bool support = false;
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportShadow(childInfo.Shape))
					{
						support = true;
						break;
					}
				}
			}
			else
				support = SupportShadow((ShapeType)shape.Type);

			return support;
		}

		/// <summary>
		/// Same any-child rule as SupportShadow, applied to the glow flag.
		/// </summary>
		public static bool SupportGlow(IShape shape)
		{
			bool support = false;
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportGlow(childInfo.Shape))
					{
						support = true;
						break;
					}
				}
			}
			else
				support = SupportGlow((ShapeType)shape.Type);

			return support;
		}

		/// <summary>
		/// Does not read the table. A non-group shape qualifies only if it is a ShapeLine whose
		/// Type is exactly ShapeType.Line and that has at least two points; ElbowLine, splines and
		/// closed shapes fail. A group qualifies when any descendant qualifies.
		/// </summary>
		public static bool SupportWavyLine(IShape shape)
		{
			bool support = false;

			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportWavyLine(childInfo.Shape))
					{
						support = true;
						break;
					}
				}
			}
			else
			{
				ShapeLine l = shape as ShapeLine;
				// Example: a ShapeLine of type Line with one point gives false, and with two or
				// more points gives true.
				support = (l != null && l.Type == ShapeType.Line && l.PointCount >= 2);
			}

			return support;
		}

		/// <summary>
		/// Reports whether wavy drawing is currently turned on, not whether it could be: true when
		/// any descendant ShapeLine has UseWavyLine set in its effect settings. Shapes that are not
		/// ShapeLine return false without their style being read.
		/// </summary>
		public static bool FoundWavyLine(IShape shape)
		{
			bool found = false;

			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (FoundWavyLine(childInfo.Shape))
					{
						found = true;
						break;
					}
				}
			}
			else
			{

				ShapeLine l = shape as ShapeLine;
				found = l != null && l.StyleSettings.EffectSettings.WavyLineSettings.UseWavyLine;
			}

			return found;
		}

		/// <summary>
		/// A group qualifies when any descendant supports round corners; other shapes use their
		/// type's flag.
		/// </summary>
		public static bool SupportRoundCorners(IShape shape)
		{
			bool support = false;
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportRoundCorners(childInfo.Shape))
					{
						support = true;
						break;
					}
				}
			}
			else
			{                
				// Unlike the other lookups, this indexes the dictionary directly, so a shape whose
				// type has no entry throws KeyNotFoundException instead of yielding false.
				support = _shapeTypes[(ShapeType)shape.Type].SupportRoundCorners;
			}

			return support;
		}

		/// <summary>
		/// Table lookup of the IsLine flag; unregistered types give false.
		/// </summary>
		public static bool IsLineShape(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.IsLine;
		}

		/// <summary>
		/// For a group, every child must be a line shape, checked recursively, and any failing
		/// child returns false at once. Example: a group of Line and Arc is a line; adding a
		/// Rectangle makes it not one.
		/// </summary>
		public static bool IsLineShape(IShape shape)
		{
			if (shape == null)
				return false;

			bool isLine = false;
			if (shape is ShapeGroup)
			{
				ShapeGroup g = shape as ShapeGroup;
				
				// An empty group is rejected here; without this check the loop would run zero
				// times and the group would count as a line.
				if (g.Count <= 0)
					return false;

				foreach (ChildShapeInfo child in (ShapeGroup)shape)
				{
					if (!IsLineShape(child.Shape))
						return false;
				}

				isLine = true;
			}
			else
				isLine = IsLineShape((ShapeType)shape.Type);

			return isLine;
		}

		/// <summary>
		/// All shapes must be lines. An empty list returns true because the loop finds no
		/// counterexample, while a null list returns false; a null item fails because
		/// IsLineShape(null) is false.
		/// </summary>
		public static bool AreLineShapes(List<IShape>shapes)
		{

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (!IsLineShape(shape))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Checks current style rather than capability: true when any descendant has a corner
		/// radius above zero. Example: radius 0 gives false, and any positive radius gives true. An
		/// empty group gives false.
		/// </summary>
		public static bool FoundRoundCorners(IShape shape)
		{
			bool found = false;
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (FoundRoundCorners(childInfo.Shape))
					{
						found = true;
						break;
					}
				}
			}
			else
				found = (shape.StyleSettings.EffectSettings.RoundCorners.Radius > 0);

			return found;
		}

		/// <summary>
		/// A group qualifies when any descendant supports text; other shapes use their type's
		/// SupportText flag.
		/// </summary>
		public static bool SupportText(IShape shape)
		{
			bool support = false;
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
			{
				foreach (ChildShapeInfo childInfo in (ShapeGroup)shape)
				{
					if (SupportText(childInfo.Shape))
					{
						support = true;
						break;
					}
				}
			}
			else
				support = SupportText((ShapeType)shape.Type);

			return support;
		}

		/// <summary>
		/// Decided by instance type, not by the table: any implementation of IImageRegionModifier
		/// is refused, and every other non-null shape may be grouped.
		/// </summary>
		public static bool SupportGrouping(IShape shape)
		{
			if (shape == null)
				return false;

			if (shape is IImageRegionModifier)
				return false;

			return true;
		}


		/// <summary>
		/// True when at least one shape, or one descendant of a group, supports shadow.
		/// </summary>
		public static bool SupportShadow(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (SupportShadow(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// True when at least one shape, or one descendant of a group, supports glow.
		/// </summary>
		public static bool SupportGlow(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (SupportGlow(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// True when at least one shape passes the ShapeLine test of SupportWavyLine(IShape).
		/// </summary>
		public static bool SupportWavyLine(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (SupportWavyLine(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// Every shape must be groupable, so the result starts true and an empty list returns true.
		/// A null list returns false, and a null item or any region modifier makes the result
		/// false.
		/// </summary>
		public static bool SupportGrouping(List<IShape> shapes)
		{
			bool support = true;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (!SupportGrouping(shape))
				{
					support = false;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// True when any shape currently has wavy drawing turned on.
		/// </summary>
		public static bool FoundWavyLine(List<IShape> shapes)
		{
			bool found = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (FoundWavyLine(shape))
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// True when any shape, or any group descendant, has a type with round corners on; it
		/// throws for an unregistered type, like the single-shape overload.
		/// </summary>
		public static bool SupportRoundCorners(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (SupportRoundCorners(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// True when any shape currently has a positive corner radius.
		/// </summary>
		public static bool FoundRoundCorners(List<IShape> shapes)
		{
			bool found = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (FoundRoundCorners(shape))
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// True when any shape, or any group descendant, supports text.
		/// </summary>
		public static bool SupportText(List<IShape> shapes)
		{
			bool support = false;

			if (shapes == null)
				return false;

			foreach (IShape shape in shapes)
			{
				if (SupportText(shape))
				{
					support = true;
					break;
				}
			}

			return support;
		}

		/// <summary>
		/// -1 signals a null shape or an unregistered type. Other types return their stored value,
		/// which only Line, ElbowLine and CardinalSpline (2) and Polygon and SmoothPolygon (3)
		/// assign explicitly.
		/// </summary>
		public static int GetMinRequiredVertexNumber(IShape shape)
		{
			if (shape == null)
				return -1;

			ShapeTypeDesc stInfo = GetShapeTypeDesc((ShapeType)shape.Type);
			if (stInfo != null)
				return stInfo.MinRequiredVertexNumber;

			return -1;
		}

		/// <summary>
		/// Union over direct children; each child goes through GetSupportedSettings(IShape), which
		/// comes back here for nested groups, so the result covers all descendants. Null child
		/// records are skipped, and a null child shape adds None.
		/// </summary>
		public static ShapeSettingsType GetSupportedSettingsForShapeGroup(ShapeGroup shape)
		{
			ShapeSettingsType sMerge = ShapeSettingsType.None;
			if (shape == null)
				return ShapeSettingsType.None;

			foreach (ChildShapeInfo info in (ShapeGroup)shape)
			{
				if (info != null)
				{
					ShapeSettingsType sType = GetSupportedSettings(info.Shape);
					sMerge |= sType;
				}
			}

			return sMerge;
		}

		/// <summary>
		/// Depth-first search that returns true at the first descendant whose type supports Fill;
		/// null records and null shapes are skipped. Nested groups recurse here directly rather
		/// than through the Group entry, and an empty group gives false.
		/// </summary>
		public static bool SupportFillForShapeGroup(ShapeGroup shape)
		{
			if (shape == null)
				return false;

			foreach (ChildShapeInfo info in shape)
			{
				if (info != null && info.Shape != null)
				{
					if (info.Shape is ShapeGroup)
					{
						if( SupportFillForShapeGroup(info.Shape as ShapeGroup))
							return true;
					}
					else
					{
						if (SupportFill((ShapeType)info.Shape.Type))
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Routes groups to the recursive search and other shapes to the type's Fill bit, so a
		/// group counts as fillable if any descendant is.
		/// </summary>
		public static bool SupportFillForShape(IShape shape)
		{
			if (shape == null)
				return false;

			if (shape is ShapeGroup)
				return SupportFillForShapeGroup( shape as ShapeGroup);
			else
				return SupportFill((ShapeType)shape.Type);
		}

		/// <summary>
		/// Type lookup only, so a group is answered by the Group entry rather than by its children;
		/// null or unregistered gives false.
		/// </summary>
		public static bool SupportLengthMeasurement(IShape shape)
		{
			bool Support = false;
			ShapeTypeDesc stInfo = shape == null ? null : GetShapeTypeDesc((ShapeType)shape.Type);
			if (stInfo != null)
				Support = stInfo.SupportLengthMeasurement;

			return Support;
		}

		/// <summary>
		/// Same lookup pattern as length measurement, reading the area flag.
		/// </summary>
		public static bool SupportAreaMeasurement(IShape shape)
		{
			bool Support = false;
			ShapeTypeDesc stInfo = shape == null ? null : GetShapeTypeDesc((ShapeType)shape.Type);
			if (stInfo != null)
				Support = stInfo.SupportAreaMeasurement;

			return Support;
		}

		/// <summary>
		/// True if either measurement flag is set. Example: Arc2 (length only) gives true, and
		/// MeasureArea (both) gives true.
		/// </summary>
		public static bool SupportMeasurement(IShape shape)
		{
			bool Support = false;
			ShapeTypeDesc stInfo = shape == null ? null : GetShapeTypeDesc((ShapeType)shape.Type);
			if (stInfo != null)
				Support = stInfo.SupportLengthMeasurement || stInfo.SupportAreaMeasurement;

			return Support;
		}

		/// <summary>
		/// Not table-driven. A Rectangle can be split only when it is not rounded; the cast assumes
		/// that any shape reporting ShapeType.Rectangle is a ShapeRectangle and throws
		/// InvalidCastException otherwise. Image can always be split, and every other type cannot.
		/// </summary>
		public static bool SupportSplit(IShape shape)
		{
			bool Support = false;
			if (shape == null)
				return false;

			switch ((ShapeType)shape.Type)
			{
				case ShapeType.Rectangle:
					Support = !((ShapeRectangle)shape).IsRounded;
					break;
				case ShapeType.Image:
					Support = true;
					break;					
				default:
					break;
			}

			return Support;
		}

		/// <summary>
		/// Only the region modifiers and ScaleBar assign this flag, all to false; other types
		/// report the ShapeTypeDesc default.
		/// </summary>
		public static bool SupportFormatting(ShapeType type)
		{
			ShapeTypeDesc stInfo = GetShapeTypeDesc(type);
			return stInfo != null && stInfo.SupportFormatting;
		}

		#endregion /*Shape Type Support Info*/

		/// <summary>
		/// The ContainsKey check guards the indexer so that a missing key returns null instead of
		/// throwing; every caller treats null as no support.
		/// </summary>
		private static ShapeTypeDesc GetShapeTypeDesc(ShapeType type)
		{
			if (_shapeTypes.ContainsKey(type))
				return _shapeTypes[type];

			return null;
		}
	}

	#endregion /*Shape Manager*/
}
