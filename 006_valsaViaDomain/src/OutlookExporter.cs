using System;
using valsaVia.Interface;
using valsaVia.Utility;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace valsaVia.Domain
{
    /// <summary>
    /// Sends an image to the running Outlook as the attachment of a new e-mail, addressed and
    /// titled from the settings; the e-mail is sent at once when the settings ask for it (and the
    /// user is told), otherwise it is shown for editing.
    /// </summary>
    internal class OutlookExporter : IOfficeExporter, IDisposable
    {
        private Outlook.Application _app;
        private Outlook.MailItem _mail;
        private IOfficeExportManager _manager;
        private bool _disposed;

        public OutlookExporter(IOfficeExportManager manager)
        {
            _manager = manager;
        }

        ~OutlookExporter()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {
                ReleaseResources();
            }

            _disposed = true;
        }

        private void ReleaseResources()
        {
            UtilCOMObject.ReleaseCOMObject(_mail);
            _mail = null;
            UtilCOMObject.ReleaseCOMObject(_app);
            _app = null;
        }

        public void SendImageToNewEmail(ImageFileInfo data, MSOutlookSettings settings, IMainForm mainForm)
        {
            ReleaseResources();

            _app = OfficeHelper.GetOutlookApplication();
            _mail = (Outlook.MailItem)_app.CreateItem(Outlook.OlItemType.olMailItem);
            _mail.To = settings.EmailTo;
            _mail.CC = settings.EmailCC;
            _mail.Subject = VariableSubstituter.ProcessStringWithImageInfo(settings.EmailSubject, data);
            _mail.Attachments.Add(data.FileName, Outlook.OlAttachmentType.olByValue, Type.Missing, data.ImageName);

            if (settings.AutoSend)
            {
                _mail.Send();
                if (mainForm != null)
                {
                    mainForm.ShowInfoBalloon(string.Format(Properties.Resources.OutlookExporter_EmailNotification, settings.EmailTo));
                }
            }
            else
            {
                _mail.Display(false);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
