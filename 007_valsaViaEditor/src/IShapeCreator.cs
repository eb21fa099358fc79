using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// A creator of one shape type, driven by ShapeCreateController with the picture box's input.
    /// </summary>
    public interface IShapeCreator
    {
        /// <summary>
        /// True while a shape is being drawn.
        /// </summary>
        bool IsEditing { get; }

        /// <summary>
        /// True once the shape has been handed to the document.
        /// </summary>
        bool IsDone { get; }

        /// <summary>
        /// The shape being drawn, or null.
        /// </summary>
        IShape Shape { get; }

        bool CanDeleteObjectsDuringCreation { get; }

        void OnMouseDown(object sender, MouseEventArgs e);

        void OnMouseMove(object sender, MouseEventArgs e);

        void OnMouseUp(object sender, MouseEventArgs e);

        void OnMouseDoubleClick(object sender, MouseEventArgs e);

        void OnKeyDown(object sender, KeyEventArgs e);

        void OnKeyUp(object sender, KeyEventArgs e);

        /// <summary>
        /// Draws the shape being drawn.
        /// </summary>
        void DrawObject(Graphics g);

        /// <summary>
        /// Drops the shape being drawn.
        /// </summary>
        void ReleaseResource();

        void Cancel();
    }
}
