/*
 * Wraps the Windows Forms clipboard to read plain text or a named format, and to place text, a
 * bitmap or both on it. Every write method clears the clipboard first, so a null or empty argument
 * leaves it empty instead of keeping earlier content. The multi-format writes build one DataObject
 * and pass it with copy set and a retry count and delay, so the data outlives the application and
 * a busy clipboard is retried.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class UtilClipBoard
    {
        /// <summary>
        /// Passed to Clipboard.SetDataObject: up to 5 attempts, 100 ms apart.
        /// </summary>
        const int ClipboardRetryTimes = 5;
        const int ClipboardRetryDelay = 100;

        public static bool ClipboardContainsText()
        {
            if (!Clipboard.ContainsText())
            {
                return false ;
            }
            // The text format can be present yet hold an empty string, and that counts as no text.
            if (Clipboard.GetText().Length <= 0)
            {
                return false;
            }

            return true;
        }
        public static string GetText()
        {
            if (!Clipboard.ContainsText())
            {
                return "";
            }

            return Clipboard.GetText();
        }
        public static string GetDataText(string strDataName)
        {
            if (!Clipboard.ContainsData(strDataName))
            {
                return "";
            }
            // Returns null when the data stored under that name is not a string.
            return Clipboard.GetData(strDataName) as string;
        }
        public static void CopyTextToClipboard(string strData)
        {
            Clipboard.Clear();

            // Clipboard.SetText rejects null or empty strings, so those cases just leave the
            // cleared clipboard.
            if (strData != null && strData.Length > 0)
            {
                Clipboard.SetText(strData);
            }
        }
        public static void ClearClipboard()
        {
            Clipboard.Clear();
        }
        public static void CopyDataToClipboard(string strData, Bitmap bmpData)
        {
            Clipboard.Clear();

            DataObject    dataObject = new DataObject();

            // The true flag lets readers convert the data to compatible formats.
            dataObject.SetData(DataFormats.Text, true, strData);

            if (bmpData != null)
            {
                dataObject.SetData(DataFormats.Bitmap, true, bmpData);
            }
            Clipboard.SetDataObject(
                dataObject,
                true,
                ClipboardRetryTimes,
                ClipboardRetryDelay);
        }
        public static void CopyCustomDataClipboard(string strDataName, string strDataText, Bitmap bmpData)
        {
            Clipboard.Clear();
            DataObject dataObject = new DataObject();

            dataObject.SetData(strDataName, true, strDataText);

            if (bmpData != null)
            {
                dataObject.SetData(DataFormats.Bitmap, true, bmpData);
            }
            Clipboard.SetDataObject(
                dataObject,
                true,
                ClipboardRetryTimes,
                ClipboardRetryDelay);
        }

        public static void CopyBitmapToClipboard(Bitmap bmp)
        {
            Clipboard.Clear();

            if (bmp != null)
            {
                // Uses SetImage, without the retry settings used by the DataObject writes.
                Clipboard.SetImage(bmp);
            }
        }
    }
}
