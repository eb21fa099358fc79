/*
 * A WinForms settings panel for a leader line: the label text, its rotate and flip flags, its text
 * position, and an associated shape with a width and height. Edits live in _data, and
 * _dataTransient is re-copied from _data after each collection, so GetTransientData returns the
 * latest state. SetData copies the caller's settings in and pushes them to the controls while
 * _changedByCode is set, so the change events that raises are ignored. User edits reach
 * OnDataChanged, which reads every control back into _data and raises the data-changed event. Init
 * hands the symbol button its symbol set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.Interface;

namespace valsaVia.Controls
{
	public class UCLeaderLineSettings : SettingsControl
	{
		/// <summary>
		/// Working copy of the settings. The caller's object is never kept; values move in and out
		/// only through CopyFrom.
		/// </summary>
		private LeaderLineSettings _data;
		/// <summary>
		/// Mirror of _data that SynchronizeTransientData refreshes after every change, which is why
		/// CollectTransientData has nothing to do.
		/// </summary>
		private LeaderLineSettings _dataTransient;
		private System.ComponentModel.IContainer components;
		private valsaVia.Utility.SpecialCharSymbolButton _btnSpecialCharSymbol;
		private CheckBox checkboxRotateWithLine;
		private TextBox _txtLabel;
		private Label lblText;
		private GroupBox groupBox1;
		private ContextMenuStrip _menuAssociatedShapes;
		private ToolStripMenuItem _toolStripMenuItemNone;
		private ToolStripMenuItem _toolStripMenuItemOval;
		private ToolStripMenuItem _toolStripMenuItemRectangle;
		private ToolStripMenuItem _toolStripMenuItemRoundedRectangle;
		private ToolStripMenuItem _toolStripMenuItemHexagon;
		private ToolStripMenuItem _toolStripMenuItemOctagon;
		private ToolStripMenuItem _toolStripMenuItemDiamond;
		private GroupBox groupBox2;
		private Label label9;
		private Label _lblShapeHeight;
		private Label label6;
		private Label _lblShapeWidth;
		private Label _lblChoose;
		private ToolTip _toolTip;
		private valsaVia.Utility.RibbonMenuButton _btnChooseShape;
		private NumericUpDown _spinAssociatedShapeHeight;
		private NumericUpDown _spinAssociatedShapeWidth;
		private UCTextPosition _ucTextPosition;
		/// <summary>
		/// Resolves the clicked shape menu item, the event sender, to its shape type.
		/// </summary>
		private Dictionary<ToolStripMenuItem, AssociatedShapeType> _associatedShapes;
		/// <summary>
		/// None has no entry, so for None the lookup in UpdateUI leaves the bitmap null and the
		/// choose button shows no image.
		/// </summary>
		private Dictionary<AssociatedShapeType, System.Drawing.Bitmap> _associatedShapeImages;
		private CheckBox _cboxFlipText;

		public UCLeaderLineSettings()
		{
			InitializeComponent();
			InitMembers();
		}

		private void InitMembers()
		{
			_data = new LeaderLineSettings();
			_dataTransient = new LeaderLineSettings();

			// Limits the position control to these five choices and binds it to _data's position
			// object.
			_ucTextPosition.SetChoices(new TextPositionType[] {TextPositionType.Left, TextPositionType.CenterVertical, TextPositionType.Right, TextPositionType.Above, TextPositionType.Below});
			_ucTextPosition.SetData(_data.TextPosition);

			_associatedShapes = new Dictionary<ToolStripMenuItem, AssociatedShapeType>();
			_associatedShapes.Add(_toolStripMenuItemNone, AssociatedShapeType.None);
			_associatedShapes.Add(_toolStripMenuItemOval, AssociatedShapeType.Oval);
			_associatedShapes.Add(_toolStripMenuItemRectangle, AssociatedShapeType.Rectangle);
			_associatedShapes.Add(_toolStripMenuItemRoundedRectangle, AssociatedShapeType.RoundedRectangle);
			_associatedShapes.Add(_toolStripMenuItemDiamond, AssociatedShapeType.Diamond);
			_associatedShapes.Add(_toolStripMenuItemHexagon, AssociatedShapeType.Hexagon);
			_associatedShapes.Add(_toolStripMenuItemOctagon, AssociatedShapeType.Octagon);

			_associatedShapeImages = new Dictionary<AssociatedShapeType, System.Drawing.Bitmap>();
			_associatedShapeImages.Add(AssociatedShapeType.Oval, Properties.Resources.Oval);
			_associatedShapeImages.Add(AssociatedShapeType.Rectangle, Properties.Resources.Rectangle);
			_associatedShapeImages.Add(AssociatedShapeType.RoundedRectangle, Properties.Resources.RoundRectangle);
			_associatedShapeImages.Add(AssociatedShapeType.Diamond, Properties.Resources.PolyDiamond);
			_associatedShapeImages.Add(AssociatedShapeType.Hexagon, Properties.Resources.Hexagon);
			_associatedShapeImages.Add(AssociatedShapeType.Octagon, Properties.Resources.Octagon);

			// Runs after InitializeComponent, so the range set here replaces the designer's values
			// for both spinners.
			UtilUI.SetMaxUnlimitedRange(_spinAssociatedShapeWidth);
			UtilUI.SetMaxUnlimitedRange(_spinAssociatedShapeHeight);
		}

		public void Init(ISpecialCharSymbolSettings specialCharSymbols)
		{
			_btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
		}

		public void SetData(LeaderLineSettings data)
		{
			// The steps run in this order so that _dataTransient and the controls both reflect the
			// new values before enable states are worked out.
			_data.CopyFrom(data);
			_ucTextPosition.SetData(_data.TextPosition);
			SynchronizeTransientData();
			UpdateUI();
			SetControlStatus();
		}

		public void GetData(LeaderLineSettings data)
		{
			// Reads the controls first, so edits made since the last change event are included.
			CollectDataFromUI();
			data.CopyFrom(_data);
		}

		public override void CollectData()
		{
			CollectDataFromUI();
		}

		protected override void CollectTransientData()
		{
			;
		}
		
		protected override void UpdateUI()
		{
			// The previous flag value is restored rather than cleared, so a caller that had
			// already set the flag keeps it.
			bool oldChangedByCode = _changedByCode;
			_changedByCode = true;

			try
			{
				LineLabel lineLabel = _data.Label;
				_txtLabel.Text = lineLabel.Text;
				checkboxRotateWithLine.Checked = lineLabel.RotateWithLine;
				UtilUI.ConfigTextDirection(_txtLabel, lineLabel.RightToLeft);
				_cboxFlipText.Checked = lineLabel.IsFlipped;

				// NumericUpDown throws ArgumentOutOfRangeException for a value outside its
				// Minimum/Maximum, so the spinner range must cover every stored size.
				_spinAssociatedShapeWidth.Value = (decimal)_data.AssociatedShape.Size.Width;
				_spinAssociatedShapeHeight.Value = (decimal)_data.AssociatedShape.Size.Height;

				System.Drawing.Bitmap bitmap = null;
				_associatedShapeImages.TryGetValue(_data.AssociatedShape.AssociatedShapeType, out bitmap);
				_btnChooseShape.Image = bitmap;
			}
			finally
			{
				_changedByCode = oldChangedByCode;
			}
		}

		protected override void SetControlStatus()
		{
			// Before the handle exists this is skipped; the Load handler calls it again once the
			// control is shown.
			if (this.IsHandleCreated)
			{
				// Flip is editable only while rotate-with-line is on. Unchecking rotate greys out
				// the flip box but leaves its checked state unchanged.
				_cboxFlipText.Enabled = _data.Label.RotateWithLine;
			}
		}

		protected override void OnDataChanged(object sender, EventArgs e)
		{
			// Ignores events raised while UpdateUI or another handler is writing to the controls.
			if (_changedByCode)
				return;

			_changedByCode = true;

			try
			{
				_isDirty = true;
				CollectData();
				SetControlStatus();
				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			// The catch swallows exceptions, so this reset is reached even after an error.
			_changedByCode = false;
		}

		protected override void OnTransientDataChanged(object sender, EventArgs e)
		{
			;
		}

		protected override void OnDataUnchanged(object sender, EventArgs e)
		{
			;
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
			// Builds a fresh settings object from the transient copy and converts it, so the
			// caller never holds a reference to _dataTransient.
			LeaderLineSettings dataTemp = new LeaderLineSettings();
			GetTransientData(dataTemp);
			data = ShapeDataSettingsHelper.CreateShapeDataSettings(dataTemp);
		}

		private void GetTransientData(LeaderLineSettings data)
		{
			if (null != data)
			{
				data.CopyFrom(_dataTransient);
			}
		}

		private void CollectDataFromUI()
		{
			LineLabel lineLabel = _data.Label;
			// Surrounding spaces are dropped: "  Exit  " is stored as "Exit".
			lineLabel.Text = _txtLabel.Text.Trim();
			lineLabel.RotateWithLine = checkboxRotateWithLine.Checked;
			lineLabel.IsFlipped = _cboxFlipText.Checked;
			_ucTextPosition.GetData(_data.TextPosition);

			double newWidth = (double)_spinAssociatedShapeWidth.Value;
			double newHeight = (double)_spinAssociatedShapeHeight.Value;
			// Decimal to double to float. For example, 12.25 passes through all three types
			// unchanged.
			_data.AssociatedShape.Size = new System.Drawing.SizeF((float)newWidth, (float)newHeight);

			SynchronizeTransientData();
		}

		private void SynchronizeTransientData()
		{
			_dataTransient.CopyFrom(_data);
		}

		private void UCLeaderLineSettings_Load(object sender, EventArgs e)
		{
			try
			{
				_btnSpecialCharSymbol.UpdateContent();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _btnSpecialCharSymbol_DataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
				return;

			_changedByCode = true;

			try
			{
				char symb = '\0';
				if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out symb))
				{
					// Inserting text raises TextChanged, but OnDataChanged ignores it because the
					// flag is set, so this handler collects the data and raises the event itself.
					UtilUI.InsertCharToTextBox(_txtLabel, symb);
					_txtLabel.Focus();
					_isDirty = true;
					CollectData();
					FireEvent_DataChanged();
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = false;
		}

		/// <summary>
		/// Only the shape type is written to _data here. UpdateUI runs last to show the new shape's
		/// image, and it sets the flag, so its spinner writes cause no collection.
		/// </summary>
		private void OnMenuItemChooseAssociatedShape_Click(object sender, EventArgs e)
		{
			try
			{
				AssociatedShapeType associatedShape;
				ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
				if (_associatedShapes.TryGetValue(menuItem, out associatedShape))
				{
					_data.AssociatedShape.AssociatedShapeType = associatedShape;
					SynchronizeTransientData();
					_isDirty = true;
					FireEvent_DataChanged();
					UpdateUI();
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		#region WinForm
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when disposing is true.
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLeaderLineSettings));
			this._btnSpecialCharSymbol = new valsaVia.Utility.SpecialCharSymbolButton();
			this.checkboxRotateWithLine = new System.Windows.Forms.CheckBox();
			this._txtLabel = new System.Windows.Forms.TextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._ucTextPosition = new valsaVia.Controls.UCTextPosition();
			this._menuAssociatedShapes = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._toolStripMenuItemNone = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemOval = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemRectangle = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemRoundedRectangle = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemDiamond = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemHexagon = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripMenuItemOctagon = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._spinAssociatedShapeHeight = new System.Windows.Forms.NumericUpDown();
			this._spinAssociatedShapeWidth = new System.Windows.Forms.NumericUpDown();
			this._btnChooseShape = new valsaVia.Utility.RibbonMenuButton();
			this.label9 = new System.Windows.Forms.Label();
			this._lblShapeHeight = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this._lblShapeWidth = new System.Windows.Forms.Label();
			this._lblChoose = new System.Windows.Forms.Label();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._cboxFlipText = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this._menuAssociatedShapes.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._spinAssociatedShapeHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinAssociatedShapeWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// _btnSpecialCharSymbol
			// 
			resources.ApplyResources(this._btnSpecialCharSymbol, "_btnSpecialCharSymbol");
			this._btnSpecialCharSymbol.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Bottom;
			this._btnSpecialCharSymbol.BackColor = System.Drawing.Color.Transparent;
			this._btnSpecialCharSymbol.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnSpecialCharSymbol.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnSpecialCharSymbol.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnSpecialCharSymbol.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnSpecialCharSymbol.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnSpecialCharSymbol.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnSpecialCharSymbol.ContentBottomPadding = 5;
			this._btnSpecialCharSymbol.FadingSpeed = 35;
			this._btnSpecialCharSymbol.FlatAppearance.BorderSize = 0;
			this._btnSpecialCharSymbol.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
			this._btnSpecialCharSymbol.Image = global::valsaVia.Controls.Properties.Resources.SpecialSymbol;
			this._btnSpecialCharSymbol.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
			this._btnSpecialCharSymbol.ImageOffsetX = 5;
			this._btnSpecialCharSymbol.ImageOffsetY = 1;
			this._btnSpecialCharSymbol.IsPressed = false;
			this._btnSpecialCharSymbol.KeepPress = false;
			this._btnSpecialCharSymbol.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnSpecialCharSymbol.MenuPos = new System.Drawing.Point(0, 0);
			this._btnSpecialCharSymbol.Name = "_btnSpecialCharSymbol";
			this._btnSpecialCharSymbol.Radius = 6;
			this._btnSpecialCharSymbol.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
			this._btnSpecialCharSymbol.ShowItemToolTip = false;
			this._btnSpecialCharSymbol.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Left;
			this._btnSpecialCharSymbol.SplitDistance = 13;
			this._btnSpecialCharSymbol.Title = "";
			this._toolTip.SetToolTip(this._btnSpecialCharSymbol, resources.GetString("_btnSpecialCharSymbol.ToolTip"));
			this._btnSpecialCharSymbol.UseVisualStyleBackColor = true;
			this._btnSpecialCharSymbol.DataChanged += new System.EventHandler(this._btnSpecialCharSymbol_DataChanged);
			// 
			// checkboxRotateWithLine
			// 
			resources.ApplyResources(this.checkboxRotateWithLine, "checkboxRotateWithLine");
			this.checkboxRotateWithLine.Name = "checkboxRotateWithLine";
			this._toolTip.SetToolTip(this.checkboxRotateWithLine, resources.GetString("checkboxRotateWithLine.ToolTip"));
			this.checkboxRotateWithLine.UseVisualStyleBackColor = true;
			this.checkboxRotateWithLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _txtLabel
			// 
			resources.ApplyResources(this._txtLabel, "_txtLabel");
			this._txtLabel.Name = "_txtLabel";
			this._toolTip.SetToolTip(this._txtLabel, resources.GetString("_txtLabel.ToolTip"));
			this._txtLabel.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			this._toolTip.SetToolTip(this.lblText, resources.GetString("lblText.ToolTip"));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this._ucTextPosition);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this._toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// _ucTextPosition
			// 
			resources.ApplyResources(this._ucTextPosition, "_ucTextPosition");
			this._ucTextPosition.IsDirty = false;
			this._ucTextPosition.Name = "_ucTextPosition";
			this._toolTip.SetToolTip(this._ucTextPosition, resources.GetString("_ucTextPosition.ToolTip"));
			this._ucTextPosition.DataChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _menuAssociatedShapes
			// 
			resources.ApplyResources(this._menuAssociatedShapes, "_menuAssociatedShapes");
			this._menuAssociatedShapes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuItemNone,
            this._toolStripMenuItemOval,
            this._toolStripMenuItemRectangle,
            this._toolStripMenuItemRoundedRectangle,
            this._toolStripMenuItemDiamond,
            this._toolStripMenuItemHexagon,
            this._toolStripMenuItemOctagon});
			this._menuAssociatedShapes.Name = "_menuAssociatedShapes";
			this._toolTip.SetToolTip(this._menuAssociatedShapes, resources.GetString("_menuAssociatedShapes.ToolTip"));
			// 
			// _toolStripMenuItemNone
			// 
			resources.ApplyResources(this._toolStripMenuItemNone, "_toolStripMenuItemNone");
			this._toolStripMenuItemNone.Name = "_toolStripMenuItemNone";
			this._toolStripMenuItemNone.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemOval
			// 
			resources.ApplyResources(this._toolStripMenuItemOval, "_toolStripMenuItemOval");
			this._toolStripMenuItemOval.Image = global::valsaVia.Controls.Properties.Resources.Oval;
			this._toolStripMenuItemOval.Name = "_toolStripMenuItemOval";
			this._toolStripMenuItemOval.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemRectangle
			// 
			resources.ApplyResources(this._toolStripMenuItemRectangle, "_toolStripMenuItemRectangle");
			this._toolStripMenuItemRectangle.Image = global::valsaVia.Controls.Properties.Resources.Rectangle;
			this._toolStripMenuItemRectangle.Name = "_toolStripMenuItemRectangle";
			this._toolStripMenuItemRectangle.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemRoundedRectangle
			// 
			resources.ApplyResources(this._toolStripMenuItemRoundedRectangle, "_toolStripMenuItemRoundedRectangle");
			this._toolStripMenuItemRoundedRectangle.Image = global::valsaVia.Controls.Properties.Resources.RoundRectangle;
			this._toolStripMenuItemRoundedRectangle.Name = "_toolStripMenuItemRoundedRectangle";
			this._toolStripMenuItemRoundedRectangle.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemDiamond
			// 
			resources.ApplyResources(this._toolStripMenuItemDiamond, "_toolStripMenuItemDiamond");
			this._toolStripMenuItemDiamond.Image = global::valsaVia.Controls.Properties.Resources.PolyDiamond;
			this._toolStripMenuItemDiamond.Name = "_toolStripMenuItemDiamond";
			this._toolStripMenuItemDiamond.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemHexagon
			// 
			resources.ApplyResources(this._toolStripMenuItemHexagon, "_toolStripMenuItemHexagon");
			this._toolStripMenuItemHexagon.Image = global::valsaVia.Controls.Properties.Resources.Hexagon;
			this._toolStripMenuItemHexagon.Name = "_toolStripMenuItemHexagon";
			this._toolStripMenuItemHexagon.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// _toolStripMenuItemOctagon
			// 
			resources.ApplyResources(this._toolStripMenuItemOctagon, "_toolStripMenuItemOctagon");
			this._toolStripMenuItemOctagon.Image = global::valsaVia.Controls.Properties.Resources.Octagon;
			this._toolStripMenuItemOctagon.Name = "_toolStripMenuItemOctagon";
			this._toolStripMenuItemOctagon.Click += new System.EventHandler(this.OnMenuItemChooseAssociatedShape_Click);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this._spinAssociatedShapeHeight);
			this.groupBox2.Controls.Add(this._spinAssociatedShapeWidth);
			this.groupBox2.Controls.Add(this._btnChooseShape);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this._lblShapeHeight);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this._lblShapeWidth);
			this.groupBox2.Controls.Add(this._lblChoose);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this._toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
			// 
			// _spinAssociatedShapeHeight
			// 
			resources.ApplyResources(this._spinAssociatedShapeHeight, "_spinAssociatedShapeHeight");
			this._spinAssociatedShapeHeight.DecimalPlaces = 2;
			this._spinAssociatedShapeHeight.Name = "_spinAssociatedShapeHeight";
			this._toolTip.SetToolTip(this._spinAssociatedShapeHeight, resources.GetString("_spinAssociatedShapeHeight.ToolTip"));
			this._spinAssociatedShapeHeight.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _spinAssociatedShapeWidth
			// 
			resources.ApplyResources(this._spinAssociatedShapeWidth, "_spinAssociatedShapeWidth");
			this._spinAssociatedShapeWidth.DecimalPlaces = 2;
			this._spinAssociatedShapeWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinAssociatedShapeWidth.Name = "_spinAssociatedShapeWidth";
			this._toolTip.SetToolTip(this._spinAssociatedShapeWidth, resources.GetString("_spinAssociatedShapeWidth.ToolTip"));
			this._spinAssociatedShapeWidth.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _btnChooseShape
			// 
			resources.ApplyResources(this._btnChooseShape, "_btnChooseShape");
			this._btnChooseShape.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Bottom;
			this._btnChooseShape.BackColor = System.Drawing.Color.Transparent;
			this._btnChooseShape.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnChooseShape.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnChooseShape.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnChooseShape.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnChooseShape.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnChooseShape.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnChooseShape.DropDownControl = this._menuAssociatedShapes;
			this._btnChooseShape.FadingSpeed = 35;
			this._btnChooseShape.FlatAppearance.BorderSize = 0;
			this._btnChooseShape.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
			this._btnChooseShape.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
			this._btnChooseShape.ImageOffsetX = 3;
			this._btnChooseShape.ImageOffsetY = 0;
			this._btnChooseShape.IsPressed = false;
			this._btnChooseShape.KeepPress = false;
			this._btnChooseShape.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnChooseShape.MenuPos = new System.Drawing.Point(0, 0);
			this._btnChooseShape.Name = "_btnChooseShape";
			this._btnChooseShape.Radius = 6;
			this._btnChooseShape.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
			this._btnChooseShape.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Left;
			this._btnChooseShape.SplitDistance = 13;
			this._btnChooseShape.Title = "";
			this._toolTip.SetToolTip(this._btnChooseShape, resources.GetString("_btnChooseShape.ToolTip"));
			this._btnChooseShape.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this._toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// _lblShapeHeight
			// 
			resources.ApplyResources(this._lblShapeHeight, "_lblShapeHeight");
			this._lblShapeHeight.Name = "_lblShapeHeight";
			this._toolTip.SetToolTip(this._lblShapeHeight, resources.GetString("_lblShapeHeight.ToolTip"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this._toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			// 
			// _lblShapeWidth
			// 
			resources.ApplyResources(this._lblShapeWidth, "_lblShapeWidth");
			this._lblShapeWidth.Name = "_lblShapeWidth";
			this._toolTip.SetToolTip(this._lblShapeWidth, resources.GetString("_lblShapeWidth.ToolTip"));
			// 
			// _lblChoose
			// 
			resources.ApplyResources(this._lblChoose, "_lblChoose");
			this._lblChoose.Name = "_lblChoose";
			this._toolTip.SetToolTip(this._lblChoose, resources.GetString("_lblChoose.ToolTip"));
			// 
			// _cboxFlipText
			// 
			resources.ApplyResources(this._cboxFlipText, "_cboxFlipText");
			this._cboxFlipText.Name = "_cboxFlipText";
			this._toolTip.SetToolTip(this._cboxFlipText, resources.GetString("_cboxFlipText.ToolTip"));
			this._cboxFlipText.UseVisualStyleBackColor = true;
			this._cboxFlipText.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// UCLeaderLineSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._cboxFlipText);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._btnSpecialCharSymbol);
			this.Controls.Add(this.checkboxRotateWithLine);
			this.Controls.Add(this._txtLabel);
			this.Controls.Add(this.lblText);
			this.Name = "UCLeaderLineSettings";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.UCLeaderLineSettings_Load);
			this.groupBox1.ResumeLayout(false);
			this._menuAssociatedShapes.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._spinAssociatedShapeHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinAssociatedShapeWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
