using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Common handling of the folder and file dialogs of the settings pages.
    /// </summary>
    internal static class UtilDialog
    {
        /// <summary>
        /// The folder chosen in the dialog, starting at the given one; the given folder when the
        /// dialog is cancelled.
        /// </summary>
        public static string ChooseFolder(IWin32Window owner, FolderBrowserDialog dialog, string originFolder)
        {
            if (!string.IsNullOrEmpty(originFolder) && Directory.Exists(originFolder))
            {
                dialog.SelectedPath = originFolder;
            }
            if (dialog.ShowDialog(owner) == DialogResult.OK)
            {
                return dialog.SelectedPath;
            }
            return originFolder;
        }

        /// <summary>
        /// Sets the dialog's filter to the file types (with "All files" when asked).
        /// </summary>
        public static void InitFileOpenDialog(OpenFileDialog dialog, List<FileExtDescription> fileTypes, bool addAllFiles)
        {
            StringBuilder filter = new StringBuilder();
            foreach (FileExtDescription type in fileTypes)
            {
                if (filter.Length > 0)
                {
                    filter.Append('|');
                }
                string ext = type.Extension.StartsWith(".") ? "*" + type.Extension : type.Extension;
                filter.AppendFormat("{0} ({1})|{1}", type.Description, ext);
            }
            if (addAllFiles)
            {
                if (filter.Length > 0)
                {
                    filter.Append('|');
                }
                filter.Append("*.*|*.*");
            }
            dialog.Filter = filter.ToString();
            dialog.FilterIndex = 1;
            dialog.Multiselect = false;
        }
    }
}
