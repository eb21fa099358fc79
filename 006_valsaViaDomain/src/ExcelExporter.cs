/*
 * Inserts an image file as a picture into an Excel instance that is already running, either into a
 * named open workbook or into a new one. Both send methods first release any COM objects held from
 * an earlier export, then get the application, pick or create a worksheet, add the picture and
 * bring the workbook to the front. Only the new-workbook path keeps the application, workbook and
 * sheet in fields and subscribes to WorkbookBeforeClose, whose handler asks the manager to release
 * this exporter. Static helpers list the open workbooks that are not read-only or final, and find
 * a workbook by name.
 */
namespace valsaVia.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;

    using valsaVia.Utility;
    using valsaVia.Interface;

    internal class ExcelExporter :
        IOfficeExporter, IDisposable
    {
        /// <summary>
        /// Left and Top offset of the inserted picture, in Excel's shape units (points).
        /// </summary>
        private const int ImageInsertPosX = 30;

        private const int ImageInsertPosY = 30;

        private Excel.Application _app;

        private Excel.Workbook _workbook;

        private Excel.Worksheet _worksheet;

        private IOfficeExportManager _manager;

        private bool _disposed;

        #region Constructor && Destructor && Dispose

        public ExcelExporter(IOfficeExportManager manager)
        {
            _manager = manager;
        }

        ~ExcelExporter()
        {
            Dispose(false);
        }

        /// <summary>
        /// COM objects are released only when called from Dispose(); the finalizer passes false, so
        /// it only marks the exporter disposed. Later calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                ReleaseResources();
            }

            _disposed = true;
        }

        #endregion

        /// <summary>
        /// The event is removed before the application reference is released, and the sheet,
        /// workbook and application are released child first.
        /// </summary>
        private void ReleaseResources()
        {
            if (_app != null)
            {
                _app.WorkbookBeforeClose -= OnWorkbookBeforeClose;
            }
            UtilCOMObject.ReleaseCOMObject(_worksheet);
            _worksheet = null;

            UtilCOMObject.ReleaseCOMObject(_workbook);
            _workbook = null;

            UtilCOMObject.ReleaseCOMObject(_app);
            _app = null;
        }

        #region IOfficeExporter Members

        public void SendImageToExistingWorkbook(
            string workbookName, ImageFileInfo data, MSExcelSettings settings)
        {
            // The objects used here stay in locals, so after this call the exporter holds no COM
            // objects and no event subscription. If no workbook matches, GetSheet returns null, no
            // picture is added and activation does nothing. GetExcelApplication throws
            // COMException when Excel is not running.
            ReleaseResources();

            Excel.Workbook workbook =
                FindWorkbook(OfficeHelper.GetExcelApplication(), workbookName);
            Excel.Worksheet worksheet = GetSheet(workbook, settings);
            SendImageToWorksheet(worksheet, data);
            ActivateWorkbook(workbook, worksheet);
        }

        /// <summary>
        /// Creates a new workbook in the running Excel and puts the picture on its first sheet.
        /// The exporter keeps the workbook and is released when the workbook is closed.
        /// </summary>
        public void SendImageToNewWorkbook(ImageFileInfo data, MSExcelSettings settings)
        {
            ReleaseResources();

            _app = OfficeHelper.GetExcelApplication();
            _workbook = _app.Workbooks.Add(Type.Missing);
            // The handler is attached only after the workbook exists, and it fires for any
            // workbook Excel closes.
            _app.WorkbookBeforeClose += OnWorkbookBeforeClose;
            _worksheet = (Excel.Worksheet)_workbook.ActiveSheet;
            SendImageToWorksheet(_worksheet, data);
            ActivateWorkbook(_workbook, _worksheet);
        }

        #endregion

        private void ActivateWorkbook(Excel.Workbook workbook, Excel.Worksheet worksheet)
        {
            if (workbook != null && workbook.Windows.Count >= 1)
            {
                workbook.Windows[1].Activate();
                workbook.Application.Visible = true;
                workbook.Activate();
            }

            if (worksheet != null)
            {
                worksheet.Select(Type.Missing);
            }
        }

        private void SendImageToWorksheet(Excel.Worksheet worksheet, ImageFileInfo data)
        {
            if (worksheet == null)
            {
                return;
            }

            // LinkToFile false with SaveWithDocument true embeds a copy of the file instead of
            // linking to it; it is placed at 0,0 with the given size and then moved.
            Excel.Shape shape = worksheet.Shapes.AddPicture(data.FileName,
                Office.MsoTriState.msoFalse, Office.MsoTriState.msoCTrue,
                0, 0, data.Width, data.Height);

            shape.Left = ImageInsertPosX;
            shape.Top = ImageInsertPosY;

            //Lock the aspect ratio for Image
            shape.LockAspectRatio = Office.MsoTriState.msoTrue;

            // A factor of 1.0 relative to the original size resets the picture to the image's
            // native size, replacing data.Width and data.Height. Scaling from the top left keeps
            // the 30,30 position.
            shape.ScaleHeight(1.0f, Office.MsoTriState.msoTrue,
                Office.MsoScaleFrom.msoScaleFromTopLeft);
            shape.ScaleWidth(1.0f, Office.MsoTriState.msoTrue,
                Office.MsoScaleFrom.msoScaleFromTopLeft);

            shape.LockAspectRatio = Office.MsoTriState.msoTrue;
        }

        private Excel.Worksheet GetSheet(Excel.Workbook workbook, MSExcelSettings settings)
        {
            Excel.Worksheet sheet = null;

            if (workbook == null)
            {
                return null;
            }

            // A new sheet is added when there are no settings, NewSheet is set, or the active
            // sheet is not a worksheet (for example a chart sheet). It goes after the active
            // sheet.
            if (settings == null || settings.NewSheet || !(workbook.ActiveSheet is Excel.Worksheet))
            {
                object missing = Type.Missing;
                object after = workbook.ActiveSheet != null ? workbook.ActiveSheet : missing;
                sheet = (Excel.Worksheet)workbook.Worksheets.Add(missing, after, missing, missing);
            }
            else
            {
                sheet = (Excel.Worksheet)workbook.ActiveSheet;
            }

            return sheet;
        }

        /// <summary>
        /// Exceptions are caught and shown so that none is raised back into Excel's close event.
        /// </summary>
        private void OnWorkbookBeforeClose(Excel.Workbook Wb, ref bool Cancel)
        {
            try
            {
                _manager.ReleaseOfficeExporter(this);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public static List<string> GetExistingWorkbooks()
        {
            List<string> books = new List<string>();

            try
            {
                foreach (Excel.Workbook workbook in
                    OfficeHelper.GetExcelApplication().Workbooks)
                {
                    // Workbooks that are read-only or marked final are left out of the list.
                    if (workbook != null && !workbook.ReadOnly && !workbook.Final)
                    {
                        books.Add(workbook.Name);
                    }
                }
            }
            catch (COMException)
            {
                //no running Excel instance, return an empty list
            }

            return books;
        }

        public static Excel.Workbook FindWorkbook(Excel.Application app, string name)
        {
            Excel.Workbook workbook = null;

            // Returns the first name that matches, ignoring case, or null when none does.
            foreach (Excel.Workbook book in app.Workbooks)
            {
                if (book != null && book.Name.Equals(name,
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    workbook = book;
                    break;
                }
            }

            return workbook;
        }
    }
}
