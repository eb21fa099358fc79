using valsaVia.Editor;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// 拆分图形的设置：拆分方向、保留部分和锯齿线，作为程序设置保存。
    /// The split operation of the editor with a reset to its defaults.
    /// </summary>
    public class SplitShapeSettings : SplitShapeOperation
    {
        public void CopyFrom(SplitShapeSettings data)
        {
            base.CopyFrom(data);
        }

        public void Reset()
        {
            CopyFrom(new SplitShapeOperation());
        }
    }
}
