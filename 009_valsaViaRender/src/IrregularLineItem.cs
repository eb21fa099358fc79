using valsaVia.Interface;
using valsaVia.Curve;

namespace valsaVia.Render
{
	/// <summary>
	/// 异型线不规则线条
	/// </summary>
	internal class IrregularLineItem
	{
        /// <summary>
        /// 异型线点序列名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 异型线点序列点集
        /// </summary>
        public IrregularLinePoints Points
        {
            get;
            set;
        }
	}
}
