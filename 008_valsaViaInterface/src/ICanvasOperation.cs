using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// Draw paints in view coordinates; Cancel aborts the operation in progress.
    /// </summary>
    public interface ICanvasOperation
    {
        Cursor GetSuggestedCursor();
        /// <summary>
        /// View-based Draw
        /// </summary>
        void Draw(Graphics g);

        bool Enabled { get; set; }

        /// <summary>
        /// Cancel some activities
        /// </summary>
        void Cancel();
    }
}
