/*
 * Draws a polygon whose area becomes a highlighter on the image. Points snap to whole pixels and
 * to the grid or guides, and each segment is held horizontal or vertical relative to the previous
 * fixed vertex; every click adds a vertex plus a trailing copy that follows the mouse. On finish
 * the outline is cleaned, its last vertex is aligned with the first, and the points are copied
 * into _shapeReal, which is rendered into the background image while the preview is hidden. The
 * optional settings dialog then decides between committing _shapeReal and cancelling with the
 * background restored.
 */
namespace valsaVia.Editor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class PolygonHighlighterCreator : PolygonCreator, IHighlighterProvider
    {
        #region Fields

        /// <summary>
        /// The highlighter that is actually committed; _shape is only the drawing preview. It is
        /// created at the first finish and reused afterwards.
        /// </summary>
        private ShapePolygonHighlighter _shapeReal;

        private IConfigShapeProperties _configShapeProperties;

        /// <summary>
        /// Cleared while _shapeReal is rendered into the background, so the preview outline is not
        /// drawn over it.
        /// </summary>
        private bool _shouldShowShape = true;

        #endregion

        #region Create and Dispose

        public PolygonHighlighterCreator(IConfigShapeProperties configShapeProperties)
            : base()
        {
            _configShapeProperties = configShapeProperties;
        }

        /// <summary>
        /// Disposes both the preview and the highlighter, whichever exist.
        /// </summary>
        public override void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }

            if (_shapeReal != null)
            {
                _shapeReal.Dispose();
                _shapeReal = null;
            }
        }
        #endregion

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePolygon();
                // The preview uses the highlight drawing style rather than the default shape
                // settings.
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }
        }

        public override void DrawObject(Graphics g)
        {
            if (_shouldShowShape)
            {
                base.DrawObject(g);
            }
        }

        protected override void MoveLastPointTo(float xImage, float yImage)
        {
            // The trailing copy added by AddPointToShape is the point that tracks the mouse.
            int indLastPoint = ((ShapePolygon)_shape).PointCount - 1;

            // Rounds to the nearest whole pixel for non-negative coordinates, e.g. 12.5 becomes 13
            // and 12.49 becomes 12.
            xImage = (int)(xImage + 0.5f);
            yImage = (int)(yImage + 0.5f);

            ((ShapePolygon)_shape).MovePointTo(indLastPoint, xImage, yImage);
        }

        protected override void AddPointToShape(PointF pt)
        {
            // The rounded point is added twice: the first copy is the fixed vertex, and the second
            // is the trailing point that MoveLastPointTo drags.
            pt = Point.Round(pt);

            ((ShapePolygon)_shape).AddPoint(pt);
            ((ShapePolygon)_shape).AddPoint(pt);
        }

        // 这个函数之所以ref，是因为要归一化：用户可以在水平或垂直方向移动，而不能斜线移动。
        protected override void ConstrainMovement(ref float xImage, ref float yImage)
        {
            // Grid or guide snapping happens first, and the horizontal/vertical constraint is
            // applied to the snapped position.
            ConstrainMovementOnGridGuide(ref xImage, ref yImage);
            NormalizeMove(ref xImage, ref yImage);
        }

        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            ShapeLine shape = _shape as ShapeLine;
            if (shape == null)
            {
                return;
            }

            // With zero or one point there is no fixed vertex to align against, so the point
            // passes through unchanged.
            int indLastPoint = shape.PointCount - 1;
            if (indLastPoint <= 0)
            {
                return;
            }

            // 需要与上一个点归一化,因为最后一个重复点的存在，所以按这个位置取值。
            PointF ptLast = shape.GetPoint(indLastPoint - 1);

            // 不能移动到边上
            UtilEdit.ConstrainHorizontalVertialLine(ptLast.X, ptLast.Y, ref xImage, ref yImage);
        }

        public override void FinishOperation()
        {
            if (IsEditing)
            {
                // Remove redundant points.
                this.RemoveRedundantVertices();

                // Fix last point
                this.UpdateLastPoint();

                // Default highlight settings are applied only when the highlighter is first
                // created; later sessions keep the earlier settings.
                if (_shapeReal == null)
                {
                    _shapeReal = new ShapePolygonHighlighter();
                    EditorHelper.ConfigDefaultHighlightSettings(_shapeReal.HighlightSettings);
                }

                // Must follow UpdateLastPoint, so the highlighter receives the corrected closing
                // vertex.
                _shapeReal.SetData(((ShapePolygon)_shape).Points);

                // 最终更新整个背景图!
                this.UpdateBackgroundImage();

                // 弹出框框
                if (this.AskForShapeSettings())
                {
                    FinishCreatingGraphic(_shapeReal, null);
                }
                else
                {
                    this.Cancel();
                    // Clearing the modifier removes the highlighter from the background image.
                    _picBox.UpdateImageWithModifier(null);
                }

                // Re-enables preview drawing after either outcome.
                _shouldShowShape = true;
            }
        }

        private bool AskForShapeSettings()
        {
            bool okPressed = false;

            // The dialog appears only when PopupHighlightSettings is on; otherwise the current
            // settings are accepted as they are.
            if (SystemEnv.GetInstance().EditSettings.HighlightSettings.PopupHighlightSettings)
            {
                // The dialog edits a copy, so cancelling leaves the settings of _shapeReal
                // unchanged.
                HighlightSettings settings = new HighlightSettings();
                settings.CopyFrom(_shapeReal.HighlightSettings);

                // Passes this as the IHighlighterProvider, exposing GetHighlightSettings and
                // UpdateHighlightSettings to the configuration call.
                if (_configShapeProperties.ConfigHighlighter(settings, this))
                {
                    _shapeReal.HighlightSettings.CopyFrom(settings);
                    okPressed = true;
                }
            }
            else
            {
                okPressed = true;
            }

            return okPressed;
        }

        private void UpdateBackgroundImage()
        {
            _shouldShowShape = false;
            _picBox.UpdateImageWithModifier(_shapeReal);
        }

        /// <summary>
        /// Moves the last vertex so that the closing edge back to the first vertex is horizontal or
        /// vertical.
        /// </summary>
        private void UpdateLastPoint()
        {
            ShapePolygon shape = _shape as ShapePolygon;

            List<PointF> ls = shape.Points;
            if (ls == null || ls.Count <= 2)
            {
                // 1 个点无需处理，2个点无需处理
                return;
            }

            PointF pt0 = ls[0];
            PointF pt1 = ls[1];
            PointF ptLast = ls[ls.Count - 1];

            if (ptLast.X == pt0.X || ptLast.Y == pt0.Y)
            {
                // 已经对齐，无需处理
                return;
            }

            PointF ptNew = DetermineLastPoint(pt0, pt1, ptLast);
            shape.SetPoint(ls.Count - 1, ptNew);
        }

        /// <summary>
        /// Every branch copies one coordinate from pt0, so the result lies on a horizontal or
        /// vertical line through the first vertex. The direction of the first edge pt0→pt1, and
        /// whether ptLast falls within its span, decide which coordinate. With pt0 (0,0), pt1
        /// (0,10) and ptLast (5,4) in range, the result is (5,0).
        /// </summary>
        private PointF DetermineLastPoint(PointF pt0, PointF pt1, PointF ptLast)
        {
            float x;
            float y;

            if (pt0.X == pt1.X)
            {
                if (UtilValueRange.IsInRange(ptLast.Y, pt0.Y, pt1.Y))
                {
                    x = ptLast.X;
                    y = pt0.Y;
                }
                else
                {
                    x = pt0.X;
                    y = ptLast.Y;
                }
            }
            else
            {
                // The first edge is not vertical, so the same choice is made along X: pt0 (0,0),
                // pt1 (10,0) and ptLast (4,7) in range give (0,7).
                if (UtilValueRange.IsInRange(ptLast.X, pt0.X, pt1.X))
                {
                    x = pt0.X;
                    y = ptLast.Y;
                }
                else
                {
                    x = ptLast.X;
                    y = pt0.Y;
                }
            }

            return new PointF(x, y);
        }

        #region IHighlighterProvider Members

        /// <summary>
        /// Needs _shapeReal, which FinishOperation creates before the dialog that receives this
        /// provider. A null highlightColor skips the color copy, but invertColors is still
        /// reported.
        /// </summary>
        public void GetHighlightSettings(SimpleColor highlightColor, out bool invertColors)
        {
            highlightColor?.CopyFrom(_shapeReal.HighlightSettings.HighlightColor);
            invertColors = _shapeReal.HighlightSettings.InvertColors;
        }

        /// <summary>
        /// Applies the values and re-renders the background with _shapeReal straight away, so the
        /// change shows at once.
        /// </summary>
        public void UpdateHighlightSettings(SimpleColor highlightColor, bool invertColors)
        {
            _shapeReal.HighlightSettings.HighlightColor.CopyFrom(highlightColor);
            _shapeReal.HighlightSettings.InvertColors = invertColors;

            _picBox.UpdateImageWithModifier(_shapeReal);
        }
        #endregion
    }
}
