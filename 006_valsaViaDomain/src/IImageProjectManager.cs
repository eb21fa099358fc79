using valsaVia.ImageViewer;
using valsaVia.Utility;
using Microsoft.Win32;
using System.Windows.Forms;
using Menu = valsaVia.ImageViewer.Menu;
using valsaVia.Interface;
using System.Drawing.Imaging;
using valsaVia.Native;
using valsaVia.Document;
using valsaVia.Render;

namespace valsaVia.Domain
{
    /// <summary>
    /// 图像页工程管理接口。
    /// </summary>
    public interface IImageProjectManager
    {
        /// <summary>
        /// 清除所有工程。
        /// </summary>
        void Clear();

        /// <summary>
        /// 创建或打开一个图像文件工程。
        /// </summary>
        /// <param name="file">图像文件。</param>
        void SetImageFile(string file);

        /// <summary>
        /// 获取当前图像文件名。
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// 获取当前图像文件大小（单位：8-位字节）。
        /// </summary>
        long FileSize { get; }

        /// <summary>
        /// 是否已经存在一个工程。
        /// </summary>
        bool HasProject { get; }

        /// <summary>
        /// 当前文件是否是一个新的文件（没有任何修改）
        /// </summary>
        bool IsNewFile { get; }

        /// <summary>
        /// 导出的默认目录
        /// </summary>
        string ActualExportImageFolder { get; set; }

        /// <summary>
        /// 根据源文件名获取导出文件名。
        /// 该函数将导出文件目录和源文件的名字组合后计算出对应导出文件的绝对路径。
        /// </summary>
        /// <param name="strFile">源文件名。</param>
        /// <returns>导出文件绝对路径</returns>
        string GetFullPathForImageExport(string strFile);
    }
}
