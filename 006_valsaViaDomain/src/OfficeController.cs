/*
 * Sends the image being edited to Word, Excel, PowerPoint or Outlook. Each public
 * SendCurrentImageTo method either shows a pop-up menu of documents already open in that
 * application, or exports the image to a file and passes it to OfficeExportManager for a new
 * document. It creates a new document when the AlwaysCreateNew setting is on or nothing is open.
 * Clicks on that menu come back through OpenDocument, which the owned OfficeMenuController calls
 * with the action stored on the clicked item. Disposing this controller disposes that menu
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class OfficeController : IDisposable, IOpenOfficeDocument
    { 
        private ExportImageController _imgExporter; 
        private ImageProjectManager _imgProjectManager; 
        /// <summary>
        /// Created in the constructor with this instance as its callback, and released only through
        /// Dispose(true).
        /// </summary>
        private OfficeMenuController _menuController; 
        private AppSettings _appSettings; 
        private IMainForm _mainForm;
        /// <summary>
        /// Makes repeated Dispose calls return without doing anything.
        /// </summary>
        private bool _disposed; 

        public OfficeController(AppSettings appSettings, ExportImageController imgExporter, ImageProjectManager imgProjectManager, IMainForm mainForm) 
        {   
            _appSettings = appSettings; 
            _imgExporter = imgExporter; 
            _imgProjectManager = imgProjectManager;
            _mainForm = mainForm;
            _menuController = new OfficeMenuController(this);    
        } 

        /// <summary>
        /// The finalizer passes false, so it never touches the menu controller, which may already
        /// have been finalized.
        /// </summary>
        ~OfficeController() 
        { 
            Dispose(false); 
        }

        /// <summary>
        /// Only the explicit Dispose path releases the menu controller, and the reference is
        /// cleared after it is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (_disposed) 
            {   
                return; 
            }

            if (disposing) 
            { 
                if (_menuController != null) 
                {   
                    _menuController.Dispose(); 
                    _menuController=null;
                }
            }

            _disposed = true; 
        }

        /// <summary>
        /// Returns true both when the menu of open documents is shown and when a new document
        /// receives the image. In the menu case the image is sent later, from OpenDocument, once
        /// the user picks an item. Any exception from the lookup, the menu or the export is shown
        /// with the Word error text and gives false.
        /// </summary>
        public bool SendCurrentImageToWord()
        { 
            bool blnSucc = false;

            List<string> existingDocuments = null;
            try
            { 
                if (ShouldUseExistingDocument(out existingDocuments))
                {
                    _menuController.ConstructMenuForDocuments(existingDocuments);
                    blnSucc = true; 
                }
                else
                {
                    blnSucc = SendCurrentImageToNewDocument();
                }
            }
            catch (Exception ex) 
            { 
                LogHelper.ShowError(Properties.Resources.OfficeController_ErrNoWord,ex); 
            } 

            return blnSucc; 
        }

        /// <summary>
        /// Same flow as SendCurrentImageToWord, using the Excel settings, the list of open
        /// workbooks and the Excel error text.
        /// </summary>
        public bool SendCurrentImageToExcel()
        { 
            bool blnSucc = false;

            List<string> existingWorkbooks = null;
            try
            { 
                if (ShouldUseExistingWorkbook(out existingWorkbooks))
                {
                    _menuController.ConstructMenuForWorkbooks(existingWorkbooks);
                    blnSucc = true; 
                }
                else
                {
                    blnSucc = SendCurrentImageToNewWorkbook();
                }
            }
            catch (Exception ex) 
            { 
                LogHelper.ShowError(Properties.Resources.OfficeController_ErrNoExcel,ex); 
            } 

            return blnSucc; 
        }

        /// <summary>
        /// Same flow as SendCurrentImageToWord, using the PowerPoint settings, the list of open
        /// presentations and the PowerPoint error text.
        /// </summary>
        public bool SendCurrentImageToPowerPoint()
        { 
            bool blnSucc = false;

            List<string> existingPresentations = null;
            try
            {
                if (ShouldUseExistingPresentation(out existingPresentations))
                {
                    _menuController.ConstructMenuForPresentations(existingPresentations);
                    blnSucc = true; 
                }
                else
                {
                    blnSucc = SendCurrentImageToNewPresentation();
                }
            }
            catch (Exception ex) 
            { 
                LogHelper.ShowError(Properties.Resources.OfficeController_ErrNoPowerPoint,ex); 
            } 

            return blnSucc; 
        }

        /// <summary>
        /// Outlook has no choice of an existing item: every call exports the image into a new
        /// email. Any exception is shown with the Outlook error text and gives false.
        /// </summary>
        public bool SendCurrentImageToOutlook()
        { 
            bool blnSucc = false;
            try
            {
                blnSucc = SendCurrentImageToNewEmail();
            }
            catch (Exception ex) 
            { 
                LogHelper.ShowError(Properties.Resources.OfficeController_ErrNoOutlook,ex); 
            } 

            return blnSucc; 
        }


        /// <summary>
        /// Exports under a wait cursor via ExternalAppImageExporter and fills data with the
        /// project's image name, the file path and the image size. data is filled even when the
        /// export fails, but every caller stops at a false return.
        /// </summary>
        private bool ExportCurrentImageToFile(out ImageFileInfo data) 
        { 
            bool blnSucc = false;
            data = new ImageFileInfo(); 

            using (new AutoWaitCursor()) 
            { 
                int width, height; 

                //Processing Image... 
                string file = ExternalAppImageExporter.ExportImageToFile(_imgExporter, out width, out height); 

                data.ImageName = _imgProjectManager.ImageName;
                data.FileName = file;
                data.Width = width; 
                data.Height = height;  

                // Success needs a non-empty path and a positive width and height. For example, a
                // result with width 0 returns false, and the send methods then return false
                // without calling OfficeExportManager.
                blnSucc = !string.IsNullOrEmpty(file) && width > 0 && height > 0; 
            }

            return blnSucc; 
        }

        #region Word
        private bool SendCurrentImageToNewDocument()
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data))
            { 
                return false; 
            }

            return OfficeExportManager.GetInstance().SendImageToNewDocument(data, _appSettings.OfficeSettings.WordSettings);
        }

        /// <summary>
        /// name is the entry the user chose from the menu and goes unchanged to
        /// OfficeExportManager.SendImageToDocument; the image is exported again for each call.
        /// </summary>
        private bool SendCurrentImageToExistingDocument(string name) 
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data)) 
            {   
                return false; 
            } 
            return OfficeExportManager.GetInstance().SendImageToDocument(name, data, _appSettings.OfficeSettings.WordSettings); 
        }

        /// <summary>
        /// Returns true only when AlwaysCreateNew is off and WordExporter reports at least one open
        /// document; the list is handed out so the caller can build the menu from it. With
        /// AlwaysCreateNew on the list stays null, and a null or empty list also leads to a new
        /// document.
        /// </summary>
        private bool ShouldUseExistingDocument(out List<string> existingDocuments)
        { 
            bool blnSucc = false;
            existingDocuments=null;

            if (_appSettings.OfficeSettings.WordSettings.AlwaysCreateNew) 
            {   
                blnSucc = false;
            } 
            else 
            { 
                existingDocuments = WordExporter.GetExistingDocuments(); 
                blnSucc = existingDocuments != null && existingDocuments.Count > 0; 
            } 

            return blnSucc; 
        } 
        #endregion



        #region Excel
        private bool SendCurrentImageToNewWorkbook()
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data))
            { 
                return false; 
            }

            return OfficeExportManager.GetInstance().SendImageToNewWorkbook(data, _appSettings.OfficeSettings.ExcelSettings);
        }

        private bool SendCurrentImageToExistingWorkbook(string name) 
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data)) 
            {   
                return false; 
            } 

            return OfficeExportManager.GetInstance().SendImageToWorkbook(name, data, _appSettings.OfficeSettings.ExcelSettings); 
        }

        /// <summary>
        /// Same rule as for Word documents, using the Excel AlwaysCreateNew setting and the
        /// workbooks ExcelExporter reports.
        /// </summary>
        private bool ShouldUseExistingWorkbook(out List<string> existingWorkbooks)
        { 
            bool blnSucc = false;
            existingWorkbooks=null;

            if (_appSettings.OfficeSettings.ExcelSettings.AlwaysCreateNew) 
            {   
                blnSucc = false;
            } 
            else 
            { 
                existingWorkbooks = ExcelExporter.GetExistingWorkbooks(); 
                blnSucc = existingWorkbooks != null && existingWorkbooks.Count > 0; 
            } 

            return blnSucc; 
        } 
        #endregion

        #region PowerPoint
        private bool SendCurrentImageToNewPresentation()
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data))
            { 
                return false; 
            }

            return OfficeExportManager.GetInstance().SendImageToNewPresentation(data, _appSettings.OfficeSettings.PowerPointSettings);
        }

        private bool SendCurrentImageToExistingPresentation(string name) 
        { 
            ImageFileInfo data; 
            if (!ExportCurrentImageToFile(out data)) 
            {   
                return false; 
            } 
            return OfficeExportManager.GetInstance().SendImageToPresentation(name, data, _appSettings.OfficeSettings.PowerPointSettings); 
        }

        /// <summary>
        /// Same rule as for Word documents, using the PowerPoint AlwaysCreateNew setting and the
        /// presentations PowerPointExporter reports.
        /// </summary>
        private bool ShouldUseExistingPresentation(out List<string> existingPresentations)
        { 
            bool blnSucc = false;
            existingPresentations=null;

            if (_appSettings.OfficeSettings.PowerPointSettings.AlwaysCreateNew) 
            {   
                blnSucc = false;
            } 
            else 
            { 
                existingPresentations = PowerPointExporter.GetExistingPresentatoins(); 
                blnSucc = existingPresentations != null && existingPresentations.Count > 0; 
            } 

            return blnSucc; 
        } 
        #endregion

        #region Outlook
        /// <summary>
        /// The main form is passed along with the Outlook settings to
        /// OfficeExportManager.SendImageToNewEmail.
        /// </summary>
        private bool SendCurrentImageToNewEmail()
        {
            ImageFileInfo data;
            if (!ExportCurrentImageToFile(out data))
            {
                return false;
            }

            return OfficeExportManager.GetInstance().SendImageToNewEmail(data, _appSettings.OfficeSettings.OutlookSettings, _mainForm);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Releases the menu controller and stops the finalizer from running, since nothing is left
        /// for it to do.
        /// </summary>
        public void Dispose() 
        { 
            Dispose(true);
            GC.SuppressFinalize(this); 
        }
        #endregion


        /// <summary>
        /// Callback from OfficeMenuController. A null action is ignored. For Word, Excel and
        /// PowerPoint, CreateNew chooses between a new item and the one named by OpenDocumentName,
        /// while Outlook always gets a new email. The send results are discarded, and any product
        /// type not listed does nothing.
        /// </summary>
        public void OpenDocument(OpenOfficeDocAction action)
        { 
            if (action == null) 
            { 
                return; 
            } 

            switch (action.ProductType) 
            {
                case OfficeProductType.MS_Word: 
                    if (action.CreateNew) 
                    {   
                        SendCurrentImageToNewDocument();
                    } 
                    else 
                    {   
                        SendCurrentImageToExistingDocument(action.OpenDocumentName); 
                    } 

                    break;
                case OfficeProductType.MS_Excel: 
                    if (action.CreateNew) 
                    {   
                        SendCurrentImageToNewWorkbook();
                    } 
                    else 
                    {   
                        SendCurrentImageToExistingWorkbook(action.OpenDocumentName); 
                    } 

                    break;
                case OfficeProductType.MS_PowerPoint: 
                    if (action.CreateNew) 
                    {   
                        SendCurrentImageToNewPresentation();
                    } 
                    else 
                    {   
                        SendCurrentImageToExistingPresentation(action.OpenDocumentName); 
                    } 

                    break;
                case OfficeProductType.MS_Outlook:
                    SendCurrentImageToNewEmail();
                    break;  
            } 
        }

    }
}
