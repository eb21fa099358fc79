/*
 * Undoable cut. Execute hands the collection to the paste controller, clears the selection and
 * deletes each shape from the document. Unexecute adds the shapes back, restores each one's stored
 * index, reselects them and clears the system clipboard. SetData supplies the collection and Init
 * the two controllers, and both are needed before either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    // 剪切命令的封装
    internal class CommandCut : Command
    {
        private ShapesCollection _shapes;	//	图形列表
        private ShapeModifyController _modifyController;
        private PasteController _pasteController;

        // 构造函数，传递picDoc是为了确保它的生命期能够持续到命令的释放	
        public CommandCut(valsaVia.Interface.IPicDocument doc)
            : base(doc)
        {
            _name = valsaVia.Editor.Properties.Resources.CommandCut_Name;	//	"剪切";
        }

        public void Init(ShapeModifyController modifyController, PasteController pasteController)
        {
            _modifyController = modifyController;
            _pasteController = pasteController;
        }
        
        // 剪切操作
        public override void Execute()
        {
            // The paste controller receives the collection before the shapes are removed from the
            // document.
            _pasteController.Cut(_shapes);
            _modifyController.SetSelectedShape(null);
            foreach (ShapeIndex si in _shapes.GetShapesInZOrder())
            {
                _doc.DeleteShape(si.Shape);
            }
            CommandHelper.CheckUpdateImageForModifiers(_shapes);
        }

        // 撤销剪切命令
        public override void Unexecute()
        {
            List<ShapeIndex> shapes = _shapes.GetShapesInStoreOrder();
            foreach (ShapeIndex si in shapes)
            {
                _doc.AddShape(si.Shape);
            }
            // Every shape is added back before any index is set. Each SetShapeIndex call therefore
            // runs with all restored shapes already in the document.
            foreach (ShapeIndex si in shapes)
            {
                _doc.SetShapeIndex(si.Shape, si.Index);
            }
            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
            //Undo剪切后，粘贴板中应该没有内容了
            UtilClipBoard.ClearClipboard();
        }

        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }
    }
}
