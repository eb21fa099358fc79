// Stand-in for the COM machinery that finds a running Office application
// (Marshal.GetActiveObject / Type.GetTypeFromProgID with "Word.Application" etc.).
// COM does not exist under Mono on Linux and Office is not installed here: the stand-in
// applications of this assembly are the "running" Office, and each one writes what it was sent
// into a folder, one text file per document, workbook, presentation or e-mail.
// The folder is the environment variable VALSAVIA_OFFICE_DIR, else <temp>/valsaVia-office.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace valsaVia.OfficeStubs
{
    public static class OfficeHost
    {
        private static readonly object s_sync = new object();
        private static readonly Dictionary<string, object> s_running = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Folder where the stand-in applications write what they receive.
        /// </summary>
        public static string OutputFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("VALSAVIA_OFFICE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Path.GetTempPath(), "valsaVia-office");
                }
                return dir;
            }
        }

        /// <summary>
        /// The folder of one application ("Word", "Excel", ...), created on first use.
        /// </summary>
        internal static string GetAppFolder(string app)
        {
            string dir = Path.Combine(OutputFolder, app);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The type registered for a program ID, null when it is none of the four applications.
        /// </summary>
        public static Type GetTypeFromProgID(string progID)
        {
            switch ((progID ?? string.Empty).ToLowerInvariant())
            {
                case "word.application": return typeof(Microsoft.Office.Interop.Word.Application);
                case "excel.application": return typeof(Microsoft.Office.Interop.Excel.Application);
                case "powerpoint.application": return typeof(Microsoft.Office.Interop.PowerPoint.Application);
                case "outlook.application": return typeof(Microsoft.Office.Interop.Outlook.Application);
                default: return null;
            }
        }

        /// <summary>
        /// The running instance of the application; it is started (its folder created and the
        /// documents already in it read back) the first time it is asked for. An unknown program
        /// ID fails as COM does, with a COMException.
        /// </summary>
        public static object GetActiveObject(string progID)
        {
            Type t = GetTypeFromProgID(progID);
            if (t == null)
            {
                throw new COMException("Operation unavailable: " + progID, unchecked((int)0x800401E3));
            }
            lock (s_sync)
            {
                object app;
                if (!s_running.TryGetValue(progID, out app))
                {
                    app = Activator.CreateInstance(t);
                    s_running[progID] = app;
                }
                return app;
            }
        }

        /// <summary>
        /// Copies a picture that was sent into the application's folder, so the record stays
        /// complete after the exporter removes its temporary file.
        /// </summary>
        internal static string KeepPicture(string app, string file)
        {
            string dir = Path.Combine(GetAppFolder(app), "pictures");
            Directory.CreateDirectory(dir);
            string dest = Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Path.GetFileName(file));
            File.Copy(file, dest, true);
            return dest;
        }

        internal static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }
    }
}
