/*
 * Creates a leader line by three single left clicks: first the point the arrow points to, then a
 * mid point, then the start point. A status field drives these steps; OnMouseMove drags the
 * pending point and refreshes. Each setter converts view coordinates to image coordinates and
 * calls UpdateShapeData. That method forces the segment from the mid point to the start point to
 * be horizontal or vertical and stores a direction and a length on the ShapeLeaderLine. After the
 * last click, a settings dialog decides whether the shape is finished or cancelled.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a leader-line shape with an arrow head.
    /// </summary>
    internal class LeaderLineCreator : ShapeCreator
    {
        /// <summary>
        /// _ptPointTo is the first click, _ptMid the second and _ptStart the third. Before their
        /// own click, the later points trail the earlier ones.
        /// </summary>
        PointF _ptStart;
        PointF _ptMid;
        PointF _ptPointTo;

        /// <summary>
        /// Stored by the constructor and not read in the members shown.
        /// </summary>
        private ISpecialCharSymbolSettings _specialCharSettings;

        /// <summary>
        /// The first click is handled only when this holds WillCreatePointTo. It is Done after
        /// success and Unknown after a cancelled dialog, and in either state mouse events match no
        /// case.
        /// </summary>
        CreateLeaderLineStatus _status;
        /// <summary>
        /// Supplies the leader-line settings dialog used in AskForShapeSettngs.
        /// </summary>
        IConfigShapeProperties _configShapeProperties;

        public LeaderLineCreator(ISpecialCharSymbolSettings specialCharSettings, IConfigShapeProperties configShapeProperties)
        {
            this._specialCharSettings = specialCharSettings;
            this._configShapeProperties = configShapeProperties;
        }

        public override void OnMouseMove(object sender, MouseEventArgs pe)
        {
            // Sets new cursor.
            Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cur);

            int xView = pe.X;
            int yView = pe.Y;

            switch (_status)
            {
                case CreateLeaderLineStatus.WillCreateMidPoint:
                    {
                        SetMidPoint(xView, yView);
                        this.Refresh();
                        break;
                    }
                case CreateLeaderLineStatus.WillCreateStartPoint:
                    {
                        SetStartPoint(xView, yView);
                        this.Refresh();
                        break;
                    }
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs pe)
        {
            #region Error checking.
            if (pe.Button != MouseButtons.Left)
            {
                return;
            }

            // Double-Click event.
            if (pe.Clicks != 1)
            {
                return;
            }
            #endregion // Error checking.

            int xView = pe.X;
            int yView = pe.Y;

            switch (_status)
            {
                case CreateLeaderLineStatus.WillCreatePointTo:
                    {
                        StartEdit(xView, yView);
                        _status = CreateLeaderLineStatus.WillCreateMidPoint;
                        break;
                    }
                case CreateLeaderLineStatus.WillCreateMidPoint:
                    {
                        SetMidPoint(xView, yView);
                        _status = CreateLeaderLineStatus.WillCreateStartPoint;
                        break;
                    }
                // The start point is stored before the dialog opens, so the settings are read from
                // the final geometry.
                case CreateLeaderLineStatus.WillCreateStartPoint:
                    {
                        SetStartPoint(xView, yView);
                        if (AskForShapeSettngs())
                        {
                            FinishCreatingGraphic(_shape);
                            _status = CreateLeaderLineStatus.Done;
                        }
                        else
                        {
                            // A declined dialog discards the shape instead of finishing it.
                            Cancel();
                            _status = CreateLeaderLineStatus.Unknown;
                        }
                        break;
                    }
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeLeaderLine();
                SetDefaultSettingsForShape();
                // Runs after SetDefaultSettingsForShape and passes the line's end-arrow settings
                // to LineArrowHeadsProvider's triangle method.
                LineArrowHeadsProvider.GetInstance().GetArrowData_Tiangle(_shape.StyleSettings.LineSettings.EndArrow);
            }
        }

        /// <summary>
        /// Normalization is requested only while the mid point is being placed, and only while
        /// Shift is held.
        /// </summary>
        protected override bool IsInNormalization()
        {
            bool isInNormalization = false;

            switch (_status)
            {
                case CreateLeaderLineStatus.WillCreateMidPoint:
                    {
                        isInNormalization = UtilKeyboard.IsShiftKeyPressed();
                        break;
                    }
            }

            return isInNormalization;
        }
        
        /// <summary>
        /// While the mid point is placed, its coordinates are adjusted relative to the pointed-to
        /// point through RotationNormalizer. Other steps leave them untouched.
        /// </summary>
        protected override void NormalizeMove(ref float xImage, ref float yImage)
        {
            switch (_status)
            {
                case CreateLeaderLineStatus.WillCreateMidPoint:
                    {
                        RotationNormalizer.GetInstance().NormalizeRotation(_ptPointTo.X, _ptPointTo.Y, ref xImage, ref yImage);
                        break;
                    }
            }
        }

        private void StartEdit(int xView, int yView)
        {
            this.IsEditing = true;

            CheckShapeObject();
            SetPointTo(xView, yView);
        }

        /// <summary>
        /// Collapses all three points onto the first click.
        /// </summary>
        private void SetPointTo(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);
            PointF pt = new PointF(xImage, yImage);

            _ptPointTo = pt;
            _ptMid = pt;
            _ptStart = pt;

            UpdateShapeData();
        }

        private void SetMidPoint(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);
            PointF pt = new PointF(xImage, yImage);

            // The start point trails the mid point until the third step begins.
            _ptMid = pt;
            _ptStart = pt;

            UpdateShapeData();
        }

        private void SetStartPoint(float xView, float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);
            PointF pt = new PointF(xImage, yImage);

            _ptStart = pt;

            UpdateShapeData();
        }

        /// <summary>
        /// Copies the current shape data into a fresh LeaderLineSettings and shows it through
        /// _configShapeProperties. The shape is updated from the edited settings, and true is
        /// returned, only if ConfigLeaderLine returns true.
        /// </summary>
        private bool AskForShapeSettngs()
        {
            bool isCreating = false;

            ShapeLeaderLine shape = _shape as ShapeLeaderLine;
            LeaderLineSettings leaderLineSettings = new LeaderLineSettings();
            ShapeDataSettingsHelper.GetShapeLeaderLineData(shape, leaderLineSettings);
            if (_configShapeProperties.ConfigLeaderLine(leaderLineSettings))
            {
                ShapeDataSettingsHelper.ConfigShapeLeaderLine(shape, leaderLineSettings);
                isCreating = true;
            }

            return isCreating;
        }

        /// <summary>
        /// Splits the angle from the mid point to the start point into four 90-degree sectors. The
        /// start point is then moved onto the horizontal or vertical line through the mid point,
        /// and this also changes the _ptStart field. For example, with mid (100,100) and start
        /// (160,110), an angle in [0,45) gives Right, start becomes (160,100) and the distance is
        /// 60. The distance is taken in the chosen direction, so it is negative if the point lies
        /// the other way.
        /// </summary>
        private void UpdateShapeData()
        {
            // Decides line's direction.
            PointingDirection direction = (PointingDirection)(-1);
            double angle = UtilGraphic.CalcLineAngleDegree(_ptMid, _ptStart);
            double midPointDistance = 0;
            // The first and last sectors together cover [315,360) and [0,45) for Right. The final
            // else catches every angle the earlier tests miss, so direction is always overwritten.
            if (angle >= 0 && angle < 45 || angle >= 315)
            {
                direction = PointingDirection.Right;
                _ptStart.Y = _ptMid.Y;
                midPointDistance = _ptStart.X - _ptMid.X;
            }
            else if (angle >= 45 && angle < 135)
            {
                direction = PointingDirection.Down;
                _ptStart.X = _ptMid.X;
                midPointDistance = _ptStart.Y - _ptMid.Y;
            }
            else if (angle >= 135 && angle < 225)
            {
                direction = PointingDirection.Left;
                _ptStart.Y = _ptMid.Y;
                midPointDistance = _ptMid.X - _ptStart.X;
            }
            else
            {
                direction = PointingDirection.Up;
                _ptStart.X = _ptMid.X;
                midPointDistance = _ptMid.Y - _ptStart.Y;
            }

            ShapeLeaderLine leaderLine = _shape as ShapeLeaderLine;
            leaderLine.PointTo = _ptPointTo;
            leaderLine.Direction = direction;
            leaderLine.StartPoint = _ptStart;
            leaderLine.MidPointDistance = midPointDistance;
        }
    }
}
