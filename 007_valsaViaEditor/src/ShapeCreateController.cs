/*
 * Routes mouse and keyboard input from the picture box to whichever shape creator is active, and
 * ShapeCreator is the shared base that those creators extend. The controller configures the
 * singleton ShapeCreatorFactory in its constructor, then asks it for a new creator whenever the
 * action changes, first releasing a previous creator that is not done. Input reaches the creator
 * only while the document's shapes are visible, and a left press while they are hidden shows a
 * warning instead. The base creator records the press point in view and image coordinates, tracks
 * whether the mouse moved, switches to no fill while T is held, and on finishing hands a clone of
 * its shape to the event broker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class ShapeCreateController : IEditEventHandler
    {
        #region Events

        /// <summary>
        /// Raised on the Delete key path only after the in-progress shape has been released. Delete
        /// counts as handled only when something subscribes to this event.
        /// </summary>
        public event EventHandler AskToDeleteShape;
        #endregion

        #region Fields

        IShapeCreator _currentCreator;
        IPicBox _picBox;
        IPicDocument _picDoc;
        IEditEventBroker _eventBroker;
        /// <summary>
        /// Kept as a copy so RecreateShapeCreator can later build a fresh creator for the same
        /// action.
        /// </summary>
        ImageActionInfo _currentActionInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// The factory is a singleton, so these assignments apply to every creator it produces
        /// afterwards.
        /// </summary>
        public ShapeCreateController(IPicBox picBox, IPicDocument picDoc, IEditEventBroker eventBroker, IFileService service
            , IDialogFactory dialogFactory, DrawingSettings defaultDrawingSettings, IPositioningController gridGuideController)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _eventBroker = eventBroker;

            ShapeCreatorFactory factory = ShapeCreatorFactory.GetInstance();
            factory.EventBroker = eventBroker;
            factory.Service = service;
            factory.DialogFactory = dialogFactory;
            factory.DefaultDrawingSettings = defaultDrawingSettings;
            factory.GridGuideController = gridGuideController;
            _currentActionInfo = new ImageActionInfo();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The action info is copied before the old creator is replaced. A creator with IsDone true
        /// is dropped without ReleaseResource, and an unfinished one releases its shape first.
        /// </summary>
        public void SetCurrentCreator(ImageActionInfo actionInfo)
        {
            _currentActionInfo.CopyFrom(actionInfo);

            if (_currentCreator != null && !_currentCreator.IsDone)
            {
                _currentCreator.ReleaseResource();
            }

            _currentCreator = ShapeCreatorFactory.GetInstance().CreateShapeCreator(actionInfo);
        }

        /// <summary>
        /// Does nothing while the stored action type is None. Otherwise it rebuilds a creator for
        /// the last action, releasing an unfinished one first.
        /// </summary>
        public void RecreateShapeCreator()
        {
            if (_currentActionInfo.ActionType == ImageActionType.None)
                return;

            if (_currentCreator != null && !_currentCreator.IsDone)
            {
                _currentCreator.ReleaseResource();
            }

            _currentCreator = ShapeCreatorFactory.GetInstance().CreateShapeCreator(_currentActionInfo);
        }

        public void Draw(Graphics g)
        {
            if (_currentCreator == null)
            {
                return;
            }

            // Custom tool creators draw only while the cursor is inside the picture box client
            // area, and all other creators draw regardless of the cursor.
            bool isCustomTool = _currentCreator is CustomToolCreator;
            if (_picBox.ClientContainsCursor() || !isCustomTool)
            {
                _currentCreator.DrawObject(g); 
            }
        }

        public void CancelOperation()
        {
            if (_currentCreator != null)
            {
                _currentCreator.Cancel();
            }
        }

        /// <summary>
        /// Only vertex-based creators support an explicit finish, and for any other creator this
        /// call does nothing.
        /// </summary>
        public void FinishOperation()
        {
            IVertexShapeCreator creator = _currentCreator as IVertexShapeCreator;
            if (creator != null)
            {
                creator.FinishOperation();
            }
        }

        /// <summary>
        /// Returns null when the document has no defined scale.
        /// </summary>
        public IShape CreateScaleBar()
        {
            IShape shape = null;

            if (_picDoc.HasDefinedScale)
            {
                ScaleBarCreator creator = ShapeCreatorFactory.GetInstance().CreateScaleBarCreator();
                shape = creator.CreateShape();
            }

            return shape;
        }

        /// <summary>
        /// Releases the in-progress shape only when the creator allows deletion during creation.
        /// Unlike the Delete key, it does not raise AskToDeleteShape.
        /// </summary>
        public void DeleteShapesFromCreation()
        {
            if (_currentCreator != null && _currentCreator.CanDeleteObjectsDuringCreation)
            {
                _currentCreator.ReleaseResource();
            }
        }

        #endregion

        #region Properties

        public bool IsEditing
        {
            get
            {
                return _currentCreator != null && _currentCreator.IsEditing;
            }
        }

        public IShapeCreator CurrentCreator
        {
            get
            {
                return _currentCreator;
            }
        }

        public bool CanFinish
        {
            get
            {
                bool canFinish = false;
                IVertexShapeCreator creator = _currentCreator as IVertexShapeCreator;
                if (creator != null)
                {
                    canFinish = creator.CanFinish;
                }

                return canFinish;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Edit mode is tied to shape visibility, so hiding shapes stops all mouse and key
        /// forwarding to the creator.
        /// </summary>
        bool IsInEditMode
        {
            get
            {
                return _picDoc.ShapesVisible;
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press shows the warning. Other buttons reach the IsInEditMode check
            // below and are dropped silently while shapes are hidden.
            if (e.Button == MouseButtons.Left && !CheckShapesVisible())
                return;

            if (IsInEditMode && _currentCreator != null)
            {
                _currentCreator.OnMouseDown(sender, e);
            }
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (IsInEditMode && _currentCreator != null)
            {
                _currentCreator.OnMouseMove(sender, e);
            }
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (IsInEditMode && _currentCreator != null)
            {
                _currentCreator.OnMouseUp(sender, e);
            }
        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsInEditMode && _currentCreator != null)
            {
                _currentCreator.OnMouseDoubleClick(sender, e);
            }
        }

        public void OnMouseWheel(object sender, ExtendedMouseEventArgs e)
        {
        }

        /// <summary>
        /// A key handled here is not forwarded. Escape is always consumed when a creator exists.
        /// Delete reaches the creator when there is no subscriber or deletion is not allowed, and
        /// every other key goes straight through.
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsInEditMode)
            {
                return;
            }

            bool handled = false;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (_currentCreator != null)
                    {
                        _currentCreator.Cancel();
                        handled = true;
                    }
                    break;

                case Keys.Delete:
                    if (FireEvent_AskToDeleteShape())
                    {
                        handled = true;
                    }
                    break;

            }

            if (!handled && _currentCreator != null)
            {
                _currentCreator.OnKeyDown(sender, e);
            }
        }

        public void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (IsInEditMode && _currentCreator != null)
            {
                _currentCreator.OnKeyUp(sender, e);
            }
        }

        #endregion

        #region Private methods

        bool CheckShapesVisible()
        {
            bool shapesVisible = _picDoc.ShapesVisible;
            if (!shapesVisible)
            {
                _eventBroker.ShowWarning(Properties.Resources.ShapeCreateController_WarnShapesInvisible);
            }
            return shapesVisible;
        }

        /// <summary>
        /// With no subscribers it returns false before touching the creator, so the shape is kept
        /// and the key passes on to the creator.
        /// </summary>
        bool FireEvent_AskToDeleteShape()
        {
            bool handled = false;

            if (AskToDeleteShape == null)
            {
                return false;
            }

            if (_currentCreator != null && _currentCreator.CanDeleteObjectsDuringCreation)
            {
                _currentCreator.ReleaseResource();
                AskToDeleteShape(this, new EventArgs());
                handled = true;
            }


            return handled;
        }

        #endregion
    }

    /// <summary>
    /// Base for concrete creators, holding the shape under construction, the press point and the
    /// state flags. Init must run and PicBox must be set before input arrives, since most methods
    /// dereference _picBox, _eventBroker or _gridGuideController.
    /// </summary>
    class ShapeCreator : IShapeCreator
    {
        #region Fields

        bool _isEditing;

        protected IPicBox _picBox;
        protected IEditEventBroker _eventBroker;
        protected IShape _shape;
        protected int _xMouseOrg;
        protected int _yMouseOrg;
        protected float _xImageOrg;
        protected float _yImageOrg;
        protected IFileService _service;
        protected DrawingSettings _defaultSettings;
        protected EditSettings _editSettings;
        protected IPositioningController _gridGuideController;

        protected bool _isDone;
        protected bool _mouseMoved;
        protected bool _canDeleteObjectsDuringCreation;

        /// <summary>
        /// The fill type to restore when T is released. SetDefaultSettingsForShape sets it from the
        /// default settings.
        /// </summary>
        protected FillType _initialFillType = FillType.Solid;
        #endregion

        #region Constructor

        public ShapeCreator()
        {
            _isEditing = false;
        }

        #endregion

        #region ISetting

        public void Init(IEditEventBroker eventBroker, IFileService service, DrawingSettings defaultSettings
            , EditSettings editSettings, IPositioningController gridGuideController)
        {
            _eventBroker = eventBroker;
            _service = service;
            _defaultSettings = defaultSettings;
            this._editSettings = editSettings;
            _gridGuideController = gridGuideController;
        }
        #endregion

        #region Properties

        public IPicBox PicBox
        {
            set
            {
                _picBox = value;
            }
        }

        /// <summary>
        /// Reads true only once a shape exists, so setting it before the shape is created still
        /// reads false.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return _isEditing && _shape != null;
            }

            set
            {
                _isEditing = value;
            }
        }

        public bool IsDone
        {
            get
            {
                return _isDone;
            }
        }

        public IShape Shape
        {
            get
            {
                return _shape;
            }
        }

        public bool CanDeleteObjectsDuringCreation
        {
            get
            {
                return _canDeleteObjectsDuringCreation;
            }

            set
            {
                _canDeleteObjectsDuringCreation = value;
            }
        }

        #endregion

        #region Event handlers

        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            TrackMouseMovement(e.X, e.Y);
        }

        /// <summary>
        /// Stores the press in view pixels and converts it to image coordinates. The default size
        /// and the movement tracking compare against these.
        /// </summary>
        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            _xMouseOrg = e.X;
            _yMouseOrg = e.Y;

            FromViewToImage(_xMouseOrg, _yMouseOrg, out _xImageOrg, out _yImageOrg);
        }

        public virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
        }

        public virtual void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Both key events re-check T, so the fill switches to none on press and reverts on
        /// release.
        /// </summary>
        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            CheckTransparentFill();
        }

        public virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            CheckTransparentFill();
        }

        #endregion

        #region Methods

        public void Refresh()
        {
            _picBox.RefreshImage();
        }

        /// <summary>
        /// Special shapes are drawn through the helper instead of their own Draw method.
        /// </summary>
        public virtual void DrawObject(Graphics g)
        {
            if (_shape == null)
            {
                return;
            }

            if (SpecialShapeHelper.IsSpecialShape(_shape))
            {
                SpecialShapeHelper.DrawSpecialShape(g, _shape, _picBox.ImageSpaceConverter);
                return;
            }

            _shape.Draw(g, _picBox.ImageSpaceConverter);
        }

        public virtual void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }
        }

        /// <summary>
        /// Clears both flags so the creator can start again. The shape is released before the
        /// refresh, so the repaint no longer shows it, and only then is the broker notified.
        /// </summary>
        public virtual void Cancel()
        {
            _isEditing = false;
            _isDone = false;

            ReleaseResource();

            SetCursor(Cursors.Default);
            Refresh();
            _eventBroker.FireEventAfterCancelCreateShape();
        }

        /// <summary>
        /// Shift normalization runs first and grid or guide snapping second, so the snapped
        /// position is final. NormalizeMove does nothing in this base class.
        /// </summary>
        protected virtual void ConstrainMovement(ref float xImage, ref float yImage)
        {
            if (IsInNormalization())
            {
                NormalizeMove(ref xImage, ref yImage);
            }

            ConstrainMovementOnGridGuide(ref xImage, ref yImage);
        }

        protected virtual bool IsInNormalization()
        {
            return UtilKeyboard.IsShiftKeyPressed();
        }

        protected virtual void NormalizeMove(ref float xImage, ref float yImage)
        {
        }

        protected virtual void CheckShapeObject()
        {
        }

        protected virtual void ConstrainMovementOnGridGuide(ref float xImage, ref float yImage)
        {
            _gridGuideController.GetSuggestedPosition(_shape, ref xImage, ref yImage);
        }

        /// <summary>
        /// When the mouse never moved, the click gets a default 120 by 90 box in image units
        /// anchored at the press point. For example, a press at image (50, 30) spans to (170, 120).
        /// </summary>
        protected virtual void CheckShapeSize()
        {
            if (_shape == null)
            {
                return;
            }

            if (_mouseMoved)
                return;

            RectangleF bodyBox = new RectangleF(_xImageOrg, _yImageOrg, 120, 90);
            _shape.BodyBox = bodyBox;
        }

        /// <summary>
        /// The initial fill type is captured after the defaults are applied, so releasing T
        /// restores the default fill.
        /// </summary>
        protected virtual void SetDefaultSettingsForShape()
        {
            UtilShape.UpdateShapeWithDefaultSettings(_shape, _defaultSettings);
            _initialFillType = _shape.StyleSettings.FillSettings.FillType;

            //check transparent fill
            CheckTransparentFill();
        }

        /// <summary>
        /// Returns early when the shape, its style or its fill settings are missing. It repaints
        /// only when the fill type actually changes, so repeated key events while T is held cause
        /// no extra refreshes.
        /// </summary>
        protected virtual void CheckTransparentFill()
        {
            if (_shape == null
                || _shape.StyleSettings == null
                || _shape.StyleSettings.FillSettings == null)
            {
                return;
            }

            FillType oldFillType = _shape.StyleSettings.FillSettings.FillType;
            if (UtilKeyboard.IsKeyDown(Keys.T))
            {
                _shape.StyleSettings.FillSettings.FillType = FillType.NoFill;
            }
            else
            {
                _shape.StyleSettings.FillSettings.FillType = _initialFillType;
            }

            if (_shape.StyleSettings.FillSettings.FillType != oldFillType)
            {
                this.Refresh();
            }
        }

        protected void FromViewToImage(float xView, float yView, out float xImage, out float yImage)
        {
            _picBox.FromViewToImage(xView, yView, out xImage, out yImage);
        }

        protected void FromViewToImage(float xView, float yView, out PointF ptImage)
        {
            float xImage;
            float yImage;
            _picBox.FromViewToImage(xView, yView, out xImage, out yImage);
            ptImage = new PointF(xImage, yImage);
        }

        protected void FromImageToView(float xImage, float yImage, out float xView, out float yView)
        {
            _picBox.FromImageToView(xImage, yImage, out xView, out yView);
        }

        protected double DistanceFromImageToView(double f)
        {
            return _picBox.ImageSpaceConverter.DistanceImageToView(f);
        }

        /// <summary>
        /// Round-trips a view point through image space, so the point becomes the view position
        /// that its image point maps back to.
        /// </summary>
        protected void NormalizePoint(ref float xView, ref float yView)
        {
            float xImage, yImage;
            FromViewToImage(xView, yView, out xImage, out yImage);
            FromImageToView(xImage, yImage, out xView, out yView);
        }

        /// <summary>
        /// Marks the creator done even when the shape is null. The broker receives a clone, not the
        /// creator's own instance.
        /// </summary>
        protected void FinishCreatingGraphic(IShape shape, CreateShapeOptions options=null)
        {
            _isEditing = false;
            _isDone = true;

            if (shape != null)
            {
                _eventBroker.FireEventAfterCreateGraphic(shape.Clone() as IShape, options);
            }

        }

        protected void SetCursor(Cursor cursor)
        {
            _picBox.CurrentCursor = cursor;
        }

        /// <summary>
        /// Counts as moved only while editing and only when the position differs from the press
        /// point. Nothing here resets the flag.
        /// </summary>
        protected void TrackMouseMovement(int xMouse, int yMouse)
        {
            if (_isEditing && (xMouse != _xMouseOrg || yMouse != _yMouseOrg))
            {
                _mouseMoved = true;
            }
        }

        #endregion
    }
}
