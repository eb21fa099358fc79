/*
 * Declares a single operation that acts on a document in the way an OpenOfficeDocAction value
 * selects.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace valsaVia.Interface
{
    public interface IOpenOfficeDocument
    {
        void OpenDocument(OpenOfficeDocAction action);
    }
}
