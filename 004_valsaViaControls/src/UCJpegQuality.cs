/*
 * Shows a JPEG quality from 0 to 100 as a slider with low, high and current-value labels above it.
 * The Value property clamps and stores the quality, and the slider's DataChanged handler copies
 * the slider back into it, refreshes the labels and raises DataChanged; setting Value from code
 * raises nothing. _changedByCode stops the slider write in UpdateUI from re-entering that handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls;

public class UCJpegQuality : UserControl
{
    private bool _changedByCode;

    private IContainer components;

    private Label _lblQuality;

    private CustomSlider _sliderJpegQuality;

    private Label _lblLow;

    private Label _lblHigh;

    private Panel _pnlText;

    /// <summary>
    /// Shown at load; until UpdateUI runs, the slider keeps the 0 set in InitializeComponent.
    /// </summary>
    private int _quality = 95;

    private int _textPadding = 2;

    public event EventHandler DataChanged;

    public UCJpegQuality()
    {
        InitializeComponent();
        InitMembers();
    }

    private void InitMembers()
    {
        // Held true so configuring the slider range and style cannot run the DataChanged handler
        // before construction ends.
        _changedByCode = true;
        try
        {
            _sliderJpegQuality.MinValue = 0;
            _sliderJpegQuality.MaxValue = 100;
            UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderJpegQuality);
        }
        finally
        {
            _changedByCode = false;
        }
    }

    public int Value
    {
        get { return _quality; }
        set
        {
            _quality = value;
            // For example, 150 is stored as 100 and -5 as 0.
            UtilValueRange.ClampInt(ref _quality, 0, 100);
            // Before the handle exists only the field changes, and UCJpegQuality_Load shows it.
            if (IsHandleCreated)
            {
                UpdateUI();
            }
        }
    }

    private void FireEvent_DataChanged()
    {
        if (this.DataChanged != null)
        {
            this.DataChanged(this, new EventArgs());
        }
    }

    private void UpdateUI()
    {
        bool changedByCode = _changedByCode;
        _changedByCode = true;
        try
        {
            _sliderJpegQuality.Value = _quality;
            _lblQuality.Text = UtilConverter.ToString(_quality);
            UpdateLayout();
        }
        finally
        {
            _changedByCode = changedByCode;
        }
    }

    private void CollectDataFromUI()
    {
        _quality = _sliderJpegQuality.Value;
    }

    private void UpdateLayout()
    {
        // With SlideBarPadding of 6 on both sides, as InitializeComponent sets it, each offset is
        // 8. For a 200-wide panel, a 30-wide high label sits at 162 and a 20-wide value label at
        // (200 - 20 - 8 - 8) / 2 = 82.
        int leftOffset = _textPadding + _sliderJpegQuality.SlideBarPadding.Left;
        int rightOffset = _textPadding + _sliderJpegQuality.SlideBarPadding.Right;
        _lblLow.Left = leftOffset;
        _lblHigh.Left = _pnlText.Width - rightOffset - _lblHigh.Width;
        _lblQuality.Left = (_pnlText.Width - _lblQuality.Width - leftOffset - rightOffset) / 2;
    }

    private void _sliderJpegQuality_DataChanged(object sender, EventArgs e)
    {
        if (!_changedByCode)
        {
            try
            {
                CollectDataFromUI();
                // Refreshes the number label and layout; the slider write inside is suppressed by
                // the flag.
                UpdateUI();
                FireEvent_DataChanged();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }
    }

    private void UCJpegQuality_Load(object sender, EventArgs e)
    {
        try
        {
            UpdateUI();
        }
        catch (Exception exception)
        {
            LogHelper.ShowError(exception);
        }
    }

    private void UCJpegQuality_Resize(object sender, EventArgs e)
    {
        try
        {
            if (IsHandleCreated)
            {
                UpdateLayout();
            }
        }
        catch (Exception exception)
        {
            LogHelper.ShowError(exception);
        }
    }

    private void UCJpegQuality_PaddingChanged(object sender, EventArgs e)
    {
        try
        {
            UpdateLayout();
        }
        catch (Exception exception)
        {
            LogHelper.ShowError(exception);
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
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(valsaVia.Controls.UCJpegQuality));
        _lblQuality = new System.Windows.Forms.Label();
        _lblLow = new System.Windows.Forms.Label();
        _lblHigh = new System.Windows.Forms.Label();
        _pnlText = new System.Windows.Forms.Panel();
        _sliderJpegQuality = new valsaVia.Utility.CustomSlider();
        _pnlText.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(_lblQuality, "_lblQuality");
        _lblQuality.Name = "_lblQuality";
        componentResourceManager.ApplyResources(_lblLow, "_lblLow");
        _lblLow.Name = "_lblLow";
        componentResourceManager.ApplyResources(_lblHigh, "_lblHigh");
        _lblHigh.Name = "_lblHigh";
        _pnlText.Controls.Add(_lblHigh);
        _pnlText.Controls.Add(_lblQuality);
        _pnlText.Controls.Add(_lblLow);
        componentResourceManager.ApplyResources(_pnlText, "_pnlText");
        _pnlText.Name = "_pnlText";
        _sliderJpegQuality.AdjustPointerPosition = -8;
        _sliderJpegQuality.ContentPainter = null;
        _sliderJpegQuality.Cursor = System.Windows.Forms.Cursors.Arrow;
        componentResourceManager.ApplyResources(_sliderJpegQuality, "_sliderJpegQuality");
        _sliderJpegQuality.MaxValue = 100;
        _sliderJpegQuality.MinValue = 0;
        _sliderJpegQuality.Name = "_sliderJpegQuality";
        _sliderJpegQuality.SlideBarPadding = new System.Windows.Forms.Padding(6, -6, 6, 14);
        _sliderJpegQuality.Value = 0;
        _sliderJpegQuality.DataChanged += new System.EventHandler(_sliderJpegQuality_DataChanged);
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(_sliderJpegQuality);
        Controls.Add(_pnlText);
        Name = "UCJpegQuality";
        Load += new System.EventHandler(UCJpegQuality_Load);
        PaddingChanged += new System.EventHandler(UCJpegQuality_PaddingChanged);
        Resize += new System.EventHandler(UCJpegQuality_Resize);
        _pnlText.ResumeLayout(performLayout: false);
        _pnlText.PerformLayout();
        ResumeLayout(performLayout: false);
    }
}
