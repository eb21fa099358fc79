/*
 * Lets the user pick how an image is resized: kept at original size, scaled by a percentage, or
 * set to a pixel width and height. Mode, percentage, width and height live in fields; SetData and
 * GetData move them in and out, and SetOriginalImageSize supplies the size that every derived
 * value scales from. Each edit handler sets _changedByCode, recomputes the fields from the edited
 * control, then writes results to the other controls while the flag keeps those writes from
 * re-entering. Editing width or height recomputes the other and the percentage in proportion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls;

public class UCImageResizeOption : UserControl
{
    /// <summary>
    /// Base for every derived value; while its width or height is 0, a pixel edit changes only the
    /// edited dimension.
    /// </summary>
    private Size _szOriginalImage;

    private ImageResizeMode _resizeMode;

    private int _resizeZoomPercentage;

    private int _resizeWidth;

    private int _resizeHeight;

    private bool _changedByCode;

    private RadioButtonGroup _rbGroup;

    private IContainer components;

    private RadioButton _rbPercentage;

    private RadioButton _rbPixel;

    private TextBox _txtHeight;

    private Label _lblWidth;

    private Label _lblHeight;

    private TextBox _txtWidth;

    private Label _lblOriginalSize;

    private NumericUpDown _spinPercentage;

    private Label label1;

    private Label label2;

    private Label label4;

    private RadioButton _rbKeepOriginalSize;

    public UCImageResizeOption()
    {
        InitializeComponent();
        InitMembers();
    }

    private void InitMembers()
    {
        _resizeMode = ImageResizeMode.KeepOriginalSize;
        _szOriginalImage = default(Size);
        _resizeZoomPercentage = 100;
        _resizeWidth = 0;
        _resizeHeight = 0;
        // Button IDs are cast to and from ImageResizeMode, so 0, 1 and 2 must match that enum's
        // values.
        _rbGroup = new RadioButtonGroup();
        _rbGroup.AddButton(_rbKeepOriginalSize, 0);
        _rbGroup.AddButton(_rbPercentage, 1);
        _rbGroup.AddButton(_rbPixel, 2);
    }

    public void SetData(ImageResizeMode resizeMode, int resizeZoomPercentage, int resizeWidth, int resizeHeight)
    {
        _resizeMode = resizeMode;
        _resizeZoomPercentage = resizeZoomPercentage;
        _resizeWidth = resizeWidth;
        _resizeHeight = resizeHeight;
        // Values are shown as given, with nothing checked or scaled here.
        SetControlStatus();
        UpdateUI();
    }

    public void GetData(out ImageResizeMode resizeMode, out int resizeZoomPercentage, out int resizeWidth, out int resizeHeight)
    {
        resizeMode = _resizeMode;
        resizeZoomPercentage = _resizeZoomPercentage;
        resizeWidth = _resizeWidth;
        resizeHeight = _resizeHeight;
    }

    public void SetOriginalImageSize(Size sz)
    {
        _szOriginalImage = sz;
        UpdateUI();
        SetControlStatus();
    }

    private void UpdateUI()
    {
        // Before the handle exists the fields are only stored, and UCImageResizeOption_Load shows
        // them later.
        if (!IsHandleCreated)
        {
            return;
        }

        bool changedByCode = _changedByCode;
        _changedByCode = true;
        try
        {
            _rbGroup.SelectButtonByID((int)_resizeMode);
            // A percentage outside the spin's 1 to 10000 range makes this assignment throw.
            _spinPercentage.Value = _resizeZoomPercentage;
            _txtWidth.Text = UtilConverter.ToString(_resizeWidth);
            _txtHeight.Text = UtilConverter.ToString(_resizeHeight);
            _lblOriginalSize.Text = string.Format(Resources.UCImageResizeOption_OriginalSize, _szOriginalImage.Width, _szOriginalImage.Height);
        }
        finally
        {
            _changedByCode = changedByCode;
        }
    }

    private void CollectDataFromUI()
    {
        // The mode comes from the checked radio button, and the other fields are then derived from
        // the original size.
        _resizeMode = (ImageResizeMode)_rbGroup.GetSelectedButtonID();
        switch (_resizeMode)
        {
            case ImageResizeMode.KeepOriginalSize:
                // Keeping the original size also resets the stored values, so GetData returns the
                // original width and height with 100.
                _resizeZoomPercentage = 100;
                _resizeWidth = _szOriginalImage.Width;
                _resizeHeight = _szOriginalImage.Height;
                break;
            case ImageResizeMode.Percentage:
                _resizeZoomPercentage = (int)_spinPercentage.Value;
                // For example, 50% of an 801x601 image gives 401x301, each side rounded half up.
                UpdateSizeWithZoomPercentage();
                break;
            case ImageResizeMode.PixelSize:
                _resizeWidth = UtilConverter.ToInt32(_txtWidth.Text);
                _resizeHeight = UtilConverter.ToInt32(_txtHeight.Text);
                // Only the width feeds the percentage, and it is rounded here: 336 of 1000 gives
                // 34.
                _resizeZoomPercentage = (int)((double)_resizeWidth / (double)_szOriginalImage.Width * 100.0 + 0.5);
                break;
        }
    }

    private void SetControlStatus()
    {
        if (IsHandleCreated)
        {
            // Only the input for the selected mode is enabled; original-size mode disables all
            // three.
            _spinPercentage.Enabled = _resizeMode == ImageResizeMode.Percentage;
            _txtHeight.Enabled = _resizeMode == ImageResizeMode.PixelSize;
            _txtWidth.Enabled = _resizeMode == ImageResizeMode.PixelSize;
        }
    }

    private void SetNewImageWidth(int width)
    {
        _resizeWidth = width;
        // Zero and negative widths are stored as 0, which makes the height below 0 and the
        // percentage the spin minimum of 1.
        if (_resizeWidth <= 0)
        {
            _resizeWidth = 0;
        }

        if (_szOriginalImage.Width > 0)
        {
            double scale = (double)_resizeWidth / (double)_szOriginalImage.Width;
            _resizeHeight = (int)(scale * (double)_szOriginalImage.Height + 0.5);
            // The percentage is truncated while the height is rounded. For example, 333 of a
            // 1000x750 image gives height 250 and 33%. A result below the spin minimum is raised
            // to it; a result above 10000 makes the spin assignment throw, and the caller reports it.
            _resizeZoomPercentage = Math.Max((int)_spinPercentage.Minimum, (int)(scale * 100.0));
            _spinPercentage.Value = _resizeZoomPercentage;
            _txtHeight.Text = _resizeHeight.ToString();
        }
    }

    private void SetNewImageHeight(int height)
    {
        _resizeHeight = height;
        if (_resizeHeight <= 0)
        {
            _resizeHeight = 0;
        }

        // Mirrors SetNewImageWidth with the roles of width and height swapped.
        if (_szOriginalImage.Height > 0)
        {
            double scale = (double)_resizeHeight / (double)_szOriginalImage.Height;
            _resizeWidth = (int)(scale * (double)_szOriginalImage.Width + 0.5);
            _resizeZoomPercentage = Math.Max((int)_spinPercentage.Minimum, (int)(scale * 100.0));
            _spinPercentage.Value = _resizeZoomPercentage;
            _txtWidth.Text = _resizeWidth.ToString();
        }
    }

    private void UpdateSizeWithZoomPercentage()
    {
        double scale = (double)_resizeZoomPercentage / 100.0;
        _resizeWidth = (int)((double)_szOriginalImage.Width * scale + 0.5);
        _resizeHeight = (int)((double)_szOriginalImage.Height * scale + 0.5);
    }

    private void UpdateUIResizeByPixel()
    {
        // Writes only the text boxes, so the spin that triggered the change is not reassigned
        // inside its own ValueChanged event.
        _txtWidth.Text = UtilConverter.ToString(_resizeWidth);
        _txtHeight.Text = UtilConverter.ToString(_resizeHeight);
    }

    private void UCImageResizeOption_Load(object sender, EventArgs e)
    {
        try
        {
            // Shows any data set before the handle existed.
            UpdateUI();
            SetControlStatus();
        }
        catch (Exception exception)
        {
            LogHelper.ShowError(exception);
        }
    }

    private void OnDataChanged(object sender, EventArgs e)
    {
        if (!_changedByCode)
        {
            // Set here and cleared after the catch, so radio buttons changing during UpdateUI do
            // not re-run this handler.
            _changedByCode = true;
            try
            {
                CollectDataFromUI();
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }

            _changedByCode = false;
        }
    }

    private void _spinPercentage_ValueChanged(object sender, EventArgs e)
    {
        if (!_changedByCode)
        {
            _changedByCode = true;
            try
            {
                // CollectDataFromUI reads the mode from the radio buttons, so the sizes follow the
                // spin only while percentage mode is selected.
                CollectDataFromUI();
                UpdateUIResizeByPixel();
                SetControlStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }

            _changedByCode = false;
        }
    }

    private void OnResizeImageByPixelChanged(object sender, EventArgs e)
    {
        if (!_changedByCode)
        {
            _changedByCode = true;
            try
            {
                // Only the edited dimension is parsed; the other is derived from it, and the flag
                // set above suppresses the TextChanged that writing it raises.
                if (sender == _txtWidth)
                {
                    int newWidth = UtilConverter.ToInt32(_txtWidth.Text);
                    SetNewImageWidth(newWidth);
                }
                else if (sender == _txtHeight)
                {
                    int newHeight = UtilConverter.ToInt32(_txtHeight.Text);
                    SetNewImageHeight(newHeight);
                }

                // A box just emptied is left empty rather than refilled with 0, so the digits
                // typed next are not put in front of a 0.
                if (((Control)sender).Text.Length > 0)
                    UpdateUI();
                SetControlStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }

            _changedByCode = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(valsaVia.Controls.UCImageResizeOption));
        _rbPercentage = new System.Windows.Forms.RadioButton();
        _rbPixel = new System.Windows.Forms.RadioButton();
        _txtHeight = new System.Windows.Forms.TextBox();
        _lblWidth = new System.Windows.Forms.Label();
        _lblHeight = new System.Windows.Forms.Label();
        _txtWidth = new System.Windows.Forms.TextBox();
        _lblOriginalSize = new System.Windows.Forms.Label();
        _spinPercentage = new System.Windows.Forms.NumericUpDown();
        label1 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        _rbKeepOriginalSize = new System.Windows.Forms.RadioButton();
        _spinPercentage.BeginInit();
        SuspendLayout();
        componentResourceManager.ApplyResources(_rbPercentage, "_rbPercentage");
        _rbPercentage.Name = "_rbPercentage";
        _rbPercentage.UseVisualStyleBackColor = true;
        _rbPercentage.CheckedChanged += new System.EventHandler(OnDataChanged);
        componentResourceManager.ApplyResources(_rbPixel, "_rbPixel");
        _rbPixel.Name = "_rbPixel";
        _rbPixel.UseVisualStyleBackColor = true;
        _rbPixel.CheckedChanged += new System.EventHandler(OnDataChanged);
        componentResourceManager.ApplyResources(_txtHeight, "_txtHeight");
        _txtHeight.Name = "_txtHeight";
        _txtHeight.TextChanged += new System.EventHandler(OnResizeImageByPixelChanged);
        componentResourceManager.ApplyResources(_lblWidth, "_lblWidth");
        _lblWidth.Name = "_lblWidth";
        componentResourceManager.ApplyResources(_lblHeight, "_lblHeight");
        _lblHeight.Name = "_lblHeight";
        componentResourceManager.ApplyResources(_txtWidth, "_txtWidth");
        _txtWidth.Name = "_txtWidth";
        _txtWidth.TextChanged += new System.EventHandler(OnResizeImageByPixelChanged);
        componentResourceManager.ApplyResources(_lblOriginalSize, "_lblOriginalSize");
        _lblOriginalSize.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        _lblOriginalSize.Name = "_lblOriginalSize";
        componentResourceManager.ApplyResources(_spinPercentage, "_spinPercentage");
        _spinPercentage.Maximum = new decimal(new int[4] { 10000, 0, 0, 0 });
        _spinPercentage.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        _spinPercentage.Name = "_spinPercentage";
        _spinPercentage.Value = new decimal(new int[4] { 100, 0, 0, 0 });
        _spinPercentage.ValueChanged += new System.EventHandler(_spinPercentage_ValueChanged);
        componentResourceManager.ApplyResources(label1, "label1");
        label1.Name = "label1";
        componentResourceManager.ApplyResources(label2, "label2");
        label2.Name = "label2";
        componentResourceManager.ApplyResources(label4, "label4");
        label4.Name = "label4";
        componentResourceManager.ApplyResources(_rbKeepOriginalSize, "_rbKeepOriginalSize");
        _rbKeepOriginalSize.Checked = true;
        _rbKeepOriginalSize.Name = "_rbKeepOriginalSize";
        _rbKeepOriginalSize.TabStop = true;
        _rbKeepOriginalSize.UseVisualStyleBackColor = true;
        _rbKeepOriginalSize.CheckedChanged += new System.EventHandler(OnDataChanged);
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(_rbKeepOriginalSize);
        Controls.Add(label4);
        Controls.Add(label2);
        Controls.Add(label1);
        Controls.Add(_spinPercentage);
        Controls.Add(_lblOriginalSize);
        Controls.Add(_txtWidth);
        Controls.Add(_lblWidth);
        Controls.Add(_lblHeight);
        Controls.Add(_txtHeight);
        Controls.Add(_rbPixel);
        Controls.Add(_rbPercentage);
        Name = "UCImageResizeOption";
        Load += new System.EventHandler(UCImageResizeOption_Load);
        _spinPercentage.EndInit();
        ResumeLayout(performLayout: false);
        PerformLayout();
    }
}
