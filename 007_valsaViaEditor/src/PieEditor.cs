using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Pie Shape
	/// </summary>
	/// <remarks>
	/// An Pie is enclosed in an ellipse. We simply adjust the enclosed ellipse <see cref="valsaVia.Editor.ArcEditor"/> 
	/// </remarks>
	internal class PieEditor : ArcEditor
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public PieEditor()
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
            ShapePie pie = shape as ShapePie;
            // The box is read before the base resize changes it, because the flip is judged
            // against the old box.
            RectangleF bodyBoxOld = (shape as ShapePie).BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(bodyBoxOld, type, x, y);
            // Mirrors the pie's arc if the drag crossed the box's opposite edge.
            pie.FlipShape(flipResult);
        }
		#endregion
	}
}
