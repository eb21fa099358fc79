/*
 * Edits a checkerboard's two colors and cell size, keeps them in a private CheckerboardSettings
 * copy, and draws a live preview. Callers push values in with SetData and read them back with
 * GetData; both copy through CopyFrom, so the caller's object is never held. User edits on the
 * spin box or either color button all go to OnDataChanged, which pulls every control value into
 * the copy, repaints the preview and raises DataChanged. The _changedByCode flag stops those
 * handlers from reacting while code itself writes to the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls {

  /// <summary>시트 체커보드, 이펙트 체커보드 등 체커보드 설정에 공용으로 사용하는 설정 UC</summary>
  public class UCCheckerboardSettings : UserControl {

    /// <summary>
    /// Created in InitMembers, reused on every preview paint, and disposed and cleared in Dispose.
    /// </summary>
    CheckerboardBitmap _checkerboardProvider;

    /// <summary>
    /// True while code is writing to the controls. OnDataChanged then returns at once, so
    /// programmatic updates neither overwrite _data from half-updated controls nor raise
    /// DataChanged.
    /// </summary>
    bool _changedByCode = false;

    /// <summary>
    /// The control's own settings copy; all reads, writes and preview painting go through it.
    /// </summary>
    Interface.CheckerboardSettings _data = new Interface.CheckerboardSettings();

    /// <summary>
    /// Raised only after user edits, because SetData and UpdateUI run with _changedByCode set.
    /// </summary>
    public event EventHandler DataChanged;

    public UCCheckerboardSettings () {

      InitializeComponent();

      InitMembers();
    }

    /// <summary>
    /// Runs under the guard so setting the spin box does not count as a user edit. Minimum and
    /// Maximum are set before Value because NumericUpDown throws if Value falls outside the current
    /// range. Value 8 changes only the control and leaves _data.Size as the new settings object
    /// holds it.
    /// </summary>
    public void InitMembers () {

      _checkerboardProvider = new CheckerboardBitmap();     

      _changedByCode = true;
      _data = new Interface.CheckerboardSettings();

      _spinSize.Minimum = 2;
      _spinSize.Maximum = 50;
      _spinSize.Value = 8;

      _changedByCode = false;
    }

    /// <summary>
    /// Copies the values in and then refreshes the controls; DataChanged is not raised.
    /// </summary>
    public void SetData (Interface.CheckerboardSettings data) {

      _data.CopyFrom(data);
      UpdateUI();
    }

    /// <summary>
    /// A null target is ignored. The copy comes from _data, which OnDataChanged keeps current, so
    /// the controls are not read again here.
    /// </summary>
    public void GetData (Interface.CheckerboardSettings data) {

      if (data != null)
        data.CopyFrom(_data);
    }

    /// <summary>
    /// Reads all three controls together, whichever one changed. The decimal spin value is cast to
    /// int and lies within Minimum..Maximum (2..50 after InitMembers).
    /// </summary>
    public void CollectDataFromUI () {

      _data.Color1.SetBaseColor(_btnColor1.CurrentColor);
      _data.Color2.SetBaseColor(_btnColor2.CurrentColor);
      _data.Size = (int)_spinSize.Value;
    }

    /// <summary>
    /// Saves and restores the earlier flag instead of resetting it to false, so an outer caller
    /// that already set the guard keeps it after this returns.
    /// </summary>
    public void UpdateUI () {

      var save = _changedByCode;
      _changedByCode = true;

      UIControlHelper.UpdateColorButton(_data.Color1, _btnColor1);
      UIControlHelper.UpdateColorButton(_data.Color2, _btnColor2);

      // NumericUpDown throws if the size is outside Minimum..Maximum; with the 2..50 range, a Size
      // of 1 or 60 fails here.
      _spinSize.Value = _data.Size;

      // Only requests a repaint; the preview is rebuilt from _data in the Paint handler.
      _pnlPreview.Invalidate();

      _changedByCode = save;
    }

    /// <summary>
    /// The handler is checked for null first, because raising an event with no subscribers would
    /// throw.
    /// </summary>
    void FireEvent_DataChanged () {
      if (DataChanged != null)
        DataChanged(this, new EventArgs());
    }

    /// <summary>
    /// Rebuilds the bitmap from the current _data on every paint, then fills the whole panel client
    /// area with it. Errors are shown through LogHelper instead of escaping the paint call.
    /// </summary>
    void _pnlPreview_Paint (object sender, PaintEventArgs e) {

      try {
        _checkerboardProvider.UpdateBitmap(_data);
        var bmp = _checkerboardProvider.Bitmap;

        var rect = new Rectangle(0, 0, _pnlPreview.Width, _pnlPreview.Height);
        UtilDrawing.FillRectangleWithTexture(e.Graphics, rect, bmp);
      }
      catch (Exception ex) {
        LogHelper.ShowError(ex);
      }
    }

    /// <summary>
    /// Shared handler for the spin box's ValueChanged and both color buttons' DataChanged. The
    /// values are collected before the repaint and the event, so the preview and listeners both see
    /// the updated _data.
    /// </summary>
    void OnDataChanged (object sender, EventArgs e) {

      if (_changedByCode)
        return;

      try {
        CollectDataFromUI();
        _pnlPreview.Invalidate();
        FireEvent_DataChanged();
      }

      catch (Exception ex) {
        LogHelper.ShowError(ex);
      }
    }

    /// <summary>
    /// The provider is disposed only on an explicit dispose and then set to null, so a second
    /// Dispose call does not touch it again.
    /// </summary>
    protected override void Dispose (bool disposing) {
      if (disposing) {
        if (components != null)
          components.Dispose();

        if (_checkerboardProvider != null) {
          _checkerboardProvider.Dispose();
          _checkerboardProvider = null;
        }
      }
      base.Dispose(disposing);
    }

    #region UI에 해당하는 필드들 (자동 생성 코드 .. #region)

    private System.ComponentModel.IContainer components;
    private NumericUpDown _spinSize;
    private Label _lblSize;
    private Panel _pnlPreview;
    private Label _lblColor2;
    private SelectColorButton _btnColor1;
    private Label _lblColor1;
    private SelectColorButton _btnColor2;
    private Panel _pnlSettings;
    private Panel _pnlRight;

    /// <summary>
    /// Creates the child controls, applies the localized layout resources, and wires the change
    /// handlers. Layout stays suspended until every property is set.
    /// </summary>
    private void InitializeComponent () {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCheckerboardSettings));
      this._spinSize = new System.Windows.Forms.NumericUpDown();
      this._lblSize = new System.Windows.Forms.Label();
      this._pnlPreview = new System.Windows.Forms.Panel();
      this._lblColor2 = new System.Windows.Forms.Label();
      this._btnColor1 = new Utility.SelectColorButton();
      this._lblColor1 = new System.Windows.Forms.Label();
      this._btnColor2 = new Utility.SelectColorButton();
      this._pnlSettings = new System.Windows.Forms.Panel();
      this._pnlRight = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this._spinSize)).BeginInit();
      this._pnlSettings.SuspendLayout();
      this._pnlRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // _spinSize
      // 
      resources.ApplyResources(this._spinSize, "_spinSize");
      this._spinSize.Name = "_spinSize";
      // User changes to the size come through the shared OnDataChanged path.
      this._spinSize.ValueChanged += new System.EventHandler(this.OnDataChanged);
      // 
      // _lblSize
      // 
      resources.ApplyResources(this._lblSize, "_lblSize");
      this._lblSize.Name = "_lblSize";
      // 
      // _pnlPreview
      // 
      resources.ApplyResources(this._pnlPreview, "_pnlPreview");
      this._pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._pnlPreview.Name = "_pnlPreview";
      this._pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlPreview_Paint);
      // 
      // _lblColor2
      // 
      resources.ApplyResources(this._lblColor2, "_lblColor2");
      this._lblColor2.Name = "_lblColor2";
      // 
      // _btnColor1
      // 
      resources.ApplyResources(this._btnColor1, "_btnColor1");
      this._btnColor1.Arrow = Utility.RibbonMenuButton.EArrow.Down;
      this._btnColor1.BackColor = System.Drawing.Color.Transparent;
      this._btnColor1.ColorBarHeight = 13;
      this._btnColor1.ColorBarLeft = 4;
      this._btnColor1.ColorBarTop = 4;
      this._btnColor1.ColorBarWidth = 15;
      this._btnColor1.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
      this._btnColor1.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
      this._btnColor1.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
      this._btnColor1.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
      this._btnColor1.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this._btnColor1.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this._btnColor1.CurrentColor = System.Drawing.Color.Black;
      this._btnColor1.FadingSpeed = 35;
      this._btnColor1.FlatAppearance.BorderSize = 0;
      this._btnColor1.GroupPos = Utility.SelectColorButton.EGroupPos.Single;
      this._btnColor1.HasColor = true;
      this._btnColor1.HasNoColorOption = false;
      this._btnColor1.ImageLocation = Utility.SelectColorButton.EImageLocation.Center;
      this._btnColor1.ImageOffsetX = 4;
      this._btnColor1.ImageOffsetY = -1;
      this._btnColor1.IsPressed = false;
      this._btnColor1.KeepPress = false;
      this._btnColor1.MaxImageSize = new System.Drawing.Point(0, 0);
      this._btnColor1.MenuPos = new System.Drawing.Point(0, 0);
      this._btnColor1.Name = "_btnColor1";
      this._btnColor1.NoColorOptionCaption = "No Color";
      this._btnColor1.Radius = 6;
      this._btnColor1.ShowBase = Utility.SelectColorButton.EShowbase.All;
      this._btnColor1.SplitButton = Utility.SelectColorButton.ESplitbutton.Show;
      this._btnColor1.SplitDistance = 13;
      this._btnColor1.Title = "";
      this._btnColor1.UseVisualStyleBackColor = true;
      // The color button's own DataChanged event also feeds OnDataChanged.
      this._btnColor1.DataChanged += new System.EventHandler(this.OnDataChanged);
      // 
      // _lblColor1
      // 
      resources.ApplyResources(this._lblColor1, "_lblColor1");
      this._lblColor1.Name = "_lblColor1";
      // 
      // _btnColor2
      // 
      resources.ApplyResources(this._btnColor2, "_btnColor2");
      this._btnColor2.Arrow = Utility.RibbonMenuButton.EArrow.Down;
      this._btnColor2.BackColor = System.Drawing.Color.Transparent;
      this._btnColor2.ColorBarHeight = 13;
      this._btnColor2.ColorBarLeft = 4;
      this._btnColor2.ColorBarTop = 4;
      this._btnColor2.ColorBarWidth = 15;
      this._btnColor2.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
      this._btnColor2.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
      this._btnColor2.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
      this._btnColor2.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
      this._btnColor2.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this._btnColor2.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this._btnColor2.CurrentColor = System.Drawing.Color.Black;
      this._btnColor2.FadingSpeed = 35;
      this._btnColor2.FlatAppearance.BorderSize = 0;
      this._btnColor2.GroupPos = Utility.SelectColorButton.EGroupPos.Single;
      this._btnColor2.HasColor = true;
      this._btnColor2.HasNoColorOption = false;
      this._btnColor2.ImageLocation = Utility.SelectColorButton.EImageLocation.Center;
      this._btnColor2.ImageOffsetX = 4;
      this._btnColor2.ImageOffsetY = -1;
      this._btnColor2.IsPressed = false;
      this._btnColor2.KeepPress = false;
      this._btnColor2.MaxImageSize = new System.Drawing.Point(0, 0);
      this._btnColor2.MenuPos = new System.Drawing.Point(0, 0);
      this._btnColor2.Name = "_btnColor2";
      this._btnColor2.NoColorOptionCaption = "No Color";
      this._btnColor2.Radius = 6;
      this._btnColor2.ShowBase = Utility.SelectColorButton.EShowbase.All;
      this._btnColor2.SplitButton = Utility.SelectColorButton.ESplitbutton.Show;
      this._btnColor2.SplitDistance = 13;
      this._btnColor2.Title = "";
      this._btnColor2.UseVisualStyleBackColor = true;
      // Same wiring as the first color button, so either color edit updates _data and the preview.
      this._btnColor2.DataChanged += new System.EventHandler(this.OnDataChanged);
      // 
      // _pnlSettings
      // 
      resources.ApplyResources(this._pnlSettings, "_pnlSettings");
      // The settings panel holds the size and color inputs with their labels.
      this._pnlSettings.Controls.Add(this._spinSize);
      this._pnlSettings.Controls.Add(this._btnColor2);
      this._pnlSettings.Controls.Add(this._lblSize);
      this._pnlSettings.Controls.Add(this._lblColor1);
      this._pnlSettings.Controls.Add(this._btnColor1);
      this._pnlSettings.Controls.Add(this._lblColor2);
      this._pnlSettings.Name = "_pnlSettings";
      // 
      // _pnlRight
      // 
      resources.ApplyResources(this._pnlRight, "_pnlRight");
      // The right panel holds only the preview, which the Paint handler draws.
      this._pnlRight.Controls.Add(this._pnlPreview);
      this._pnlRight.Name = "_pnlRight";
      // 
      // UCCheckerboardSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._pnlRight);
      this.Controls.Add(this._pnlSettings);
      this.Name = "UCCheckerboardSettings";
      ((System.ComponentModel.ISupportInitialize)(this._spinSize)).EndInit();
      this._pnlSettings.ResumeLayout(false);
      this._pnlRight.ResumeLayout(false);
      // Passing false resumes layout without forcing an immediate layout pass.
      this.ResumeLayout(false);

    }
    #endregion
  }

}
