using System.Drawing;
using System.IO;

namespace valsaVia.Interface
{
    /// <summary>
    /// 主程序的接口
    /// </summary>
    public interface IMainApp
    {
        /// <summary>
        /// 导入图象
        /// </summary>
        /// <param name="file">文件名</param>
        /// <param name="img">图象</param>
        /// <param name="stream">文件流</param>
        void LoadImage(string file, Image img, Stream stream);
    }
}
