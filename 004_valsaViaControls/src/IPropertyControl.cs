using valsaVia.Interface;
namespace valsaVia.Controls
{
	/// <summary>
	/// 支持 valsaVia.PropertyControl 的窗体模块必须实现 valsaVia.IPropertyControl。 该接口定义 valsaVia.PropertyControl 用来更新控制信息的接口方法。
	/// </summary>
	public interface IPropertyControl
  {
		/// <summary>
		/// Members a property panel must provide so the hosting property control can drive it.
		/// </summary>
		void ResetSize();
    void SetEditController(IEditController editController);
    void UpdateControlStatus();
    void FireAskForCloseEvent();
    /// <summary>
    /// Readable and writable, so the host can query or override this height.
    /// </summary>
    int OverviewBoxHeight { get; set; }
  }

}
