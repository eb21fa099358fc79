/*
 * Hosts a borderless, double-buffered full-window form on which one screen operator (color picker,
 * distance measurer, protractor or magnifier) works over a captured screen image. The constructor
 * builds the designer controls, then gives every info control the same BitmapProvider and hands
 * the operator the control that fits its type. On Load the operator receives this form as its
 * IScreenOperationHost; after that, key, mouse and paint events are forwarded to it, and it
 * reaches back through the interface members to read the size, ask for a redraw or close. The
 * shared provider is disposed together with the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal partial class FormScreenOperation: Form, IScreenOperationHost
    {
        /// <summary>
        /// Fixed at construction; every event handler and InitMembers assume it is set.
        /// </summary>
        private ScreenOperator _screenOperator = null;
        /// <summary>
        /// Stays null for an operator with no info panel, such as the magnifier, so
        /// OperatorInfoPanel may return null.
        /// </summary>
        private Panel _operatorInfoPanel = null;
        /// <summary>
        /// One bitmap source shared by the form's Paint and all four info controls, so a single
        /// SetScreenImage call reaches each of them.
        /// </summary>
        private BitmapProvider _bmpProvider = null;
        public FormScreenOperation(ScreenOperator screenOperator)
        {
            _screenOperator=screenOperator;
            // Must run before InitMembers, which calls Init on the controls that
            // InitializeComponent creates.
            InitializeComponent();
            InitMembers();  
        }
        

        #region private method
        /// <summary>
        /// Picks the panel by operator type and makes only that one visible; the other panels keep
        /// their designer visibility.
        /// </summary>
        private void DeterminePanelControl(ScreenOperator screenOperator)
        {
            if (screenOperator is ScreenColorPicker)
            {
                _operatorInfoPanel = _pnlColorPicker;
            }
            else if (screenOperator is ScreenDistanceMeasurer)
            {
                _operatorInfoPanel = _pnlMeasureDistance;
            }
            else if (screenOperator is ScreenProtractor)
            {
                _operatorInfoPanel = _pnlProtractor;
            }
            if(_operatorInfoPanel!=null)
            {
                _operatorInfoPanel.Visible = true;
            }
        }
        private void InitMembers()
        {
            _bmpProvider = new BitmapProvider();
            _ucPickColorPanel.Init(_bmpProvider);
            _ucMeasureDistancePanel.Init(_bmpProvider);
            _ucProtractorPanel.Init(_bmpProvider);
            _ucImageMagnifier.Init(_bmpProvider);
            // Hooked up here because the designer code wires every other event but not the wheel.
            MouseWheel += FormScreenOperation_MouseWheel;
            if (_screenOperator is ScreenColorPicker)
            {
                ((ScreenColorPicker)_screenOperator).PickColorInfoPanel = _ucPickColorPanel;
            }
            else if (_screenOperator is ScreenDistanceMeasurer)
            {
                ((ScreenDistanceMeasurer)_screenOperator).MeasureDistancePanel = _ucMeasureDistancePanel;
            }
            else if (_screenOperator is ScreenProtractor)
            {
                ((ScreenProtractor)_screenOperator).ProtractorInfoPanel = _ucProtractorPanel;
            }
            else if(_screenOperator is ScreenMagnifier)
            {
                ((ScreenMagnifier) _screenOperator).SetImageMagnifierControl(_ucImageMagnifier);
            }
            // Runs after the type-specific wiring above; a ScreenMagnifier matches no case here
            // and gets no info panel.
            DeterminePanelControl(_screenOperator);
        }
        public void SetScreenImage(Bitmap bmp)
        {
            // Does not invalidate the form; the new image shows on the next Paint, for example
            // after RedrawImage.
            _bmpProvider.SetBitmap(bmp);
        }
        private Point DetermineInitialPosition()
        {
            Rectangle rcScreen = new Rectangle(0, 0, Width, Height);
            return new Point(Width / 2, Height / 2);
        }
        /// <summary>
        /// Keys that keep the session open: Enter, Shift, Ctrl, Alt and the four arrows;
        /// FormScreenColorPicker_KeyDown cancels and closes on any other key.
        /// </summary>
        private bool IsReservedKey(Keys key)
        {
            bool result = false;
            switch(key)
            {
                case Keys.Return:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Menu:
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Nudges the mouse pointer by exactly one pixel per arrow press; other keys do nothing.
        /// </summary>
        private void MoveCursor(Keys key)
        {
            switch(key)
            {
                case Keys.Left:
                    SetCursorPosition(Cursor.Position.X - 1, Cursor.Position.Y);
                    break;
                case Keys.Right:
                    SetCursorPosition(Cursor.Position.X + 1, Cursor.Position.Y);
                    break;
                case Keys.Up:
                    SetCursorPosition(Cursor.Position.X, Cursor.Position.Y - 1);
                    break;
                case Keys.Down:
                    SetCursorPosition(Cursor.Position.X, Cursor.Position.Y + 1);
                    break;
                default:
                    break;
            }
        }
        private void SetCursorPosition(int x,int y)
        {
            // Rejects moves that leave the form's size, e.g. with Width 1920, x = 1920 or x = -1
            // is dropped and the pointer stays where it is.
            if(x>=0&&x<Width&&y>=0&&y<Height)
            {
                Cursor.Position = new Point(x, y);
            }
        }
        #endregion
    }

    /// <summary>
    /// 所有控件的事件
    /// </summary>
    internal partial class FormScreenOperation
    {
        private void FormScreenColorPicker_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = SystemEnv.GetInstance().ApplicationIcon;
                if(_screenOperator!=null)
                {
                    Cursor = SystemCursorFactory.GetInstance().GetCursor(_screenOperator.CursorType);
                }
                // Init comes before InitPanelControlPosition, so the operator already knows its
                // host when it places its panel.
                _screenOperator.Init(this);
                _screenOperator.InitPanelControlPosition();
                Activate();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
                // Any failure during setup aborts the session instead of leaving a half-built
                // overlay open.
                Close();
            }
        }
        private void FormScreenOperation_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs on every close, whether the result is OK or Cancel; an error is only shown
                // and does not stop the form from closing.
                _screenOperator.ProcessAllDataInput();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        private void FormScreenColorPicker_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees keys before its child controls do.
                if (IsReservedKey(e.KeyCode))
                {
                    if (UtilKeyboard.IsArrowKey(e.KeyCode))
                    {
                        // The pointer moves before the operator sees the key, so the operator
                        // reads the new position.
                        MoveCursor(e.KeyCode);
                    }
                    _screenOperator.OnKeyDowned(sender, e);
                }
                else
                {
                    // Any non-reserved key, Escape included, ends the session as cancelled.
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
                Close();
            }
        }
        private void FormScreenOperation_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                _screenOperator.OnMouseMoved(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
                Close();
            }
        }
        private void FormScreenOperation_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                _screenOperator.OnMouseClicked(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
                Close();
            }
        }
        private void FormScreenOperation_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                _screenOperator.OnMouseWheel(sender, e);
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
                Close();
            }
        }
        private void FormScreenColorPicker_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                //Background绘制的桌面背景图片。
                if (_bmpProvider.Bitmap != null)
                {
                    // The screen image is drawn first and the operator overlay after it, so the
                    // overlay stays on top; with no image only the black background is behind it.
                    g.DrawImage(_bmpProvider.Bitmap, new Point(0, 0));
                }
                //绘制操作器自已的内容。
                _screenOperator.DrawOverlay(g);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
                Close();
            }
        }
    }

    /// <summary>
    /// IScreenOperationHost 接口成员
    /// </summary>
    internal partial class FormScreenOperation
    {
        public IBitmapProvider BitmapProvider
        {
            get{return _bmpProvider;}
        }
        public int WindowWidth
        {
            get { return Width; }
        }
        public int WindowHeight
        {
            get { return Height; }
        }
        public Panel OperatorInfoPanel
        {
            get{return _operatorInfoPanel;}
        }
        /// <summary>
        /// DialogResult must be set before Close so that ShowDialog returns the chosen result.
        /// </summary>
        public void CloseDialog(bool isOK)
        {
            DialogResult=isOK? DialogResult.OK:DialogResult.Cancel;
            Close();
        }
        public void RedrawImage()
        {
            // Only queues a repaint; FormScreenColorPicker_Paint does the actual drawing later.
            Invalidate();
        }
    }
}
