/*
 * Zooms an image viewer so that it frames the shapes currently selected in an edit controller.
 * ZoomToSelection first checks for null arguments, positive view and image sizes, and a non-empty
 * selection. It then unions the selected shapes' extents through CalcShapesExtent, scales that box
 * by 1.6, and fits it to the view's aspect ratio. The zoom-in is capped before the extent is
 * passed to ZoomToImageExtents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    static class ZoomHelper
    {
        #region Member variables

        /// <summary>
        /// Upper limit for the ratio of view width to extent width. A smaller extent is widened so
        /// that this factor is not exceeded.
        /// </summary>
        private const double MaxZoomFactor = 5.0;
        /// <summary>
        /// Added to the view width when the target aspect ratio is computed.
        /// </summary>
        private const double Margin = 30;

        #endregion

        #region Public functions

        /// <summary>
        /// Zooms to the selected shapes.
        /// </summary>
        /// <param name="imageViewer">The image viewer.</param>
        /// <param name="imageSpaceConverter">The image space converter.</param>
        /// <param name="editController">The edit controller.</param>
        /// <returns>If the operation succeeds, true is returned; otherwise false will be returned.</returns>
        public static bool ZoomToSelection(IImageViewer imageViewer, IImageSpaceConverter imageSpaceConverter, IEditController editController)
        {
            if (imageViewer == null || editController == null || imageSpaceConverter == null)
            {
                return false;
            }

            int viewW, viewH;
            imageSpaceConverter.GetViewSize(out viewW, out viewH);
            if (viewW <= 0 || viewH <= 0)
            {
                return false;
            }
            if (imageSpaceConverter.ImageWidth <= 0 || imageSpaceConverter.ImageHeight <= 0)
            {
                return false;
            }

            // Gets the selected shapes extent
            List<IShape> shapes = editController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0)
            {
                return false;
            }
            // The selection was checked above to be non-empty, so the union has at least one shape
            // to start from.
            RectangleF extent = CalcShapesExtent(shapes);
            // Scaled by 1.6 with UtilGraphic.ZoomRectangleF to leave room around the selection. A
            // degenerate result is rejected below.
            extent = UtilGraphic.ZoomRectangleF(extent, 1.6);
            if (extent.Width <= 0 || extent.Height <= 0)
            {
                return false;
            }

            // Calculates the zoom factor
            double ratio = (viewH + 0.0) / (viewW + Margin);
            UtilGraphic.EnlargeRectangleWithRatio(ref extent, ratio);
            // For example, a view 800 wide and an extent 100 wide give a factor of 8, which is
            // above 5. The extent is then scaled by 8 / 5 = 1.6, and at a width of 160 the factor
            // becomes 5.
            double factor = viewW / extent.Width;
            if (factor > MaxZoomFactor)
            {
                extent = UtilGraphic.ZoomRectangleF(extent, factor / MaxZoomFactor);
            }

            imageViewer.ZoomToImageExtents(extent, true);
            return true;
        }

        #endregion

        #region Utilities

        private static RectangleF CalcShapesExtent(List<IShape> shapes)
        {
            int count = shapes.Count;
            // The running union starts from the first shape's extent. Callers must pass a list
            // with at least one shape.
            RectangleF ext = shapes[0].Extent;
            for (int i = 1; i < count; i++)
            {
                ext = RectangleF.Union(ext, shapes[i].Extent);
            }
            return ext;
        }

        #endregion
    }
}
