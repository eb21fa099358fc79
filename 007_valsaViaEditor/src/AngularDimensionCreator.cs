/*
 * Builds an angular dimension from three left clicks: the vertex, then a point on the first arm,
 * then a point on the second arm, with mouse moves previewing whichever point is pending. _status
 * drives the sequence. Every point is converted from view to image coordinates and passed through
 * ConstrainMovement before it is stored in _ptCenter, _ptStart or _ptEnd. Each change pushes the
 * three points into the ShapeAngularDimension through UpdateShapeData, which also refreshes its
 * text. After the third click a settings dialog receives this creator as the
 * IAngularDimensionProvider; OK commits the shape and anything else cancels it.
 */
using System.Windows.Forms;

namespace valsaVia.Editor
{
    using System.Drawing;

    using valsaVia.Document;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class AngularDimensionCreator : ShapeCreator, IAngularDimensionProvider
    {
        #region status

        /// <summary>
        /// Unknown and Done are both terminal here; a new creator starts at WillCreateCenterPoint
        /// (the field's initial value), so each dimension is drawn by a fresh creator.
        /// </summary>
        private enum CreateAngularDimensionStatus
        {
            Unknown,

            WillCreateStartPoint,

            WillCreateEndPoint,

            /// <summary>
            /// Listed fourth but used first: the _status initializer selects it, and the first
            /// click moves on to WillCreateStartPoint.
            /// </summary>
            WillCreateCenterPoint,

            Done
        }

        #endregion

        #region fields

        /// <summary>
        /// The vertex the angle is measured at; NormalizeMove also pivots on it.
        /// </summary>
        private PointF _ptCenter;

        /// <summary>
        /// _ptStart and _ptEnd lie on the first and second arms; until their own click they equal
        /// the previously placed point, so the preview never stretches to a point that has not been
        /// chosen.
        /// </summary>
        private PointF _ptStart;

        private PointF _ptEnd;

        private ISpecialCharSymbolSettings _specialCharSettings;

        private CreateAngularDimensionStatus _status = CreateAngularDimensionStatus.WillCreateCenterPoint;

        private IConfigShapeProperties _configShapeProperties;

        #endregion

        #region ctor

        public AngularDimensionCreator(ISpecialCharSymbolSettings specialCharSettings, IConfigShapeProperties configShapeProperties)
        {
            _specialCharSettings = specialCharSettings;
            _configShapeProperties = configShapeProperties;
        }

        #endregion

        #region Init operation

        private void InitDefaultSettings()
        {
        }

        #endregion

        #region events

        /// <summary>
        /// The cursor is reset to a cross on every move, even before the first click, while the
        /// preview only runs once the vertex exists.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor newCursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            this.SetCursor(newCursor);

            int xView = e.X;
            int yView = e.Y;

            switch (_status)
            {
                case CreateAngularDimensionStatus.WillCreateStartPoint:
                    // 开始点预览
                    SetStartPointData(xView, yView);

                    // 显示出来。
                    Refresh();
                    break;

                case CreateAngularDimensionStatus.WillCreateEndPoint:
                    // 线的终点预览
                    SetEndPointData(xView, yView);

                    // 显示出来。
                    Refresh();
                    break;

                // WillCreateCenterPoint, Done and Unknown ignore movement: either nothing is
                // placed yet, or the shape has already been finished or cancelled.
                default:
                    // 什么都不做。
                    break;
            }
        }

        /// <summary>
        /// Each accepted click fixes the pending point and advances _status; the third click ends
        /// the session whether the dialog is accepted or not.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // 只能处理click, 不能处理 double-click
            if (e.Clicks != 1)
            {
                return;
            }

            int xView = e.X;
            int yView = e.Y;

