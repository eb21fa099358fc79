/*
 * Lets the user edit a shape's position, size and rotation and a make-new-copy flag. Every
 * coordinate is kept in pixels in _data and shown in the unit picked in the combo box, converted
 * with the image DPI. The owner creates the form with an IPreviewEdit, may call Init and SetData,
 * and reads results back through GetData and HasChange. Accepted edits go to the previewer as they
 * happen. Any code that writes to controls sets _changedByCode so the change handlers skip those
 * writes, and it restores the old value afterwards, so such blocks can nest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Domain.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// 空间属性预览编辑器，如矩形框的大小，图元的旋转角度。
    /// 这是一个Modeless窗体，以便支持预览编辑。
    /// </summary>
    internal partial class FormTransform : Form
    {
        #region 初始化

        public FormTransform(IPreviewEdit previewer)
        {
            _previewer = previewer;
            InitializeComponent();
            InitMembers();
        }

        void InitMembers()
        {
            // Starts in pixels at screen DPI until Init and SetData supply real values.
            _data = new ShapeSpatialData();
            _currentUnit = DisplayUnit.Pixel;
            _imageDPI = UtilScreen.ScreenDPI;

            // Each item's integer key is the DisplayUnit value, so CurrentItemInt can be cast
            // straight back to DisplayUnit.
            _clistUnit = new ComboDropList();
            _clistUnit.Init(_cboxUnit);
            _clistUnit.AddItem((int)DisplayUnit.Pixel, UnitHelper.GetPageUnitFullName(DisplayUnit.Pixel));
            _clistUnit.AddItem((int)DisplayUnit.Cm, UnitHelper.GetPageUnitFullName(DisplayUnit.Cm));
            _clistUnit.AddItem((int)DisplayUnit.Mm, UnitHelper.GetPageUnitFullName(DisplayUnit.Mm));
            _clistUnit.AddItem((int)DisplayUnit.Inch, UnitHelper.GetPageUnitFullName(DisplayUnit.Inch));
            _clistUnit.AddItem((int)DisplayUnit.HalfInch, UnitHelper.GetPageUnitFullName(DisplayUnit.HalfInch));
            _clistUnit.AddItem((int)DisplayUnit.QuarterInch, UnitHelper.GetPageUnitFullName(DisplayUnit.QuarterInch));
        }

        /// <summary>
        /// Call before showing the form, because conversions use this DPI from then on.
        /// </summary>
        public void Init(double imageDPI)
        {
            _imageDPI = imageDPI;
        }

        public void SetData(ShapeSpatialData data)
        {
            _data.CopyFrom(data);

            // The aspect ratio is set only here and only when both sides are positive. For width
            // 200 and height 100 it is 0.5. A zero-sized shape keeps the previous ratio, which is
            // 0 on a new form, and CheckAspect then does nothing.
            if ((data.Width > 0) && (data.Height > 0))
            {
                _aspectRatio = data.Height / data.Width;
            }

            // Before the handle exists, the Load handler fills the controls. After that, as when
            // the form is shown and fed new data, they are refreshed here.
            if (this.IsHandleCreated)
            {
                UpdateUI();
                ShowPosAndSizeInCurrentUnit();
            }
        }

        public void GetData(ShapeSpatialData data, out bool makeNewCopy)
        {
            // A null target is accepted, and only the flag is returned.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
            makeNewCopy = _makeNewCopy;
        }

        /// <summary>
        /// 是否有数值上的改变
        /// </summary>
        public bool HasChange
        {
            get
            {
                return _hasChange;
            }
        }

        void UpdateUI()
        {
            bool oldStatus = _changedByCode;
            _changedByCode = true;
            try
            {
                // Setting these controls can raise DataChanged and CheckedChanged. The flag set
                // above makes OnDataChanged ignore them.
                _ucConfigAngle.Value = _data.Rotation;
                _cboxKeepAspectRatio.Checked = _keepAspectRatio;
                _cboxMakeNewCopy.Checked = _makeNewCopy;

                // Selecting the unit raises SelectedIndexChanged, which the flag also suppresses.
                _clistUnit.CurrentItemInt = (int)_currentUnit;
                ShowCurrentUnitName();
            }
            finally
            {
                _changedByCode = oldStatus;
            }
        }

        void CollectDataFromUI()
        {
            // Picks up only rotation and the two check boxes. Position and size reach _data
            // through OnValidating.
            _data.Rotation = _ucConfigAngle.Value;
            _keepAspectRatio = _cboxKeepAspectRatio.Checked;
            _makeNewCopy = _cboxMakeNewCopy.Checked;
        }

        /// <summary>
        /// 验证编辑框的数值，并取得数值
        /// </summary>
        bool ValidateAndGetValue(TextBox txtBox, double oldValue, out double newValue)
        {
            bool isValid = false;
            bool oldStatus = _changedByCode;
            // If the text is rejected, the caller gets the old pixel value back unchanged.
            newValue = oldValue;
            try
            {
                _changedByCode = true;
                isValid = UtilValidation.IsValidNumber(txtBox.Text);
                if (isValid)
                {
                    newValue = UtilConverter.ToDouble(txtBox.Text);
                    // The text is in the current display unit, and _data stores pixels.
                    newValue = PageUnitToPixel(newValue);
                }
                else
                {
                    // Puts back the last accepted value, shown in the current unit, in place of
                    // bad text.
                    oldValue = PixelToPageUnit(oldValue);
                    txtBox.Text = UtilConverter.ToString(oldValue);
                }
            }
            finally
            {
                _changedByCode = oldStatus;
            }
            return isValid;
        }

        /// <summary>
        /// 验证size编辑框的数值，并取得数值
        /// </summary>
        bool ValidateAndGetSizeValue(TextBox txtBox, double oldValue, out double newValue)
        {
            bool isValid = false;
            bool isValidRange = false;
            bool oldStatus = _changedByCode;
            newValue = oldValue;
            try
            {
                _changedByCode = true;
                isValid = UtilValidation.IsValidNumber(txtBox.Text);
                newValue = UtilConverter.ToDouble(txtBox.Text);
                newValue = PageUnitToPixel(newValue);
                if (isValid)
                {
                    // 有效值范围
                    if ((newValue > 0) && (newValue < 10e6))
                    {
                        isValidRange = true;
                    }
                    else
                    {
                        UtilMsgBox.ShowErrorMsg(Resources.FormTransform_ErrInvalidNumber);
                    }
                }

                if (!isValidRange)
                {
                    // Selects the bad entry and returns focus so the user can retype it at once.
                    txtBox.SelectAll();
                    txtBox.Focus();
                }
            }
            finally
            {
                _changedByCode = oldStatus;
            }
            return isValid && isValidRange;
        }

        /// <summary>
        /// 比例检查
        /// </summary>
        void CheckAspect(TextBox sourceControl)
        {
            // Does nothing unless the box is checked and SetData has set a positive ratio.
            if (!_keepAspectRatio || (_aspectRatio <= 0))
            {
                return;
            }

            bool oldStatus = _changedByCode;
            try
            {
                _changedByCode = true;
                // The box just edited drives the other one. With ratio 0.5, a width of 300 px
                // makes height 150 px, and a height of 50 px makes width 100 px.
                if (sourceControl == _txtWidth)
                {
                    _data.Height = _data.Width * _aspectRatio;
                    double value = PixelToPageUnit(_data.Height);
                    _txtHeight.Text = UtilConverter.ToString(value, 4);
                }
                else if (sourceControl == _txtHeight)
                {
                    _data.Width = _data.Height / _aspectRatio;
                    double value = PixelToPageUnit(_data.Width);
                    _txtWidth.Text = UtilConverter.ToString(value, 4);
                }
            }
            finally
            {
                _changedByCode = oldStatus;
            }
        }

        void ShowCurrentUnitName()
        {
            string txt = UnitHelper.GetPageUnitShortName(_currentUnit);
            _lblXUnit.Text = txt;
            _lblYUnit.Text = txt;
            _lblWidthUnit.Text = txt;
            _lblHeightUnit.Text = txt;
        }

        /// <summary>
        /// Converts from the pixel values each time, so changing units only changes the text and
        /// never the stored data. Four decimals are shown.
        /// </summary>
        void ShowPosAndSizeInCurrentUnit()
        {
            double x = PixelToPageUnit(_data.X);
            double y = PixelToPageUnit(_data.Y);
            double width = PixelToPageUnit(_data.Width);
            double height = PixelToPageUnit(_data.Height);

            bool oldStatus = _changedByCode;
            try
            {
                _changedByCode = true;
                _txtX.Text = UtilConverter.ToString(x, 4);
                _txtY.Text = UtilConverter.ToString(y, 4);
                _txtWidth.Text = UtilConverter.ToString(width, 4);
                _txtHeight.Text = UtilConverter.ToString(height, 4);
            }
            finally
            {
                _changedByCode = oldStatus;
            }
        }

        double PixelToPageUnit(double value)
        {
            return UnitConverter.PixelToDisplayUnit(_currentUnit, _imageDPI, value);
        }

        double PageUnitToPixel(double value)
        {
            return UnitConverter.DisplayUnitToPixel(_currentUnit, _imageDPI, value);
        }
        #endregion

        #region 事件处理

        private void FormEditShapeSpatial_Load(object sender, EventArgs e)
        {
            try
            {
                // Until this point the flag is true from its initialiser, so events raised during
                // InitializeComponent are ignored.
                _changedByCode = false;
                UpdateUI();
                ShowPosAndSizeInCurrentUnit();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Text-box values are already in _data. WinForms runs Validating on the focused
                // box before the click, and a cancelled validation keeps focus there.
                CollectDataFromUI();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void OnValidating(object sender, CancelEventArgs e)
        {
            double value;
            bool isValid = false;
            try
            {
                TextBox txtBox = sender as TextBox;
                if (txtBox == null)
                {
                    return;
                }

                // X and Y take any number. Width and height must also lie in the allowed pixel
                // range, and then the aspect ratio is applied.
                if (sender == _txtX)
                {
                    if (ValidateAndGetValue(txtBox, _data.X, out value))
                    {
                        _data.X = value;
                        isValid = true;
                    }
                }
                else if (sender == _txtY)
                {
                    if (ValidateAndGetValue(txtBox, _data.Y, out value))
                    {
                        _data.Y = value;
                        isValid = true;
                    }
                }
                else if (sender == _txtWidth)
                {
                    if (ValidateAndGetSizeValue(txtBox, _data.Width, out value))
                    {
                        _data.Width = value;
                        isValid = true;
                        CheckAspect(txtBox);
                    }
                }
                else if (sender == _txtHeight)
                {
                    if (ValidateAndGetSizeValue(txtBox, _data.Height, out value))
                    {
                        _data.Height = value;
                        isValid = true;
                        CheckAspect(txtBox);
                    }
                }

                if (isValid)
                {
                    // Marks the data changed and pushes it to the previewer through OnDataChanged.
                    // This runs only if the flag is clear.
                    _hasChange = true;
                    OnDataChanged(sender, new EventArgs());
                }
                else
                {
                    // Cancelling keeps focus in the box until it holds an acceptable value.
                    e.Cancel = true;
                }
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectDataFromUI();
                // Width always drives height here, whatever control raised the event.
                CheckAspect(_txtWidth);
                _hasChange = true;
                // Passes the form's own _data to the previewer.
                _previewer.PreviewEditing(_data);
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _cboxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                // Only the display unit changes; _data stays in pixels.
                _currentUnit = (DisplayUnit)_clistUnit.CurrentItemInt;
                ShowPosAndSizeInCurrentUnit();
                ShowCurrentUnitName();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _cboxKeepAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                _keepAspectRatio = _cboxKeepAspectRatio.Checked;
                // Turning the option on makes height follow the current width at once, and all
                // four boxes are then redrawn.
                CheckAspect(_txtWidth);
                ShowPosAndSizeInCurrentUnit();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }
        #endregion

        #region 成员
        /// <summary>
        /// Position and size are held in pixels. The current unit affects only the text boxes.
        /// </summary>
        ShapeSpatialData _data;
        /// <summary>
        /// Height divided by width, taken from SetData. User edits never change it.
        /// </summary>
        double _aspectRatio;
        bool _keepAspectRatio;
        bool _makeNewCopy;
        bool _hasChange;
        /// <summary>
        /// Starts as true so that events raised before Load are ignored.
        /// </summary>
        bool _changedByCode = true;
        IPreviewEdit _previewer;

        ComboDropList _clistUnit;
        DisplayUnit _currentUnit;
        /// <summary>
        /// Used for every pixel and unit conversion. It defaults to the screen DPI unless Init sets
        /// another value.
        /// </summary>
        double _imageDPI;
        #endregion
    }
}
