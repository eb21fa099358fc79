using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Polygon
	/// </summary>
	internal class SmoothPolygonEditor : PolygonEditor
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public SmoothPolygonEditor()
			: base()
		{
			// The boundary frame stays on for smooth polygons as well.
			_supportBoundary = true;
		}

		#endregion
	}
}
