/*
 * File and folder pickers returning chosen paths as strings; allowIPDXFile is optional and false
 * by default on each of the five methods that take it.
 */
namespace valsaVia.Interface
{
    public interface IFileService
    {
        string ChooseOpenTextFile();
        string ChooseOpenImageFile(bool allowIPDXFile = false);
        string ChooseSaveImageFile(bool allowIPDXFile = false);
        string ChooseSaveImageFile(string strImageFileName, bool allowIPDXFile = false);

        /// <summary>
        /// customOverwritePrompter defaults to null; an IFileOverwritePrompter supplies the handler
        /// for the dialog's OK.
        /// </summary>
        string ChooseSaveAsImageFile(string currentImagefile,
            IFileOverwritePrompter customOverwritePrompter = null, bool allowIPDXFile = false);
        string ChooseSaveAppSettingsFile(string initialFile);
        string ChooseOpenAppSettingsFile();
        string ChooseSaveColorsFile(string initialFile);
        string ChooseOpenColorsFile();

        /// <summary>
        /// CurrentSaveFolder can be both read and set by callers.
        /// </summary>
        string CurrentSaveFolder { get; set; }

        /// <summary>
        /// Use for open image file
        /// </summary>
        bool ChooseOpenImage(out string file, out byte[] data, bool allowIPDXFile = false);

        string ChooseOpenPngFile();
        /// <summary>
        /// This overload returns both the path and the file bytes through out parameters instead of
        /// a return value.
        /// </summary>
        void ChooseOpenPngFile(out string strFile, out byte[] data);
        
        /// <summary>
        /// Choose folder
        /// </summary>
        /// <returns>Returned folder, no end trailer</returns>
        string ChooseFolder(string text, string defaultFolder);
    }
}
