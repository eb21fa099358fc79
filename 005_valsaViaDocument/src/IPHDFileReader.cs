/*
 * Declares an empty public reader class in the document namespace, with no members.
 */
using valsaVia.Interface;

using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Document
{
    public class IPHDFileReader
    {
    }
}
