namespace valsaVia.Interface
{
	#region FileExtensionNames
	/// <summary>
	/// File name extensions as string constants, each including the leading dot, so they can be
	/// compared directly against an extracted extension.
	/// </summary>
	public class FileExtensionNames
	{
		/// <summary>
		/// Log extension
		/// </summary>
		public const string LogExt = ".log";
		/// <summary>
		/// Jpeg extension
		/// </summary>
		public const string JpgExt = ".jpg";
		/// <summary>
		/// Jpeg extension
		/// </summary>
		public const string JpegExt = ".jpeg";
		/// <summary>
		/// Png extension
		/// </summary>
		public const string PngExt = ".png";
		/// <summary>
		/// Bmp extension
		/// </summary>
		public const string BmpExt = ".bmp";
		/// <summary>
		/// Gif extension
		/// </summary>
		public const string GifExt = ".gif";
		/// <summary>
		/// Tif extension
		/// </summary>
		public const string TifExt = ".tif";
		/// <summary>
		/// Tif extension
		/// </summary>
		public const string TiffExt = ".tiff";
		
		/// <summary>
		/// Xml extension
		/// </summary>
		public const string XmlExt = ".xml";

		public const string Executable = ".exe";

		public const string BatchFile  = ".bat";

		/// <summary>
		/// Extensions of the application's own settings, colour and document files.
		/// </summary>
		public const string valsaViaSettings = ".ipdsettings";

		public const string valsaViaColors = ".ipdcolors";

		public const string valsaViaFile = ".ipdx";

	}
	#endregion
}
