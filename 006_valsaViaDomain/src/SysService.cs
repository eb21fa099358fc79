/*
 * Shows the program's file dialogs and returns the chosen path, or an empty string when the user
 * cancels. Init must run first to hand over the three shared WinForms dialogs. Each public Choose
 * method builds a filter string and goes through ShowOpen, ShowSave or ChooseFolder, which set up
 * the shared dialog again on every call and show it owned by the main form. ShowSave also
 * remembers the folder of the last saved file in _currentSaveFolder. It falls back to that folder
 * when no initial file gives one. The image filters come from GetImageFilter, which can add an
 * .ipdx entry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The file service of the program: the open, save and folder dialogs for images, settings
    /// and colour files, all through the dialogs of the main window's dialog resources.
    /// </summary>
    public class SysService : IFileService
    {
        /// <summary>
        /// Format slots: {0} is the all-images description, {1} is an extra pattern for the
        /// all-images entry, and {2} is the BMP description. Entries are description|pattern pairs.
        /// </summary>
        private const string ImageFilter = "{0}|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png{1}|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|{2} (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif;*.tiff)|*.tif;*.tiff";
        /// <summary>
        /// Appended after the image entries, so it is always the last entry of the list.
        /// </summary>
        private const string IPDXFilter = "|valsaVia (*.ipdx)|*.ipdx";

        /// <summary>
        /// The dialogs come from Init and are shared by every call. They keep their properties
        /// between showings, so each Show method sets again the ones it relies on.
        /// </summary>
        private OpenFileDialog _openFileDialog;
        private SaveFileDialog _saveFileDialog;
        private FolderBrowserDialog _folderBrowserDialog;
        /// <summary>
        /// Folder of the last file confirmed in ShowSave. It is empty until then unless a caller
        /// sets it through CurrentSaveFolder.
        /// </summary>
        private string _currentSaveFolder = string.Empty;

        /// <summary>
        /// Must be called before any Choose method. The dialogs are used only through these fields,
        /// and nothing here creates them.
        /// </summary>
        public void Init(OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog, FolderBrowserDialog folderBrowserDialog)
        {
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;
            _folderBrowserDialog = folderBrowserDialog;
        }

        private static string GetImageFilter(bool allowIPDXFile, bool forOpen)
        {
            // Example: when opening with allowIPDXFile, the all-images entry ends in ;*.ipdx, so
            // project files show next to images. When saving it does not, and .ipdx appears only
            // as its own last entry.
            string filter = string.Format(ImageFilter, Properties.Resources.ImagePersister_FileFilterAll,
                allowIPDXFile && forOpen ? ";*.ipdx" : string.Empty, Properties.Resources.ImagePersister_FileFilterBMP);
            if (allowIPDXFile)
            {
                filter += IPDXFilter;
            }
            return filter;
        }

        /// <summary>
        /// The main form acts as the owner, so each dialog is shown modal to it.
        /// </summary>
        private static IWin32Window Owner
        {
            get { return SystemEnv.GetInstance().MainForm as IWin32Window; }
        }

        /// <summary>
        /// Shows the open dialog with the filter; empty when cancelled.
        /// </summary>
        private string ShowOpen(string filter, string initialFile = null)
        {
            _openFileDialog.Filter = filter;
            // FilterIndex is 1-based, so 1 selects the first entry.
            _openFileDialog.FilterIndex = 1;
            _openFileDialog.Multiselect = false;
            // Only the file name goes into FileName; the folder is set through InitialDirectory
            // below.
            _openFileDialog.FileName = string.IsNullOrEmpty(initialFile) ? string.Empty : Path.GetFileName(initialFile);
            // When the folder does not exist, the dialog keeps whatever InitialDirectory an
            // earlier call left.
            if (!string.IsNullOrEmpty(initialFile) && Directory.Exists(Path.GetDirectoryName(initialFile)))
            {
                _openFileDialog.InitialDirectory = Path.GetDirectoryName(initialFile);
            }
            if (_openFileDialog.ShowDialog(Owner) == DialogResult.OK)
            {
                return _openFileDialog.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows the save dialog with the filter; empty when cancelled. The folder chosen becomes
        /// the current save folder.
        /// </summary>
        private string ShowSave(string filter, string initialFile, IFileOverwritePrompter prompter = null)
        {
            _saveFileDialog.Filter = filter;
            // With a custom prompter the dialog's own overwrite question is turned off. The
            // prompter's FileOk handler asks instead, so the user is not asked twice.
            _saveFileDialog.OverwritePrompt = prompter == null;
            // The folder comes from the initial file, else from the last save. For example,
            // pics\a.png gives pics, and null gives _currentSaveFolder.
            string folder = string.IsNullOrEmpty(initialFile) ? null : Path.GetDirectoryName(initialFile);
            if (string.IsNullOrEmpty(folder))
            {
                folder = _currentSaveFolder;
            }
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                _saveFileDialog.InitialDirectory = folder;
            }
            _saveFileDialog.FileName = string.IsNullOrEmpty(initialFile) ? string.Empty : Path.GetFileName(initialFile);
            // Runs after FileName is set. It resets FilterIndex to 1 first, so no index from an
            // earlier call survives.
            SelectFilterForFile(_saveFileDialog, initialFile);
            if (prompter != null)
            {
                // Hooked for this showing only. The finally block unhooks it even if ShowDialog
                // throws, so the shared dialog never calls this prompter on a later save.
                _saveFileDialog.FileOk += prompter.OnDialogOK;
            }
            try
            {
                if (_saveFileDialog.ShowDialog(Owner) == DialogResult.OK)
                {
                    // Remembered only on OK; a cancel keeps the previous save folder.
                    _currentSaveFolder = Path.GetDirectoryName(_saveFileDialog.FileName);
                    return _saveFileDialog.FileName;
                }
            }
            finally
            {
                if (prompter != null)
                {
                    _saveFileDialog.FileOk -= prompter.OnDialogOK;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Picks the filter entry whose pattern holds the file's extension.
        /// </summary>
        private static void SelectFilterForFile(FileDialog dlg, string file)
        {
            dlg.FilterIndex = 1;
            // Lowercased so that A.PNG matches *.png. A name without an extension leaves index 1.
            string ext = string.IsNullOrEmpty(file) ? string.Empty : Path.GetExtension(file).ToLowerInvariant();
            if (string.IsNullOrEmpty(ext))
            {
                return;
            }
            // Splitting on '|' gives description, pattern pairs. Odd indices hold patterns, and i
            // / 2 + 1 is the 1-based entry number.
            string[] parts = dlg.Filter.Split('|');
            for (int i = 1; i < parts.Length; i += 2)
            {
                // Entries with more than one pattern are passed over. In the save image filter,
                // a.png matches parts[3] and gives index 2, and a.bmp matches parts[7] and gives
                // 4. A .jpg or .tif name appears only in multi-pattern entries, so it keeps index
                // 1.
                if (Array.IndexOf(parts[i].Split(';'), "*" + ext) >= 0 && !parts[i].Contains(";"))
                {
                    dlg.FilterIndex = i / 2 + 1;
                    return;
                }
            }
        }

        public string ChooseOpenTextFile()
        {
            // The second entry, *.*, lists every file.
            return ShowOpen(Properties.Resources.SysService_TextFiles + " (*.txt)|*.txt|*.*|*.*");
        }

        public string ChooseOpenImageFile(bool allowIPDXFile = false)
        {
            return ShowOpen(GetImageFilter(allowIPDXFile, true));
        }

        public string ChooseSaveImageFile(bool allowIPDXFile = false)
        {
            // No initial file is given, so the dialog opens in the last save folder if that folder
            // still exists.
            return ShowSave(GetImageFilter(allowIPDXFile, false), null);
        }

        public string ChooseSaveImageFile(string strImageFileName, bool allowIPDXFile = false)
        {
            return ShowSave(GetImageFilter(allowIPDXFile, false), strImageFileName);
        }

        public string ChooseSaveAsImageFile(string currentImagefile,
            IFileOverwritePrompter customOverwritePrompter = null, bool allowIPDXFile = false)
        {
            // When a prompter is passed, it confirms overwriting instead of the dialog.
            return ShowSave(GetImageFilter(allowIPDXFile, false), currentImagefile, customOverwritePrompter);
        }

        public string ChooseSaveAppSettingsFile(string initialFile)
        {
            return ShowSave(Properties.Resources.SysService_SettingsFiles + " (*.xml)|*.xml", initialFile);
        }

        public string ChooseOpenAppSettingsFile()
        {
            return ShowOpen(Properties.Resources.SysService_SettingsFiles + " (*.xml)|*.xml");
        }

        public string ChooseSaveColorsFile(string initialFile)
        {
            return ShowSave(Properties.Resources.SysService_ColorsFiles + " (*.xml)|*.xml", initialFile);
        }

        public string ChooseOpenColorsFile()
        {
            return ShowOpen(Properties.Resources.SysService_ColorsFiles + " (*.xml)|*.xml");
        }

        /// <summary>
        /// Callers can read and seed it. ShowSave falls back to it and replaces it after each
        /// confirmed save.
        /// </summary>
        public string CurrentSaveFolder
        {
            get { return _currentSaveFolder; }
            set { _currentSaveFolder = value; }
        }

        /// <summary>
        /// Lets the user choose an image and reads its bytes; false when cancelled.
        /// </summary>
        public bool ChooseOpenImage(out string file, out byte[] data, bool allowIPDXFile = false)
        {
            // data stays null on cancel. Errors from File.ReadAllBytes are not caught and reach
            // the caller.
            data = null;
            file = ChooseOpenImageFile(allowIPDXFile);
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            data = File.ReadAllBytes(file);
            return true;
        }

        public string ChooseOpenPngFile()
        {
            return ShowOpen("PNG (*.png)|*.png");
        }

        public void ChooseOpenPngFile(out string strFile, out byte[] data)
        {
            // Unlike ChooseOpenImage there is no result flag; a cancel shows as an empty strFile
            // and null data.
            data = null;
            strFile = ChooseOpenPngFile();
            if (!string.IsNullOrEmpty(strFile))
            {
                data = File.ReadAllBytes(strFile);
            }
        }

        public string ChooseFolder(string text, string defaultFolder)
        {
            _folderBrowserDialog.Description = text;
            // When defaultFolder is empty or missing, SelectedPath stays as the shared dialog last
            // had it.
            if (!string.IsNullOrEmpty(defaultFolder) && Directory.Exists(defaultFolder))
            {
                _folderBrowserDialog.SelectedPath = defaultFolder;
            }
            if (_folderBrowserDialog.ShowDialog(Owner) == DialogResult.OK)
            {
                return _folderBrowserDialog.SelectedPath;
            }
            return string.Empty;
        }
    }
}
