/*
 * An empty user control whose layout and size come only from its resource file. It adds no data,
 * events or behaviour beyond the designer setup.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 符号编辑条
    /// </summary>
    public class UCEditTextBullet : UserControl
    {
        /// <summary>
        /// 系统设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public UCEditTextBullet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is never assigned in InitializeComponent, so this branch does not run
                // and only base disposal happens.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditTextBullet));
            this.SuspendLayout();
            // 
            // UCEditTextBullet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCEditTextBullet";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
