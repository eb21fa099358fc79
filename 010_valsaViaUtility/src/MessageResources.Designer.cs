namespace valsaVia.Utility
{
    public class MessageResources
    {
		public static string GetErrorText_InvalidNumber(string field)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_InvalidNumber, field);
		}

		public static string GetErrorText_InvalidPositiveNumber(string field)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_InvalidPositiveNumber, field);
		}

		public static string ChooseOutputFolder
		{
			get { return valsaVia.Utility.Properties.Resources.MessageResources_ChooseOutputFolder; }
		}

		public static string GetErrorText_FailedToCreateFolder(string folder)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_FailedToCreateFolder, folder);
		}

		public static string GetInfoText_WritingFile(string file)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_WritingFile, file);
		}

		public static string NoImageOnClipboard
		{
			get { return valsaVia.Utility.Properties.Resources.MessageResources_ErrNoImageOnClipboard; }
		}

		public static string GetErrMsg_ImageFileNotSupported(string file)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_ErrImageFileNotSupported, file);
		}

		public static string UnsupportedFileFormat
		{
			get { return valsaVia.Utility.Properties.Resources.MessageResources_FileFormatNotSupported; }
		}

		public static string GetConfirmMsg_FileOverwrite(string file)
		{
			return string.Format(valsaVia.Utility.Properties.Resources.MessageResources_ConfirmFileOverwrite, file);
		}

		public static string Description_ChooseFolder
		{
			get { return valsaVia.Utility.Properties.Resources.MessageResources_InfoChooseFolder; }
		}
    }
}
