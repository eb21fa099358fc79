// Stand-in for Microsoft.Office.Interop.Outlook: a running Outlook that creates mail items.
// A displayed or sent mail is written to <office dir>/Outlook/mail-<time>.txt with its
// recipients, subject, body and attachments, which shows what the exporter sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using valsaVia.OfficeStubs;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlAttachmentType { olByValue = 1 }

    public class Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    public class MailItem
    {
        private readonly string _fileName;

        public MailItem()
        {
            Attachments = new Attachments();
            _fileName = "mail-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt";
        }

        public string To { get; set; }

        public string CC { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string HTMLBody { get; set; }

        public Attachments Attachments { get; private set; }

        public bool Sent { get; private set; }

        /// <summary>
        /// Shows the mail: the stand-in records it as a draft.
        /// </summary>
        public void Display(object Modal)
        {
            // The Modal argument is ignored and no window opens in this stub, unlike Outlook,
            // which shows the mail in an inspector window, modally when Modal is true.
            Save("displayed");
        }

        public void Send()
        {
            Sent = true;
            // Nothing leaves the machine in this stub, unlike Outlook, which hands the mail to its
            // outbox; only the text file is written.
            Save("sent");
        }

        private void Save(string state)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Outlook mail (" + state + ")");
            sb.AppendLine("To: " + To);
            sb.AppendLine("CC: " + CC);
            sb.AppendLine("Subject: " + Subject);
            sb.AppendLine("Body: " + (Body ?? HTMLBody));
            foreach (Attachment a in Attachments._items)
            {
                sb.AppendLine("Attachment: " + a.FileName + " (" + a.DisplayName + ")");
            }
            File.WriteAllText(Path.Combine(OfficeHost.GetAppFolder("Outlook"), _fileName), sb.ToString());
        }
    }

    public class Attachments
    {
        internal readonly List<Attachment> _items = new List<Attachment>();

        public int Count { get { return _items.Count; } }

        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string file = OfficeHost.KeepPicture("Outlook", (string)Source);
            Attachment a = new Attachment(file, DisplayName as string ?? Path.GetFileName((string)Source));
            _items.Add(a);
            return a;
        }
    }

    public class Attachment
    {
        internal Attachment(string fileName, string displayName)
        {
            FileName = fileName;
            DisplayName = displayName;
        }

        public string FileName { get; private set; }

        public string DisplayName { get; private set; }
    }
}
