/*
 * Declares the requests a shape editor raises to a command controller. Move, duplicate, rotate,
 * resize and modify each have a single-IShape form and a ShapesCollection form. Move, duplicate
 * and pan pass x and y deltas, rotate passes a rotation value, zoom passes a multiplier, and
 * resize, modify, split and fill pass their own data objects.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    ///     形状编辑器提请命令控制器执行编辑命令的方法
    /// </summary>
    public interface IShapeEditNotifier
    {
        void FireEvent_AskToMoveShape(IShape shape, double xDelta, double yDelta);

        void FireEvent_AskToMoveShapeMainBody(IShape shape, double xDelta, double yDelta);

        /// <summary>
        ///     询问是否复制拖动的形状，如果是则将xDelta和yDelta偏移位置上
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="xDelta"></param>
        /// <param name="yDelta"></param>
        void FireEvent_AskToDuplicateShape(IShape shape, double xDelta, double yDelta);

        void FireEvent_AskToRotateShape(IShape shape, double rotation);

        void FireEvent_AskToResizeShape(IShape shape, BoxResizeData data);

        void FireEvent_AskToModifyShape(IShape shape, ShapeDataItem data);

        /// <summary>
        /// The delete request names the vertex by indexVertex, while the add request takes an
        /// indexPosition plus the x and y of the new vertex.
        /// </summary>
        void FireEvent_AskToDeleteVertex(IShape shape, int indexVertex);

        void FireEvent_AskToAddVertex(IShape shape, int indexPosition, double x, double y);

        void FireEvent_AskToMoveShapes(ShapesCollection shapes, double xDelta, double yDelta);

        void FireEvent_AskToDuplicateShapes(ShapesCollection shapes, double xDelta, double yDelta);

        void FireEvent_AskToRotateShapes(ShapesCollection shapes, double rotation);

        /// <summary>
        /// Unlike the single-shape resize, the collection form carries a separate BoxResizeData for
        /// each shape, keyed by that shape.
        /// </summary>
        void FireEvent_AskToResizeShapes(ShapesCollection shapes, Dictionary<IShape, BoxResizeData> vBoxes);

        void FireEvent_AskToModifyShapes(ShapesCollection shapes, ShapeDataItem data);

        /// <summary>
        /// Zooming and panning the fill image are declared only for collections; neither has a
        /// single-shape form.
        /// </summary>
        void FireEvent_AskToZoomFillImage(ShapesCollection shapes, double zoomMultiplier);

        void FireEvent_AskToPanFillImage(ShapesCollection shapes, double xDelta, double yDelta);

        void FireEvent_AskToSplitShape(IShape shape, SplitShapeOperation data);

        void FireEvent_AskToFillWithCurrentImage(IShape shape, FillWithCurrentImageSettings data);
    }
}
