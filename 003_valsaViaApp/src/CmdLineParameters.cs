using System.Drawing;

namespace valsaVia.App
{
    /// <summary>
    /// The options to start the application with: the file to open and the extent to zoom it to.
    /// </summary>
    public class CmdLineParameters
    {
        public string OpenFile { get; set; }

        public RectangleF ZoomTo { get; set; }
    }

    /// <summary>
    /// Builds the command line that CmdLineParametersObject reads back.
    /// </summary>
    public static class CmdLineBuilder
    {
        /// <summary>
        /// E.g. -Open "photo.png" -ZoomTo "0 0 200 100"; an empty file gives no -Open and an empty
        /// extent no -ZoomTo.
        /// </summary>
        public static string BuildCommandLine(CmdLineParameters parameters)
        {
            Domain.CmdLineHelper helper = Domain.CmdLineHelper.GetInstance();
            string strOpen = helper.BuildCmdForOpenFile(parameters.OpenFile);
            string strZoom = helper.BuildCmdForZoom(parameters.ZoomTo);

            return (strOpen + " " + strZoom).Trim();
        }
    }
}
