/*
 * Shows the batch image conversion dialog modally over the owner window, seeded with the batch
 * conversion settings held in the application settings. Edited values are copied back only when
 * the dialog reports its task completed, and that outcome is returned to the caller.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    class BatchImageConversionController
    {
        private AppEnvironment _env;
        private IFileService _fileService;
        private DialogFactory _dialogFactory;
        private IWin32Window _owner;
        public BatchImageConversionController(IWin32Window owner, AppEnvironment env, IFileService fileService, DialogFactory dialogFactory)
        {
            _env = env;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            _owner = owner;
        }

        public bool BatchConversion()
        {
            bool bOpenDesign = false;
            using (FormBatchImageConversion frm = _dialogFactory.CreateNewDialog("Dialog_BatchImageConversion") as FormBatchImageConversion)
            {
                frm.SetData(_env.AppSettings.BatchImageConversionSettings);
                frm.ShowDialog(_owner);
                // Closing the dialog without completing the task leaves the stored settings
                // untouched and makes the method return false.
                if (frm.TaskCompleted)
                {
                    frm.GetData(_env.AppSettings.BatchImageConversionSettings);
                    bOpenDesign = true;
                }
            }
            return bOpenDesign;
        }
    }
}
