/*
 * Holds the source and output folders and image formats for a batch watermark run, as a mutable
 * settings object that can be overwritten from another instance or returned to defaults.
 */
namespace valsaVia.Interface
{
	public class BatchWatermarkSettings
	{
		private string _sourceFolder = string.Empty;
		private string _outputFolder = string.Empty;

		private SourceImageFormat _sourceFormat;
		private OutputImageFormat _outputFormat;

		public SourceImageFormat SourceImageFormat
		{
			get {return _sourceFormat;}
			set {_sourceFormat = value;}
		}

		public OutputImageFormat OutputImageFormat
		{
			get {return _outputFormat;}
			set {_outputFormat = value;}
		}

		public string SourceFolder
		{
			get {return _sourceFolder;}
			set {_sourceFolder = value;}
		}

		public string OutputFolder
		{
			get {return _outputFolder;}
			set {_outputFolder = value;}
		}

		/// <summary>
		/// Copies all four values; a null argument leaves this instance unchanged.
		/// </summary>
		public void CopyFrom (BatchWatermarkSettings data)
		{
			if (data == null) return;

			SourceImageFormat = data.SourceImageFormat;
			SourceFolder = data.SourceFolder;
			OutputImageFormat = data.OutputImageFormat;
			OutputFolder = data.OutputFolder;
		}

		/// <summary>
		/// Restores the defaults: every source format, output in the original format, and empty
		/// folder paths.
		/// </summary>
		public void Reset()
		{
			_sourceFormat = SourceImageFormat.All;
			_outputFormat = OutputImageFormat.SameAsOriginal;
			_sourceFolder = string.Empty;
			_outputFolder = string.Empty;
		}
	}
}
