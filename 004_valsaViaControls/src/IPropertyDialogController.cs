using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Controls
{
	/// <summary>
	/// 属性设置控制器接口 
	/// </summary>
	public interface IPropertyDialogController
	{
		/// <summary>
		/// 更新图片
		/// </summary>
		/// <param name="modifiers">修饰符列表</param>
		void UpdateImage(List<IImageRegionModifier> modifiers);
	}
}
