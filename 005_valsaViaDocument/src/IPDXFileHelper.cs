/*
 * Copies the image stored inside a project's package file to a folder the user picks.
 * ExtractImageFile first checks the project state, then gets a target path from
 * SpecifyDestination, which combines a folder prompt with an overwrite confirmation.
 * ExtractImageFileTo then reads the "Image" part and writes it to disk with the stored timestamps.
 * Validation failure and user cancel both return false.
 */
using System.IO.Packaging;
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    public class IPDXFileHelper
    {
        public static bool ExtractImageFile(IImageProjectManager project, ref string destinationFile)
        {
            // The path is cleared first, so every false return leaves it empty.
            destinationFile = string.Empty;

            // validate the parameters
            if (project == null || project.IsNewFile || !project.IsIPDXFile || !project.IPDXFileInfo.HasImageFile)
                return false;

            // get the destination file
            destinationFile = SpecifyDestination(project);
            if (string.IsNullOrEmpty(destinationFile))
                return false;

            using (new AutoWaitCursor())
            {
                ExtractImageFileTo(project, destinationFile);
            }

            return true;
        }

        private static string SpecifyDestination(IImageProjectManager project)
        {
            string destinationFile = string.Empty;
            string destinationFolder = Path.GetDirectoryName(project.FilePath);
            // Declining an overwrite reopens the folder chooser at the last chosen folder, and a
            // blank choice ends the loop with an empty result.
            while (true)
            {
                destinationFolder = GetFolder(destinationFolder);
                if (string.IsNullOrWhiteSpace(destinationFolder))
                    return string.Empty;

                string fileName = Path.GetFileName(project.IPDXFileInfo.ImageFileInfo.OriginalImageFileName);
                // Only the name part of the stored original path is kept, and "." or ".." are
                // rejected because combining them would give a folder instead of a file.
                if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                    return string.Empty;
                destinationFile = Path.Combine(destinationFolder, fileName);

                if (!File.Exists(destinationFile) ||
                    UtilMsgBox.ShowConfirmMsg2(MessageResources.GetConfirmMsg_FileOverwrite(destinationFile)) == System.Windows.Forms.DialogResult.Yes)
                    break;
            }
            return destinationFile;
        }

        static string GetFolder(string defaultFolder = "")
        {
            SystemEnv sys = SystemEnv.GetInstance();
            string description = MessageResources.Description_ChooseFolder;
            return sys.FileService.ChooseFolder(description, defaultFolder);
        }

        static void ExtractImageFileTo(IImageProjectManager project, string destinationFile)
        {
            OriginalFileInfo fileInfo = project.IPDXFileInfo.ImageFileInfo;
            // The package is opened read-only.
            using (Package package = Package.Open(project.FilePath, FileMode.Open, FileAccess.Read))
            {
                using (Stream stream = PackagingHelper.LoadBinaryDataFromPackage(package, "Image", fileInfo.InternalImageFileName))
                {
                    UtilFile.WriteStreamToFile(destinationFile, stream);

                    // Timestamps are applied after the write finishes, so the write does not
                    // replace them with the current time.
                    File.SetCreationTimeUtc(destinationFile, fileInfo.CreationTimeUTC);
                    File.SetLastAccessTimeUtc(destinationFile, fileInfo.LastAccessTimeUTC);
                    File.SetLastWriteTimeUtc(destinationFile, fileInfo.LastWriteTimeUTC);
                }
            }
        }
    }
}
