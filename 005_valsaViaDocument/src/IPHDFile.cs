using valsaVia.Interface;

namespace valsaVia.Document
{
    /// <summary>
    /// valsaVia文档文件; IPHDFileWriter accepts it as the data to write. It holds no members of its
    /// own, like IPHDFileData beside it.
    /// </summary>
    public class IPHDFile
    {
    }
}
