namespace valsaVia.Interface
{
	/// <summary>
	/// Defines the values of the page orientation.
	/// </summary>
	public enum PrintPageOrientation
	{
		/// <summary>
		/// The orientation is unknown.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// The page layout is portrait.
		/// </summary>
		Portait = 0,
		/// <summary>
		/// The page layout is landscape.
		/// </summary>
		Landscape = 1,
		/// <summary>
		/// Automatic page orientation based upon the size of the page and the document.
		/// </summary>
		Auto = 2
	}
}