            switch (_status)
            {
                // No shape exists before this click; StartEdit creates it.
                case CreateAngularDimensionStatus.WillCreateCenterPoint:
                    {
                        // 记录开始点
                        StartEdit(xView, yView);

                        // in the first click of the mouse, 
                        // the shape's starting point and the mouse point are the same.
                        _status = CreateAngularDimensionStatus.WillCreateStartPoint;
                    }

                    break;

                case CreateAngularDimensionStatus.WillCreateStartPoint:
                    {
                        SetStartPointData(xView, yView);
                        _status = CreateAngularDimensionStatus.WillCreateEndPoint;
                    }

                    break;

                case CreateAngularDimensionStatus.WillCreateEndPoint:
                    {
                        // The end point is recomputed from the click itself, so the final position
                        // matches the click even if no mouse move preceded it.
                        SetEndPointData(xView, yView);

                        // ask shape settings
                        if (this.AskForShapeSettings())
                        {
                            FinishCreatingGraphic(_shape, null);
                            _status = CreateAngularDimensionStatus.Done;
                        }
                        else
                        {
                            // Cancel discards the shape, and Unknown stops later clicks from
                            // restarting the sequence on this instance.
                            this.Cancel();
                            _status = CreateAngularDimensionStatus.Unknown;
                        }
                    }

                    break;

                default:
                    // 什么都不做。
                    break;
            }
        }

        /// <summary>
        /// Reached on the first click through StartEdit; later calls keep the existing shape. Both
        /// arrowheads are copied from one triangle template, so they match.
        /// </summary>
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeAngularDimension();
                SetDefaultSettingsForShape();

                LineArrowHead arrowHead = LineArrowHeadsProvider.GetInstance().CreateArrow_Triangle();
                _shape.StyleSettings.LineSettings.StartArrow.CopyFrom(arrowHead);
                _shape.StyleSettings.LineSettings.EndArrow.CopyFrom(arrowHead);
            }
        }

        /// <summary>
        /// Holding Shift enables normalization only while an arm point is being placed; the vertex
        /// is never normalized.
        /// </summary>
        protected override bool IsInNormalization()
        {
            bool inNormalization = false;

            switch (_status)
            {
                case CreateAngularDimensionStatus.WillCreateStartPoint:
                case CreateAngularDimensionStatus.WillCreateEndPoint:
                    inNormalization = UtilKeyboard.IsShiftKeyPressed();
                    break;
                default:
                    break;
            }

            return inNormalization;
        }

        /// <summary>
        /// Pivots on _ptCenter, so the arm point is normalized relative to the vertex rather than
        /// to the image origin.
        /// </summary>
        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            switch (_status)
            {
                case CreateAngularDimensionStatus.WillCreateStartPoint:
                case CreateAngularDimensionStatus.WillCreateEndPoint:
                    RotationNormalizer.GetInstance().NormalizeRotation(_ptCenter.X, _ptCenter.Y, ref xImage, ref yImage);
                    break;

                default:
                    // do nothing
                    break;
            }
        }
        #endregion

        #region Private method

        /// <summary>
        /// The shape must exist before SetCenterPointData, because UpdateShapeData casts _shape and
        /// calls into it.
        /// </summary>
        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;

            CheckShapeObject();

            SetCenterPointData(xView, yView);
        }

        private void SetCenterPointData(float xView, float yView)
        {
            float xImage;
            float yImage;
            this.FromViewToImage(xView, yView, out xImage, out yImage);

            this.ConstrainMovement(ref xImage, ref yImage);

            PointF ptCenter = new PointF(xImage, yImage);
            // All three points start at the vertex, giving a zero-length angle until the arms are
            // placed.
            _ptCenter = ptCenter;
            _ptStart = ptCenter;
            _ptEnd = ptCenter;

            UpdateShapeData();
        }

        private void SetStartPointData(float xView, float yView)
        {
            float xImage;
            float yImage;
            this.FromViewToImage(xView, yView, out xImage, out yImage);

            this.ConstrainMovement(ref xImage, ref yImage);

            PointF ptStart = new PointF(xImage, yImage);
            _ptStart = ptStart;

            // 保持第二个点与第一个点的位置相同
            _ptEnd = ptStart;

            UpdateShapeData();
        }

        private void SetEndPointData(float xView, float yView)
        {
            float xImage;
            float yImage;
            this.FromViewToImage(xView, yView, out xImage, out yImage);

            this.ConstrainMovement(ref xImage, ref yImage);

            PointF ptEnd = new PointF(xImage, yImage);
            _ptEnd = ptEnd;

            // Runs after _ptEnd is stored and before UpdateShapeData: with KeepSameLength it can
            // rewrite _ptStart from the vertex and the new end, and the shape must receive that
            // adjusted start.
            this.CheckSameSizeForFirstExtensionLine();

            UpdateShapeData();
        }

        private bool AskForShapeSettings()
        {
            bool okPressed = false;

            ShapeAngularDimension contextShape = _shape as ShapeAngularDimension;
            // The dialog edits a copy, so a cancelled dialog leaves the shape's settings
            // untouched.
            AngularDimensionSettings settings = new AngularDimensionSettings();
            settings.CopyFrom(contextShape.AngularDimensionSettings);
            // Passing this exposes GetSweepAngle and UpdateAngle to the configuration call.
            if (_configShapeProperties.ConfigAngularDimension(settings, this))
            {
                contextShape.AngularDimensionSettings.CopyFrom(settings);

                // 因为CopyFrom函数中没有赋值_specialCharSettings
                contextShape.UpdateTransientData();

                okPressed = true;
            }

            return okPressed;
        }

        /// <summary>
        /// Acts only when KeepSameLength is set; otherwise _ptStart stays where the second click
        /// put it.
        /// </summary>
        private void CheckSameSizeForFirstExtensionLine()
        {
            ShapeAngularDimension contextShape = _shape as ShapeAngularDimension;

            if (contextShape.AngularDimensionSettings.ExtensionLine.KeepSameLength)
            {
                ShapeAngularDimension.KeepSameSizeForExtensionLine(_ptCenter, _ptEnd, ref _ptStart);
            }
        }

        private void UpdateShapeData()
        {
            ShapeAngularDimension shape = _shape as ShapeAngularDimension;

            // 计算扩展线并自动更新文字
            shape.SetExtensionLines(_ptCenter, _ptStart, _ptEnd);
            ShapeAngularDimension.AutoUpdateText(shape);

            // With MeasureAngularDimensionLessThan180 on, a sweep such as 270 triggers
            // SwapAngle(true); a sweep of exactly 180 does not, since the test is strictly
            // greater.
            if (shape.SweepAngle > 180 && _editSettings.MeasureAngularDimensionLessThan180)
            {
                shape.SwapAngle(true);
            }
        }

        #endregion

        #region IAngularDimensionProvider Members

        /// <summary>
        /// Gets the angle of the angular dimension.
        /// </summary>
        /// <returns>Return the angle that the user chose.</returns>
        public double GetSweepAngle()
        {
            // Reads the shape created on the first click.
            return ShapeAngularDimension.GetSweepAngle(_shape as ShapeAngularDimension);
        }

        /// <summary>
        /// Updates the angle for the angular dimension.
        /// </summary>
        /// <param name="isClockWise">The direction of the sweep angle</param>
        public void UpdateAngle(bool isClockWise)
        {
            ShapeAngularDimension shape = _shape as ShapeAngularDimension;

            // The direction is stored and transient data is rebuilt before AutoUpdateText, so the
            // regenerated text reflects the new direction.
            shape.AngularDimensionSettings.IsClockWise = isClockWise;

            shape.UpdateTransientData();

            // 向外更新Result and Text
            ShapeAngularDimension.AutoUpdateText(shape);
        }

        #endregion
    }
}
