using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using valsaVia.OfficeStubs;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace valsaVia.Domain
{
    /// <summary>
    /// Reaches the running Office applications and checks which are registered. Availability is
    /// looked up once per process and then served from the static caches.
    /// </summary>
    public static class OfficeHelper
    {
        /// <summary>
        /// Word application COM program ID
        /// </summary>
        private const string WordAppName = "Word.Application";

        /// <summary>
        /// Excel application COM program ID
        /// </summary>
        private const string ExcelAppName = "Excel.Application";

        /// <summary>
        /// PowerPoint application COM program ID
        /// </summary>
        private const string PowerPointAppName = "PowerPoint.Application";

        /// <summary>
        /// Outlook application COM program ID
        /// </summary>
        private const string OutlookAppName = "Outlook.Application";

        /// <summary>
        /// Cached result of whether Microsoft Word is available
        /// </summary>
        private static bool? s_isWordAvailable;

        /// <summary>
        /// Cached result of whether Microsoft Excel is available
        /// </summary>
        private static bool? s_isExcelAvailable;

        /// <summary>
        /// Cached result of whether Microsoft PowerPoint is available
        /// </summary>
        private static bool? s_isPowerPointAvailable;

        /// <summary>
        /// Cached result of whether Microsoft Outlook is available
        /// </summary>
        private static bool? s_isOutlookAvailable;

        #region Get MS Office Applications

        /// <summary>
        /// Get Microsoft Word Application
        /// </summary>
        /// <returns>Word Application object of the running instance of Word;
        /// throws COMException if no running instance of Word</returns>
        public static Word.Application GetWordApplication()
        {
            // Attaches only to an instance that is already running and never starts a new one.
            // COM does not exist under Mono; the Office stand-in (stubs/) finds the running instance.
            return (Word.Application)OfficeHost.GetActiveObject(WordAppName);
        }

        /// <summary>
        /// Get Microsoft Excel Application
        /// </summary>
        /// <returns>Excel Application object of the running instance of Excel;
        /// throws COMException if no running instance of Excel</returns>
        public static Excel.Application GetExcelApplication()
        {
            return (Excel.Application)OfficeHost.GetActiveObject(ExcelAppName);
        }

        /// <summary>
        /// Get Microsoft PowerPoint Application
        /// </summary>
        /// <returns>PowerPoint Application object of the running instance of PowerPoint;
        /// throws COMException if no running instance of PowerPoint</returns>
        public static PowerPoint.Application GetPowerPointApplication()
        {
            return (PowerPoint.Application)OfficeHost.GetActiveObject(PowerPointAppName);
        }

        /// <summary>
        /// Get Microsoft Outlook application.
        /// </summary>
        /// <returns>Outlook Application object of the running instance of Outlook;
        /// throws COMException if no running instance of Outlook</returns>
        public static Outlook.Application GetOutlookApplication()
        {
            return (Outlook.Application)OfficeHost.GetActiveObject(OutlookAppName);
        }

        #endregion

        #region MS Office Applications availablity detection

        /// <summary>
        /// MS Word is registered on this machine or not
        /// </summary>
        public static bool IsWordAvailable
        {
            get
            {
                bool available = false;
                // Any exception leaves the cache unset, so the property returns false and the next
                // call tries the lookup again.
                try
                {
                    // All four properties share one lock, so lookups run one at a time and each
                    // cache is written at most once.
                    lock (s_syncObj)
                    {
                        // A later install or removal is not noticed until the process restarts.
                        if (!s_isWordAvailable.HasValue)
                        {
                            // Returns null rather than throwing when the program ID is not
                            // registered, and does not start the application.
                            Type t = OfficeHost.GetTypeFromProgID(WordAppName);
                            s_isWordAvailable = t != null;
                        }

                        available = s_isWordAvailable.HasValue ? s_isWordAvailable.Value : false;
                    }
                }
                catch (Exception)
                {
                }

                return available;
            }
        }

        /// <summary>
        /// MS Excel is registered on this machine or not
        /// </summary>
        public static bool IsExcelAvailable
        {
            get
            {
                bool available = false;
                try
                {
                    lock (s_syncObj)
                    {
                        // Follows the same cache-once rule as IsWordAvailable.
                        if (!s_isExcelAvailable.HasValue)
                        {
                            // This checks registration only, not whether Excel is running;
                            // GetExcelApplication is the call that needs a running instance.
                            Type t = OfficeHost.GetTypeFromProgID(ExcelAppName);
                            s_isExcelAvailable = t != null;
                        }

                        available = s_isExcelAvailable.HasValue ? s_isExcelAvailable.Value : false;
                    }
                }
                catch (Exception)
                {
                }

                return available;
            }
        }

        /// <summary>
        /// MS PowerPoint is registered on this machine or not
        /// </summary>
        public static bool IsPowerPointAvailable
        {
            get
            {
                bool available = false;
                try
                {
                    lock (s_syncObj)
                    {
                        if (!s_isPowerPointAvailable.HasValue)
                        {
                            Type t = OfficeHost.GetTypeFromProgID(PowerPointAppName);
                            s_isPowerPointAvailable = t != null;
                        }

                        available = s_isPowerPointAvailable.HasValue ? s_isPowerPointAvailable.Value : false;
                    }
                }
                catch (Exception)
                {
                }

                return available;
            }
        }

        /// <summary>
        /// MS Outlook is registered on this machine or not
        /// </summary>
        public static bool IsOutlookAvailable
        {
            get
            {
                bool available = false;
                try
                {
                    lock (s_syncObj)
                    {
                        if (!s_isOutlookAvailable.HasValue)
                        {
                            Type t = OfficeHost.GetTypeFromProgID(OutlookAppName);
                            s_isOutlookAvailable = t != null;
                        }

                        available = s_isOutlookAvailable.HasValue ? s_isOutlookAvailable.Value : false;
                    }
                }
                catch (Exception)
                {
                }

                return available;
            }
        }

        /// <summary>
        /// Static field initializers run before any static member is used, so the lock object
        /// exists even though it is declared last.
        /// </summary>
        private static object s_syncObj = new object();

        #endregion
    }
}
