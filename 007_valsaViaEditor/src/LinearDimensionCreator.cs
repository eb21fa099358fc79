/*
 * Creates a linear dimension in three left clicks. The first click sets the start point; mouse
 * moves then drag the end point and, when auto text is on, relabel it with the scaled distance.
 * The second click fixes the end, after which moves shift the dimension line parallel to the
 * measured segment toward the cursor and lengthen the witness lines on that side. The third click
 * asks for the label text, finishing on OK and cancelling the whole shape otherwise. _ptStart and
 * _ptEnd keep the measured points while the shape's own StartAt and EndAt are replaced by the
 * shifted ones.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class LinearDimensionCreator : ShapeCreator
    {
        /// <summary>
        /// Witness line length used on the side away from the cursor, and added to the offset on
        /// the side toward it.
        /// </summary>
        private double DefaultWitnessLineLength = 8;

        /// <summary>
        /// False while the end point still follows the mouse, true once the second click has fixed
        /// it.
        /// </summary>
        private bool _endPointCreated;
        private PointF _ptEnd;

        private PointF _ptStart;
        private EditSettings _editSettings;
        private ImageLengthScaleInfo _scaleInfo;
        private LengthUnitSettings _lengthUnitSettings;

        private ISpecialCharSymbolSettings _specialCharSettings;

        public LinearDimensionCreator(ISpecialCharSymbolSettings specialCharSettings, EditSettings editSettings, LengthUnitSettings lengthUnitSettings, ImageLengthScaleInfo scaleInfo)
        {
            _specialCharSettings = specialCharSettings;
            _editSettings = editSettings;
            _scaleInfo = scaleInfo;
            _lengthUnitSettings = lengthUnitSettings;
        }

        private void InitDefaultSettings()
        {
        }

        #region Overriden events handling

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cursor);

            if (!IsEditing)
                return;

            if (_endPointCreated)
            {
                AdjustDimensionLine(e.X, e.Y);
            }
            else
            {
                SetEndPoint(e.X, e.Y);
                if (ShouldAutoUpdateLinearDimensionText)
                    AutoSetDimensionText();
            }

            Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            int x = e.X;
            int y = e.Y;
            int n = e.Clicks;
            // Only single clicks count; the extra press of a double-click is ignored, so it cannot
            // skip a step.
            if (n != 1)
                return;

            if (!IsEditing)
            {
                StartEdit(x, y);
            }
            else
            {
                // On the third click, dismissing the dialog discards the whole dimension, not only
                // the text.
                if (_endPointCreated)
                {
                    // Ask user for linear dimension.
                    if (AskForDimensionText())
                        FinishCreatingGraphic(_shape);
                    else
                        Cancel();
                }
                else
                {
                    SetEndPoint(x, y);
                    _endPointCreated = true;
                }
            }
        }

        #endregion

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeLinearDimension();
                SetDefaultSettingsForShape();

                ((ShapeLinearDimension) _shape).WitnessLine.KeepSame = false;
            }
        }

        /// <summary>
        /// Shift normalizes the angle only while the end point is being placed; after that the
        /// cursor sets an offset, not a direction.
        /// </summary>
        protected override bool IsInNormalization()
        {
            return UtilKeyboard.IsShiftKeyPressed() && !_endPointCreated;
        }

        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            if (!_endPointCreated)
            {
                PointF pt = ((ShapeLinearDimension) _shape).StartAt;

                // Adjusts the image point relative to the start point through RotationNormalizer,
                // so the measured line is normalized in angle around its start.
                RotationNormalizer.GetInstance().NormalizeRotation(pt.X, pt.Y, ref xImage, ref yImage);
            }
        }

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;
            _endPointCreated = false;

            CheckShapeObject();

            SetStartPoint(xView, yView);
        }

        private void SetStartPoint(float xView, float yView)
        {
            PointF pt;

            float xImage;
            float yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);

            pt = new PointF(xImage, yImage);

            ((ShapeLinearDimension) _shape).StartAt = pt;
            _ptStart = pt;
        }

        private void SetEndPoint(float xView, float yView)
        {
            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);
            ConstrainMovement(ref x, ref y);

            PointF pt = new PointF(x, y);

            ((ShapeLinearDimension) _shape).EndAt = pt;
            _ptEnd = pt;
        }

        private bool AskForDimensionText()
        {
            bool bOK = false;
            ShapeLinearDimension shape = (ShapeLinearDimension) _shape;

            // The text is refreshed from the current points just before the dialog, so the dialog
            // opens with the computed value.
            if (ShouldAutoUpdateLinearDimensionText)
                AutoSetDimensionText();

            using (FormDimensionText formDimText = new FormDimensionText())
            {
                formDimText.Init(_specialCharSettings);
                formDimText.DimensionText = shape.LineLabel.Text;
                if (formDimText.ShowDialog() == DialogResult.OK)
                {
                    shape.LineLabel.Text = formDimText.DimensionText;
                    shape.LineLabel.RightToLeft = formDimText.TextRightToLeft;
                    bOK = true;
                }
            }

            return bOK;
        }

        private void AdjustDimensionLine(int xMouse, int yMouse)
        {
            PointF ptMouse;
            ShapeLinearDimension shape = _shape as ShapeLinearDimension;

            FromViewToImage(xMouse, yMouse, out ptMouse);

            // dist is the perpendicular distance of the cursor from the original measured line and
            // becomes the offset of the shifted line.
            double dist = UtilVector2D.DistToLine(_ptStart, _ptEnd, ptMouse);

            PointF ptStartNew = _ptStart;
            PointF ptEndNew = _ptEnd;

            // Example: with the cursor 20 units to the left, the line shifts 20 to the left, both
            // right-side witness lines become 28 and both left ones stay 8; with the cursor to the
            // right the sides swap.
            double d = dist + DefaultWitnessLineLength;

            // All four are reset first, so a move that crosses to the other side does not keep the
            // old long witness lines.
            shape.WitnessLine.StartLeft = DefaultWitnessLineLength;
            shape.WitnessLine.StartRight = DefaultWitnessLineLength;
            shape.WitnessLine.EndLeft = DefaultWitnessLineLength;
            shape.WitnessLine.EndRight = DefaultWitnessLineLength;

            switch (UtilGraphic.DeterminePointOnLineSide(_ptStart, _ptEnd, ptMouse))
            {
                case PointLinePosition.LineLeft:
                    UtilGraphic.TransferLineInParallel(_ptStart, _ptEnd, dist, true, out ptStartNew, out ptEndNew);

                    shape.WitnessLine.StartRight = d;
                    shape.WitnessLine.EndRight = d;

                    break;

                case PointLinePosition.LineRight:
                    UtilGraphic.TransferLineInParallel(_ptStart, _ptEnd, dist, false, out ptStartNew, out ptEndNew);

                    shape.WitnessLine.StartLeft = d;
                    shape.WitnessLine.EndLeft = d;
                    break;

                // With the cursor on the line, the line is not shifted and all witness lines keep
                // the default length.
                default: // LineOncurve:
                    // Do nothing...
                    break;
            }

            shape.StartAt = ptStartNew;
            shape.EndAt = ptEndNew;
        }

        private void AutoSetDimensionText()
        {
            ShapeLinearDimension shape = _shape as ShapeLinearDimension;
            PointF pt1 = shape.StartAt;
            PointF pt2 = shape.EndAt;
            // Converts the pixel distance to real units: 100 pixels at 0.5 units per pixel gives
            // 50, formatted in the scale's unit.
            double realDist = UtilGraphic.CalcDistance(pt1.X, pt1.Y, pt2.X, pt2.Y);

            realDist *= _scaleInfo.UnitsPerPixel;
            shape.LineLabel.Text = UnitValueDisplayer.ConstructDistanceText(realDist, _lengthUnitSettings,
                _scaleInfo.UnitID);
        }

        private bool ShouldAutoUpdateLinearDimensionText
        {
            // Auto text needs both the edit setting and an enabled image scale.
            get { return _editSettings.AutoLinearDimensionWithSpatialDistance && _scaleInfo.Enabled; }
        }
    }
}
