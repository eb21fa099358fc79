using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// A flat button in ribbon style that can carry a drop-down: the whole button opens it, or,
    /// as a split button, only the arrow part does while the main part works as a plain button
    /// (OnBaseClicked and Click). The drop-down is DropDownControl, else the ContextMenuStrip.
    /// Subclasses take part through OnDropDownControlOpening/Closed, OnBaseClicked, DrawImage and
    /// DecideImageSize.
    /// </summary>
    public class RibbonMenuButton : Button
    {
        #region enums

        /// <summary>
        /// Direction of the drop-down arrow. The other names are older names of the same arrows.
        /// </summary>
        public enum EArrow
        {
            None = 0,
            ToRight,
            ToDown,
            ToLeft,
            ToUp,

            Right = ToRight,
            RIGHT = ToRight,
            Rightward = ToRight,
            CENTERRIGHT = ToRight,
            Down = ToDown,
            down = ToDown,
            Bottom = ToDown,
            BottomRight = ToDown,
            Left = ToLeft,
            UpTriangular = ToUp,
        }

        /// <summary>
        /// Place of the button in a row of joined buttons: only the outer corners of the row are
        /// rounded. None is a button on its own.
        /// </summary>
        public enum EGroupPos
        {
            None = 0,
            Left,
            Center,
            Right,

            NA = None,
            Alone = None,
            Single = None,
            DropDownList = None,
            LEFT = Left,
            First = Left,
            Middle = Center,
            LEFTCENTER = Center,
            RIGHTCENTER = Center,
            CENTERRIGHT = Center,
            Last = Right,
        }

        /// <summary>
        /// Where the image stands in the button. The other names are older names of the same places.
        /// </summary>
        public enum EImageLocation
        {
            None = 0,
            Left,
            Right,
            Top,
            Bottom,
            Center,

            Default = Center,
            CENTER = Center,
            MiddleCenter = Center,
            Middle = Center,
            MarginLeft = Left,
            LEFTTOP = Left,
            Custom = Left,
            AfterText = Right,
            IMAGETOP = Top,
            BottomCenter = Bottom,
        }

        /// <summary>
        /// Yes: the button face is always drawn; None: only while the mouse is over the button or
        /// it is pressed.
        /// </summary>
        public enum EShowbase
        {
            None = 0,
            Yes,

            Auto = None,
            Default = None,
            Always = Yes,
            ALL = Yes,
            All = Yes,
            Show = Yes,
            ShowAll = Yes,
            Whenever = Yes,
        }

        /// <summary>
        /// Yes: only the arrow part (SplitDistance wide, or high when the image is on top or
        /// bottom) opens the drop-down; No: the whole button does.
        /// </summary>
        public enum ESplitbutton
        {
            No = 0,
            Yes,

            None = No,
            NONE = No,
            Blank = No,
            SplitNone = No,
            Button = No,
            Right = Yes,
            Part = Yes,
            Show = Yes,
            SPLITDROPDOWN = Yes,
            Auto = Yes,
            Left = Yes,
            LEFT = Yes,
            BottomLeft = Yes,
        }

        #endregion

        #region fields

        protected EArrow _arrow = EArrow.None;
        protected EGroupPos _groupPos = EGroupPos.None;
        protected EImageLocation _imageLocation = EImageLocation.Left;
        protected EShowbase _showBase = EShowbase.Yes;
        protected ESplitbutton _splitButton = ESplitbutton.No;

        protected int _splitDistance = 0;
        protected int _imageOffsetX = 0;
        protected int _imageOffsetY = 0;
        protected int _imageWidth = 0;
        protected int _imageHeight = 0;
        protected Point _maxImageSize = new Point(0, 0);
        protected Point _menuPos = new Point(0, 0);
        protected int _radius = 6;
        protected string _title = "";

        private Color _colorBase = Color.FromArgb(186, 209, 240);
        private Color _colorBaseStroke = Color.FromArgb(152, 187, 213);
        private Color _colorOn = Color.FromArgb(255, 214, 78);
        private Color _colorOnStroke = Color.FromArgb(196, 177, 118);
        private Color _colorPress = Color.FromArgb(255, 128, 0);
        private Color _colorPressStroke = Color.FromArgb(128, 64, 0);

        private int _fadingSpeed = 35;
        private bool _isPressed = false;
        private bool _keepPress = false;

        private ContextMenuStrip _dropDownControl;

        // mouse state
        private bool _mouseOver = false;
        private bool _mouseDown = false;
        private bool _mouseInSplit = false;
        private bool _dropDownShown = false;
        private DateTime _dropDownClosedTime = DateTime.MinValue;
        private bool _skipClick = false;

        // fading of the hover face: 0 = not shown, 255 = fully shown
        private int _fadeAlpha = 0;
        private Timer _fadeTimer;

        // face used by DrawOn (set by SetFaceColor)
        private ButtonStatus _faceStatus = ButtonStatus.Normal;

        #endregion

        public RibbonMenuButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;

            _fadeTimer = new Timer();
            _fadeTimer.Interval = 15;
            _fadeTimer.Tick += new EventHandler(OnFadeTimerTick);
        }

        #region properties

        public EArrow Arrow
        {
            get { return _arrow; }
            set { _arrow = value; Invalidate(); }
        }

        public EGroupPos GroupPos
        {
            get { return _groupPos; }
            set { _groupPos = value; Invalidate(); }
        }

        public EImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set { _imageLocation = value; Invalidate(); }
        }

        public EShowbase ShowBase
        {
            get { return _showBase; }
            set { _showBase = value; Invalidate(); }
        }

        public ESplitbutton SplitButton
        {
            get { return _splitButton; }
            set { _splitButton = value; Invalidate(); }
        }

        /// <summary>
        /// Width (or height, with the image on top or bottom) of the arrow part.
        /// </summary>
        public int SplitDistance
        {
            get { return _splitDistance; }
            set { _splitDistance = Math.Max(0, value); Invalidate(); }
        }

        public int ImageOffsetX
        {
            get { return _imageOffsetX; }
            set { _imageOffsetX = value; Invalidate(); }
        }

        public int ImageOffsetY
        {
            get { return _imageOffsetY; }
            set { _imageOffsetY = value; Invalidate(); }
        }

        /// <summary>
        /// Largest image width (X) and height (Y); 0 means no limit.
        /// </summary>
        public Point MaxImageSize
        {
            get { return _maxImageSize; }
            set { _maxImageSize = value; Invalidate(); }
        }

        /// <summary>
        /// Where the drop-down opens, in the button's coordinates; (0, 0) opens it below the button.
        /// </summary>
        public Point MenuPos
        {
            get { return _menuPos; }
            set { _menuPos = value; }
        }

        public int Radius
        {
            get { return _radius; }
            set { _radius = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>
        /// Caption drawn on the button instead of Text when it is not empty.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value ?? ""; Invalidate(); }
        }

        public Color ColorBase
        {
            get { return _colorBase; }
            set { _colorBase = value; Invalidate(); }
        }

        public Color ColorBaseStroke
        {
            get { return _colorBaseStroke; }
            set { _colorBaseStroke = value; Invalidate(); }
        }

        public Color ColorOn
        {
            get { return _colorOn; }
            set { _colorOn = value; Invalidate(); }
        }

        public Color ColorOnStroke
        {
            get { return _colorOnStroke; }
            set { _colorOnStroke = value; Invalidate(); }
        }

        public Color ColorPress
        {
            get { return _colorPress; }
            set { _colorPress = value; Invalidate(); }
        }

        public Color ColorPressStroke
        {
            get { return _colorPressStroke; }
            set { _colorPressStroke = value; Invalidate(); }
        }

        /// <summary>
        /// How much of the hover face appears (out of 255) every 15 ms; 0 or less shows it at once.
        /// </summary>
        public int FadingSpeed
        {
            get { return _fadingSpeed; }
            set { _fadingSpeed = value; }
        }

        /// <summary>
        /// Drawn pressed. With KeepPress, each click of the main part switches it.
        /// </summary>
        public bool IsPressed
        {
            get { return _isPressed; }
            set { _isPressed = value; Invalidate(); }
        }

        public bool KeepPress
        {
            get { return _keepPress; }
            set { _keepPress = value; }
        }

        [DefaultValue(null)]
        public ContextMenuStrip DropDownControl
        {
            get { return _dropDownControl; }
            set
            {
                if (_dropDownControl == value)
                {
                    return;
                }
                if (_dropDownControl != null)
                {
                    _dropDownControl.Opening -= new CancelEventHandler(OnDropDownControlOpening);
                    _dropDownControl.Closed -= new ToolStripDropDownClosedEventHandler(OnDropDownControlClosed);
                }
                _dropDownControl = value;
                if (_dropDownControl != null)
                {
                    _dropDownControl.Opening += new CancelEventHandler(OnDropDownControlOpening);
                    _dropDownControl.Closed += new ToolStripDropDownClosedEventHandler(OnDropDownControlClosed);
                }
            }
        }

        #endregion

        #region drop-down

        /// <summary>
        /// Runs before DropDownControl opens; setting e.Cancel keeps it closed.
        /// </summary>
        protected virtual void OnDropDownControlOpening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs after DropDownControl has closed: the button leaves its pressed look, and the
        /// drop-down lets the keyboard go. Under Mono a drop-down closed by Close (a pick in its
        /// picker) stays the application's keyboard capture until a click outside its area: keys
        /// still went to it, and once a dialog clicked in that area had disposed it, the next click
        /// in the main window ended the program.
        /// </summary>
        protected virtual void OnDropDownControlClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            PropertyInfo keyboardActive = typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic);
            if (keyboardActive != null)
            {
                keyboardActive.SetValue(sender, false, null);
            }
            // A box typed in (an opacity value, Return) keeps the focus there after the close.
            if (((Control)sender).ContainsFocus)
            {
                Focus();
            }
            _dropDownShown = false;
            _dropDownClosedTime = DateTime.Now;
            _mouseDown = false;
            _mouseOver = ClientRectangle.Contains(PointToClient(Control.MousePosition));
            if (!_mouseOver)
            {
                StartFading();
            }
            Invalidate();
        }

        /// <summary>
        /// The main part was clicked. Without a split part, the whole button opens the drop-down.
        /// </summary>
        protected virtual void OnBaseClicked(MouseEventArgs e)
        {
            if (_splitButton == ESplitbutton.No && e.Button == MouseButtons.Left)
            {
                ShowDropDown();
            }
        }

        /// <summary>
        /// The drop-down that opens: DropDownControl, else the ContextMenuStrip.
        /// </summary>
        private ContextMenuStrip ActiveDropDown
        {
            get { return _dropDownControl != null ? _dropDownControl : this.ContextMenuStrip; }
        }

        private void ShowDropDown()
        {
            ContextMenuStrip menu = ActiveDropDown;
            if (menu == null)
            {
                return;
            }
            // A click that just closed the drop-down (the mouse went down outside it, on this
            // button) must not open it again at once.
            if ((DateTime.Now - _dropDownClosedTime).TotalMilliseconds < 250)
            {
                return;
            }

            Point pt = _menuPos.IsEmpty ? new Point(0, Height) : _menuPos;
            _dropDownShown = true;
            Invalidate();
            TakeKeysAsInput(menu);
            menu.Show(this, pt);
            if (!menu.Visible)
            {
                // Opening was cancelled.
                _dropDownShown = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Keys typed in a box of the drop-down (the alpha box, the indent box) go to the box as its
        /// input. Under Mono the open drop-down took Return as a click on its hovered item and
        /// closed before the box had the typed value, and ToolStripMenuItem.ProcessCmdKey casts the
        /// box's TopLevelControl, the drop-down, to Form: the InvalidCastException ended the
        /// dialog's message loop at the first key typed in the box.
        /// </summary>
        private static void TakeKeysAsInput(Control control)
        {
            control.PreviewKeyDown -= OnDropDownPreviewKeyDown;
            control.PreviewKeyDown += OnDropDownPreviewKeyDown;
            foreach (Control child in control.Controls)
            {
                TakeKeysAsInput(child);
            }
        }

        private static void OnDropDownPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The drop-down keeps Escape, and its item keys while the focus is outside its boxes.
            ToolStripDropDown dropDown = sender as ToolStripDropDown;
            e.IsInputKey = dropDown == null || (dropDown.ContainsFocus && e.KeyCode != Keys.Escape);
        }

        #endregion

        #region mouse

        /// <summary>
        /// The arrow part: at the right (SplitDistance wide), or at the bottom when the image is on
        /// top or bottom. Empty when there is neither a split part nor an arrow.
        /// </summary>
        protected Rectangle GetSplitRectangle()
        {
            if (_splitButton == ESplitbutton.No && _arrow == EArrow.None)
            {
                return Rectangle.Empty;
            }
            if (IsVerticalLayout)
            {
                return new Rectangle(0, Height - _splitDistance, Width, _splitDistance);
            }
            return new Rectangle(Width - _splitDistance, 0, _splitDistance, Height);
        }

        private bool IsVerticalLayout
        {
            get { return _imageLocation == EImageLocation.Top || _imageLocation == EImageLocation.Bottom; }
        }

        private bool IsInSplitPart(Point pt)
        {
            return _splitButton != ESplitbutton.No && GetSplitRectangle().Contains(pt);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            StartFading();
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            _mouseInSplit = false;
            StartFading();
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            bool inSplit = IsInSplitPart(mevent.Location);
            if (inSplit != _mouseInSplit)
            {
                _mouseInSplit = inSplit;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (mevent.Button == MouseButtons.Left)
            {
                _mouseDown = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            bool wasDown = _mouseDown;
            _mouseDown = false;
            bool inside = ClientRectangle.Contains(mevent.Location);

            if (wasDown && inside && mevent.Button == MouseButtons.Left && IsInSplitPart(mevent.Location))
            {
                // The arrow part opens the drop-down and is no click of the button.
                _skipClick = true;
                base.OnMouseUp(mevent);
                _skipClick = false;
                ShowDropDown();
                Invalidate();
                return;
            }

            // A kept press switches before base.OnMouseUp raises Click, so Click handlers read
            // the new state.
            if (wasDown && inside && Enabled && _keepPress && mevent.Button == MouseButtons.Left)
            {
                _isPressed = !_isPressed;
            }

            base.OnMouseUp(mevent);

            if (wasDown && inside && Enabled)
            {
                OnBaseClicked(mevent);
            }
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (_skipClick)
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        #endregion

        #region fading

        private void StartFading()
        {
            if (_fadingSpeed <= 0 || !IsHandleCreated)
            {
                _fadeAlpha = _mouseOver ? 255 : 0;
                return;
            }
            _fadeTimer.Start();
        }

        private void OnFadeTimerTick(object sender, EventArgs e)
        {
            try
            {
                int target = (_mouseOver || _dropDownShown) ? 255 : 0;
                if (_fadeAlpha < target)
                {
                    _fadeAlpha = Math.Min(target, _fadeAlpha + _fadingSpeed);
                }
                else if (_fadeAlpha > target)
                {
                    _fadeAlpha = Math.Max(target, _fadeAlpha - _fadingSpeed);
                }
                if (_fadeAlpha == target)
                {
                    _fadeTimer.Stop();
                }
                Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        #endregion

        #region drawing

        /// <summary>
        /// Sets the face that DrawOn draws: Pressed, On (the hot face) or the normal face.
        /// </summary>
        public void SetFaceColor(ButtonStatus status)
        {
            _faceStatus = status;
        }

        /// <summary>
        /// Draws the button with the face set by SetFaceColor at x, y of g, for a container that
        /// paints its buttons itself.
        /// </summary>
        public void DrawOn(Graphics g, int x, int y)
        {
            GraphicsState state = g.Save();
            try
            {
                g.TranslateTransform(x, y);
                Color fill, stroke;
                bool showFace = true;
                switch (_faceStatus)
                {
                    case ButtonStatus.Pressed:
                        fill = _colorPress;
                        stroke = _colorPressStroke;
                        break;
                    case ButtonStatus.On:
                        fill = _colorOn;
                        stroke = _colorOnStroke;
                        break;
                    default:
                        fill = _colorBase;
                        stroke = _colorBaseStroke;
                        showFace = _showBase == EShowbase.Yes;
                        break;
                }
                DrawButton(g, fill, stroke, showFace ? 255 : 0);
            }
            finally
            {
                g.Restore(state);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // The parent shows through the corners and a hidden face.
            base.OnPaintBackground(pevent);

            Color fill = _colorBase;
            Color stroke = _colorBaseStroke;
            int alpha = _showBase == EShowbase.Yes ? 255 : 0;

            if (!Enabled)
            {
                // A disabled button shows its base face only.
            }
            else if (_mouseDown || _isPressed || _dropDownShown)
            {
                fill = _colorPress;
                stroke = _colorPressStroke;
                alpha = 255;
            }
            else if (_mouseOver || _fadeAlpha > 0)
            {
                int fade = _fadingSpeed <= 0 ? 255 : _fadeAlpha;
                if (_showBase == EShowbase.Yes)
                {
                    fill = Blend(_colorBase, _colorOn, fade);
                    stroke = Blend(_colorBaseStroke, _colorOnStroke, fade);
                }
                else
                {
                    fill = _colorOn;
                    stroke = _colorOnStroke;
                    alpha = fade;
                }
            }

            DrawButton(g, fill, stroke, alpha);
        }

        private static Color Blend(Color from, Color to, int amount)
        {
            amount = Math.Max(0, Math.Min(255, amount));
            int r = from.R + (to.R - from.R) * amount / 255;
            int gr = from.G + (to.G - from.G) * amount / 255;
            int b = from.B + (to.B - from.B) * amount / 255;
            int a = from.A + (to.A - from.A) * amount / 255;
            return Color.FromArgb(a, r, gr, b);
        }

        /// <summary>
        /// Face (alpha 0 = none), split line, image, caption and arrow.
        /// </summary>
        private void DrawButton(Graphics g, Color fill, Color stroke, int alpha)
        {
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (alpha > 0 && r.Width > 0 && r.Height > 0)
            {
                using (GraphicsPath path = CreateFacePath(r))
                {
                    using (Brush br = new LinearGradientBrush(r,
                        Color.FromArgb(alpha, ControlPaint.Light(fill, 0.6f)),
                        Color.FromArgb(alpha, fill), LinearGradientMode.Vertical))
                    {
                        g.FillPath(br, path);
                    }
                    using (Pen pen = new Pen(Color.FromArgb(alpha, stroke)))
                    {
                        g.DrawPath(pen, path);
                    }
                }

                // The line between the main part and the arrow part of a split button.
                Rectangle rSplit = GetSplitRectangle();
                if (_splitButton != ESplitbutton.No && !rSplit.IsEmpty)
                {
                    using (Pen pen = new Pen(Color.FromArgb(alpha, stroke)))
                    {
                        if (IsVerticalLayout)
                        {
                            g.DrawLine(pen, 1, rSplit.Top, Width - 2, rSplit.Top);
                        }
                        else
                        {
                            g.DrawLine(pen, rSplit.Left, 1, rSplit.Left, Height - 2);
                        }
                    }
                }
            }
            g.SmoothingMode = oldMode;

            DrawImage(g);
            DrawCaption(g);
            DrawArrow(g);
        }

        private GraphicsPath CreateFacePath(Rectangle r)
        {
            int d = Math.Min(_radius * 2, Math.Min(r.Width, r.Height));
            bool roundLeft = _groupPos == EGroupPos.None || _groupPos == EGroupPos.Left;
            bool roundRight = _groupPos == EGroupPos.None || _groupPos == EGroupPos.Right;

            GraphicsPath path = new GraphicsPath();
            if (d <= 0)
            {
                path.AddRectangle(r);
                return path;
            }

            // top-left
            if (roundLeft) path.AddArc(r.Left, r.Top, d, d, 180, 90);
            else path.AddLine(r.Left, r.Top, r.Left, r.Top);
            // top-right
            if (roundRight) path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
            else path.AddLine(r.Right, r.Top, r.Right, r.Top);
            // bottom-right
            if (roundRight) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            // bottom-left
            if (roundLeft) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
            else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws Image in GetImageRectangle(); a disabled button draws it greyed.
        /// </summary>
        protected virtual void DrawImage(Graphics g)
        {
            Image img = this.Image;
            if (img == null)
            {
                return;
            }
            Rectangle r = GetImageRectangle();
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            if (Enabled)
            {
                g.DrawImage(img, r);
            }
            else
            {
                using (Bitmap bmp = new Bitmap(img, r.Size))
                {
                    ControlPaint.DrawImageDisabled(g, bmp, r.X, r.Y, Color.Transparent);
                }
            }
        }

        /// <summary>
        /// Size of the image: the Image's own size, within MaxImageSize (0 = no limit).
        /// </summary>
        protected virtual void DecideImageSize(EImageLocation imagelocation, int offsetX, int offsetY, out int wImage, out int hImage)
        {
            Image img = this.Image;
            wImage = img == null ? 0 : img.Width;
            hImage = img == null ? 0 : img.Height;
            if (_maxImageSize.X > 0 && wImage > _maxImageSize.X)
            {
                wImage = _maxImageSize.X;
            }
            if (_maxImageSize.Y > 0 && hImage > _maxImageSize.Y)
            {
                hImage = _maxImageSize.Y;
            }
        }

        public virtual Rectangle GetImageRectangle()
        {
            DecideImageSize(_imageLocation, _imageOffsetX, _imageOffsetY, out _imageWidth, out _imageHeight);
            return GetImageRectangle(_imageLocation, _imageWidth, _imageHeight);
        }

        /// <summary>
        /// Places an image of the given size in the main part (the button without its arrow part),
        /// moved by ImageOffsetX/Y.
        /// </summary>
        protected Rectangle GetImageRectangle(EImageLocation imageLocation, int wImage, int hImage)
        {
            Rectangle rMain = GetMainRectangle();
            int x, y;
            switch (imageLocation)
            {
                case EImageLocation.Left:
                    x = rMain.Left + _imageOffsetX;
                    y = rMain.Top + (rMain.Height - hImage) / 2 + _imageOffsetY;
                    break;
                case EImageLocation.Right:
                    x = rMain.Right - wImage - _imageOffsetX;
                    y = rMain.Top + (rMain.Height - hImage) / 2 + _imageOffsetY;
                    break;
                case EImageLocation.Top:
                    x = rMain.Left + (rMain.Width - wImage) / 2 + _imageOffsetX;
                    y = rMain.Top + _imageOffsetY;
                    break;
                case EImageLocation.Bottom:
                    x = rMain.Left + (rMain.Width - wImage) / 2 + _imageOffsetX;
                    y = rMain.Bottom - hImage - _imageOffsetY;
                    break;
                default:
                    x = rMain.Left + (rMain.Width - wImage) / 2 + _imageOffsetX;
                    y = rMain.Top + (rMain.Height - hImage) / 2 + _imageOffsetY;
                    break;
            }
            return new Rectangle(x, y, wImage, hImage);
        }

        private Rectangle GetMainRectangle()
        {
            Rectangle rSplit = GetSplitRectangle();
            if (rSplit.IsEmpty)
            {
                return ClientRectangle;
            }
            if (IsVerticalLayout)
            {
                return new Rectangle(0, 0, Width, Math.Max(0, Height - rSplit.Height));
            }
            return new Rectangle(0, 0, Math.Max(0, Width - rSplit.Width), Height);
        }

        private void DrawCaption(Graphics g)
        {
            string caption = string.IsNullOrEmpty(_title) ? this.Text : _title;
            if (string.IsNullOrEmpty(caption))
            {
                return;
            }

            Rectangle rMain = GetMainRectangle();
            Rectangle rText = rMain;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            if (this.Image != null && _imageWidth > 0)
            {
                Rectangle rImg = GetImageRectangle();
                switch (_imageLocation)
                {
                    case EImageLocation.Left:
                        rText = Rectangle.FromLTRB(rImg.Right + 2, rMain.Top, rMain.Right, rMain.Bottom);
                        flags |= TextFormatFlags.Left;
                        break;
                    case EImageLocation.Right:
                        rText = Rectangle.FromLTRB(rMain.Left + 2, rMain.Top, rImg.Left - 2, rMain.Bottom);
                        flags |= TextFormatFlags.Right;
                        break;
                    case EImageLocation.Top:
                        rText = Rectangle.FromLTRB(rMain.Left, rImg.Bottom, rMain.Right, rMain.Bottom);
                        flags |= TextFormatFlags.HorizontalCenter;
                        break;
                    case EImageLocation.Bottom:
                        rText = Rectangle.FromLTRB(rMain.Left, rMain.Top, rMain.Right, rImg.Top);
                        flags |= TextFormatFlags.HorizontalCenter;
                        break;
                    default:
                        flags |= TextFormatFlags.HorizontalCenter;
                        break;
                }
            }
            else
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }

            Color crText = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, caption, Font, rText, crText, flags);
        }

        private void DrawArrow(Graphics g)
        {
            if (_arrow == EArrow.None)
            {
                return;
            }
            Rectangle rSplit = GetSplitRectangle();
            if (rSplit.IsEmpty || rSplit.Width <= 0 || rSplit.Height <= 0)
            {
                return;
            }

            int cx = rSplit.Left + rSplit.Width / 2;
            int cy = rSplit.Top + rSplit.Height / 2;
            const int half = 3;
            Point[] pts;
            switch (_arrow)
            {
                case EArrow.ToRight:
                    pts = new Point[] { new Point(cx - 1, cy - half), new Point(cx + 2, cy), new Point(cx - 1, cy + half) };
                    break;
                case EArrow.ToLeft:
                    pts = new Point[] { new Point(cx + 1, cy - half), new Point(cx - 2, cy), new Point(cx + 1, cy + half) };
                    break;
                case EArrow.ToUp:
                    pts = new Point[] { new Point(cx - half, cy + 1), new Point(cx + half, cy + 1), new Point(cx, cy - 2) };
                    break;
                default:
                    pts = new Point[] { new Point(cx - half, cy - 1), new Point(cx + half, cy - 1), new Point(cx, cy + 2) };
                    break;
            }
            using (Brush br = new SolidBrush(Enabled ? Color.Black : SystemColors.GrayText))
            {
                g.FillPolygon(br, pts);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_fadeTimer != null)
                {
                    _fadeTimer.Stop();
                    _fadeTimer.Dispose();
                    _fadeTimer = null;
                }
                DropDownControl = null;
            }
            base.Dispose(disposing);
        }
    }
}
