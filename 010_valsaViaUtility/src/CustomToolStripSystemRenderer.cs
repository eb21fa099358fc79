using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// CustomToolStripSystemRenderer derived from ToolStripSystemRenderer
    /// </summary>
    public class CustomToolStripSystemRenderer : ToolStripSystemRenderer
    {
        #region CustomToolStripSystemRenderer
        /// <summary>
        /// Everything except the border is painted by ToolStripSystemRenderer, so toolbars keep the
        /// system look without an outline.
        /// </summary>
        public CustomToolStripSystemRenderer()
            : base()
        {
        }

        #endregion

        #region Painting

        /// <summary>
        /// Suppresses the toolstrip border by drawing nothing.
        /// </summary>
        /// <param name="e">Toolstrip render aguments</param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
        #endregion
    }
}
