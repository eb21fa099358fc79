using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Chord Shape
	/// </summary>
	/// <remarks>
	/// A Chord is enclosed in an ellipse. We simply adjust the enclosed ellipse <see cref="valsaVia.Editor.ArcEditor"/> 
	/// </remarks>
	internal class ChordEditor : ArcEditor
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ChordEditor()
			: base()
		{
		}

		#endregion

		#region Overrides

		protected override void MoveFrameControlPointTo(IShape shape, 
            ControlPointType type, 
            float x, 
            float y)
        {
            ShapeChord chord = shape as ShapeChord;
            RectangleF bodyBoxOld = (shape as ShapeChord).BodyBox;

            // The old body box must be read before the base call resizes the shape, since the flip
            // is worked out by comparing the drag point against the box as it was.
            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(bodyBoxOld, type, x, y);
            // Flips the chord's arc in place when the drag crossed the opposite edge, so the arc
            // keeps facing the same way relative to the box.
            chord.FlipShape(flipResult);
        }
		#endregion
	}
}
