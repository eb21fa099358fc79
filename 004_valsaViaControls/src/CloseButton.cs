/*
 * Turns a given PictureBox into a close button for a property panel. The constructor attaches
 * click and hover handlers, loads the normal and highlighted bitmaps from the resources and shows
 * the normal one. Entering the box swaps in the highlighted image and leaving swaps it back. A
 * click only forwards to the panel's FireAskForCloseEvent, so the panel decides what closing
 * means.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class CloseButton
    {
        #region 变量

        private Bitmap _bmpNormal;
        private Bitmap _bmpHighLight;
        private PictureBox _picButton;
        private IPropertyControl _control;

        #endregion 变量

        #region 构造函数和析构函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control">属性面板控件</param>
        /// <param name="picBox">按钮</param>
        public CloseButton(IPropertyControl control, PictureBox picBox)
        {
            _control = control;
            _picButton = picBox;
            // All three handlers are attached to the PictureBox passed in, and no code here
            // detaches them.
            _picButton.Click += new System.EventHandler(_picButton_Click);
            _picButton.MouseLeave += new System.EventHandler(_picButton_MouseLeave);
            _picButton.MouseEnter += new System.EventHandler(_picButton_MouseEnter);

            //装载Bmp
            LoadButonBmps();

            //初始化图标
            _picButton.Image = _bmpNormal;
        }

        #endregion 构造函数和析构函数

        #region 加载图片

        /// <summary>
        /// 从资源加载两种图片
        /// </summary>
        private void LoadButonBmps()
        {
            // Both images are read once per instance and reused by the hover handlers instead of
            // being fetched on each event.
            _bmpNormal = Resources.CloseNormal;
            _bmpHighLight = Resources.CloseHighLight;
        }

        #endregion 加载图片

        #region 事件处理函数

        /// <summary>
        /// 在按钮上时的时间处理函数
        /// </summary>
        private void _picButton_MouseEnter(object sender, System.EventArgs e)
        {
            _picButton.Image = _bmpHighLight;
        }

        /// <summary>
        /// 离开按钮上的首次事件处理函数
        /// </summary>
        private void _picButton_MouseLeave(object sender, System.EventArgs e)
        {
            _picButton.Image = _bmpNormal;
        }

        /// <summary>
        /// 被点击之后
        /// </summary>
        private void _picButton_Click(object sender, System.EventArgs e)
        {
            // Nothing is hidden or disposed here; the button only raises the close request on the
            // panel.
            _control.FireAskForCloseEvent();
        }

        #endregion 事件处理函数
    }
}
