namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Polygon
	/// </summary>
	internal class PolygonEditor: PolylineEditor
	{
		#region Constructor

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PolygonEditor()
			: base()
		{
			// Polygons show a boundary frame, although the base still hides it below three points.
			_supportBoundary = true;
		}

		#endregion

		#endregion
	}
}
