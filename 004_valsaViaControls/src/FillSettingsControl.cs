/*
 * Edits a shape's fill: a color, an alpha value and an optional embedded image. It keeps two
 * FillSettings, a committed copy and a transient preview copy. The color and alpha buttons send
 * their change, transient-change and unchanged events to the base-class handlers. The image button
 * loads a file through the IFileService given to Init and then raises a change itself. The Collect
 * methods copy button state into the two copies, UpdateUI pushes the committed copy back to the
 * buttons, and every change records which property group the sender belongs to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    ///     塡充色与透明度设定控制项
    /// </summary>
    public class FillSettingsControl : SettingsControl
    {
        #region private members


        /// <summary>
        /// Stays null until Init runs; an image click before that throws inside the try and is only
        /// logged.
        /// </summary>
        private IFileService _fileService;
        /// <summary>
        /// Committed fill values, filled by CollectData and handed out by GetData.
        /// </summary>
        private FillSettings _data = new FillSettings();
        /// <summary>
        /// Preview values; CollectTransientData always clears its embedded image.
        /// </summary>
        private FillSettings _dataTransient = new FillSettings();
        /// <summary>
        /// True only for the length of the OnDataChanged call in the image handler, so a
        /// CollectData running inside it keeps the image fill and does not clear the new image.
        /// </summary>
        private bool _imageDataAssigned = false;
        /// <summary>
        /// Reset to NONE by Clear and set from the sender of every change or transient change.
        /// </summary>
        private ShapeElementaryPropertyType _lastChangedProperty = 
            ShapeElementaryPropertyType.NONE;

        #endregion

        #region initialize & button event handle

        public FillSettingsControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // Both buttons send all three events to the same base-class handlers, so the sender is
            // the only way to tell them apart.
            _btnColor.DataChanged += OnDataChanged;
            _btnColor.TransientDataChanged += OnTransientDataChanged;
            _btnColor.DataUnchanged += OnDataUnchanged;
            // This resource caption replaces the "No Color" text set in InitializeComponent.
            _btnColor.NoColorOptionCaption = Properties.Resources.FillSettingsControl_NoFill;
                
            _btnAlpha.DataChanged += OnDataChanged;
            _btnAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnAlpha.DataUnchanged += OnDataUnchanged;

            _gboxContent.Title = Properties.Resources.FillSettingsControl_Title;
        }

        public void Init(IFileService fileService)
        {
            _fileService = fileService;
        }

        private void OnImageButton_Click(object sender, EventArgs e)
        {
            string fileName;
            try
            {
                byte[] imageData=null;
                // When nothing is chosen, imageData stays null and the fill is left as it was.
                _fileService.ChooseOpenImage(out fileName, out imageData);
                if (imageData != null)
                {
                    // The bytes are checked, not the file extension; bytes that fail the check
                    // only produce an error message naming the file.
                    if (UtilImage.IsImageData(imageData))
                    {
                        _data.FillType = FillType.Image;
                        // Only the file name is stored, without its directory.
                        _data.EmbeddedImage.FileName = Path.GetFileName(fileName);
                        _data.EmbeddedImage.ImageData = imageData;
                        _imageDataAssigned = true;

                        OnDataChanged(sender, new EventArgs());

                        _imageDataAssigned = false;

                        // The change event's preprocessing already sees the image button as sender
                        // and sets FILLIMAGESETTINGS before notification; this call keeps that
                        // value.
                        DetermineLastChangedProperty(sender);
                    }
                    else
                    {
                        UtilMsgBox.ShowErrorMsg(
                            string.Format(Properties.Resources.FillSettingsControl_ErrFileNotSupported, fileName));
                    }
                }
            }
            catch(Exception  ex)
            {
                LogHelper.ShowError(ex);
            }
            
        }
        
        #endregion

        #region enable/disable changed event handle

        private void FillSettingsControl_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                _gboxContent.TitleColor = Enabled ? Color.Black : Color.DarkGray;
            }
            catch (Exception  ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region implement base class

        protected override void UpdateUI()
        {
            bool tempChangedByCode = _changedByCode;
            // Marks the button updates as done by code; the saved value is put back in finally, so
            // an outer code-driven update stays marked when calls nest.
            _changedByCode = true;
            try
            {
                // Image fills give false here, so the helper can show that the color buttons do
                // not describe the current fill.
                bool isSolidFill = _data.FillType == FillType.Solid;

                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, _btnColor, _btnAlpha, isSolidFill);
            }
            finally
            {
                _changedByCode = tempChangedByCode;
            }

        }

        public override void CollectData()
        {
            ColorData colorData = new ColorData();

            _btnColor.GetCurrentData(colorData);
            // The alpha is read from the confirmed value, so a preview alpha that was never
            // confirmed is not stored here.
            _data.SetData(_btnAlpha.AlphaValue, colorData);
            if (_imageDataAssigned)
            {
                _data.FillType = FillType.Image;
            }
            else
            {
                // Any collect outside the image path drops a stored image, so picking a color or
                // alpha discards an embedded picture.
                _data.EmbeddedImage.Clear();
            }
        }

        protected override void CollectTransientData()
        {
            ColorData colorData = new ColorData();

            _btnColor.GetTransientData(colorData);
            _dataTransient.SetData(_btnAlpha.TransientAlphaValue, colorData);
            // TransientMode = true时不支持嵌入部分
            _dataTransient.EmbeddedImage.Clear();
        }

        public override void Clear()
        {
            _isDirty = false;
            _data.Reset();
            // Copying after the reset leaves the preview equal to the committed values.
            _dataTransient.CopyFrom(_data);
            _lastChangedProperty = ShapeElementaryPropertyType.NONE;
            UpdateUI();
        }

        protected override void PreprocessDataChangeEvent(object sender)
        {
            DetermineLastChangedProperty(sender);
        }

        protected override void PreprocessTransientDataChangeEvent(object sender)
        {
            DetermineLastChangedProperty(sender);
        }



        #endregion

        #region public methods

        public void UpdateData(FillSettings data)
        {
            _data.CopyFrom(data);
            // Both copies start equal to the incoming settings, embedded image included.
            _dataTransient.CopyFrom(data);
            // New data is never treated as a fresh image pick.
            _imageDataAssigned = false;
            UpdateUI();
        }

        public void GetData(FillSettings data)
        {
            // A null target is ignored; otherwise the committed values are copied into it.
            if (data != null)
                data.CopyFrom(_data);
        }

        public void GetTransientData(FillSettings data)
        {
            if (data != null)
                data.CopyFrom(_dataTransient);
        }

        public ShapeElementaryPropertyType LastChangedProperty
        {
            get { return _lastChangedProperty; }
        }

        #endregion

        #region private methods

        private void DetermineLastChangedProperty(object sender)
        {
            // Color and alpha map to FILLSETTINGS, the image button to FILLIMAGESETTINGS, and any
            // other sender to NONE.
            if (sender == _btnAlpha || sender == _btnColor)
            {
                _lastChangedProperty = ShapeElementaryPropertyType.FILLSETTINGS;
            }
            else if (sender == _btnImage)
            {
                _lastChangedProperty = ShapeElementaryPropertyType.FILLIMAGESETTINGS;
            }
            else
            {
                _lastChangedProperty = ShapeElementaryPropertyType.NONE;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the group box and its three buttons, connects the image
        /// button's Click and this control's EnabledChanged, and loads captions and tooltips from
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillSettingsControl));
            this._gboxContent = new valsaVia.Utility.RibbonGroupBox();
            this._btnImage = new valsaVia.Utility.RibbonMenuButton();
            this._btnAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._btnColor = new valsaVia.Utility.SelectColorButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._gboxContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gboxContent
            // 
            resources.ApplyResources(this._gboxContent, "_gboxContent");
            this._gboxContent.BackColor = System.Drawing.Color.Transparent;
            this._gboxContent.BorderColor = System.Drawing.Color.DarkGray;
            this._gboxContent.Controls.Add(this._btnImage);
            this._gboxContent.Controls.Add(this._btnAlpha);
            this._gboxContent.Controls.Add(this._btnColor);
            this._gboxContent.Name = "_gboxContent";
            this._gboxContent.Radius = 0;
            this._gboxContent.Title = "Fill";
            this._gboxContent.TitleBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gboxContent.TitleBarHeight = 18;
            this._gboxContent.TitleColor = System.Drawing.Color.Black;
            this._gboxContent.TitlePositionX = 5;
            this._toolTip.SetToolTip(this._gboxContent, resources.GetString("_gboxContent.ToolTip"));
            // 
            // _btnImage
            // 
            resources.ApplyResources(this._btnImage, "_btnImage");
            this._btnImage.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.None;
            this._btnImage.BackColor = System.Drawing.Color.Transparent;
            this._btnImage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnImage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnImage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnImage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
            this._btnImage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnImage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnImage.DropDownControl = null;
            this._btnImage.FadingSpeed = 35;
            this._btnImage.FlatAppearance.BorderSize = 0;
            this._btnImage.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnImage.Image = global::valsaVia.Controls.Properties.Resources.photo_landscape;
            this._btnImage.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Default;
            this._btnImage.ImageOffsetX = 0;
            this._btnImage.ImageOffsetY = 3;
            this._btnImage.IsPressed = false;
            this._btnImage.KeepPress = false;
            this._btnImage.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnImage.MenuPos = new System.Drawing.Point(0, 0);
            this._btnImage.Name = "_btnImage";
            this._btnImage.Radius = 6;
            this._btnImage.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Whenever;
            this._btnImage.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Button;
            this._btnImage.SplitDistance = 0;
            this._btnImage.Title = "";
            this._toolTip.SetToolTip(this._btnImage, resources.GetString("_btnImage.ToolTip"));
            this._btnImage.UseVisualStyleBackColor = true;
            this._btnImage.Click += new System.EventHandler(this.OnImageButton_Click);
            // 
            // _btnAlpha
            // 
            resources.ApplyResources(this._btnAlpha, "_btnAlpha");
            this._btnAlpha.AlphaValue = ((byte)(255));
            this._btnAlpha.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Left;
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnAlpha.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnAlpha.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnAlpha.FadingSpeed = 35;
            this._btnAlpha.FlatAppearance.BorderSize = 0;
            this._btnAlpha.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnAlpha.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnAlpha.ImageOffsetX = 3;
            this._btnAlpha.ImageOffsetY = 0;
            this._btnAlpha.IsPressed = false;
            this._btnAlpha.KeepPress = false;
            this._btnAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Radius = 6;
            this._btnAlpha.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Whenever;
            this._btnAlpha.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Part;
            this._btnAlpha.SplitDistance = 13;
            this._btnAlpha.Title = "";
            this._toolTip.SetToolTip(this._btnAlpha, resources.GetString("_btnAlpha.ToolTip"));
            this._btnAlpha.UseVisualStyleBackColor = true;
            // 
            // _btnColor
            // 
            resources.ApplyResources(this._btnColor, "_btnColor");
            this._btnColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Left;
            this._btnColor.BackColor = System.Drawing.Color.Transparent;
            this._btnColor.ColorBarHeight = 3;
            this._btnColor.ColorBarLeft = 4;
            this._btnColor.ColorBarTop = 15;
            this._btnColor.ColorBarWidth = 14;
            this._btnColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnColor.CurrentColor = System.Drawing.Color.Black;
            this._btnColor.FadingSpeed = 35;
            this._btnColor.FlatAppearance.BorderSize = 0;
            this._btnColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnColor.HasColor = true;
            this._btnColor.HasNoColorOption = true;
            this._btnColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnColor.ImageOffsetX = 4;
            this._btnColor.ImageOffsetY = -2;
            this._btnColor.IsPressed = false;
            this._btnColor.KeepPress = false;
            this._btnColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnColor.Name = "_btnColor";
            this._btnColor.NoColorOptionCaption = "No Color";
            this._btnColor.Radius = 6;
            this._btnColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Whenever;
            this._btnColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Part;
            this._btnColor.SplitDistance = 13;
            this._btnColor.Title = "";
            this._toolTip.SetToolTip(this._btnColor, resources.GetString("_btnColor.ToolTip"));
            this._btnColor.UseVisualStyleBackColor = true;
            // 
            // FillSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gboxContent);
            this.Name = "FillSettingsControl";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.EnabledChanged += new System.EventHandler(this.FillSettingsControl_EnabledChanged);
            this._gboxContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private RibbonGroupBox _gboxContent;
        private SelectColorButton _btnColor;
        private ToolTip _toolTip;
        private SelectAlphaButton _btnAlpha;
        private RibbonMenuButton _btnImage;
    }
}
