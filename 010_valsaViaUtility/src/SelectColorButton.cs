/*
 * A ribbon split button that shows its colour as a thin bar and drops down a menu holding a colour
 * picker, a more-colours item, an optional no-colour item and a palette-configuration item. It
 * keeps two colour records: the current one, which changes only when a choice is committed, and a
 * transient one that follows the mouse so listeners can preview a colour before it is chosen.
 * While the menu is open, a 100 ms timer samples what lies under the mouse and raises
 * TransientDataChanged only when that differs from the transient record. Committing a colour
 * updates both records, closes the menu, repaints and raises DataChanged. Closing without a commit
 * raises DataUnchanged instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class SelectColorButton : RibbonMenuButton
    {
        /// <summary>
        /// Fill for the whole bar while the button is disabled; the second colour is the frame
        /// drawn when the current data has no colour.
        /// </summary>
        private Color _crDisabled = Color.DarkGray;
        private Color _crNoColor = Color.Gray;

        //current & transient data
        private ColorData _dataCurrent;
        /// <summary>
        /// Reset to a copy of the current record on each commit, so previews always restart from
        /// the committed value.
        /// </summary>
        private ColorData _dataTransient;

        //timer for detecting mouse move
        private Timer _timer;

        /// <summary>
        /// Cleared on each menu opening and set by a commit, so the closed handler can tell whether
        /// to raise DataUnchanged.
        /// </summary>
        private bool _isDataChanged = false;
        private bool _hasNoColorOption = false;
        /// <summary>
        /// Set by mouse moves over the no-colour item and cleared when the mouse leaves it; the
        /// timer reads it to preview having no colour.
        /// </summary>
        private bool _isMouseOnNoColorItem = false;

        //controls for dropdown menu
        private ColorPickerControl _colorPicker;
        private ContextMenuStrip _menu;
        private ToolStripMenuItem _itemMoreColor;
        private ToolStripMenuItem _itemNoColor;
        private ToolStripMenuItem _itemConfig;
        private ToolStripSeparator _menuSeparator;
        private ToolStripControlHost _itemChooseColor;

        //coordinate of color bar
        private int _leftColorBar = 4;
        /// <summary>
        /// These bar setters don't repaint, so a change shows only at the next paint.
        /// </summary>
        private int _topColorBar = 15;
        private int _widthColorBar = 14;
        private int _heightColorBar = 3;

        /// <summary>
        /// Replaced by a resource string in the constructor; the no-colour item paints whatever
        /// this holds.
        /// </summary>
        private string _strNoColorCaption = "";
        private CustomColorController _customCrController;

        /// <summary>
        /// Order matters: SetMenuItems needs both the picker and the menu to exist, and the
        /// controller gets this button as the owner of its modal dialog.
        /// </summary>
        public SelectColorButton()
            : base()
        {
            InitButton();

            _hasNoColorOption = false;
            _strNoColorCaption = Properties.Resources.SelectColorButton_NoColor;

            _colorPicker = new ColorPickerControl();
            _menu = new ContextMenuStrip();

            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;

            //items
            SetMenuItems();

            //dropdown
            DropDownControl = _menu;
            _colorPicker.ArrangeLayout();

            //events
            _colorPicker.DataChanged += new EventHandler(OnDataChanged);
            _colorPicker.TransientDataChanged += new EventHandler(OnTransientDataChanged);

            //data
            _dataCurrent = new ColorData();
            _dataTransient = new ColorData();

            _customCrController = new CustomColorController(this);
        }

        //drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The bar is painted after the base painting, so it is drawn over it.
            DrawColorBar(e.Graphics);
        }

        //menu
        protected override void OnDropDownControlOpening(object sender,
                                            System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Reset first, so a close with no commit in between raises DataUnchanged.
                _isDataChanged = false;

                SystemEnv env = SystemEnv.GetInstance();

                // A current colour that the picker doesn't show is added to the environment before
                // the picker is reloaded from the environment's palettes and recent colours.
                if (!_colorPicker.ContainColor(_dataCurrent.Color))
                {
                    env.AddColor(_dataCurrent.Color);
                }
                _colorPicker.SetColors(env.SystemColorPalettes, env.RecentColors);
                _colorPicker.SetInitialColor(_dataCurrent.Color);

                // Sizes are recomputed on each opening, because SetColors can change the picker's
                // size and HasNoColorOption may have been toggled since the last opening.
                UpdateMenuSize();
                SetupTimer();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void OnDropDownControlClosed(object sender,
                                                ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                base.OnDropDownControlClosed(sender, e);
                // The timer is stopped before any event is raised, so no preview tick runs once
                // the menu is gone.
                ReleaseTimer();

                if (!_isDataChanged)
                {
                    FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        //dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_colorPicker != null) { _colorPicker.Dispose(); _colorPicker = null; }
                if (_menu != null) { _menu.Dispose(); _menu = null; }
            }

            base.Dispose(disposing);
        }

        //properties
        public int ColorBarLeft
        {
            get { return _leftColorBar; }
            set { _leftColorBar = value; }
        }

        public int ColorBarTop
        {
            get { return _topColorBar; }
            set { _topColorBar = value; }
        }

        public int ColorBarWidth
        {
            get { return _widthColorBar; }
            set { _widthColorBar = value; }
        }

        public int ColorBarHeight
        {
            get { return _heightColorBar; }
            set { _heightColorBar = value; }
        }

        /// <summary>
        /// Writes the colour to both records and the picker, leaving HasColor as it is; it neither
        /// repaints nor raises an event.
        /// </summary>
        public Color CurrentColor
        {
            get { return _dataCurrent.Color; }
            set
            {
                _dataCurrent.Color = value;
                _dataTransient.Color = value;
                _colorPicker.CurrentColor = value;
            }
        }

        public Color TransientColor
        {
            get { return _dataTransient.Color; }
        }

        public bool HasColor
        {
            get { return _dataCurrent.HasColor; }
            // Writes both records without repainting, so the bar shows the change only at the next
            // paint.
            set
            {
                _dataCurrent.HasColor = value;
                _dataTransient.HasColor = value;
            }
        }

        /// <summary>
        /// Takes effect at the next menu opening, when UpdateMenuSize shows or hides the no-colour
        /// item and counts its height.
        /// </summary>
        public bool HasNoColorOption
        {
            get
            {
                return _hasNoColorOption;
            }
            set
            {
                _hasNoColorOption = value;
            }
        }

        public string NoColorOptionCaption
        {
            get
            {
                return _strNoColorCaption;
            }
            set
            {
                _strNoColorCaption = value;
            }
        }

        //methods
        public void GetCurrentData(ColorData data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataCurrent);
            }
        }

        /// <summary>
        /// Overwrites both records from data and moves the picker to the new colour; no event is
        /// raised and no repaint is requested.
        /// </summary>
        public void SetCurrentData(ColorData data)
        {
            _dataCurrent.CopyFrom(data);
            _dataTransient.CopyFrom(data);
            _colorPicker.CurrentColor = _dataCurrent.Color;
        }

        public void GetTransientData(ColorData data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        //internal routine
        private void InitButton()
        {
            //button
            SplitButton = ESplitbutton.Yes;
            SplitDistance = 13;
            ImageLocation = EImageLocation.Left;

        }

        /// <summary>
        /// Three cases: disabled gives a grey fill; enabled with a colour fills the bar with it;
        /// enabled without a colour draws only a frame.
        /// </summary>
        private void DrawColorBar(Graphics g)
        {
            Rectangle r = new Rectangle(_leftColorBar, _topColorBar,
                                        _widthColorBar, _heightColorBar);

            if (Enabled)
            {
                if (_dataCurrent.HasColor)
                {
                    UtilDrawing.FillRectangle(g, r, _dataCurrent.Color);
                }
                else
                {
                    UtilDrawing.DrawRectangleFrame(g, r, _crNoColor);
                }
            }
            else
            {
                //disabled
                UtilDrawing.FillRectangle(g, r, _crDisabled);
            }
        }

        /// <summary>
        /// Builds the menu in the order picker, more colours, no colour, separator, configure.
        /// UpdateMenuSize looks up the no-colour item by reference, so it must stay in this list.
        /// </summary>
        private void SetMenuItems()
        {
            _menu.Items.Clear();
            _colorPicker.ArrangeLayout();

            _itemChooseColor = new ToolStripControlHost(_colorPicker);
            _itemChooseColor.AutoSize = false;
            _itemChooseColor.Margin = new Padding(-7, 0, 2, 0);
            _menu.Items.Add(_itemChooseColor);

            _itemMoreColor = new ToolStripMenuItem();
            ConfigMenuItem(_itemMoreColor);
            _itemMoreColor.Click += new EventHandler(OnMenuItem_MoreColorClick);
            _menu.Items.Add(_itemMoreColor);

            _itemNoColor = new ToolStripMenuItem();
            ConfigMenuItem(_itemNoColor);
            // Hidden until UpdateNoColorItem copies HasNoColorOption into Visible.
            _itemNoColor.Visible = false;
            _itemNoColor.MouseMove += new MouseEventHandler(OnNoColorItem_MouseMove);
            _itemNoColor.MouseLeave += new EventHandler(OnNoColorItem_MouseLeave);
            _itemNoColor.Click += new EventHandler(OnNoColorItem_Click);
            _menu.Items.Add(_itemNoColor);

            _menuSeparator = new ToolStripSeparator();
            _menu.Items.Add(_menuSeparator);

            _itemConfig = new ToolStripMenuItem();
            ConfigMenuItem(_itemConfig);
            _itemConfig.Click += new EventHandler(_itemConfig_Click);
            _menu.Items.Add(_itemConfig);

            UpdateMenuSize();
        }

        /// <summary>
        /// Fixes each item at 24 pixels high; the width set here is overwritten by SetMenuItemWidth
        /// in UpdateMenuSize, and the content is drawn by OnMenuItemPaint.
        /// </summary>
        private void ConfigMenuItem(ToolStripMenuItem item)
        {
            item.AutoSize = false;
            item.Height = 24;
            item.Width = _colorPicker.Width + 3;
            item.Paint += new PaintEventHandler(OnMenuItemPaint);
        }

        private void UpdateNoColorItem()
        {
            _itemNoColor.Visible = _hasNoColorOption;
        }

        private void UpdateMenuSize()
        {
            UpdateNoColorItem();

            // The host takes the picker's arranged size, height too: under Mono the host gives the
            // picker its own size, so a host left at an earlier height (before a recent colours
            // row came) shrank the picker, and the theme area, which fills what the rows below
            // leave, lost its lower shades.
            _itemChooseColor.Size = _colorPicker.Size;
            // Every item, the separator included, gets the picker host's width, so the rows line
            // up under the picker.
            SetMenuItemWidth(_itemChooseColor.Width);

            _menu.Width = _itemChooseColor.Width + _menu.Padding.Left + _menu.Padding.Right;

            // The height is summed by hand, with the no-colour item counted only when the option
            // is on. Example with zero paddings: a 200-high picker, the 24-high more-colours item,
            // a 6-high separator and the 24-high configure item give 254, or 278 with the option
            // on.
            int height = 0;
            if (_hasNoColorOption)
            {
                height = _itemNoColor.Height + _itemNoColor.Padding.Top + _itemNoColor.Padding.Bottom;
            }
            foreach (ToolStripItem item in _menu.Items)
            {
                if (item != _itemNoColor)
                {
                    height += item.Height + item.Padding.Top + item.Padding.Bottom;
                }
            }

            height += _menu.Padding.Top + _menu.Padding.Bottom;
            _menu.Height = height;
        }

        /// <summary>
        /// Commits a colour. The flag is set before the menu is closed, so close handling sees a
        /// commit and doesn't raise DataUnchanged. The bar is repainted before DataChanged is
        /// raised.
        /// </summary>
        private void UpdateCurrentColor(Color cr)
        {
            //current data
            _dataCurrent.HasColor = true;
            _dataCurrent.Color = cr;

            //transient data
            _dataTransient.CopyFrom(_dataCurrent);

            _isDataChanged = true;
            _menu.Close();
            Refresh();
            FireEvent_DataChanged();
        }

        /// <summary>
        /// Commits whatever the caller has already written to the current record, as the no-colour
        /// click does with HasColor.
        /// </summary>
        private void UpdateCurrentData()
        {
            //transient data
            _dataTransient.CopyFrom(_dataCurrent);

            _isDataChanged = true;
            _menu.Close();
            Refresh();
            FireEvent_DataChanged();
        }

        /// <summary>
        /// Any earlier timer is released first, so reopening the menu never leaves two timers
        /// ticking.
        /// </summary>
        private void SetupTimer()
        {
            ReleaseTimer();

            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(OnTimerTick);
            _timer.Start();
        }

        private void ReleaseTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        private void SetMenuItemWidth(int width)
        {
            foreach (ToolStripItem item in _menu.Items)
            {
                item.Width = width;
            }
        }

        /// <summary>
        /// The image sits 5 pixels from the left and is centred vertically, with the text starting
        /// 4 pixels after it. Example: in a 24-high row, a 16-high image gets imgY = r.Y + 4.
        /// </summary>
        private void DrawItem(Graphics g, Rectangle r, Image img, string strText, Font ft, Color cr)
        {
            const int xPadding = 5;

            int imgX = r.X + xPadding;
            int imgY = r.Y + (r.Height - img.Height) / 2;
            g.DrawImage(img, imgX, imgY, img.Width, img.Height);

            int textX = imgX + img.Width + 4;
            UtilDrawing.DrawTextCenterAtY(g, strText, textX, r.Y + r.Height / 2, cr, ft);
        }

        //events
        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        /// <summary>
        /// The three raisers do nothing when no handler is attached and pass empty EventArgs.
        /// </summary>
        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }

        //handlers
        private void OnMenuItem_MoreColorClick(object sender, EventArgs e)
        {
            try
            {
                // Previews stop during the modal dialog; the timer isn't restarted afterwards, so
                // after a cancel it stays stopped until the next opening.
                ReleaseTimer();
                if (_customCrController.ChooseCustomColor(_dataCurrent.Color))
                {
                    UpdateCurrentColor(_customCrController.RecentColor);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A preview coming from the picker itself always means a real colour, so HasColor is
        /// forced on.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                //transient data
                _dataTransient.HasColor = true;
                _dataTransient.Color = _colorPicker.TransientColor;

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A commit from the picker goes through the same path as a colour from the dialog.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateCurrentColor(_colorPicker.CurrentColor);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Decides what to preview, in priority order: a colour under the mouse, then hovering the
        /// no-colour item, then falling back to the committed record. Errors here are logged rather
        /// than shown.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            bool hasColor = true;
            Color crTransient;
            bool isColorAtPos = false;

            try
            {
                isColorAtPos = _colorPicker.GetColorAtMousePosition(out crTransient);

                if (isColorAtPos)
                {
                    hasColor = true;
                }
                else if (_isMouseOnNoColorItem)
                {
                    hasColor = false;
                    // Only HasColor changes; the colour is left as it was, so listeners see "no
                    // colour" without losing the last value.
                    crTransient = _dataTransient.Color;
                }
                else
                {
                    hasColor = _dataCurrent.HasColor;
                    crTransient = _dataCurrent.Color;
                }

                // The transient record changes and the event fires only on a real difference, so
                // an idle mouse raises nothing every 100 ms.
                if (!CompareToTransientData(hasColor, crTransient))
                {
                    _dataTransient.HasColor = hasColor;
                    _dataTransient.Color = crTransient;

                    FireEvent_TransientDataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Equal only when HasColor matches and UtilData.AreRGBIdentical accepts the two colours.
        /// </summary>
        private bool CompareToTransientData(bool hasColor, Color cr)
        {
            return (hasColor == _dataTransient.HasColor &&
                    UtilData.AreRGBIdentical(cr, _dataTransient.Color));
        }

        private void OnMenuItemPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Image img = null;
                string strText = string.Empty;

                // Any sender that is neither the more-colours item nor the configure item is drawn
                // as the no-colour item.
                if (sender == _itemMoreColor)
                {
                    img = Properties.Resources.color_wheel;
                    strText = Properties.Resources.SelectColorButton_MoreColor;
                }
                else if (sender == _itemConfig)
                {
                    img = Properties.Resources.palette;
                    strText = Properties.Resources.SelectColorButton_ConfigurePalettes;
                }
                else
                {
                    img = Properties.Resources.GreyBox;
                    strText = _strNoColorCaption;
                }

                // The item's own area: the graphics start at its corner, and under Mono the clip
                // rectangle is not the item.
                DrawItem(e.Graphics, new Rectangle(Point.Empty, ((ToolStripItem)sender).Size), img, strText, _menu.Font, _menu.ForeColor);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnNoColorItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The colour value is left as it is; only HasColor is cleared before committing.
                _dataCurrent.HasColor = false;
                UpdateCurrentData();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _itemConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing when the environment has no Configure object.
                IConfigure config = SystemEnv.GetInstance().Configure;
                if (config != null)
                {
                    config.ConfigColorPalettes();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnNoColorItem_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Set on every move rather than once on entry, so the flag is true whenever the
                // pointer is over the item.
                _isMouseOnNoColorItem = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnNoColorItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                _isMouseOnNoColorItem = false;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


    }
}
