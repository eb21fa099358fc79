using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// the LinkLabel helper class.
    /// </summary>
    public class UtilLinkLabel
    {
        /// <summary>
        /// config a link label.
        /// </summary>
        /// <param name="linkLabel">target link label control.</param>
        /// <param name="fullText">the full text of the link label.</param>
        /// <param name="hotlinkText">the ho tlinkable text.</param>
        /// <param name="strUrl">the hotlink target url</param>
        public static void ConfigLinkLabel(LinkLabel linkLabel, string fullText, string hotlinkText, string strUrl)
        {
            // On a null label, empty text or empty URL the label is left as it was, existing links
            // included.
            if ((null == linkLabel) || string.IsNullOrEmpty(fullText) ||
                string.IsNullOrEmpty(strUrl))
            {
                return;
            }
            linkLabel.Links.Clear();
            linkLabel.Text = fullText;
            int iStart = 0;
            int iCount = fullText.Length;
            if (string.IsNullOrEmpty(hotlinkText))
            {
                iStart = 0;
                iCount = fullText.Length;
            }
            else
            {
                // Only the first occurrence is linked; when the hot text is not found, the text is
                // still set but no link is added.
                iStart = fullText.IndexOf(hotlinkText);
                iCount = hotlinkText.Length;
            }
            if (iStart >= 0)
            {
                // The URL becomes the link's LinkData.
                linkLabel.Links.Add(iStart, iCount, strUrl);
            }
            return;
        }
    }
}
