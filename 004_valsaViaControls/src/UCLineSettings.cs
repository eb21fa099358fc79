/*
 * Edits the outline of a shape held in OutlineSettings: colour with transparency, width, dash,
 * line join, arrow heads and line style. The colour and alpha buttons and three controllers for
 * dash, arrows and line style feed the base class's DataChanged, TransientDataChanged and
 * DataUnchanged handlers. The width spin box and join combo box reach OnDataChanged through
 * OnControlValueChanged. Before each event the preprocess hooks record the sender's kind in
 * _lastChangedProperty, and both collect methods pass it to
 * OutlineSettingsHelper.UpdateOutlineSettings to settle the outline kind. The menus get their
 * collections only through Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Line page of FormShapeProperties: colour and transparency, width, dash, line join, arrow
    /// heads and line style of the outline. A committed copy and a preview copy are kept like in
    /// the other setting pages.
    /// </summary>
    public class UCLineSettings : SettingsControl
    {
        // data settings
        private OutlineSettings _data;
        /// <summary>
        /// CollectTransientData fills this copy with colour, dash, arrows and line style only;
        /// width and join reach it only through the copy at the end of CollectData.
        /// </summary>
        private OutlineSettings _dataTransient; // used to save the data for preview

        private DashItemsController _dashController;
        private LineArrowHeadDualMenuController _arrowController;
        private LineStyleItemsController _lineStyleController;
        /// <summary>
        /// Which kind of property the user changed last; None after SetData, and for senders
        /// DetermineLastChangedProperty does not know.
        /// </summary>
        private ShapeElementaryPropertyType _lastChangedProperty = ShapeElementaryPropertyType.None;

        #region life time management
        public UCLineSettings()
        {
            // InitMembers must follow InitializeComponent, since it wires up and wraps the
            // designer-created buttons and menus.
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new OutlineSettings();
            _dataTransient = new OutlineSettings();

            // The colour button offers a no-colour choice, captioned with the resource for no
            // outline.
            _btnColor.HasNoColorOption = true;
            _btnColor.NoColorOptionCaption = Properties.Resources.UCLineSettings_NoOutline;
            _btnColor.DataChanged += OnDataChanged;
            _btnColor.TransientDataChanged += OnTransientDataChanged;
            _btnColor.DataUnchanged += OnDataUnchanged;

            _btnAlpha.DataChanged += OnDataChanged;
            _btnAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnAlpha.DataUnchanged += OnDataUnchanged;

            _dashController = new DashItemsController(_btnDash);
            _dashController.DataChanged += OnDataChanged;
            _dashController.TransientDataChanged += OnTransientDataChanged;
            _dashController.DataUnchanged += OnDataUnchanged;

            _arrowController = new LineArrowHeadDualMenuController(_btnArrows, _menuArrows);
            _arrowController.DataChanged += OnDataChanged;
            _arrowController.TransientDataChanged += OnTransientDataChanged;
            _arrowController.DataUnchanged += OnDataUnchanged;

            _lineStyleController = new LineStyleItemsController(_btnLineStyle, _menuLineStyles);
            _lineStyleController.DataChanged += OnDataChanged;
            _lineStyleController.TransientDataChanged += OnTransientDataChanged;
            _lineStyleController.DataUnchanged += OnDataUnchanged;

            // The item order is the order of _joins.
            _cboxJoin.Items.Add(Properties.Resources.UCLineSettings_Miter);
            _cboxJoin.Items.Add(Properties.Resources.UCLineSettings_Round);
            _cboxJoin.Items.Add(Properties.Resources.UCLineSettings_Bevel);

            // The width spin box gets its range here: one decimal place, from
            // OutlineSettings.MinThickness up to 1000.
            _spinWidth.DecimalPlaces = 1;
            _spinWidth.Minimum = (decimal)OutlineSettings.MinThickness;
            _spinWidth.Maximum = 1000;
        }

        /// <summary>
        /// Item i of _cboxJoin stands for _joins[i], so both have to be changed together.
        /// </summary>
        private static readonly LineJoin[] _joins = { LineJoin.Miter, LineJoin.Round, LineJoin.Bevel };

        /// <summary>
        /// Gives the dash, arrow head and line style menus their collections, and the dialogs
        /// their menus open for editing.
        /// </summary>
        public void Init(IDialogFactory dialogFactory, IPicDocument picDoc, IDashCollections dashCollections,
                         IStyleItemCollection lineArrowHeads, ILineStyleCollection lineStyles)
        {
            // A null dashCollections leaves the dash controller without collections; arrows and
            // line styles are initialised in every case.
            if (dashCollections != null)
                _dashController.Init(dashCollections);
            _arrowController.Init(dialogFactory, picDoc, lineArrowHeads);
            _lineStyleController.Init(dialogFactory, lineStyles);
            // The line style menu is built right after its collection is set.
            _lineStyleController.UpdateMenu();
        }
        #endregion

        #region data operations
        public void SetData(OutlineSettings data)
        {
            _data.CopyFrom(data);
            _dataTransient.CopyFrom(_data);
            // New data starts with no last change, so collecting before any edit passes None to
            // the outline helper.
            _lastChangedProperty = ShapeElementaryPropertyType.None;
            UpdateUI();
        }
        #endregion

        #region overrides from SettingsControl

        protected override void UpdateUI()
        {
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                // Any outline type but None counts as having a line; this flag goes to the colour
                // and alpha buttons along with the colour.
                bool hasLine = _data.OutlineType != OutlineType.None;
                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, _btnColor, _btnAlpha, hasLine);
                // The width is clamped into the spin box's range because an out-of-range Value
                // throws; for example a thickness of 1500 shows as 1000, and one below
                // MinThickness shows as MinThickness.
                _spinWidth.Value = Math.Min(_spinWidth.Maximum, Math.Max(_spinWidth.Minimum, (decimal)_data.Thickness));
                _dashController.SetData(_data.GetDash());
                // A join missing from _joins gives index -1, which leaves the combo box with no
                // selection.
                _cboxJoin.SelectedIndex = Array.IndexOf(_joins, _data.Join);
                // The arrow controller also gets the line colour, not just the two arrow heads.
                _arrowController.SetData(_data.StartArrow, _data.EndArrow, _data.Color);
                _lineStyleController.SetData(_data.LineStyle);
            }
            finally
            {
                _changedByCode = old;
            }
        }

        public override void CollectData()
        {
            ColorData color = new ColorData();
            // The picked colour goes into a scratch ColorData, which is also handed to the outline
            // helper below; the alpha comes from the separate alpha button.
            _btnColor.GetCurrentData(color);
            _data.Color.SetColor((byte)_btnAlpha.AlphaValue, color.Color);
            _data.Thickness = (double)_spinWidth.Value;
            _data.SetDash(_dashController.Dash);
            // With no join selected, the previous join in _data is kept.
            if (_cboxJoin.SelectedIndex >= 0)
                _data.Join = _joins[_cboxJoin.SelectedIndex];
            _arrowController.GetCurrentStartArrow(_data.StartArrow);
            _arrowController.GetCurrentEndArrow(_data.EndArrow);
            _lineStyleController.GetData(_data.LineStyle);
            // The outline kind follows what was changed last: the colour button switches between a
            // colour line and no line, a line style makes it an image-style line.
            OutlineSettingsHelper.UpdateOutlineSettings(_data, _lastChangedProperty, color);

            // The preview copy is synced to the committed values, which also brings in width and
            // join.
            _dataTransient.CopyFrom(_data);
        }

        protected override void CollectTransientData()
        {
            // Mirrors CollectData with the controls' transient values, but width and join are not
            // read: their controls raise only DataChanged.
            ColorData color = new ColorData();
            _btnColor.GetTransientData(color);
            _dataTransient.Color.SetColor((byte)_btnAlpha.TransientAlphaValue, color.Color);
            _dataTransient.SetDash(_dashController.TransientDash);
            _arrowController.GetTransientStartArrow(_dataTransient.StartArrow);
            _arrowController.GetTransientEndArrow(_dataTransient.EndArrow);
            _lineStyleController.GetTransientData(_dataTransient.LineStyle);
            OutlineSettingsHelper.UpdateOutlineSettings(_dataTransient, _lastChangedProperty, color);
        }

        protected override void PreprocessDataChangeEvent(object sender)
        {
            // Both preprocess hooks only record which kind of property the sender stands for.
            DetermineLastChangedProperty(sender);
        }

        protected override void PreprocessTransientDataChangeEvent(object sender)
        {
            DetermineLastChangedProperty(sender);
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = _data.Clone() as IDataSettings;
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            // A new object is filled, so the preview data returned is not _dataTransient itself.
            OutlineSettings settings = new OutlineSettings();
            settings.CopyFrom(_dataTransient);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(settings);
        }

        public override void Clear()
        {
            // Unlike SetData, _lastChangedProperty keeps its value here.
            _isDirty = false;
            _data.Reset();
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }

        #endregion

        #region event handlers

        private void DetermineLastChangedProperty(object sender)
        {
            // Colour and alpha both count as pen colour, and the arrow controller supplies its own
            // last changed property; any other sender, such as _cboxJoin, gives None.
            if (sender == _btnColor || sender == _btnAlpha)
                _lastChangedProperty = ShapeElementaryPropertyType.PenColor;
            else if (sender == _lineStyleController)
                _lastChangedProperty = ShapeElementaryPropertyType.LineStyle;
            else if (sender == _spinWidth)
                _lastChangedProperty = ShapeElementaryPropertyType.LineThickness;
            else if (sender == _dashController)
                _lastChangedProperty = ShapeElementaryPropertyType.LineDash;
            else if (sender == _arrowController)
                _lastChangedProperty = _arrowController.LastChangedProperty;
            else
                _lastChangedProperty = ShapeElementaryPropertyType.None;
        }

        private void OnControlValueChanged(object sender, EventArgs e)
        {
            // The control itself is passed as sender, so DetermineLastChangedProperty can tell the
            // width spin box apart; the join combo box maps to None.
            OnDataChanged(sender, e);
        }

        private void UCLineSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the dash button has its contents refreshed once the control is loaded.
                _btnDash.UpdateContent();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region designer

        private IContainer components;
        private Label _lblColor;
        private SelectColorButton _btnColor;
        private SelectAlphaButton _btnAlpha;
        private Label _lblWidth;
        private NumericUpDown _spinWidth;
        private Label _lblDash;
        private SelectListItemButton _btnDash;
        private Label _lblJoin;
        private ComboBox _cboxJoin;
        private Label _lblArrows;
        private RibbonMenuButton _btnArrows;
        private ContextMenuStrip _menuArrows;
        private Label _lblLineStyle;
        private RibbonMenuButton _btnLineStyle;
        private ContextMenuStrip _menuLineStyles;

        protected override void Dispose(bool disposing)
        {
            // Controllers are disposed and set to null, so a second Dispose call skips them;
            // components holds the two context menus.
            if (disposing)
            {
                if (_arrowController != null)
                {
                    _arrowController.Dispose();
                    _arrowController = null;
                }
                if (_lineStyleController != null)
                {
                    _lineStyleController.Dispose();
                    _lineStyleController = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both context menus are created inside components, so disposing components releases them;
        /// they are not added to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._lblColor = new System.Windows.Forms.Label();
            this._btnColor = new valsaVia.Utility.SelectColorButton();
            this._btnAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._lblWidth = new System.Windows.Forms.Label();
            this._spinWidth = new System.Windows.Forms.NumericUpDown();
            this._lblDash = new System.Windows.Forms.Label();
            this._btnDash = new valsaVia.Utility.SelectListItemButton();
            this._lblJoin = new System.Windows.Forms.Label();
            this._cboxJoin = new System.Windows.Forms.ComboBox();
            this._lblArrows = new System.Windows.Forms.Label();
            this._btnArrows = new valsaVia.Utility.RibbonMenuButton();
            this._menuArrows = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._lblLineStyle = new System.Windows.Forms.Label();
            this._btnLineStyle = new valsaVia.Utility.RibbonMenuButton();
            this._menuLineStyles = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._spinWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblColor
            // 
            this._lblColor.AutoSize = true;
            this._lblColor.Location = new System.Drawing.Point(12, 16);
            this._lblColor.Name = "_lblColor";
            this._lblColor.Text = Properties.Resources.UCLineSettings_Color;
            // 
            // _btnColor
            // 
            this._btnColor.BackColor = System.Drawing.Color.Transparent;
            this._btnColor.CurrentColor = System.Drawing.Color.Black;
            this._btnColor.HasColor = true;
            this._btnColor.Location = new System.Drawing.Point(100, 12);
            this._btnColor.Name = "_btnColor";
            this._btnColor.Size = new System.Drawing.Size(36, 22);
            this._btnColor.UseVisualStyleBackColor = true;
            // 
            // _btnAlpha
            // 
            this._btnAlpha.AlphaValue = ((byte)(255));
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.Location = new System.Drawing.Point(142, 12);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Size = new System.Drawing.Size(36, 22);
            this._btnAlpha.UseVisualStyleBackColor = true;
            // 
            // _lblWidth
            // 
            this._lblWidth.AutoSize = true;
            this._lblWidth.Location = new System.Drawing.Point(12, 48);
            this._lblWidth.Name = "_lblWidth";
            this._lblWidth.Text = Properties.Resources.UCLineSettings_Width;
            // 
            // _spinWidth
            // 
            this._spinWidth.Location = new System.Drawing.Point(100, 45);
            this._spinWidth.Name = "_spinWidth";
            this._spinWidth.Size = new System.Drawing.Size(78, 20);
            this._spinWidth.ValueChanged += new System.EventHandler(this.OnControlValueChanged);
            // 
            // _lblDash
            // 
            this._lblDash.AutoSize = true;
            this._lblDash.Location = new System.Drawing.Point(12, 80);
            this._lblDash.Name = "_lblDash";
            this._lblDash.Text = Properties.Resources.UCLineSettings_Dash;
            // 
            // _btnDash
            // 
            this._btnDash.BackColor = System.Drawing.Color.Transparent;
            this._btnDash.Location = new System.Drawing.Point(100, 76);
            this._btnDash.Name = "_btnDash";
            this._btnDash.Size = new System.Drawing.Size(160, 22);
            this._btnDash.UseVisualStyleBackColor = true;
            // 
            // _lblJoin
            // 
            this._lblJoin.AutoSize = true;
            this._lblJoin.Location = new System.Drawing.Point(12, 112);
            this._lblJoin.Name = "_lblJoin";
            this._lblJoin.Text = Properties.Resources.UCLineSettings_JoinType;
            // 
            // _cboxJoin
            // 
            this._cboxJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxJoin.Location = new System.Drawing.Point(100, 108);
            this._cboxJoin.Name = "_cboxJoin";
            this._cboxJoin.Size = new System.Drawing.Size(160, 21);
            this._cboxJoin.SelectedIndexChanged += new System.EventHandler(this.OnControlValueChanged);
            // 
            // _lblArrows
            // 
            this._lblArrows.AutoSize = true;
            this._lblArrows.Location = new System.Drawing.Point(12, 144);
            this._lblArrows.Name = "_lblArrows";
            this._lblArrows.Text = Properties.Resources.UCLineSettings_ArrowHeads;
            // 
            // _btnArrows
            // 
            this._btnArrows.BackColor = System.Drawing.Color.Transparent;
            this._btnArrows.Image = global::valsaVia.Controls.Properties.Resources.LineArrow_Right;
            this._btnArrows.Location = new System.Drawing.Point(100, 140);
            this._btnArrows.Name = "_btnArrows";
            this._btnArrows.Size = new System.Drawing.Size(60, 22);
            this._btnArrows.UseVisualStyleBackColor = true;
            // 
            // _menuArrows
            // 
            this._menuArrows.Name = "_menuArrows";
            // 
            // _lblLineStyle
            // 
            this._lblLineStyle.AutoSize = true;
            this._lblLineStyle.Location = new System.Drawing.Point(12, 176);
            this._lblLineStyle.Name = "_lblLineStyle";
            this._lblLineStyle.Text = Properties.Resources.UCLineSettings_LineStyle;
            // 
            // _btnLineStyle
            // 
            this._btnLineStyle.BackColor = System.Drawing.Color.Transparent;
            this._btnLineStyle.Location = new System.Drawing.Point(100, 172);
            this._btnLineStyle.Name = "_btnLineStyle";
            this._btnLineStyle.Size = new System.Drawing.Size(160, 22);
            this._btnLineStyle.UseVisualStyleBackColor = true;
            // 
            // _menuLineStyles
            // 
            this._menuLineStyles.Name = "_menuLineStyles";
            // 
            // UCLineSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblColor);
            this.Controls.Add(this._btnColor);
            this.Controls.Add(this._btnAlpha);
            this.Controls.Add(this._lblWidth);
            this.Controls.Add(this._spinWidth);
            this.Controls.Add(this._lblDash);
            this.Controls.Add(this._btnDash);
            this.Controls.Add(this._lblJoin);
            this.Controls.Add(this._cboxJoin);
            this.Controls.Add(this._lblArrows);
            this.Controls.Add(this._btnArrows);
            this.Controls.Add(this._lblLineStyle);
            this.Controls.Add(this._btnLineStyle);
            this.Name = "UCLineSettings";
            this.Size = new System.Drawing.Size(280, 210);
            this.Load += new System.EventHandler(this.UCLineSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
