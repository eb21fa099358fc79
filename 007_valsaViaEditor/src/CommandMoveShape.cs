/*
 * Undoable move that translates every shape in the collection by a stored offset and undoes it by
 * translating by the negated offset. Both directions refresh the images and reselect the same
 * shapes. SetDelta narrows the double offset to float once, so Execute and Unexecute apply exactly
 * opposite amounts.
 */
using System;
using System.Linq;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    // 移动Shape的命令
    internal class CommandMoveShape : Command
    {
        private ShapesCollection _shapes;		//	选中的Shape列表
        private float _xDelta;				// x方向移动距离
        private float _yDelta;				// y方向移动距离
        private ShapeModifyController _modifyController;	//	修改Shape的控制器

        public CommandMoveShape(valsaVia.Interface.IPicDocument doc)
            : base(doc)
        {
            _name = valsaVia.Editor.Properties.Resources.CommandMoveShape_Name;	//"移动形状";
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        /// <summary>	
        /// 移动图元执行函数	
        /// </summary>
        public override void Execute()
        {
            // A null or empty collection makes Execute a no-op, and it also skips the refresh and
            // the selection update.
            if (_shapes == null || _shapes.Count <= 0)
                return;

            foreach (IShape curShape in _shapes)
            {
                // 移动图元	
                curShape.TranslateShape(_xDelta, _yDelta);
            }

            // 更新图像	
            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>	
        /// 撤销移动操作函数	
        /// </summary>
        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0)
                return;

            // 移动图元	
            foreach (IShape curShape in _shapes)
            {
                curShape.TranslateShape(-_xDelta, -_yDelta);
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Example: SetDelta(2.5, -1) stores 2.5f and -1f. Execute then moves each shape by (2.5,
        /// -1), and Unexecute moves it by (-2.5, 1).
        /// </summary>
        public void SetDelta(double xDelta, double yDelta)
        {
            _xDelta = (float)xDelta;
            _yDelta = (float)yDelta;
        }
    }
}
