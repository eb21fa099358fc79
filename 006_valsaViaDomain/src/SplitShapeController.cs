using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// 拆分图形：交互式拆分（带设置对话框）以及直接的水平、垂直拆分。
    /// </summary>
    internal class SplitShapeController
    {
        private readonly IEditController _editController;

        public SplitShapeController(IEditController editController)
        {
            _editController = editController;
        }

        /// <summary>
        /// Starts the split session in the editor and shows the split dialog, which previews its
        /// settings through the editor. On OK the session stays for the user to split the shape
        /// on the image (the settings are kept as default when asked); on Cancel it is dropped.
        /// </summary>
        public bool InteractiveSplitShape(SplitShapeSettings settings)
        {
            _editController.InteractiveSplitCurrentShape(settings.SplitDirection, settings.JaggedLine);
            using (FormSplitShape frm = new FormSplitShape(_editController, settings))
            {
                if (frm.ShowDialog(SystemEnv.GetInstance().MainForm as IWin32Window) == DialogResult.OK)
                {
                    if (frm.SaveAsDefault)
                    {
                        frm.GetData(settings);
                    }
                    return true;
                }
            }
            _editController.CancelSplitCurrentShape();
            return false;
        }

        public bool HorizontalSplitShape(SplitShapeSettings settings)
        {
            return _editController.HorizontalSplitCurrentShape(settings.JaggedLine);
        }

        public bool VerticalSplitShape(SplitShapeSettings settings)
        {
            return _editController.VerticalSplitCurrentShape(settings.JaggedLine);
        }
    }
}
