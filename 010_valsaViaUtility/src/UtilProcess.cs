/*
 * Launches outside processes: opening a folder through the shell, showing a file selected in
 * Windows Explorer, or running an executable with arguments.
 */
using System.Diagnostics;
using System.IO;

namespace valsaVia.Utility
{
    /// <summary>
    /// 进程相关操作方法
    /// </summary>
    public class UtilProcess
    {
        public static void OpenFileExplorer(string folder)
        {
            Process.Start(folder);
        }

        public static void OpenFileExplorer(string folder, string file)
        {
            if (File.Exists(file))
            {
                // The path is quoted so names with spaces survive; a missing file falls back to
                // opening just the folder.
                string argument = string.Format(@"/select, ""{0}""", file);

                Process.Start("explorer.exe", argument);
            }
            else
            {
                Process.Start(folder);
            }
        }
        public static void ExecuteApp(string file, string parametersString)
        {
            using (var p = new Process())
            {
                p.StartInfo.FileName = file;
                p.StartInfo.Arguments = parametersString;
                // With shell execute off, the file must be a program to run directly, not a
                // document or folder.
                p.StartInfo.UseShellExecute = false;
                p.Start();
            }
        }

    }
}
