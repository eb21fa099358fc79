/*
 * Builds ShapeDataItem objects, each pairing a ShapePropertyType tag with a new data object: two
 * overloads wrap a RectCornerRadiusData under CornerRadius, and one wraps a StadiumData under
 * StadiumData. The methods are static, keep no state, and return a fresh item on every call.
 */
namespace valsaVia.Render
{

	/// <summary>
	/// 图形数据对象助手
	/// </summary>
	public class ShapeDataItemHelper
	{
		/// <summary>
		/// 创建矩形圆角数据
		/// </summary>
		/// <param name="cornerRadius">圆角半径</param>
		/// <returns>圆角数据对象</returns>
		static public ShapeDataItem CreateRectangleCornerData(double cornerRadius)
		{
			RectCornerRadiusData rectCornerRadiusData = new RectCornerRadiusData();
			rectCornerRadiusData.CornerRadius1 = cornerRadius;
			// The single-radius overload sets the second radius to 0 explicitly, so passing 5
			// gives radii 5 and 0, the same item as the two-argument overload called with (5, 0).
			rectCornerRadiusData.CornerRadius2 = 0;
			return new ShapeDataItem(ShapePropertyType.CornerRadius, rectCornerRadiusData);
		}

		/// <summary>
		/// 创建矩形圆角数据
		/// </summary>
		/// <param name="cornerRadius1">第一个圆角半径</param>
		/// <param name="cornerRadius2">第二个圆角半径</param>
		/// <returns>圆角数据对象</returns>
		static public ShapeDataItem CreateRectangleCornerData(double cornerRadius1, double cornerRadius2)
		{
			RectCornerRadiusData rectCornerRadiusData = new RectCornerRadiusData();
			rectCornerRadiusData.CornerRadius1 = cornerRadius1;
			rectCornerRadiusData.CornerRadius2 = cornerRadius2;
			return new ShapeDataItem(ShapePropertyType.CornerRadius, rectCornerRadiusData);
		}

		/// <summary>
		/// 创建跑道图形数据
		/// </summary>
		/// <param name="arcHeight">弧的高度</param>
		/// <returns>跑道图形数据对象</returns>
		static public ShapeDataItem CreateArcHeightData(double arcHeight)
		{
			StadiumData stadiumData = new StadiumData();
			stadiumData.ArcHeight = arcHeight;
			return new ShapeDataItem(ShapePropertyType.StadiumData, stadiumData);
		}
	}
}
