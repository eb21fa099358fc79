/*
 * Describes an editor that is given one shape or a shape collection, plus a space converter and an
 * edit notifier, through setters. It draws the edited and dragged states onto a Graphics. It
 * splits a drag into StartDragging, DragMove and FinishDragging, all using image coordinates. It
 * offers hit tests for control points and the body frame, along with constraint and rotation-point
 * updates for the current control point.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    public interface IShapeEditor
    {
        /// <summary>
        ///     正在编辑的控制点，如果不存在则返回null
        /// </summary>
        ControlPoint CurrentControlPoint { get; set; }

        IShape Shape { get; }

        bool InNormalization { get; set; }

        void SetSpaceConverter(IImageSpaceConverter spaceConverter);

        void SetShape(IShape shape);

        void SetShapes(ShapesCollection shapes);

        void SetEditNotifier(IShapeEditNotifier notifier);

        void DrawShapeEdited(Graphics g);

        void DrawShapeDragged(Graphics g);

        void Update();

        void MoveShape(float deltaX, float deltaY);

        /// <summary>
        /// Besides the image position, the drag start also receives a view width and height.
        /// </summary>
        void StartDragging(float xImage, float yImage, float wView, float hView);

        /// <summary>
        /// DragMove also gets the pressed keys and mouse button and returns a bool to the caller.
        /// </summary>
        bool DragMove(Keys keysPressed, MouseButtons btn, float xImage, float yImage);

        void FinishDragging(float xImage, float yImage);

        void Cancel();

        /// <summary>
        ///     图像中的位置xImage和yImage上是否有可移动的控制点，如果有的话选中并返回该控制点
        /// </summary>
        ShapeControlPoint ChooseControlPoint(float xImage, float yImage);

        bool IsPointOnBodyFrame(float xImage, float yImage);

        bool IsCurrentControlPointNormalizable();

        /// <summary>
        /// The constrained position comes back through the two out parameters, leaving the inputs
        /// as they were.
        /// </summary>
        void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew,
                                          out float yImagePosNew);

        void UpdateRotationControlPoint();

        bool HasSameShapes(ShapesCollection shapes);
    }
}
