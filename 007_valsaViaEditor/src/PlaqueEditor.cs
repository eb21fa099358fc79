using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Round Rectangle
	/// </summary>
	internal class PlaqueEditor : RoundRectangleEditor
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PlaqueEditor()
			: base()
		{
		}

		#endregion

	}
}
