/*
 * Undoable command that adds one shape to the document and selects it, or deletes it and clears
 * the selection on undo. Init supplies the controller and SetData the shape; the constructor sets
 * neither, so both calls must come before Execute or Unexecute.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>	
    /// 创建Shape的命令	
    /// </summary>
    internal class CommandCreateShape : Command
    {
        private IShape _shape;					// 新创建的Shape
        private ShapeModifyController _modifyController;	//	修改Shape的控制器
        public CommandCreateShape(IPicDocument doc)
            : base(doc)
        {
            _name = valsaVia.Editor.Properties.Resources.CommandCreateShape_Name;	//	"创建几何图形";
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        /// <summary>	
        /// 重做操作，将_shape添加到_pictureDoc中，并且设置为选择图元	
        /// </summary>
        public override void Execute()
        {
            _doc.AddShape(_shape);
            // In both directions the image is refreshed after the document changes and before the
            // selection is updated.
            CommandHelper.CheckUpdateImageForModifier(_shape);
            _modifyController.SetSelectedShape(_shape);
        }
        /// <summary>	
        /// 撤销操作，将_shape从_pictureDoc删除，并且取消选择	
        /// </summary>
        public override void Unexecute()
        {
            _doc.DeleteShape(_shape);
            CommandHelper.CheckUpdateImageForModifier(_shape);
            _modifyController.SetSelectedShape(null);
        }

        public void SetData(IShape shape)
        {
            _shape = shape;
        }
    }
}
