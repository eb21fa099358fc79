/*
 * Flips the document's negative-display flag and pushes the updated image settings to the display
 * control, while undo puts back the flag seen before. Init must supply the control before Execute
 * or Unexecute runs, since both call it.
 */
using valsaVia.Interface;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    /// <summary>
    /// 切换图像负片显示的命令。
    /// </summary>
    class CommandChangeNegative:Command
    {
        /// <summary>
        /// 当前显示控件的引用。
        /// </summary>
        IPicBox _picBox;

        // 负片标志。
        bool _isNegativeNew;
        bool _isNegativeOld;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public CommandChangeNegative(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandChangeNegative_Name;
            _isNegativeNew = false;
            _isNegativeOld = false;
        }
        
        // 执行命令
        public override void Execute()
        {
            // The old value is captured at execution time rather than construction, so undo
            // returns to whatever state existed just before this run.
            _isNegativeOld = _doc.ImageSettings.IsNegative;

            _isNegativeNew = !_isNegativeOld;
            _doc.ImageSettings.IsNegative = _isNegativeNew;
            _picBox.SetImageSettings(_doc.ImageSettings);
        }
        // 撤销命令
        public override void Unexecute()
        {
            // Only the negative flag is put back; other image settings changed since then stay as
            // they are.
            _doc.ImageSettings.IsNegative = _isNegativeOld;
            _picBox.SetImageSettings(_doc.ImageSettings);
        }

		/// <summary>
		/// 初始化。
		/// </summary>
		/// <param name="picBox">当前显示控件的引用。</param>
		public void Init(IPicBox picBox)
		{
			_picBox = picBox;
		}
    }
}
