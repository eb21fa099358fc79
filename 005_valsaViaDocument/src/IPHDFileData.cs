using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// valsaVia文档块数据类
    /// </summary>
    public class IPHDFileData
    {
    }
}
