/*
 * Reads, scales, saves and restores the size of a marker layer's shape so that a drawer can resize
 * and move it in place for one draw. The expected order is BackupData, then ScaleMarker or
 * repositioning, then RestoreFrom with that backup. Scaling and repositioning change the
 * MarkerData and its shape directly, not a copy.
 */
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// 提供与标记线条绘制方式相关的操作数据结构。
    /// </summary>
    public static class MarkerDataHelper
    {
        /// <summary>
        /// 获取标记线条类型时使用图形的高度。
        /// 若发生错误，将返回 0。
        /// </summary>
        /// <param name="data">标记线条数据。</param>
        public static double GetMarkerHeight(MarkerData data)
        {
            double ret = 0;
            IShape shape = data == null ? null : data.Shape;

            if (shape != null)
            {
                // The body box height is used when the shape has one; otherwise the extent height
                // is used. A null marker or shape gives 0.
                ret = shape.HasBodyBox ? shape.BodyBox.Height : shape.Extent.Height;
            }

            return ret;
        }

        /// <summary>
        /// 缩放标记线条数据中的尺寸信息。
        /// </summary>
        /// <param name="data">标记线条数据。</param>
        /// <param name="factor">缩放因子。</param>
        public static void ScaleMarker(MarkerData data, double factor)
        {
            // A factor of 0 is accepted and shrinks everything to 0, while a negative factor
            // leaves the marker unchanged. For example, offset 4 and spacing 10 scaled by 0.5
            // become 2 and 5.
            if (data != null && factor >= 0)
            {
                data.Offset *= factor;
                data.Spacing *= factor;

                ScaleShape(data.Shape, factor);
            }
        }

        /// <summary>
        /// 备份标记线条中的信息，以便在记下的时机恢复备份数据。
        /// </summary>
        /// <param name="data">标记线条数据。</param>
        public static MarkerDataBackup BackupData(MarkerData data)
        {
            MarkerDataBackup ret = null;
            if (data != null)
            {
                ret = new MarkerDataBackup();
                ret.Offset = data.Offset;
                ret.Spacing = data.Spacing;

                IShape s = data.Shape;
                if (s != null)
                {
                    ret.Rotation = s.Rotation;
                    // Both the original body box and the center are kept, because RestoreFrom
                    // resets the box first and then moves it back to this center.
                    ret.BodyBox = UtilShape.GetShapeOriginalBodyBox(s);
                    ret.Center = s.Center;
                    ret.OutlineThickness = s.StyleSettings.LineSettings.Thickness;
                }
            }

            return ret;
        }

        /// <summary>
        /// 恢复备份到标记线条中的信息。
        /// </summary>
        /// <param name="data">标记线条数据。</param>
        /// <param name="backup">备份数据。</param>
        public static void RestoreFrom(MarkerData data, MarkerDataBackup backup)
        {
            if (data != null && backup != null)
            {
                data.Offset = backup.Offset;
                data.Spacing = backup.Spacing;

                IShape s = data.Shape;
                if (s != null)
                {
                    s.Rotation = backup.Rotation;

                    UtilShape.SetShapeBodyBox(s, backup.BodyBox);

                    s.StyleSettings.LineSettings.Thickness = backup.OutlineThickness;
                    // Centering must come after the body box is reset, or the reset box would move
                    // the shape away from the saved center.
                    ShapeHelper.CenterShapeAt(s, backup.Center.X, backup.Center.Y);
                }
            }
        }

        public static bool AssignMarkerShape(MarkerData marker, IShape shape)
        {
            if (marker == null || shape == null)
            {
                return false;
            }

            // A shape rejected by ShapeTraverseHelper.CanBeMarker leaves the marker unchanged and
            // returns false.
            if (!ShapeTraverseHelper.CanBeMarker(shape))
            {
                return false;
            }

            marker.AssignShape(shape);
            return true;
        }

        private static void ScaleShape(IShape shape, double factor)
        {
            if (shape != null)
            {
                RectangleF rcBody = shape.HasBodyBox ? shape.BodyBox : shape.Extent;
                // A shape with no height is left unchanged.
                if (rcBody.Height <= 0)
                {
                    return;
                }

                // The new box is placed at the origin with both sides scaled, so drawers must
                // recenter it. For example, a 20 x 10 box with factor 2 becomes 40 x 20, and the
                // outline thickness is scaled by the same factor.
                RectangleF newBodyBox = new RectangleF(0, 0, (float)(rcBody.Width * factor), (float)(rcBody.Height * factor));
                UtilShape.SetShapeBodyBox(shape, newBodyBox);
                shape.StyleSettings.LineSettings.Thickness *= factor;
            }
        }
    }
}
